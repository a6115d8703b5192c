namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Pay-mode chooser of adapter 156: bank card, or the shop scans the customer's pay code
    /// ("被扫", code in QrCode).
    /// </summary>
    public class FrmBankchoose156 : FrmBankchooseBase
    {
        public FrmBankchoose156()
            : base(new PayMode { Label = "银行卡", Value = "银行卡" },
                   new PayMode { Label = "扫码支付", Value = "被扫", NeedsCode = true })
        {
        }
    }
}
