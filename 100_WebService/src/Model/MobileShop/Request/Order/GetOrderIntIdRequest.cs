/*
 * Adds billno and tableno strings to BaseMobileShopApiRequest, each passed straight through to a
 * private field.
 */
namespace WebService.Model.MobileShop.Request.Order
{
    using global::WebService.Model.Message.MobileShop.Request;
    public class GetOrderIntIdRequest : BaseMobileShopApiRequest
    {
        /// <summary>
        /// Both start as null, and nothing here checks that the bill belongs to the table.
        /// </summary>
        private string m_billno;
        private string m_tableno;

        public string billno
        {
            get
            {
                return this.m_billno;
            }
            set
            {
                this.m_billno = value;
            }
        }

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
    }
}
