/*
 * Extends BaseMobileShopApiRequest with memberCode and type, both plain strings behind simple
 * accessors.
 */
namespace WebService.Model.MobileShop.Request.Member
{
    using global::WebService.Model.Message.MobileShop.Request;
    public class GetMemberRequest : BaseMobileShopApiRequest
    {
        private string m_memberCode;


        /// <summary>
        /// type is free text rather than an enum, so no value is rejected here and an unset one
        /// reads back as null.
        /// </summary>
        private string m_type;

        public string memberCode
        {
            get
            {
                return this.m_memberCode;
            }
            set
            {
                this.m_memberCode = value;
            }
        }

        public string type
        {
            get
            {
                return this.m_type;
            }
            set
            {
                this.m_type = value;
            }
        }
    }
}
