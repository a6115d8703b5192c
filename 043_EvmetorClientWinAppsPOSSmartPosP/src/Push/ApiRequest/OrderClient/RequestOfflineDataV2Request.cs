/*
 * Carries order data as JSON strings for dish details, memos and the member. It also carries the
 * employee, the bill kind, the people count and an address type code.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest.OrderClient
{
    public class RequestOfflineDataV2Request:BaseApiRequest
    {
        public RequestOfflineDataV2Request()
        { }

        public string midDishDetailJson { get; set; }
        public string midMemos { get; set; }
        public string memberJson { get; set; }
        public string empno { get; set; }
        public string billkind { get; set; }
        public int personnum { get; set; }
        /// <summary>
        /// An integer code that is 0 when it is not set.
        /// </summary>
        public int addRessType { get; set; }
    }
}
