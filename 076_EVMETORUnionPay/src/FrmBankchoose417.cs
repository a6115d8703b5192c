namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Scan chooser of adapter 417 when the till passes pay code "11": the 丰收互联 pay code is
    /// scanned here (QrCode).
    /// </summary>
    public class FrmBankchoose417 : FrmBankchooseBase
    {
        public FrmBankchoose417(bool isPay)
            : base(new PayMode { Label = "丰收互联码支付", Value = "丰收互联码支付", NeedsCode = true })
        {
        }
    }
}
