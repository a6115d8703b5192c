/*
 * Holds the filter values passed to the IGlog query and status methods: a date range kept as two
 * strings, plus tenant and branch ids. The properties only store and return their fields, with no
 * parsing or validation of the dates.
 */
namespace Evmetor.Client.WinApps.POS.SmartLog
{
    public class GLogQuery
    {
        private string m_fromDate;
        private string m_toDate;
        
        /// <summary>
        /// Both ids stay 0 until assigned, and the dates stay null.
        /// </summary>
        private long m_tenantid;
        private long m_branchid;
        public GLogQuery()
        {
        }
        public string FromDate
        {
            get
            {
                return this.m_fromDate;
            }
            set
            {
                this.m_fromDate = value;
            }
        }
        public string ToDate
        {
            get
            {
                return this.m_toDate;
            }
            set
            {
                this.m_toDate = value;
            }
        }
        public long TenantId
        {
            get
            {
                return this.m_tenantid;
            }
            set
            {
                this.m_tenantid = value;
            }
        }
        public long BranchId
        {
            get
            {
                return this.m_branchid;
            }
            set
            {
                this.m_branchid = value;
            }
        }
    }
}
