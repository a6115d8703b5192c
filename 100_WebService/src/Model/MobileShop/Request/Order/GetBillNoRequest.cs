/*
 * Adds tableno and kind strings to BaseMobileShopApiRequest, each stored and returned unchanged.
 */
namespace WebService.Model.MobileShop.Request.Order
{
    using global::WebService.Model.Message.MobileShop.Request;
    public class GetBillNoRequest : BaseMobileShopApiRequest
    {
        private string m_tableno;
        /// <summary>
        /// kind is free text rather than an enum, so any value, or null when unset, is carried
        /// along as is.
        /// </summary>
        private string m_kind;

        public string tableno
        {
            get
            {
                return this.m_tableno;
            }
            set
            {
                this.m_tableno = value;
            }
        }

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
