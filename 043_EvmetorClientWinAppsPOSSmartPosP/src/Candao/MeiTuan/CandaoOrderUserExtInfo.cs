namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Candao.MeiTuan
{
    /// <summary>
    /// Gift details attached to a customer order. Both fields are optional, so either may be null
    /// and neither should be printed without a check.
    /// </summary>
    public class CandaoOrderUserExtInfo
    {
        private string m_giverPhone; // string 否 赠送人的手机号
        private string m_greeting; // string 否 赠礼/贺卡内容

        public CandaoOrderUserExtInfo()
        {
        }

        /// <summary>
        /// 赠送人的手机号
        /// </summary>
        public string giverPhone
        {
            get { return m_giverPhone; }
            set { m_giverPhone = value; }
        }

        /// <summary>
        /// 赠礼/贺卡内容
        /// </summary>
        public string greeting
        {
            get { return m_greeting; }
            set { m_greeting = value; }
        }
    }
}
