using dotNetPOS;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Channel chooser of adapter 241's settlement and reprint: "01" the cashier's terminal
    /// (PayCh 0) or "02" UnionPay (PayCh 1).
    /// </summary>
    public class FrmBankchoose241 : FrmBankchooseBase
    {
        public FrmBankchoose241()
            : base(new PayMode { Label = "用户终端", Value = "01" },
                   new PayMode { Label = "银联", Value = "02" })
        {
        }
    }

    /// <summary>
    /// Adapter 241's micro-pay query: asks the original micro-pay order's transaction code.
    /// </summary>
    public class FrmBankchoose241query : FrmRetInput
    {
        public FrmBankchoose241query() : base("原微支付交易码：") { }

        public string bankNo
        {
            get { return retinfo; }
        }
    }

    /// <summary>
    /// Adapter 241's micro-pay re-registration: asks the original micro-pay order number.
    /// </summary>
    public class FrmBankchoose241query2 : FrmRetInput
    {
        public FrmBankchoose241query2() : base("原微支付订单号：") { }

        public string bankNo
        {
            get { return retinfo; }
        }
    }
}
