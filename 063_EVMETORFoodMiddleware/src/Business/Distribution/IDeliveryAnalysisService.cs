/*
 * Declares the delivery analysis list query, which takes a WebRequestModel and returns an untyped
 * object.
 */
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.Distribution
{
    public interface IDeliveryAnalysisService
    {
        /// <summary>
        /// 配送分析查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        object GetList(WebRequestModel request);
    }
}
