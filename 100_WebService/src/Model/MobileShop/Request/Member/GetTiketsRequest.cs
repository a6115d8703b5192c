/*
 * Adds a memberno string and an int adecamt to BaseMobileShopApiRequest; adecamt defaults to 0,
 * and any int, negatives included, is stored.
 */
namespace WebService.Model.MobileShop.Request.Member
{
    using global::WebService.Model.Message.MobileShop.Request;

    public class GetTiketsRequest : BaseMobileShopApiRequest
    {
        private string m_memberno;
        private int m_adecamt;

        public string memberno
        {
            get { return m_memberno; }
            set { m_memberno = value; }
        }

        public int adecamt
        {
            get { return m_adecamt; }
            set { m_adecamt = value; }
        }
    }
}
