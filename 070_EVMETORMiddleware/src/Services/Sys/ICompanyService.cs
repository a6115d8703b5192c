/*
 * Declares two lookups: the company model for a branch number and the operator model for an
 * operator id.
 */
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models;
namespace EVMETOR.Middleware.Services.Sys
{
    /// <summary>
    /// 公司服务
    /// </summary>
    public interface ICompanyService
    {
        SysCompanyModel GetCompany(string branchNo);

        OperatorModel GetOper(string operID);
    }
}
