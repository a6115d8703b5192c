using EVMETOR.Core.Data;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Business.BaseData
{
    /// <summary>
    /// Dish category contract; the add, modify and delete methods carry [Log].
    /// </summary>
    public interface IBusTypeService
    {
        /// <summary>
        /// 获取所有菜品分类
        /// </summary>
        /// <returns></returns>
        IList<BusTypeModel> GetAllBusType();
        /// <summary>
        /// 添加菜品分类
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel SaveBusType(BusTypeModel model);
        /// <summary>
        /// 修改菜品分类
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel ModifyBusType(BusTypeModel model);
        /// <summary>
        /// 删除菜品分类
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel DeleteBusType(BusTypeModel model);
    }
}
