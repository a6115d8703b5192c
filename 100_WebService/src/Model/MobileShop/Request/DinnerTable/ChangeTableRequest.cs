/*
 * Extends BaseMobileShopApiRequest with originalTableNo, newTableNo and operId strings, each read
 * and written straight through to a private field.
 */
namespace WebService.Model.MobileShop.Request.DinnerTable
{
    using global::WebService.Model.Message.MobileShop.Request;
    public class ChangeTableRequest : BaseMobileShopApiRequest
    {
        /// <summary>
        /// The two table numbers are not compared, so equal values, empty strings or null pass
        /// through, and an unset field reads back as null.
        /// </summary>
        private string m_originalTableNo;
        private string m_newTableNo;
        private string m_operId;

        public string originalTableNo
        {
            get
            {
                return this.m_originalTableNo;
            }
            set
            {
                this.m_originalTableNo = value;
            }
        }

        public string newTableNo
        {
            get
            {
                return this.m_newTableNo;
            }
            set
            {
                this.m_newTableNo = value;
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
