/*
 * Request for a checkout total that adds bill, payment, member, discount, coupon and take-number
 * fields to the base request fields. The constructor gives num_payrealamount, isRetry, sxid and
 * cancelmemdis defined starting values, so these are sent even when the caller never sets them.
 * Other string properties stay null and decimals stay 0 until assigned. personnum, ProId and
 * TakeNo wrap private fields but behave exactly like the auto-properties beside them.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Push.ApiRequest.OrderClient
{
    public class CheckOutSumRequest : BaseApiRequest
    {
        /// <summary>
        /// cancelmemdis starts at "0", the first option listed in that property's own comment, and
        /// sxid starts as an empty string rather than null.
        /// </summary>
        public CheckOutSumRequest()
        {
            this.num_payrealamount = 0;
            this.isRetry = false;
            this.sxid = "";
            this.cancelmemdis = "0";
        }

        public string billno { get; set; }
        public string payno { get; set; }
        public string tableno { get; set; }
        public string kind { get; set; }
        public decimal cost { get; set; }
        public decimal present { get; set; }
        public decimal discount { get; set; }
        public string memberno { get; set; }
        public string out_trade_no { get; set; }
        public string membername { get; set; }
        public string cardno { get; set; }
        public string paymode { get; set; }
        public decimal card_remain { get; set; }
        public decimal card_point { get; set; }
        #region 参与活动
        /// <summary>
        /// 消费额
        /// </summary>
        public decimal cost_type { get; set; }
        /// <summary>
        /// 就餐人数
        /// </summary>
        private int m_personnum;
        /// <summary>
        /// The getter and setter pass straight through to m_personnum, with no range check, so 0 or
        /// a negative count is accepted.
        /// </summary>
        public int personnum
        {
            get { return m_personnum; }
            set { m_personnum = value; }
        }

        #endregion 参与活动

        #region 计算价格

        /// <summary>
        /// 满减金额
        /// </summary>
        public decimal MJJE { get; set; }

        /// <summary>
        /// ticketno
        /// </summary>
        public string ticketno { get; set; }
        /// <summary>
        /// ticketamt
        /// </summary>
        public decimal ticketamt { get; set; }
        /// <summary>
        /// 实际金额
        /// </summary>
        public decimal num_payrealamount { get; set; }

        #endregion

        /// <summary>
        /// 是否重试
        /// </summary>
        public bool isRetry { get; set; }

        /// <summary>
        /// 事务编号,重试使用
        /// </summary>
        public string sxid { get; set; }

        /// <summary>
        /// 会员优惠方式{0:会员让利,1:会员积袁}
        /// </summary>
        public string cancelmemdis { get; set; }

        /// <summary>
        /// 储值卡账号
        /// </summary>
        public string voucherno { get; set; }

        #region 取号王
        /// <summary>
        /// ProId and TakeNo, like MJJE, are serialized under their capitalized property names,
        /// unlike the lower-case keys elsewhere in this request.
        /// </summary>
        private long m_proId;

        private string m_takeNo;

        public long ProId
        {
            get { return m_proId; }
            set { m_proId = value; }
        }

        public string TakeNo
        {
            get { return m_takeNo; }
            set { m_takeNo = value; }
        }
        #endregion
    }
}
