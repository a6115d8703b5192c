/*
 * Declares one lookup that returns the dish spec models for a dish number, with a flag that
 * chooses whether a default entry is included in the list.
 */
using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.BaseData
{
    public interface IDishSpecService
    {
        /// <summary>
        /// 查询菜品口味（规格）
        /// </summary>
        /// <param name="dishNo">菜品编号</param>
        /// <param name="IsContainsDefault">是否包含默认</param>
        /// <returns></returns>
        IList<DishSpecModel> GetDishSpecs(string dishNo,bool IsContainsDefault);
    }
}
