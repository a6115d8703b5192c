namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Pay-mode chooser of adapter 136: bankNo is the terminal's pay type "01".."08" (bank card,
    /// WeChat / Alipay / 丰收付 scanned or shown, small password-free pay); the terminal reads
    /// card and codes itself.
    /// </summary>
    public class FrmBankchoose136 : FrmBankchooseBase
    {
        public FrmBankchoose136()
            : base(new PayMode { Label = "银行卡", Value = "01" },
                   new PayMode { Label = "微信被扫", Value = "02" },
                   new PayMode { Label = "微信主扫", Value = "03" },
                   new PayMode { Label = "支付宝被扫", Value = "04" },
                   new PayMode { Label = "支付宝主扫", Value = "05" },
                   new PayMode { Label = "丰收付被扫", Value = "06" },
                   new PayMode { Label = "丰收付主扫", Value = "07" },
                   new PayMode { Label = "小额免密", Value = "08" })
        {
        }
    }
}
