/*
 * Asks for a table's state by adding only a table code to the base fields; the code is held in a
 * private field and stays null until set.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Push.ApiRequest.OrderClient
{
    /// <summary>
    /// 获取桌台状态
    /// </summary>
    public class GetTableStateRequest : BaseApiRequest
    {
        public GetTableStateRequest() { }

        private string m_tableno;
        /// <summary>
        /// 桌台编码
        /// </summary>
        public string tableno
        {
            get { return m_tableno; }
            set { m_tableno = value; }
        }
    }
}
