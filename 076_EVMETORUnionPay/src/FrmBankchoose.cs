namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Pay-mode chooser of the card adapters. Without an argument (adapter 037) it offers normal
    /// or points consumption ("普通消费01", "积分消费02"). With the pay flag (adapters 371, 372) it
    /// offers a bank card ("银行卡") or a scanned pay code ("扫码", code in QrCode).
    /// </summary>
    public class FrmBankchoose : FrmBankchooseBase
    {
        public FrmBankchoose()
            : base(new PayMode { Label = "普通消费", Value = "普通消费01" },
                   new PayMode { Label = "积分消费", Value = "积分消费02" })
        {
        }

        public FrmBankchoose(bool isPay)
            : base(new PayMode { Label = "银行卡", Value = "银行卡" },
                   new PayMode { Label = "扫码支付", Value = "扫码", NeedsCode = true })
        {
        }
    }
}
