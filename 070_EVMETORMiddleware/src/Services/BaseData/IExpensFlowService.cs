using EVMETOR.Middleware.Models.Pos;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Services.BaseData
{
    /// <summary>
    /// 合同类账单-其他收益类
    /// </summary>
    public interface IExpensFlowService
    {
        /// <summary>
        /// 获取授信动态列表
        /// </summary>
        /// <returns></returns>
        IList<ExpensFlowModel> GetExpensFlow();

        /// <summary>
        /// 保存授信动态记录
        /// </summary>
        bool SaveExpensFlow(ExpensFlowModel flow);
    }
}
