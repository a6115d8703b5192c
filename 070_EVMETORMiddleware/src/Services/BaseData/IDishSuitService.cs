using System.Collections.Generic;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Models.BaseData;

namespace EVMETOR.Middleware.Services.BaseData
{
    /// <summary>
    /// 菜品套菜相关
    /// </summary>
    public interface IDishSuitService
    {
        /// <summary>
        /// 获得套菜明细信息
        /// </summary>
        /// <returns></returns>
        IList<DishSuitSetModel> GetDishSuitDetails(string dishNo);
        /// <summary>
        /// 获得所有套菜信息
        /// </summary>
        /// <returns></returns>
        IList<DishSuitModel> GetAllDishSuits();
    }
}
