using System;

namespace EVMETOR.Middleware.Models.MobileShop
{
    /// <summary>
    /// 菜品分类
    /// </summary>
    [Serializable]
    public class DishSeriesModel
    {
        /// <summary>
        /// 菜品系列号
        /// </summary>
        public virtual string Seriesno { get; set; }
        /// <summary>
        /// 菜品系列名称
        /// </summary>
        public virtual string Seriesname { get; set; }
        /// <summary>
        /// 积分下单比
        /// </summary>
        public virtual decimal? PointExchangeRate { get; set; }
    }
}
