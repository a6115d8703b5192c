namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 银行接口类：各银行/支付接入（BankNNN）由此派生，重写 Request
    /// </summary>
    public class BankBase
    {
        /// <summary>
        /// 银行接入 银行接口编码，比如000、001:银联
        /// </summary>
        public string BankCode { get; set; }

        private bool _NeedRefNo = true;
        /// <summary>
        /// 银行接入 是否需要流水控制 (默认true)
        /// </summary>
        public bool NeedRefNo
        {
            get { return _NeedRefNo; }
            set { _NeedRefNo = value; }
        }

        /// <summary>
        /// 银行接入 银行名称
        /// </summary>
        public string BankName { get; set; }

        /// <summary>
        /// 银行接入 终端号
        /// </summary>
        public string TerminalNo { get; set; }

        /// <summary>
        /// 银行接入 商户号
        /// </summary>
        public string MerchantNo { get; set; }

        /// <summary>
        /// 银行接入 打印联数
        /// </summary>
        public string PrintNum { get; set; }

        public string moneywindow { get; set; }

        public BankBase()
        {
            this.BankCode = "000";
            this.BankName = "深圳银联接口 (宏达:1.0.0.0)";
        }

        public override string ToString()
        {
            return this.BankCode + " " + this.BankName;
        }

        /// <summary>
        /// 银行接入 交易
        /// </summary>
        public virtual BankParm Request(BankParm input)
        {
            BankParm result = new BankParm();
            result.MessageText = "没有此接口";
            return result;
        }
    }
}
