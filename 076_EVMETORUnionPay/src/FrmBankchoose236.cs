namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Pay-mode chooser of adapters 236 and 266: bankNo is the terminal transaction type, "01"
    /// for a bank card, or "86" (UnionPay QR), "74" (WeChat), "83" (Alipay), "82" (丰收付)
    /// followed by "/" and the scanned pay code.
    /// </summary>
    public class FrmBankchoose236 : FrmBankchooseBase
    {
        public FrmBankchoose236()
            : base(new PayMode { Label = "银行卡", Value = "01" },
                   new PayMode { Label = "银联二维码", Value = "86", NeedsCode = true, CodeInValue = true },
                   new PayMode { Label = "微信", Value = "74", NeedsCode = true, CodeInValue = true },
                   new PayMode { Label = "支付宝", Value = "83", NeedsCode = true, CodeInValue = true },
                   new PayMode { Label = "丰收付", Value = "82", NeedsCode = true, CodeInValue = true })
        {
        }
    }
}
