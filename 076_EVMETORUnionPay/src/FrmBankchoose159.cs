namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Pay-mode chooser of adapters 030, 159, 187, 248, 269, 319 and 324 (030, 319 and 324 name it
    /// FrmBankchoose264): UnionPay card ("01银联消费") or scan pay ("02扫码支付"); the terminal
    /// reads card and code itself.
    /// </summary>
    public class FrmBankchoose159 : FrmBankchooseBase
    {
        public FrmBankchoose159()
            : base(new PayMode { Label = "银联消费", Value = "01银联消费" },
                   new PayMode { Label = "扫码支付", Value = "02扫码支付" })
        {
        }
    }
}
