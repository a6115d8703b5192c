namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Pay-mode chooser of adapters 132 and 224: bank card, discounted bank card (coupon),
    /// discounted QR (coupon and pay code) or aggregated pay (pay code).
    /// </summary>
    public class FrmBankchoose132 : FrmBankchooseBase
    {
        public FrmBankchoose132()
            : base(new PayMode { Label = "银联卡", Value = "银联卡" },
                   new PayMode { Label = "立减银行卡", Value = "立减银行卡", NeedsCoupon = true },
                   new PayMode { Label = "立减二维码", Value = "立减二维码", NeedsCoupon = true, NeedsCode = true },
                   new PayMode { Label = "聚合支付", Value = "聚合支付", NeedsCode = true })
        {
        }
    }
}
