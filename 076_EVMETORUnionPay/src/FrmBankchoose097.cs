namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Pay-mode chooser of adapter 097: bankNo is the terminal's pay way, "01" bank card,
    /// "02" UnionPay QR, "03" Alipay, "04" WeChat.
    /// </summary>
    public class FrmBankchoose097 : FrmBankchooseBase
    {
        public FrmBankchoose097()
            : base(new PayMode { Label = "银行卡", Value = "01" },
                   new PayMode { Label = "银联二维码", Value = "02" },
                   new PayMode { Label = "支付宝", Value = "03" },
                   new PayMode { Label = "微信", Value = "04" })
        {
        }
    }
}
