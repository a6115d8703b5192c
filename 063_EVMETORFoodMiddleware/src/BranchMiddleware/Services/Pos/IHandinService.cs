/*
 * Reads UHandinModel records for one operator id and saves a single UHandinModel, returning a
 * boolean for the save.
 */
using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Pos
{
    public interface IHandinService
    {
        /// <summary>
        /// 获取流水记录
        /// </summary>
        /// <returns></returns>
        IList<UHandinModel> GetHandIn(string strOperid);

        /// <summary>
        /// 保存记录
        /// </summary>
        /// <returns></returns>
        bool SaveHandIn(UHandinModel flow);
    }
}
