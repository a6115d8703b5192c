/*
 * Describes one stored-value card balance returned by a check: the card type and code, the
 * balance, a result string and a message. Each property reads and writes its own field with no
 * conversion, so the result text is kept exactly as received and is never turned into a bool.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Candao
{
    /// <summary>
    /// 会员储值卡余额信息
    /// </summary>
    public class CandaoEcardList
    {
        private string m_ecardType;
        private string m_ecardCode;
        /// <summary>
        /// The balance is a float, so amounts in cents may not be held exactly; for example, 0.1
        /// has no exact float form.
        /// </summary>
        private float m_balance;//卡余额
        private string m_result;//校验结果, SUCCESS–校验成功;FAIL–校验失败
        private string m_message;//描述信息
        /// <summary>
        /// 会员卡类型, stored–实体卡;pre–小程序预存卡(微信储值卡、微信次卡和微信礼品卡都属于pre类型;由于微信储值卡和微信次卡与微信礼品卡属于两个营销渠道,因此礼品卡存在相同或不相同的卡面卡号,这边通过流水号区分);charge–估值卡（外卖端不支持估值，固定传stored）
        /// </summary>
        public string ecardType
        {
            get { return m_ecardType; }
            set { m_ecardType = value; }
        }
        /// <summary>
        /// 会员卡卡号或二维码
        /// </summary>
        public string ecardCode
        {
            get { return m_ecardCode; }
            set { m_ecardCode = value; }
        }
        /// <summary>
        /// 卡余额
        /// </summary>
        public float balance
        {
            get { return m_balance; }
            set { m_balance = value; }
        }
        /// <summary>
        /// 校验结果, SUCCESS–校验成功;FAIL–校验失败
        /// </summary>
        public string result
        {
            get { return m_result; }
            set { m_result = value; }
        }
        /// <summary>
        /// 描述信息
        /// </summary>
        public string message
        {
            get { return m_message; }
            set { m_message = value; }
        }
    }
}
