/*
 * Adds one kind string to the BaseMobileShopApiRequest members, stored and returned unchanged and
 * null until set.
 */
namespace WebService.Model.MobileShop.Request.Order
{
    using global::WebService.Model.Message.MobileShop.Request;
    public class GetPayNoRequest : BaseMobileShopApiRequest
    {
        private string m_kind;

        public string kind
        {
            get
            {
                return this.m_kind;
            }
            set
            {
                this.m_kind = value;
            }
        }
    }
}
