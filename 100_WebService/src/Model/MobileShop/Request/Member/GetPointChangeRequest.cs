/*
 * Adds a single memberNo string to BaseMobileShopApiRequest, stored as given and null until
 * assigned.
 */
namespace WebService.Model.MobileShop.Request.Member
{
    using global::WebService.Model.Message.MobileShop.Request;

    public class GetPointChangeRequest : BaseMobileShopApiRequest
    {
        private string m_memberNo;

        public string memberNo
        {
            get { return m_memberNo; }
            set { m_memberNo = value; }
        }
    }
}
