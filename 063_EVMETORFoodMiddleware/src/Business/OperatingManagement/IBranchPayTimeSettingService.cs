/*
 * Declares pay-time settings. A branch overview comes back as a DataTable, and each branch has a
 * list of BranchPayTimeSettingModel rows. Settings can be copied between branches, and a separate
 * service evaluation query is included.
 */
using EVMETOR.Food.Middleware.Models.BaseData;
using EVMETOR.Food.Middleware.Models.OperatingManagement;
using System.Collections.Generic;
using System.Data;

namespace EVMETOR.Food.Middleware.Business.OperatingManagement
{
    public interface IBranchPayTimeSettingService
    {
        DataTable GetBranchPayInfoList(Models.WebRequestModel request);

        List<BranchPayTimeSettingModel> GetBranchPayTimeSetting(string branchno);

        List<BranchInfoModel> GetCopyBranchInfoList(Models.WebRequestModel request);

        /// <summary>
        /// Takes branchno separately from the rows, so the whole list for that branch is saved in
        /// one call.
        /// </summary>
        Models.WebResponseModel Save(string branchno, List<BranchPayTimeSettingModel> list);

        /// <summary>
        /// Unlike the auto-pay and double-screen copy operations, this one takes no picPath.
        /// </summary>
        Models.WebResponseModel SaveCopayBranchPayTimeSetting(string copyBranch, string branchNo);

        /// <summary>
        /// Returns an untyped object, so the caller must know its concrete shape.
        /// </summary>
        object GetServiceEvaluationData(Models.WebRequestModel request);
    }
}
