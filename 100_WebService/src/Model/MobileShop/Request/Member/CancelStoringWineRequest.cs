/*
 * Adds memberNo and productNo strings to the BaseMobileShopApiRequest members, each behind a plain
 * get/set pair over its private field.
 */
namespace WebService.Model.MobileShop.Request.Member
{
    using global::WebService.Model.Message.MobileShop.Request;
    public class CancelStoringWineRequest : BaseMobileShopApiRequest
    {
        private string m_memberNo;
        private string m_productNo;
        /// <summary>
        /// The empty constructor leaves both null, and nothing here requires either one to be
        /// filled in.
        /// </summary>
        public CancelStoringWineRequest()
        {
        }

        public string memberNo
        {
            get
            {
                return this.m_memberNo;
            }
            set
            {
                this.m_memberNo = value;
            }
        }

        public string productNo
        {
            get
            {
                return this.m_productNo;
            }
            set
            {
                this.m_productNo = value;
            }
        }
    }
}
