/*
 * Adds table and dish identifiers, two int counts and a free-text reason to
 * BaseMobileShopApiRequest, each behind a plain accessor over its private field.
 */
namespace WebService.Model.MobileShop.Request.Order
{
    using global::WebService.Model.Message.MobileShop.Request;
    public class ReturnDishRequest : BaseMobileShopApiRequest
    {
        private string m_operId;
        private string m_tableNo;
        /// <summary>
        /// dishIntId is a string while the quantities are ints, so it is never parsed as a number
        /// here.
        /// </summary>
        private string m_dishIntId;
        private string m_dishNo;
        /// <summary>
        /// Both quantities default to 0 and are not compared, so a returnQty larger than orderQty,
        /// such as 5 against 3, is stored as given.
        /// </summary>
        private int m_orderQty;
        private int m_returnQty;
        /// <summary>
        /// reason is free text that may stay null; no length limit is applied.
        /// </summary>
        private string m_reason;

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

        public int orderQty
        {
            get
            {
                return this.m_orderQty;
            }
            set
            {
                this.m_orderQty = value;
            }
        }

        public int returnQty
        {
            get
            {
                return this.m_returnQty;
            }
            set
            {
                this.m_returnQty = value;
            }
        }

        public string reason
        {
            get
            {
                return this.m_reason;
            }
            set
            {
                this.m_reason = value;
            }
        }
    }
}
