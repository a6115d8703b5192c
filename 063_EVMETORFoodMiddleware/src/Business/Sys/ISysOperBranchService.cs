/*
 * Declares employee-to-branch assignment operations: a query driven by a request model, and two
 * logged saves that bind branch numbers to either an employee number (with state, flag and a
 * delete-all switch defaulting to false) or a payment mode.
 */
using EVMETOR.Core.Data;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Sys;


namespace EVMETOR.Food.Middleware.Business.Sys
{
    /// <summary>
    /// 员工加盟门店服务接口.
    /// </summary>
    public interface ISysOperBranchService
    {
        
        /// <summary>
        /// All query filters travel inside the request model; unlike both saves, this read carries
        /// no Log attribute.
        /// </summary>
        IList<SysOperBranchModel> FindOperBranch(WebRequestModel requestParameter);

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="model">请求表单</param>
        [Log]
        WebResponseModel SaveOperBranch(string empNo, string branchNos, string state, string isYG, bool isdeleteall = false);

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="model">请求表单</param>
        [Log]
        WebResponseModel SavePayModeBranchSetting(string payMode, string branchNos);

    }
}
