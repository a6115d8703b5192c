/*
 * Adds string identifiers for a table and a dish, a presentFlag, a memo and an operId to
 * BaseMobileShopApiRequest, each behind a plain accessor over its private field.
 */
namespace WebService.Model.MobileShop.Request.Order
{
    using global::WebService.Model.Message.MobileShop.Request;
    public class PresentDishRequest : BaseMobileShopApiRequest
    {
        private string m_tableNo;
        /// <summary>
        /// dishIntId is held as text; an unset value reads as null, not 0.
        /// </summary>
        private string m_dishIntId;
        private string m_dishNo;
        /// <summary>
        /// presentFlag is a string rather than a bool, so values such as "1", "true" and null are
        /// each kept as different text and none is mapped here.
        /// </summary>
        private string m_presentFlag;
        /// <summary>
        /// memo is free text with no length limit applied.
        /// </summary>
        private string m_memo;
        private string m_operId;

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

        public string presentFlag
        {
            get
            {
                return this.m_presentFlag;
            }
            set
            {
                this.m_presentFlag = value;
            }
        }

        public string memo
        {
            get
            {
                return this.m_memo;
            }
            set
            {
                this.m_memo = value;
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
