/*
 * Declares the dish formula contract: read formula rows or print rows from a web request, update
 * the formula of one dish and spec from a list, and bulk-import formula rows; writes return a
 * WebResponseModel.
 */
using EVMETOR.Core.Data;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Business.BaseData
{
    public interface IDishMaterialService
    {
        /// <summary>
        /// 获取菜品配方
        /// </summary>
        /// <param name="parameter">菜品参数</param>
        /// <returns></returns>
        IList<DishMaterialModel> GetDishMaterialByDishNo(WebRequestModel parameter);

        IList<DishMaterialPrintModel> GetPrintData(WebRequestModel parameter);
        /// <summary>
        /// 更新菜品配方
        /// </summary>
        /// <param name="dishNo"></param>
        /// <param name="spec"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel Update(string dishNo, string spec, List<DishMaterialModel> model);

        string GetParam();

        /// <summary>
        /// Keyed by dish number alone, with no spec, and the flag comes back as a string.
        /// </summary>
        string GetItemFlag(string dishNo);

        WebResponseModel ImportDishFormulaInfo(List<DishMaterialModel> dataList);
    }
}
