/*
 * Extends BaseMobileShopApiRequest with memberno and dishnos strings; dishnos is a single string
 * that is neither split nor parsed here and stays null until set.
 */
namespace WebService.Model.MobileShop.Request.Member
{
    using global::WebService.Model.Message.MobileShop.Request;

    public class GetDishFavTiketsRequest : BaseMobileShopApiRequest
    {
        private string m_memberno;
        private string m_dishnos;

        public string memberno
        {
            get { return m_memberno; }
            set { m_memberno = value; }
        }

        public string dishnos
        {
            get { return m_dishnos; }
            set { m_dishnos = value; }
        }
    }
}
