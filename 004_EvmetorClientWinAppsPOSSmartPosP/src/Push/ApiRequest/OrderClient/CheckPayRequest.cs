/*
 * Adds a table number, a bill number and a kind to the base fields. tableno goes through an
 * explicit private field, while billno and kind are auto-properties, and none of them is checked.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Push.ApiRequest.OrderClient
{
    public class CheckPayRequest : BaseApiRequest
    {
        #region 属性
        private string m_tableno;
        /// <summary>
        /// 桌号
        /// </summary>
        public string tableno
        {
            get
            {
                return m_tableno;
            }
            set
            {
                m_tableno = value;
            }
        }
        /// <summary>
        /// 账单编号
        /// </summary>
        public string billno { get; set; }

        public string kind { get; set; }
        #endregion
    }
}
