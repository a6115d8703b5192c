using EVMETOR.Middleware.Models.Stm;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Services.Stm
{
    /// <summary>
    /// 供应商信息服务接口
    /// </summary>
    public interface IBranchProviderService
    {
        /// <summary>
        /// 查询供应商信息列表
        /// </summary>
        /// <param name="branchNo">门店序号</param>
        /// <returns>供应商信息列表</returns>
        List<BranchProviderModel> GetBranchProviderList(string branchNo);

        /// <summary>
        /// 查询供应商信息列表
        /// </summary>
        /// <param name="parameter">查询条件信息对象</param>
        /// <returns>供应商信息列表</returns>
        List<BranchProviderModel> GetProviderList(BranchProviderModel parameter);

        /// <summary>
        /// 添加供应商
        /// </summary>
        /// <param name="parameter">供应商信息对象</param>
        /// <returns>执行结果</returns>
        bool AddProvider(BranchProviderModel parameter);

        /// <summary>
        /// 更新供应商
        /// </summary>
        /// <param name="parameter">供应商信息对象</param>
        /// <returns>执行结果</returns>
        bool UpdateProvider(BranchProviderModel parameter);

        /// <summary>
        /// 删除供应商
        /// </summary> 
        /// <param name="providerNo">供应商编号</param>
        /// <param name="branchNo">门店编号</param>
        /// <param name="msg"></param>
        /// <returns></returns>
        bool DeleteProvider(string providerNo, string branchNo, out string msg);

        /// <summary>
        /// 判断编号是否存在
        /// </summary>
        /// <param name="providerNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        bool IsExistProvider(string providerNo, string branchNo);

        /// <summary>
        /// 取得新增供应商编号
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        string NewProviderNo(string branchNo);

        /// <summary>
        /// 获取总部供应商信息
        /// </summary>
        /// <returns></returns>
        List<BranchProviderModel> GetServiceProviderList();
    }
}
