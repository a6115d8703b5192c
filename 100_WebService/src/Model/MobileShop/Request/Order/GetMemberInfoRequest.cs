/*
 * Holds openid, phone, memberno and sxid strings on top of BaseMobileShopApiRequest, each a plain
 * accessor over its field.
 */
namespace WebService.Model.MobileShop.Request.Order
{
    using global::WebService.Model.Message.MobileShop.Request;
    public class GetMemberInfoRequest : BaseMobileShopApiRequest
    {
        /// <summary>
        /// All four start as null; the class neither requires one of them nor checks that only one
        /// is set, so a reader must decide which one wins.
        /// </summary>
        private string m_openid;
        /// <summary>
        /// phone is text, so a leading plus sign or leading zeros are kept.
        /// </summary>
        private string m_phone;
        private string m_memberno;
        private string m_sxid;

        public string openid
        {
            get
            {
                return this.m_openid;
            }
            set
            {
                this.m_openid = value;
            }
        }

        public string phone
        {
            get
            {
                return this.m_phone;
            }
            set
            {
                this.m_phone = value;
            }
        }

        public string memberno
        {
            get
            {
                return this.m_memberno;
            }
            set
            {
                this.m_memberno = value;
            }
        }

        public string sxid
        {
            get
            {
                return this.m_sxid;
            }
            set
            {
                this.m_sxid = value;
            }
        }
    }
}
