/*
 * Extends BaseMobileShopApiRequest with five strings, among them midDishDetailJson and memberJson,
 * each a plain accessor over its field.
 */
namespace WebService.Model.MobileShop.Request.Order
{
    using global::WebService.Model.Message.MobileShop.Request;
    public class RequestOfflineDataV2Request : BaseMobileShopApiRequest
    {
        /// <summary>
        /// The Json-named fields are ordinary strings; no parsing or schema check happens here, so
        /// malformed text passes through unchanged.
        /// </summary>
        private string m_midDishDetailJson;
        /// <summary>
        /// midMemos has no Json suffix, unlike midMemosJson in ConfirmRequest, so mapping between
        /// the two classes must name each property exactly.
        /// </summary>
        private string m_midMemos;
        private string m_memberJson;
        /// <summary>
        /// empno and operId are separate strings, and neither is required.
        /// </summary>
        private string m_empno;
        private string m_operId;
        /// <summary>
        /// The empty constructor leaves every field null.
        /// </summary>
        public RequestOfflineDataV2Request()
        {
        }

        public string midDishDetailJson
        {
            get
            {
                return this.m_midDishDetailJson;
            }
            set
            {
                this.m_midDishDetailJson = value;
            }
        }

        public string midMemos
        {
            get
            {
                return this.m_midMemos;
            }
            set
            {
                this.m_midMemos = value;
            }
        }
        public string memberJson
        {
            get
            {
                return this.m_memberJson;
            }
            set
            {
                this.m_memberJson = value;
            }
        }
        public string empno
        {
            get
            {
                return this.m_empno;
            }
            set
            {
                this.m_empno = value;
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
