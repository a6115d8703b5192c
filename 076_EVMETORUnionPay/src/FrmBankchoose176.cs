namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Pay-mode chooser of adapter 176: bank card or aggregated pay, and the discounted modes that
    /// also take a coupon (Prefer); the QR modes take the customer's pay code (QrCode).
    /// </summary>
    public class FrmBankchoose176 : FrmBankchooseBase
    {
        public FrmBankchoose176()
            : base(new PayMode { Label = "银行卡", Value = "银行卡" },
                   new PayMode { Label = "聚合支付", Value = "聚合支付", NeedsCode = true },
                   new PayMode { Label = "立减银行卡", Value = "立减银行卡", NeedsCoupon = true },
                   new PayMode { Label = "立减微信支付宝", Value = "立减微信支付宝", NeedsCode = true, NeedsCoupon = true },
                   new PayMode { Label = "立减银联二维码", Value = "立减银联二维码", NeedsCode = true, NeedsCoupon = true },
                   new PayMode { Label = "立减云闪付", Value = "立减云闪付", NeedsCode = true, NeedsCoupon = true },
                   new PayMode { Label = "立减聚合支付", Value = "立减聚合支付", NeedsCode = true, NeedsCoupon = true })
        {
        }
    }
}
