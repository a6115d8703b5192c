/*
 * Holds a memberNo string and pageIndex and pageSize ints on top of BaseMobileShopApiRequest, each
 * passed straight through to its private field.
 */
namespace WebService.Model.MobileShop.Request.Member
{
    using global::WebService.Model.Message.MobileShop.Request;
    public class GetStoringWineRequest : BaseMobileShopApiRequest
    {
        private string m_memberNo;
        /// <summary>
        /// Paging ints start at 0 and accept any int, so a page size that is never set goes out as
        /// 0.
        /// </summary>
        private int m_pageIndex;
        private int m_pageSize;
        /// <summary>
        /// The constructor does nothing beyond default initialisation.
        /// </summary>
        public GetStoringWineRequest()
        {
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
