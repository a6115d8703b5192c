/*
 * Extends BaseMobileShopApiRequest with dishNo, dishSpec and operId strings, each passed straight
 * through to its private field with no checks.
 */
namespace WebService.Model.MobileShop.Request.DishWarn
{
    using global::WebService.Model.Message.MobileShop.Request;

    
    public class CancelRequest : BaseMobileShopApiRequest
    {
        private string m_dishNo;
        private string m_dishSpec;
        private string m_operId;
        /// <summary>
        /// The empty constructor leaves all three at null, so a reader must handle a dish given by
        /// dishNo alone with dishSpec still null.
        /// </summary>
        public CancelRequest()
        {
        }

        public string dishNo
        {
            get
            {
                return this.m_dishNo;
            }
            set
            {
                this.m_dishNo = value;
            }
        }

        public string dishSpec
        {
            get
            {
                return this.m_dishSpec;
            }
            set
            {
                this.m_dishSpec = value;
            }
        }

        public string operId
        {
            get
            {
                return this.m_operId;
            }
            set
            {
                this.m_operId = value;
            }
        }
    }
}
