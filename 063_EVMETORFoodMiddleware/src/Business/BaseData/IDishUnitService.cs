using EVMETOR.Core.Data;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Business.BaseData
{
    /// <summary>
    /// Dish unit contract; the add, update and delete methods carry [Log].
    /// </summary>
    public interface IDishUnitService
    {
        /// <summary>
        /// 获取所有菜品单位编码
        /// </summary>
        /// <returns></returns>
        IList<string> GetAllUnitNo();

        /// <summary>
        /// Bulk import of dish units.
        /// </summary>
        WebResponseModel ImportDishUnit(List<DishUnitModel> modelList);
        /// <summary>
        /// 获取所有菜品单位
        /// </summary>
        /// <returns></returns>
        IList<DishUnitModel> GetAllDishUnits();
        /// <summary>
        /// 通过菜品单位编码获取据菜品单位
        /// </summary>
        /// <param name="no">菜品单位编码</param>
        /// <returns></returns>
        IList<DishUnitModel> GetUnitByUnitNo(string no);
        /// <summary>
        /// 添加菜品单位
        /// </summary>
        /// <param name="model">菜品单位</param>
        /// <returns></returns>
        [Log]
        WebResponseModel Add(DishUnitModel model);
        /// <summary>
        /// 修改菜品单位
        /// </summary>
        /// <param name="model">菜品单位</param>
        /// <returns></returns>
        [Log]
        WebResponseModel Update(DishUnitModel model);
        /// <summary>
        /// 删除菜品单位
        /// </summary>
        /// <param name="model">菜品单位</param>
        /// <returns></returns>
        [Log]
        WebResponseModel Delete(DishUnitModel model);

        /// <summary>
        /// Returns unit data as a string for one unit number.
        /// </summary>
        string GetUnitDataByNo(string No);

    }
}
