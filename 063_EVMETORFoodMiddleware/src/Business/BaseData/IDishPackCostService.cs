/*
 * Declares the packing box template contract per branch and dish: save one setting or save in a
 * batch, read one by branch and dish number, list all settings with or without a web request
 * filter, and delete. SaveBatch and Delete both take an isAll flag alongside the model.
 */
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Business.BaseData
{
    public interface IDishPackCostService
    {
        /// <summary>
        /// 设置菜品打包盒模板
        /// </summary>
        /// <param name="dishPackCostModel"></param>
        /// <returns></returns>
        WebResponseModel Save(DishPackCostModel dishPackCostModel);

        /// <summary>
        /// 分组批量设置菜品打包盒模板
        /// </summary>
        /// <param name="dishPackCostModel"></param>
        /// <returns></returns>
        WebResponseModel SaveBatch(DishPackCostModel dishPackCostModel, bool isAll);

        /// <summary>
        /// 获取菜品的门店的打包盒设置模板
        /// </summary>
        /// <param name="dishPackCostModel"></param>
        /// <returns></returns>
        DishPackCostModel GetDishPackSetting(string branchNo, string dishNo);

        /// <summary>
        /// 获取所有的模板设置
        /// </summary>
        /// <returns></returns>
        IList<DishPackCostModel> GetAllPackSetting();
        IList<DishPackCostModel> GetAllPackSetting(WebRequestModel parameter);

        /// <summary>
        /// The parameter named branchNo is a whole DishPackCostModel, not a branch number.
        /// </summary>
        WebResponseModel Delete(DishPackCostModel branchNo, bool isAll);
    }
}
