namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Candao
{
    /// <summary>
    /// 优惠信息
    /// </summary>
    public class CandaoPreferentialList
    {
        /// <summary>
        /// One verification result per discount code.
        /// </summary>
        private string m_type;
        private string m_code;//优惠码
        /// <summary>
        /// When result is not SUCCESS, message carries the reason.
        /// </summary>
        private string m_result;//校验结果, SUCCESS–校验成功;FAIL–校验失败
        private string m_message;//描述信息

        /// <summary>
        /// 优惠码类型，coupon–优惠券，voucher–营销发放的券
        /// </summary>
        public string type
        {
            get
            {
                return m_type;
            }
            set
            {
                m_type = value;
            }
        }
        /// <summary>
        /// 优惠码
        /// </summary>
        public string code
        {
            get { return m_code; }
            set { m_code = value; }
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
