/*
 * Stores one weekly sale-time restriction for an item, scoped by tenant and branch: a date range,
 * a daily time window and a week value. Dates and times are kept as strings, with no parsing or
 * checking here, so their format and the rule that begin comes before end are left to the code
 * that reads and writes them.
 */
using System;
using System.Data.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item
{
    /// <summary>
    ///  每单品每周固定销售时间限制
    /// </summary>
    [Serializable]
    public class ItemSaleTimeData : BaseData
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

        /// <summary>
        /// BeginDate, EndDate, BeginTime and EndTime are all null until set.
        /// </summary>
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
        /// An int with no range check; its meaning is not fixed by this class.
        /// </summary>
        private int m_week;
        public int Week
        {
            get { return m_week; }
            set { m_week = value; }
        }
    }

   
}
