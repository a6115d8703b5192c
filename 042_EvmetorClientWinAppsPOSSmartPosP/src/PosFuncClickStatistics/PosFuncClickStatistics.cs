/*
 * Holds one click-count record for a cashier-screen function, keyed by tenant, branch and
 * function, and a query type that filters these records by branch and statistic date; both types
 * are marked Serializable and derive from the shared base data and query classes.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PosFuncClickStatistics
{
    /// <summary>
    ///   收银台功能点击统计对象
    /// </summary>
    [Serializable]
    public class PosFuncClickStatistics : BaseData
    {
        private PosFunction m_FunctionId;

        public PosFuncClickStatistics()
        {
        }

        public long Id { get; set; }

        public long TenantId { get; set; }

        public long BranchId { get; set; }

        public PosFunction FunctionId
        {
            get { return m_FunctionId; }
            set { m_FunctionId = value; }
        }

        public string FunctionName { get; set; }

        public int ClickCount { get; set; }

        /// <summary>
        /// FirstClickDate is kept as a string while LastClickDate is a DateTime, so the two dates
        /// need different handling when they are compared or formatted.
        /// </summary>
        public string FirstClickDate { get; set; }

        public DateTime LastClickDate { get; set; }

        public string Remark { get; set; }
    }

    [Serializable]
    public class PosFuncClickStatisticsQuery : BaseQuery
    {
        public long BranchId { get; set; }

        public string StatisticDate { get; set; }
    }
}
