namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Query-type chooser of adapter 057: "01" card query or "02" barcode-pay query, read from
    /// returninfo (empty when cancelled).
    /// </summary>
    public class FrmBankchoose057 : FrmBankchooseBase
    {
        public FrmBankchoose057()
            : base(new PayMode { Label = "刷卡查询", Value = "01" },
                   new PayMode { Label = "条码支付查询", Value = "02" })
        {
            Text = "选择查询类型";
        }

        public string returninfo
        {
            get { return bankNo; }
        }
    }
}
