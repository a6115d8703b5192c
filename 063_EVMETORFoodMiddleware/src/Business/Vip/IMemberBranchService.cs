using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Vip;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Business.Vip
{
    /// <summary>
    /// Branch limits for member balance and member credit accounts, with the log of their changes.
    /// </summary>
    public interface IMemberBranchService
    {
        /// <summary>
        /// 获取 会员余额分公司权限 参数设置信息
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        List<BranchInfoModel> GetLimitBranchInfo(WebRequestModel parameter);
        /// <summary>
        /// V10.51.1.0 2023-09-14 增加获取 会员挂账分公司权限 参数设置信息
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        List<BranchInfoModel> GetLimitBranchInfo002(WebRequestModel parameter);
        /// <summary>
        /// 会员余额分公司 保存权限 参数设置信息
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        WebResponseModel SaveBranchLimit(List<BranchInfoModel> listBranch);

        /// <summary>
        /// 会员挂账分公司 保存权限 参数设置信息
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        WebResponseModel SaveBranchHangIn(WebRequestModel parameter);
        /// <summary>
        /// 获取 会员挂账分公司权限 参数设置信息 列表
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        List<MemberBranchHanginModel> GetBranchHangIn(WebRequestModel parameter);
        /// <summary>
        /// 获取 会员记账权限 参数设置查询日志 列表
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        List<MemberBranchLogModel> GetBranchLog(WebRequestModel parameter);
    }
}
