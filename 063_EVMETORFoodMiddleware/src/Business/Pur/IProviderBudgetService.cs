/*
 * Declares supplier budget operations: two untyped queries and AddBudget, which reports its
 * outcome in a WebResponseModel.
 */
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Pur;

namespace EVMETOR.Food.Middleware.Business.Pur
{
    public interface IProviderBudgetService
    {
        /// <summary>
        /// providerId is a string and the result an untyped object.
        /// </summary>
        object GetBudgetProviderList(string providerId);
        object GetFlowRecord(WebRequestModel request);

        /// <summary>
        /// 添加供应商预算
        /// </summary>
        /// <param name="providerBudget">预算信息</param>
        /// <returns>是否成功添加</returns>
        WebResponseModel AddBudget(ProviderBudgetModel providerBudget);
    }
}
