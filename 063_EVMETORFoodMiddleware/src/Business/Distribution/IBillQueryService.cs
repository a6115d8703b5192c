/*
 * Declares one bill list query that takes a WebRequestModel and returns an untyped object.
 */
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.Distribution
{
    public interface IBillQueryService
    {
        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="request"></param>
        object GetList(WebRequestModel request);
    }
}
