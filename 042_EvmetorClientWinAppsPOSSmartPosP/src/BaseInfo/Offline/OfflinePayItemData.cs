/*
 * Describes one payment line of an offline order: the order and row it belongs to, pay action and
 * pay mode, currency and rate, paid and difference amounts, card, QR code and reference details,
 * and member balances recorded with the payment. Every getter returns exactly what was stored, so
 * the type holds values without checking or deriving any. OfflineOrderData keeps these lines in
 * PayList, which Newtonsoft.Json writes under the key PayFlow.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline
{
    public class OfflinePayItemData : BaseData
    {
        /// <summary>
        /// OrderId is a string here but an int on OfflineOrderData, so an order id of 12 has to
        /// appear as "12" to line up. It starts null, while OrderNo starts empty.
        /// </summary>
        private string m_orderId;
        /// <summary>
        /// 销售单ID
        /// </summary>
        public string OrderId
        {
            get { return m_orderId; }
            set { m_orderId = value; }
        }

        private string m_orderNo = "";
        /// <summary>
        /// 销售单号
        /// </summary>
        public string OrderNo
        {
            get
            {
                return m_orderNo;
            }
            set
            {
                m_orderNo = value;
            }
        }
        private long m_payId;
        /// <summary>
        /// 支付单ID
        /// </summary>
        public long PayId
        {
            get { return m_payId; }
            set { m_payId = value; }
        }

        /// <summary>
        /// RowNo starts at 0, and nothing here assigns or checks it, so numbering the lines within
        /// one order is left to the code that builds them.
        /// </summary>
        private int m_rowNo;
        /// <summary>
        /// 支付单行号
        /// </summary>
        public int RowNo {
            get { return m_rowNo; }
            set { m_rowNo = value; }
        }

        private PayAction m_payAction;
        /// <summary>
        /// 支付动作
        /// </summary>
        public PayAction PayAction
        {
            get { return m_payAction; }
            set { m_payAction = value; }
        }

        /// <summary>
        /// The pay-mode id, code and name here are independent values, like the currency id, code
        /// and name below. Setting one does not look up or update the others.
        /// </summary>
        private long m_payModeId;
        /// <summary>
        /// 支付方式ID
        /// </summary>
        public long PayModeId
        {
            get { return m_payModeId; }
            set { m_payModeId = value; }
        }

        private string m_payModeCode;
        /// <summary>
        /// 支付方式编码
        /// </summary>
        public string PayModeCode
        {
            get { return m_payModeCode; }
            set { m_payModeCode = value; }
        }

        private string m_payModeName;
        /// <summary>
        /// 支付方式名称
        /// </summary>
        public string PayModeName
        {
            get { return m_payModeName; }
            set { m_payModeName = value; }
        }

        private long m_currencyId;
        /// <summary>
        /// 币种ID
        /// </summary>
        public long CurrencyId
        {
            get { return m_currencyId; }
            set { m_currencyId = value; }
        }

        private string m_currencyCode;
        /// <summary>
        /// 币种编码
        /// </summary>
        public string CurrencyCode
        {
            get { return m_currencyCode; }
            set { m_currencyCode = value; }
        }

        private string m_currencyName;
        /// <summary>
        /// 币种名称
        /// </summary>
        public string CurrencyName
        {
            get { return m_currencyName; }
            set { m_currencyName = value; }
        }

        /// <summary>
        /// A decimal defaulting to 0; no member here applies it to PayAmount or any other amount.
        /// </summary>
        private decimal m_currencyRate;
        /// <summary>
        /// 币种汇率
        /// </summary>
        public decimal CurrencyRate
        {
            get { return m_currencyRate; }
            set { m_currencyRate = value; }
        }

        /// <summary>
        /// Decimal keeps amounts such as 12.50 exact. PayAmount, PayDiffAmount and the member
        /// balance properties are independent, and nothing here sums them or checks them against
        /// each other.
        /// </summary>
        private decimal m_payAmount;
        /// <summary>
        /// 销售支付金额
        /// </summary>
        public decimal PayAmount
        {
            get { return m_payAmount; }
            set { m_payAmount = value; }
        }
        private decimal m_returnAmount;

        private decimal m_payDiffAmount;
        /// <summary>
        /// 多收少退金额
        /// </summary>
        public decimal PayDiffAmount
        {
            get { return m_payDiffAmount; }
            set { m_payDiffAmount = value; }
        }

        /// <summary>
        /// 支付卡号
        /// </summary>
        public string PayCardNo { get; set; }

        /// <summary>
        /// 付款码
        /// </summary>
        public string PayQrCode { get; set; }

        /// <summary>
        /// GSU流水号
        /// </summary>
        public string ReferenceNo { get; set; }

        /// <summary>
        /// 终端号
        /// </summary>
        public string TerminalNo { get; set; }

        /// <summary>
        /// 挂账支付
        /// </summary>
        public bool IsDeposit { get; set; }
        /// <summary>
        /// An int score defaulting to 0, stored separately from every money amount on the line.
        /// </summary>
        private int m_payscore;
        /// <summary>
        /// 兑换积分
        /// </summary>
        public int PayScore
        {
            get { return m_payscore; }
            set { m_payscore = value; }
        }

        private string m_isHuang = "0";

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 原支付方式单号
        /// </summary>
        public string PayOrderNo { get; set; }

        /// <summary>
        /// PayChannel starts at the enum's default value. It is separate from PayFromType further
        /// down, and nothing here keeps the two consistent.
        /// </summary>
        private VerChannel m_paychannel;

        public VerChannel PayChannel
        {
            get { return m_paychannel; }
            set { m_paychannel = value; }
        }

        /// <summary>
        /// 会员id
        /// </summary>
        public long MemberId { get; set; }

        /// <summary>
        /// 会员卡剩余金额
        /// </summary>
        public decimal MemberRemainAmount { get; set; }

        /// <summary>
        /// 会员卡剩余积分
        /// </summary>
        public int MemberRemainScore { get; set; }

        /// <summary>
        /// 会员卡剩余预存
        /// </summary>
        public decimal MemberBookUpAmount { get; set; }

        /// <summary>
        /// 操作单号
        /// </summary>
        public string TemporaryOrderNo { get; set; }

        /// <summary>
        /// 交易来源 
        /// </summary>
        public PayFromType PayFromType { get; set; }
        /// <summary>
        /// 数量 
        /// </summary>
        public decimal Qty { get; set; }
    }
}
