namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Pay-mode chooser of adapters 158 and 251: bank card, card plan, UnionPay green channel
    /// (then FrmBankchoose153new), Huiju plan or Hedouquan plan; all but card carry a number after "/".
    /// </summary>
    public class FrmBankchoose158 : FrmBankchooseBase
    {
        public FrmBankchoose158()
            : base(new PayMode { Label = "银行卡", Value = "01银行卡" },
                   new PayMode { Label = "卡计划", Value = "02卡计划", NeedsCode = true, CodeInValue = true },
                   new PayMode { Label = "银联绿色通道", Value = "03银联绿色通道", NeedsCode = true, CodeInValue = true },
                   new PayMode { Label = "惠聚计划", Value = "04惠聚计划", NeedsCode = true, CodeInValue = true },
                   new PayMode { Label = "合兜圈计划", Value = "05合兜圈计划", NeedsCode = true, CodeInValue = true })
        {
        }
    }
}
