/*
 * Declares two read-only dish suit lookups: the suit set details for one dish number, and the full
 * list of suit models, which takes no filter parameter.
 */
using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.BaseData
{
    public interface IDishSuitService 
    {
        /// <summary>
        /// 查询菜品套餐基础信息
        /// </summary>
        /// <param name="dishNo">菜品编号</param>
        /// <returns>菜品套餐基础信息</returns>
        IList<DishSuitSetModel> GetDishSuitDetails(string dishNo);

        /// <summary>
        /// 获取所有菜品套餐
        /// </summary>
        /// <returns></returns>
        IList<DishSuitModel> GetAllDishSuits();
    }
}
