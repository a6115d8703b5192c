/*
 * Offers one parameterless call that returns the reason models as a list, with no filter
 * parameter.
 */
using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.BaseData
{
    public interface IReasonService
    {
        /// <summary>
        /// 获取所有的原因
        /// </summary>
        /// <returns></returns>
        IList<ReasonModel> GetAllReasons();
    }
}
