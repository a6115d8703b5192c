/*
 * Wraps a list of function click records for upload, together with the tenant and branch they
 * belong to.
 */
using System.Collections.Generic;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PosFuncClickStatistics
{
    /// <summary>
    ///   上传（统计）收银台功能点击请求
    /// </summary>
    public class UploadPosFuncClickStatisticsRequest
    {
        public long TeantId { get; set; }

        public long BranchId { get; set; }

        /// <summary>
        /// Not initialized, so it is null until a list is assigned.
        /// </summary>
        public List<PosFuncClickStatistics> PosFuncClickStastisList { get; set; }
    }
}
