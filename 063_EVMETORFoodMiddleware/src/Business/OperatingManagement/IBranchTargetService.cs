/*
 * Declares branch target handling. Targets are listed by year and branch and saved as a list. They
 * are also read back as monthly progress and yearly analysis, and both of those accept a
 * show_stop_branch filter.
 */
using EVMETOR.Food.Middleware.Models.OperatingManagement;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.OperatingManagement
{
    public interface IBranchTargetService
    {
        /// <summary>
        /// 按年份得到指标列表
        /// </summary>
        /// <param name="year"></param>
        /// <returns></returns>
        IList<BranchTargetModel> GetList(string year, string ch_branchno);

        /// <summary>
        /// Returns a bool rather than a WebResponseModel, so the caller gets no message on failure.
        /// </summary>
        bool Save(List<BranchTargetModel> list);

        /// <summary>
        /// Every filter, including year and month, is passed as a string.
        /// </summary>
        IList<BranchTargetProgressModel> GetProgress(string year, string month, string ch_branchno, string show_stop_branch);

        IList<BranchTargetAnalysisModel> GetAnalysisList(string year, string ch_branchno, string show_stop_branch);
    }
}
