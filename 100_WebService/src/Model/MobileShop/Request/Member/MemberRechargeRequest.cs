/*
 * Extends BaseMobileShopApiRequest with six strings, rechargeAmount and memberNo among them, each
 * read and written straight through to a private field.
 */
namespace WebService.Model.MobileShop.Request.Member
{
    using global::WebService.Model.Message.MobileShop.Request;
    public class MemberRechargeRequest : BaseMobileShopApiRequest
    {
        /// <summary>
        /// rechargeAmount is text, not a decimal, so nothing parses it here; a value such as
        /// "100.50" stays a string, and any format or sign check happens wherever it is read.
        /// </summary>
        private string m_rechargeAmount;
        private string m_memberNo;
        /// <summary>
        /// planid, paymode and payCode are unconstrained strings; an unset one reads as null rather
        /// than empty.
        /// </summary>
        private string m_planid;
        private string m_paymode;
        private string m_payCode;
        /// <summary>
        /// operId is kept apart from memberNo, and neither is checked for presence.
        /// </summary>
        private string m_operId;

        public string rechargeAmount
        {
            get
            {
                return this.m_rechargeAmount;
            }
            set
            {
                this.m_rechargeAmount = value;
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

        public string planid
        {
            get
            {
                return this.m_planid;
            }
            set
            {
                this.m_planid = value;
            }
        }

        public string paymode
        {
            get
            {
                return this.m_paymode;
            }
            set
            {
                this.m_paymode = value;
            }
        }

        public string payCode
        {
            get
            {
                return this.m_payCode;
            }
            set
            {
                this.m_payCode = value;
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
