/*
 * Pairs a parameterless read of UOtherModel records with a save that takes one UOtherModel and
 * returns a boolean result.
 */
using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.BaseData
{
    public interface IUOtherService
    {
        /// <summary>
        /// 获取流水记录
        /// </summary>
        /// <returns></returns>
        IList<UOtherModel> GetUOther();

        /// <summary>
        /// 保存记录
        /// </summary>
        /// <returns></returns>
        bool SaveUOther(UOtherModel flow);
    }
}
