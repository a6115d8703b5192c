namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Pay-mode chooser of adapter 392: bank card ("银行卡01") or the customer's pay code scanned
    /// ("POS/" and the code).
    /// </summary>
    public class FrmBankchoose140 : FrmBankchooseBase
    {
        public FrmBankchoose140()
            : base(new PayMode { Label = "银行卡", Value = "银行卡01" },
                   new PayMode { Label = "扫码支付", Value = "POS", NeedsCode = true, CodeInValue = true })
        {
        }
    }
}
