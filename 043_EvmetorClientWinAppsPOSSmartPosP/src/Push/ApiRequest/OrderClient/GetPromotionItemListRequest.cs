/*
 * Adds one bill number to the inherited request fields, kept in a private field and written to
 * JSON as BillNo.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest.OrderClient
{
    public class GetPromotionItemListRequest : BaseApiRequest
    {
        private string m_billNo;

        public GetPromotionItemListRequest()
        { }

        public string BillNo { get { return this.m_billNo; } set { this.m_billNo = value; } }
    }
}
