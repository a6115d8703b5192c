/*
 * Exposes one query that takes a dish number and a spec number together and returns the matching
 * promotion detail models as a list.
 */
using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Pos
{
    public interface IDishPromotionMasterService
    {
        /// <summary>
        /// 根据菜品编号、口味获取适用促销方案明细数据
        /// </summary>
        /// <param name="dishno">菜品编号</param>
        /// <param name="spec">口味编号</param>
        /// <returns></returns>
        IList<DishPromotionDetailModel> GetDishPromotionDetail(string dishno, string spec);
    }
}
