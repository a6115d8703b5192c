/*
 * Represents one line of a payment flow record. It records the order the line belongs to, the
 * payment action, the payment mode and currency used, and the amount. It also holds references
 * returned by the payment side, such as card number, reference number and terminal. Every exposed
 * property is a plain get/set with no checks, conversions or derived values, so keeping PayModeId,
 * PayModeCode and PayModeName consistent is up to whoever fills the record.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline
{
    /// <summary>
    /// 支付流水记录表
    /// </summary>
    public class PayFlowRecordData : Common.ComBase.BaseData
    {
        private string m_orderId;
        /// <summary>
        /// OrderNo starts as an empty string, while OrderId starts as null, so an unset record
        /// reports different empty values for the two.
        /// </summary>
        private string m_orderNo = "";
        private long m_payId;
        /// <summary>
        /// PayId and RowNo are separate numbers that both start at 0. This class neither assigns
        /// nor checks them.
        /// </summary>
        private int m_rowNo;
        /// <summary>
        /// PayAction holds the enum's zero value until it is set.
        /// </summary>
        private PayAction m_payAction;
        private long m_payModeId;
        private string m_payModeCode;
        private string m_payModeName;
        private long m_currencyId;
        private string m_currencyCode;
        private string m_currencyName;
        /// <summary>
        /// CurrencyRate and PayAmount are stored exactly as given. Nothing here converts PayAmount
        /// by the rate, so a reader must know which currency the amount is expressed in.
        /// </summary>
        private decimal m_currencyRate;
        private decimal m_payAmount;
        private decimal m_returnAmount;
        private string m_isHuang = "0";
        /// <summary>
        /// Backing field for PayScore, an integer that starts at 0.
        /// </summary>
        private int m_payscore;
        public PayFlowRecordData()
            : base()
        {

        }

        /// <summary>
        /// 订单ID
        /// </summary>
        public string OrderId
        {
            get { return m_orderId; }
            set { m_orderId = value; }
        }
        /// <summary>
        /// 订单ID
        /// </summary>
        public string OrderNo
        {
            get { return m_orderNo; }
            set { m_orderNo = value; }
        }
        /// <summary>
        /// 支付流水号
        /// </summary>
        public long PayId
        {
            get { return m_payId; }
            set { m_payId = value; }
        }
        /// <summary>
        /// 支付流水行号
        /// </summary>
        public int RowNo
        {
            get { return m_rowNo; }
            set { m_rowNo = value; }
        }
        /// <summary>
        /// 支付行为
        /// </summary>
        public PayAction PayAction
        {
            get { return m_payAction; }
            set { m_payAction = value; }
        }
        /// <summary>
        /// 支付方式ID
        /// </summary>
        public long PayModeId
        {
            get { return m_payModeId; }
            set { m_payModeId = value; }
        }
        /// <summary>
        /// 支付方式代码
        /// </summary>
        public string PayModeCode
        {
            get { return m_payModeCode; }
            set { m_payModeCode = value; }
        }
        /// <summary>
        /// 支付方式名称
        /// </summary>
        public string PayModeName
        {
            get { return m_payModeName; }
            set { m_payModeName = value; }
        }
        /// <summary>
        /// 支付币种ID
        /// </summary>
        public long CurrencyId
        {
            get { return m_currencyId; }
            set { m_currencyId = value; }
        }
        /// <summary>
        /// 支付币种代码
        /// </summary>
        public string CurrencyCode
        {
            get { return m_currencyCode; }
            set { m_currencyCode = value; }
        }
        /// <summary>
        /// 支付币种名称
        /// </summary>
        public string CurrencyName
        {
            get { return m_currencyName; }
            set { m_currencyName = value; }
        }
        /// <summary>
        /// 支付币种汇率
        /// </summary>
        public decimal CurrencyRate
        {
            get { return m_currencyRate; }
            set { m_currencyRate = value; }
        }
        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal PayAmount
        {
            get { return m_payAmount; }
            set { m_payAmount = value; }
        }
        /// <summary>
        /// 支付卡号
        /// </summary>
        public string PayCardNo { get; set; }
        public string PayQrCode { get; set; }
        /// <summary>
        /// 支付交易号(平台返回过来的)
        /// </summary>
        public string ReferenceNo { get; set; }
        /// <summary>
        /// 支付设备号
        /// </summary>
        public string TerminalNo { get; set; }
        public int PayScore
        {
            get { return m_payscore; }
            set { m_payscore = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }
        /// <summary>
        /// 插入会员支付成功支付平台返回的交易号{在线会员支付下的交易号存储}
        /// </summary>
        public string PayOrderNo { get; set; }

        public string OperCode { get; set; }
    }
}
