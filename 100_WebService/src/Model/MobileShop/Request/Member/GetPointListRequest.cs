/*
 * Adds memberNo plus pageIndex and pageSize to BaseMobileShopApiRequest through compact accessors
 * over private fields.
 */
namespace WebService.Model.MobileShop.Request.Member
{
    using global::WebService.Model.Message.MobileShop.Request;

    public class GetPointListRequest : BaseMobileShopApiRequest
    {
        private string m_memberNo;

        /// <summary>
        /// Unset paging ints read as 0 and no range check is applied, so 0 or negative values reach
        /// the reader.
        /// </summary>
        private int m_pageIndex;

        private int m_pageSize;

        public string memberNo
        {
            get { return m_memberNo; }
            set { m_memberNo = value; }
        }

        public int pageIndex
        {
            get { return m_pageIndex; }
            set { m_pageIndex = value; }
        }

        public int pageSize
        {
            get { return m_pageSize; }
            set { m_pageSize = value; }
        }
    }
}
