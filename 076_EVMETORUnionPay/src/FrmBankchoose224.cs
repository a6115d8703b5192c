namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Pay-mode chooser of adapter 303: the card choices go through the card terminal, which reads
    /// card, coupon and code itself; aggregated pay goes through the external scan program.
    /// </summary>
    public class FrmBankchoose224 : FrmBankchooseBase
    {
        public FrmBankchoose224()
            : base(new PayMode { Label = "银联卡", Value = "银联卡" },
                   new PayMode { Label = "立减银行卡", Value = "立减银行卡" },
                   new PayMode { Label = "立减二维码", Value = "立减二维码" },
                   new PayMode { Label = "聚合支付", Value = "聚合支付" })
        {
        }
    }
}
