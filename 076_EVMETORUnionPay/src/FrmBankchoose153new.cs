namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Wallet chooser of adapters 153, 158 and 251 (and, as FrmBankchoose204new, 204): "YL", "ZF"
    /// or "WX" followed by "/" and the scanned code.
    /// </summary>
    public class FrmBankchoose153new : FrmBankchooseBase
    {
        public FrmBankchoose153new()
            : base(new PayMode { Label = "银联", Value = "YL", NeedsCode = true, CodeInValue = true },
                   new PayMode { Label = "支付宝", Value = "ZF", NeedsCode = true, CodeInValue = true },
                   new PayMode { Label = "微信", Value = "WX", NeedsCode = true, CodeInValue = true })
        {
        }
    }

    public class FrmBankchoose204new : FrmBankchoose153new
    {
    }
}
