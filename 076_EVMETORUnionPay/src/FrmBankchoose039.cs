namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Pay-mode chooser of adapter 039: normal card pay, scan pay ("扫码支付(F2)/" and the
    /// customer's pay code) or quick pay.
    /// </summary>
    public class FrmBankchoose039 : FrmBankchooseBase
    {
        public FrmBankchoose039()
            : base(new PayMode { Label = "普通支付", Value = "普通支付(F1)" },
                   new PayMode { Label = "扫码支付", Value = "扫码支付(F2)", NeedsCode = true, CodeInValue = true },
                   new PayMode { Label = "快速支付", Value = "快速支付(F3)" })
        {
        }
    }
}
