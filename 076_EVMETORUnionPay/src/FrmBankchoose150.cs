namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Query chooser of adapters 150 and 165: "支付/number" queries a payment, "退货/number" a
    /// refund (sent with the amount); the adapter reads selType.
    /// </summary>
    public class FrmBankchoose150 : FrmBankchooseBase
    {
        public FrmBankchoose150()
            : base(new PayMode { Label = "支付", Value = "支付", NeedsCode = true, CodeInValue = true },
                   new PayMode { Label = "退货", Value = "退货", NeedsCode = true, CodeInValue = true })
        {
        }

        public string selType
        {
            get { return bankNo; }
        }
    }
}
