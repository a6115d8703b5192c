namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Pay-mode chooser of adapter 180: "01" bank card or "02" scan pay; the terminal reads card
    /// and code itself.
    /// </summary>
    public class FrmBankchoose180 : FrmBankchooseBase
    {
        public FrmBankchoose180()
            : base(new PayMode { Label = "银行卡", Value = "01" },
                   new PayMode { Label = "扫码支付", Value = "02" })
        {
        }
    }
}
