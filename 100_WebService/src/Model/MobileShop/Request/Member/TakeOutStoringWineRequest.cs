/*
 * Carries productNo, memberNo and operId strings plus a list of StoringWineDetial items on top of
 * BaseMobileShopApiRequest, each behind a plain get/set.
 */
namespace WebService.Model.MobileShop.Request.Member
{
    using System.Collections.Generic;
    using global::WebService.Model.Message.MobileShop.Request;
    public class TakeOutStoringWineRequest : BaseMobileShopApiRequest
    {
        /// <summary>
        /// productNo is a single string beside the detial list, and nothing here keeps the two
        /// consistent.
        /// </summary>
        private string m_productNo;
        private string m_memberNo;
        private string m_operId;
        /// <summary>
        /// Null until assigned, since the constructor does not create an empty list.
        /// </summary>
        private List<StoringWineDetial> m_detial;
        public TakeOutStoringWineRequest()
        {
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
            // Assigning stores the caller's list reference, so both sides see later edits to the
            // same list.
            set
            {
                this.m_detial = value;
            }
        }
    }
}
