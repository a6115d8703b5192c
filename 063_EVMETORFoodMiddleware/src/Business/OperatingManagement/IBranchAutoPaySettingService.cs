/*
 * Declares per-branch auto-pay settings. A caller can fetch one branch's BranchAutoPaySettingModel
 * and save it back. It can also list candidate branches, then copy one branch's setting, with a
 * picPath, onto others.
 */
using EVMETOR.Food.Middleware.Models.BaseData;
using EVMETOR.Food.Middleware.Models.OperatingManagement;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.OperatingManagement
{
    public interface IBranchAutoPaySettingService
    {
        BranchAutoPaySettingModel GetBranchAutoPaySetting(string branchno);

        Models.WebResponseModel Save(BranchAutoPaySettingModel model);

        List<BranchInfoModel> GetCopyBranchInfoList(Models.WebRequestModel request);

        /// <summary>
        /// branchNoes is one string rather than a list, so the whole set of target branches must be
        /// encoded in that single value.
        /// </summary>
        Models.WebResponseModel SaveCopyBranchSetting(string copyBranch, string branchNoes, string picPath);
    }
}
