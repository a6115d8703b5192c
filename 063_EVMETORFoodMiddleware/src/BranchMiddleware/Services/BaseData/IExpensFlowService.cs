/*
 * Pairs a parameterless read that returns expense flow models with a save that takes one model and
 * reports its outcome as a boolean.
 */
using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.BaseData
{
    public interface IExpensFlowService
    {
        /// <summary>
        /// 获取流水记录
        /// </summary>
        /// <returns></returns>
        IList<ExpensFlowModel> GetExpensFlow();

        /// <summary>
        /// 保存记录
        /// </summary>
        /// <returns></returns>
        bool SaveExpensFlow(ExpensFlowModel flow);
    }
}
