/*
 * Names a dish on a table through tableNo, dishNo and dishIntId strings, added to the
 * BaseMobileShopApiRequest members behind plain accessors.
 */
namespace WebService.Model.MobileShop.Request.Order
{
    using global::WebService.Model.Message.MobileShop.Request;
    public class DishMakeOutRequest : BaseMobileShopApiRequest
    {
        private string m_tableNo;
        private string m_dishNo;
        /// <summary>
        /// dishIntId is held as text, so no numeric parsing or range check happens here, and an
        /// unset value is null rather than 0.
        /// </summary>
        private string m_dishIntId;

        public string tableNo
        {
            get
            {
                return this.m_tableNo;
            }
            set
            {
                this.m_tableNo = value;
            }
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

        public string dishIntId
        {
            get
            {
                return this.m_dishIntId;
            }
            set
            {
                this.m_dishIntId = value;
            }
        }
    }
}
