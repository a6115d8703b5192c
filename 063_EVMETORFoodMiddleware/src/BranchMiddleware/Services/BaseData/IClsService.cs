using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.BaseData
{
    /// <summary>
    /// 类别service
    /// </summary>
    public interface IClsService
    {
        /// <summary>
        /// 查询所有菜谱类别
        /// </summary>
        /// <returns></returns>
        IList<Models.BaseData.DishSeriesModel> GetDishSeries();
        /// <summary>
        /// 查询所有菜品大类
        /// </summary>
        /// <returns></returns>
        IList<Models.BaseData.DishSeriesModel> GetDishBigSeries();
        /// <summary>
        /// 查询所有出品部门
        /// </summary>
        /// <returns></returns>
        IList<Models.BaseData.DishSeriesModel> GetPositionSeries();
        /// <summary>
        /// 查询所有价格类型
        /// </summary>
        /// <returns></returns>
        IList<Models.BaseData.DishSeriesModel> GetPositionType();
        /// <summary>
        /// Returns List rather than IList, unlike the other lookups in this interface.
        /// </summary>
        List<Models.BaseData.DishSeriesModel> GetGiftSeries();
    }
}
