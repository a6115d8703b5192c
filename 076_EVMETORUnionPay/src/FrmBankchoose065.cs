namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Pay-mode chooser of adapter 065: normal card pay, WeChat/Alipay, or the customer scans the
    /// terminal's code; the terminal reads card and codes itself.
    /// </summary>
    public class FrmBankchoose065 : FrmBankchooseBase
    {
        public FrmBankchoose065()
            : base(new PayMode { Label = "普通支付", Value = "普通支付(F1)" },
                   new PayMode { Label = "微信支付宝", Value = "微信支付宝(F2)" },
                   new PayMode { Label = "顾客扫码支付", Value = "顾客扫码支付(F3)" })
        {
        }
    }
}
