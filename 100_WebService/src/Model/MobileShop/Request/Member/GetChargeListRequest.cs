/*
 * Adds one memberNo string to the BaseMobileShopApiRequest members; it is null until set and
 * stored unchanged.
 */
namespace WebService.Model.MobileShop.Request.Member
{
    using global::WebService.Model.Message.MobileShop.Request;

    public class GetChargeListRequest : BaseMobileShopApiRequest
    {
        private string m_memberNo;

        public string memberNo
        {
            get { return m_memberNo; }
            set { m_memberNo = value; }
        }
    }
}
