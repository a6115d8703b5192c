namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Candao
{
    /// <summary>
    /// 使用的优惠券
    /// </summary>
    public class CandaoPreferential
    {
        /// <summary>
        /// One discount applied to the order. code and exchangeCode pair the number and the
        /// password printed on the card face.
        /// </summary>
        private string m_id;
        private string m_type;
        private string m_code;
        private string m_exchangeCode;
        /// <summary>
        /// count is a string, so the number of vouchers used goes out as text, e.g. "2".
        /// </summary>
        private string m_count;

        /// <summary>
        /// 优惠ID
        /// </summary>
        public string id
        {
            get { return m_id; }
            set { m_id = value; }
        }
        /// <summary>
        /// 优惠类型，coupon–优惠券，voucher–营销发放的券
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
        /// 优惠码（兑换码，卡面上的券号）
        /// </summary>
        public string code
        {
            get { return m_code; }
            set { m_code = value; }
        }
        /// <summary>
        /// ecard转兑码（卡面上的券密码）
        /// </summary>
        public string exchangeCode
        {
            get { return m_exchangeCode; }
            set { m_exchangeCode = value; }
        }
        /// <summary>
        /// 使用张数
        /// </summary>
        public string count
        {
            get { return m_count; }
            set { m_count = value; }
        }
    }
}
