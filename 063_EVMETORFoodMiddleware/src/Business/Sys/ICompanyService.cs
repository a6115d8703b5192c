/*
 * Company settings contract: the update takes a raw web request and carries [Log]. The read takes
 * no arguments, so the caller never chooses which company is current.
 */
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Sys;

namespace EVMETOR.Food.Middleware.Business.Sys
{
    public interface ICompanyService
    {
        /// <summary>
        /// 更新公司信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel ModifyCompanyInfo(WebRequestModel request);


        /// <summary>
        /// 获取公司信息
        /// </summary>
        /// <returns></returns>
        CompanyModel GetCurrentCompany();
    }
}
