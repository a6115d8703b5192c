using EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Sys
{
    /// <summary>
    /// Company and operator lookups keyed by branch or operator ID.
    /// </summary>
    public interface ICompanyService
    {
        /// <summary>
        /// 根据门店号获得公司信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        SysCompanyModel GetCompany(string branchNo);

        /// <summary>
        /// 获得操作员信息
        /// </summary>
        /// <param name="operID"></param>
        /// <returns></returns>
        OperatorModel GetOper(string operID);
    }
}
