/*
 * Holds the query parameters for fetching takeaway orders: an order id, a filter and status
 * string, and a page number with page size. Each property only reads or writes its backing field,
 * with no validation or defaults, so unset strings stay null and unset numbers stay zero.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Takeaway
{
    public class EleGetOrdersParams
    {
        private string m_orderid;
        private string m_filter;
        private string m_status;
        private int m_page;
        private int m_pagesize;

        public string orderId
        {
            get { return m_orderid; }
            set { m_orderid = value; }
        }

        public string filter
        {
            get { return m_filter; }
            set { m_filter = value; }
        }

        public string status
        {
            get {return m_status; } 
            set { m_status = value; }
        }

        public int page
        {
            get { return m_page; }
            set { m_page = value; }
        }

        public int pageSize
        {
            get { return m_pagesize; }
            set { m_pagesize = value; }
        }
    }
}
