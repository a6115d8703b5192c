using EVMETOR.Food.Middleware.Models.Sys;
using System;
using System.ComponentModel.DataAnnotations;
namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// Dish category (series). It is tied to a brand and optionally scoped to an area and area
    /// type. Typeno links it to its parent dish type.
    /// </summary>
    [Serializable]
    public class DishSeriesModel : BaseViewModel
    {
        /// <summary>
        /// 菜品分类编号
        /// </summary>
        public virtual string Seriesno { get; set; }

        /// <summary>
        /// 菜品分类名称
        /// </summary>
        public virtual string Seriesname { get; set; }

        /// <summary>
        /// 品牌
        /// </summary>
        public virtual string BrandNo { get; set; }

        /// <summary>
        /// 积分倍率
        /// </summary>
        public virtual Decimal? PointExchangeRate { get; set; }

        /// <summary>
        /// 片区
        /// </summary>
        public virtual string AreaNo { get; set; }

        /// <summary>
        /// 片区名称
        /// </summary>
        public virtual string Areaname { get; set; }

        /// <summary>
        /// 区域
        /// </summary>
        public virtual string AreaTypeNo { get; set; }

        /// <summary>
        /// 区域名称
        /// </summary>
        public virtual string AreaTypename { get; set; }

        /// <summary>
        /// 所属大类编号
        /// </summary>
        public virtual string Typeno { get; set; }

        /// <summary>
        /// 所属大类名称
        /// </summary>
        public virtual string Typename { get; set; }
    }
}
