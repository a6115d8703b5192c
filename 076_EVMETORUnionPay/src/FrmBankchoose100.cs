namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Pay-mode chooser of adapter 106: the code in the first two characters picks the terminal's
    /// pay method; the scan and wallet modes carry the scanned code after "/".
    /// </summary>
    public class FrmBankchoose100 : FrmBankchooseBase
    {
        public FrmBankchoose100()
            : base(new PayMode { Label = "现金", Value = "01现金" },
                   new PayMode { Label = "微信扫码", Value = "86微信扫码", NeedsCode = true, CodeInValue = true },
                   new PayMode { Label = "支付宝扫码", Value = "74支付宝扫码", NeedsCode = true, CodeInValue = true },
                   new PayMode { Label = "储蓄卡", Value = "77储蓄卡" },
                   new PayMode { Label = "贷记卡", Value = "78贷记卡" },
                   new PayMode { Label = "微信拉起", Value = "81微信拉起", NeedsCode = true, CodeInValue = true },
                   new PayMode { Label = "微信退款", Value = "83微信退款", NeedsCode = true, CodeInValue = true },
                   new PayMode { Label = "支付宝退款", Value = "84支付宝退款", NeedsCode = true, CodeInValue = true },
                   new PayMode { Label = "支付宝收款", Value = "87支付宝收款", NeedsCode = true, CodeInValue = true })
        {
        }
    }
}
