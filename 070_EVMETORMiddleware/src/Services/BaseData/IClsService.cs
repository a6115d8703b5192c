namespace EVMETOR.Middleware.Services.BaseData
{
    using System.Collections.Generic;
    using Models.BaseData;


    /// <summary>
    /// Every method returns DishSeriesModel items, even the position and gift categories.
    /// </summary>
    public interface IClsService
    {
        /// <summary>
        /// 获取二级商品分类
        /// </summary>
        /// <returns>二级商品分类列表</returns>
        IList<DishSeriesModel> GetDishSeries();

        /// <summary>
        /// 获取商品大类
        /// </summary>
        /// <returns>商品大类列表</returns>
        IList<DishSeriesModel> GetDishBigSeries();

        /// <summary>
        /// 获取岗位类别
        /// </summary>
        /// <returns></returns>
        IList<DishSeriesModel> GetPositionSeries();

        /// <summary>
        /// 获取岗位主类
        /// </summary>
        /// <returns></returns>
        IList<DishSeriesModel> GetPositionType();

        /// <summary>
        /// 获取卡券分类 GetGiftSeries
        /// </summary>
        /// <returns></returns>
        List<DishSeriesModel> GetGiftSeries();
    }
}
