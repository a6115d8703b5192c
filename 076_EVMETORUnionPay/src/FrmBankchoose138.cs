namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Pay-mode chooser of adapter 138: UnionPay card, or WeChat / Alipay with the customer's
    /// scanned pay code (QrCode).
    /// </summary>
    public class FrmBankchoose138 : FrmBankchooseBase
    {
        public FrmBankchoose138(bool isPay)
            : base(new PayMode { Label = "银联", Value = "银联" },
                   new PayMode { Label = "微信", Value = "微信", NeedsCode = true },
                   new PayMode { Label = "支付宝", Value = "支付宝", NeedsCode = true })
        {
        }
    }
}
