/*
 * Adds a type, a table, an employee number and a memo, all strings, to the inherited request
 * fields.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest.OrderClient
{
    public class WaiterConfirmRequest:BaseApiRequest
    {
        public WaiterConfirmRequest()
        { }

        public string type { get; set; }
        public string tableno { get; set; }
        public string empno { get; set; }
        public string memo { get; set; }
    }
}
