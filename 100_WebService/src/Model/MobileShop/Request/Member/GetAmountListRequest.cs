/*
 * Adds a memberNo string and pageIndex and pageSize ints to BaseMobileShopApiRequest, all as plain
 * accessors over private fields.
 */
namespace WebService.Model.MobileShop.Request.Member
{
    using global::WebService.Model.Message.MobileShop.Request;
    public class GetAmountListRequest : BaseMobileShopApiRequest
    {
        private string m_memberNo;
        /// <summary>
        /// The paging ints default to 0 and accept any value, negatives included, since the setters
        /// only assign; nothing here fixes whether pages count from 0 or 1.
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
