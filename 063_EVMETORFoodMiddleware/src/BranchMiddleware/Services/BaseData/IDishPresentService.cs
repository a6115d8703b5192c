using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.BaseData
{
    /// <summary>
    /// 菜品赠送服务
    /// </summary>
    public interface IDishPresentService
    {
        /// <summary>
        /// 获取所有有效的赠送规则
        /// </summary>
        /// <returns></returns>
        IList<Models.BaseData.DishPresentModel> GetUsefulGivePresentRules();
        /// <summary>
        /// 获取赠送明细
        /// </summary>
        /// <param name="flowId"></param>
        /// <returns></returns>
        IList<Models.BaseData.DishPresentDetailModel> GetDishPresentDetail(int flowId);
    }
}
