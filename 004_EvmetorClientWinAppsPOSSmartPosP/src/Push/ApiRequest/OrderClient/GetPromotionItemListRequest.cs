/*
 * Adds one bill number to the base fields; because the property is named BillNo, default
 * Newtonsoft.Json settings write the key with that capital B.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Push.ApiRequest.OrderClient
{
    public class GetPromotionItemListRequest : BaseApiRequest
    {
        public GetPromotionItemListRequest() { }

        private string m_billNo;
        /// <summary>
        /// 账单号
        /// </summary>
        public string BillNo
        {
            get { return m_billNo; }
            set { m_billNo = value; }
        }
    }
}
