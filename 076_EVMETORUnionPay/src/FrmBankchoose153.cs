namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Pay-mode chooser of adapter 153: card, Hong Kong QR code, Alipay / WeChat pay (then
    /// FrmBankchoose153new), mobile business circle or card plan; all but card carry a code after "/".
    /// </summary>
    public class FrmBankchoose153 : FrmBankchooseBase
    {
        public FrmBankchoose153()
            : base(new PayMode { Label = "刷卡", Value = "01刷卡" },
                   new PayMode { Label = "香港二维码", Value = "02香港二维码", NeedsCode = true, CodeInValue = true },
                   new PayMode { Label = "支付宝", Value = "03支付宝", NeedsCode = true, CodeInValue = true },
                   new PayMode { Label = "微信", Value = "04微信", NeedsCode = true, CodeInValue = true },
                   new PayMode { Label = "移动商圈", Value = "05移动商圈", NeedsCode = true, CodeInValue = true },
                   new PayMode { Label = "合兜圈计划", Value = "06合兜圈计划", NeedsCode = true, CodeInValue = true })
        {
        }
    }
}
