/*
 * Extends BaseMobileShopApiRequest with nine strings plus a list of StoringWineDetial entries.
 * Every property is a plain accessor over a private field, so nothing is validated, trimmed or
 * copied on the way in, and the request itself does not tie the header strings to the list
 * entries.
 */
namespace WebService.Model.MobileShop.Request.Member
{
    using System.Collections.Generic;
    using global::WebService.Model.Message.MobileShop.Request;
    public class AddStoringWineRequest : BaseMobileShopApiRequest
    {
        private string m_name;
        private string m_tel;
        private string m_cardId;
        private string m_orderNo;
        private string m_memo;
        private string m_address;
        private string m_unitNo;
        private string m_memberNo;
        private string m_operId;
        /// <summary>
        /// The list starts as null, not empty, so readers of detial must handle null as well as a
        /// list with no entries.
        /// </summary>
        private List<StoringWineDetial> m_detial;
        /// <summary>
        /// The constructor adds nothing, so detial is not created here.
        /// </summary>
        public AddStoringWineRequest()
        {
        }

        public string name
        {
            get
            {
                return this.m_name;
            }
            set
            {
                this.m_name = value;
            }
        }

        /// <summary>
        /// tel and cardId are held as text, so leading zeros, spaces and signs survive unchanged.
        /// </summary>
        public string tel
        {
            get
            {
                return this.m_tel;
            }
            set
            {
                this.m_tel = value;
            }
        }

        public string cardId
        {
            get
            {
                return this.m_cardId;
            }
            set
            {
                this.m_cardId = value;
            }
        }

        public string orderNo
        {
            get
            {
                return this.m_orderNo;
            }
            set
            {
                this.m_orderNo = value;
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

        public string address
        {
            get
            {
                return this.m_address;
            }
            set
            {
                this.m_address = value;
            }
        }

        public string unitNo
        {
            get
            {
                return this.m_unitNo;
            }
            set
            {
                this.m_unitNo = value;
            }
        }

        /// <summary>
        /// memberNo is stored separately from cardId and name; no field here is derived from
        /// another.
        /// </summary>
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

        public List<StoringWineDetial> detial
        {
            get
            {
                return this.m_detial;
            }
            // The setter keeps the caller's list reference rather than a copy, so items added to
            // that list afterwards also appear through detial.
            set
            {
                this.m_detial = value;
            }
        }
    }
}
