/*
 * Declares per-branch double-screen settings, mirroring the auto-pay contract. A caller can fetch
 * and save one branch's model, list candidate branches, and copy one branch's setting with a
 * picPath onto another.
 */
using EVMETOR.Food.Middleware.Models.BaseData;
using EVMETOR.Food.Middleware.Models.OperatingManagement;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.OperatingManagement
{
    public interface IBranchDoubleScreenSettingService
    {
        BranchDoubleScreenSettingModel GetBranchDoubleScreenSetting(string branchno);

        Models.WebResponseModel Save(BranchDoubleScreenSettingModel model);

        List<BranchInfoModel> GetCopyBranchInfoList(Models.WebRequestModel request);

        /// <summary>
        /// The target here is a single branchNo string, whereas the auto-pay copy names its target
        /// parameter branchNoes.
        /// </summary>
        Models.WebResponseModel SaveCopayBranchSetting(string copyBranch, string branchNo, string picPath);
    }
}
