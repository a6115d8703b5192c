using EVMETOR.Core.Data;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Pur;

namespace EVMETOR.Food.Middleware.Business.Pur
{
    /// <summary>
    /// 供应商采购管理 （门店端）
    /// </summary>
    public interface IBranchProviderService
    {
        /// <summary>
        /// 查询门店维护的供应商
        /// </summary>
        /// <param name="parameter">机构编号</param>
        /// <returns></returns>
        IList<BranchProviderModel> GetAllBranchProviderList(WebRequestModel parameter);

        /// <summary>
        /// 查询门店维护的供应商（打印专用）
        /// </summary>
        /// <param name="parameter">机构编号</param>
        /// <returns></returns>
        IList<BranchProviderModel> GetAllBranchProviderListForPrint(WebRequestModel parameter);

        /// <summary>
        /// 添加门店供应商
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel SaveBranchProviderInfo(BranchProviderModel model);

        /// <summary>
        /// 修改门店供应商
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel ModifyBranchProviderInfo(BranchProviderModel model);

        /// <summary>
        /// 删除门店供应商
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel DeleteBranchProviderInfo(BranchProviderModel model);

        /// <summary>
        /// branchNos is one string rather than a list, so several target stores have to be packed
        /// into that single value.
        /// </summary>
        WebResponseModel CopyBranchProviderInfo(List<BranchProviderModel> models, string branchNos);

        /// <summary>
        /// Looks up one store supplier; both the provider number and the store number are needed to
        /// identify the record.
        /// </summary>
        BranchProviderModel GetBranchProvider(string providerNo, string branchNo);

        /// <summary>
        /// 获取最大供应商编号
        /// </summary>
        /// <returns></returns>
        string NewProviderNo();
    }
}
