/*
 * Query object that repeats ItemSaleTimeData field for field (ids, date and time strings, Week)
 * and adds an ItemIds filter string. Values are carried as given, with nothing parsed or
 * validated. A numeric field left at 0 cannot be told apart from one explicitly set to 0.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item
{
    /// <summary>
    /// 每单品每周固定销售时间限制
    /// </summary>
    [System.Serializable()]
    public class ItemSaleTimeQuery : BaseQuery
    {
        private long m_id;

        public long Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        private long m_tenantid;

        public long TenantId
        {
            get { return m_tenantid; }
            set { m_tenantid = value; }
        }

        private long m_branchid;

        public long BranchId
        {
            get { return m_branchid; }
            set { m_branchid = value; }
        }

        private long m_itemId;

        public long ItemId
        {
            get { return m_itemId; }
            set { m_itemId = value; }
        }

        private string m_beginDate;
        public string BeginDate
        {
            get { return m_beginDate; }
            set { m_beginDate = value; }
        }

        private string m_endDate;
        public string EndDate
        {
            get { return m_endDate; }
            set { m_endDate = value; }
        }

        private string m_beginTime;
        public string BeginTime
        {
            get { return m_beginTime; }
            set { m_beginTime = value; }
        }
        private string m_endTime;
        public string EndTime
        {
            get { return m_endTime; }
            set { m_endTime = value; }
        }

        /// <summary>
        /// Week defaults to 0 and has no range check, as in ItemSaleTimeData.
        /// </summary>
        private int m_week;
        public int Week
        {
            get { return m_week; }
            set { m_week = value; }
        }

        /// <summary>
        /// One unparsed string, separate from the single ItemId above; nothing here checks that the
        /// two agree.
        /// </summary>
        private string m_itemIds;
        /// <summary>
        /// 条件筛选
        /// </summary>
        public string ItemIds
        {
            get { return m_itemIds; }
            set { m_itemIds = value; }
        }
    }
}
