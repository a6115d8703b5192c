namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Pay-mode chooser of adapter 204: bank card, QR code, Huidouquan, balance pay and reserved
    /// top-up (then FrmBankchoose204new) or e-coupon; all but card carry a code after "/".
    /// </summary>
    public class FrmBankchoose204 : FrmBankchooseBase
    {
        public FrmBankchoose204()
            : base(new PayMode { Label = "银行卡", Value = "01银行卡" },
                   new PayMode { Label = "二维码", Value = "02二维码", NeedsCode = true, CodeInValue = true },
                   new PayMode { Label = "惠兜圈", Value = "03惠兜圈", NeedsCode = true, CodeInValue = true },
                   new PayMode { Label = "余额支付", Value = "04余额支付", NeedsCode = true, CodeInValue = true },
                   new PayMode { Label = "电子优惠券", Value = "05电子优惠券", NeedsCode = true, CodeInValue = true },
                   new PayMode { Label = "预约充值", Value = "06预约充值", NeedsCode = true, CodeInValue = true })
        {
        }
    }
}
