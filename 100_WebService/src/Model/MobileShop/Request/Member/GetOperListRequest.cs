/*
 * Carries a memberNo string and pageIndex and pageSize ints in addition to the
 * BaseMobileShopApiRequest members, each behind a plain accessor.
 */
namespace WebService.Model.MobileShop.Request.Member
{
    using global::WebService.Model.Message.MobileShop.Request;
    public class GetOperListRequest : BaseMobileShopApiRequest
    {
        private string m_memberNo;
        /// <summary>
        /// Both ints start at 0 and take any value, including negatives or a pageSize of 0, because
        /// the setters only assign.
        /// </summary>
        private int m_pageIndex;
        private int m_pageSize;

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

        public int pageIndex
        {
            get
            {
                return this.m_pageIndex;
            }
            set
            {
                this.m_pageIndex = value;
            }
        }

        public int pageSize
        {
            get
            {
                return this.m_pageSize;
            }
            set
            {
                this.m_pageSize = value;
            }
        }
    }
}
