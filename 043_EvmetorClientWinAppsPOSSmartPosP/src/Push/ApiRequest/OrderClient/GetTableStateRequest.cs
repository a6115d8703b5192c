/*
 * Adds one table number to the inherited request fields, kept in a private field and written to
 * JSON as tableno.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest.OrderClient
{
    public class GetTableStateRequest : BaseApiRequest
    {
        private string m_tableno;

        public GetTableStateRequest()
        { }

        public string tableno { get { return this.m_tableno; } set { this.m_tableno = value; } }
    }
}
