/*
 * Bundles a memberNo, an int changeType, two password strings and an authcode on top of
 * BaseMobileShopApiRequest; each property simply reads or writes its private field.
 */
namespace WebService.Model.MobileShop.Request.Member
{
    using global::WebService.Model.Message.MobileShop.Request;
    public class ChangePwdRequest : BaseMobileShopApiRequest
    {
        private string m_memberNo;
        /// <summary>
        /// changeType defaults to 0 and has no list of allowed values here, so any int is stored.
        /// </summary>
        private int m_changeType;
        /// <summary>
        /// Passwords stay as plain strings in memory; this class neither hashes nor compares the
        /// old and new values.
        /// </summary>
        private string m_newpassword;
        private string m_oldpassword;
        /// <summary>
        /// authcode is null until set, and no rule here says which changeType needs it.
        /// </summary>
        private string m_authcode;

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

        public int changeType
        {
            get
            {
                return this.m_changeType;
            }
            set
            {
                this.m_changeType = value;
            }
        }

        public string newpassword
        {
            get
            {
                return this.m_newpassword;
            }
            set
            {
                this.m_newpassword = value;
            }
        }

        public string oldpassword
        {
            get
            {
                return this.m_oldpassword;
            }
            set
            {
                this.m_oldpassword = value;
            }
        }

        public string authcode
        {
            get
            {
                return this.m_authcode;
            }
            set
            {
                this.m_authcode = value;
            }
        }
    }
}
