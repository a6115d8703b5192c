/*
 * Declares supplier maintenance keyed by provider number plus branch number. Delete reports its
 * outcome text through an out message, while add and update return only a bool.
 */
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Stm;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Stm
{
    /// <summary>
    /// 供应服务
    /// </summary>
    public interface IBranchProviderService
    {
        List<BranchProviderModel> GetBranchProviderList(string branchNo);

        List<BranchProviderModel> GetProviderList(BranchProviderModel parameter);

        bool AddProvider(BranchProviderModel parameter);

        bool UpdateProvider(BranchProviderModel parameter);

        bool DeleteProvider(string providerNo,string branchNo,out string msg);

        bool IsExistProvider(string providerNo, string branchNo);

        string NewProviderNo(string branchNo);

        /// <summary>
        /// Takes no branch number, unlike GetBranchProviderList.
        /// </summary>
        List<BranchProviderModel> GetServiceProviderList();
    }
}
