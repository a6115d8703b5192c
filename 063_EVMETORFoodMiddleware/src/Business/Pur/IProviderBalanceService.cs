/*
 * Declares supplier balance settlement in two parallel forms, plain and Branch-suffixed, each with
 * its own master and detail models. The GetNew methods and CheckProviderForBalance are keyed by
 * provider number. The GetProviderBalance reads and the state updates are keyed by balance number.
 * The three list queries return failures through an out errorMsg string instead of a response
 * model.
 */
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Pur;
using System.Collections.Generic;
using System.Data;

namespace EVMETOR.Food.Middleware.Business.Pur
{
    /// <summary>
    /// Because errorMsg is an out parameter, an implementation must assign it on every return path,
    /// and callers should check it alongside the returned data.
    /// </summary>
    public interface IProviderBalanceService
    {
        /// <summary>
        /// 获取结算供应商
        /// </summary>
        /// <param name="requestParameter"></param>
        /// <returns></returns> 
        DataTable GetBalanceProviders(WebRequestModel requestParameter, out string errorMsg);
        IList<ProviderBalanceMasterModel> GetBalanceList(WebRequestModel requestParameter, out string errorMsg);
        IList<ProviderBalanceMasterBranchModel> GetBalanceListBranch(WebRequestModel requestParameter, out string errorMsg);
        /// <summary>
        /// sheetType is nullable, so omitting it is expressed as null. filteNos and the audit dates
        /// arrive as unparsed strings.
        /// </summary>
        List<ProviderBalanceDetailModel> GetBalanceDetailList(string balanceNo, int? sheetType, string filteNos, string auditBegin, string auditEnd);
        /// <summary>
        /// The branch variant drops sheetType and filteNos and filters only by balance number and
        /// audit dates.
        /// </summary>
        List<ProviderBalanceDetailBranchModel> GetBalanceDetailListBranch(string balanceNo,  string auditBegin, string auditEnd);
        [Log]
        WebResponseModel AddProviderBalance(ProviderBalanceMasterModel model);
        [Log]
        WebResponseModel AddProviderBalanceBranch(ProviderBalanceMasterBranchModel model);
        [Log]
        WebResponseModel ModifyProviderBalance(ProviderBalanceMasterModel model);
        [Log]
        WebResponseModel ModifyProviderBalanceBranch(ProviderBalanceMasterBranchModel model);
        /// <summary>
        /// dcNo is optional here and in CheckProviderForBalance and GetNewBalanceDetials.
        /// GetNewBalanceBranch requires BranchNo, while branchno is optional in
        /// GetNewBalanceDetialsBranch.
        /// </summary>
        ProviderBalanceMasterModel GetNewBalance(string ProviderNo, string dcNo = "");
        ProviderBalanceMasterBranchModel GetNewBalanceBranch(string ProviderNo,  string BranchNo);
        ProviderBalanceMasterModel GetProviderBalance(string BalanceNo);
        ProviderBalanceMasterModel GetProviderBalanceForPage(string BalanceNo);
        ProviderBalanceMasterBranchModel GetProviderBalanceForPageBranch(string BalanceNo);
        WebResponseModel CheckProviderForBalance(string ProviderNo, string dcNo = "");
        /// <summary>
        /// State is passed as a string, so the signature does not restrict which values are
        /// accepted.
        /// </summary>
        [Log]
        WebResponseModel UpdateProviderBalanceState(string BalanceNo, string State);
        [Log]
        WebResponseModel UpdateProviderBalanceStateBranch(string BalanceNo, string State);
        /// <summary>
        /// Employees come back as string-to-string pairs. Since this is a Dictionary, no key can
        /// appear twice.
        /// </summary>
        Dictionary<string, string> GetEmployeeList();

        IList<ProviderBalanceDetailModel> GetNewBalanceDetials(string providerNo, int? sheetType, string filteNos, string auditBegin, string auditEnd, string dcNo = "");
        IList<ProviderBalanceDetailBranchModel> GetNewBalanceDetialsBranch(string providerNo,  string auditBegin, string auditEnd, string branchno="");
    }
}
