/*
 * Defines the dish-category record and maps it onto selrofen_bt_dish_series. The table is keyed by
 * a two-character category number and also holds an optional name, brand code and point exchange
 * rate.
 */
using System;
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    /// <summary>
    /// 品项类别
    /// </summary>
    [Serializable]
    public class DishSeries : BaseEntity
    {
        /// <summary>
        /// 类别编码
        /// </summary>
        public virtual string Seriesno { get; set; }

        /// <summary>
        /// 类别名称
        /// </summary>
        public virtual string Seriesname { get; set; }

        /// <summary>
        /// 品牌编码（独立加盟店）
        /// </summary>
	    public virtual string BrandNo { get; set; }

        /// <summary>
        /// A nullable decimal, so a category may have no exchange rate. It is mapped with a maximum
        /// length of 9.
        /// </summary>
        public virtual decimal? PointExchangeRate { get; set; }
    }

    public class DishSeriesMap : EntityMappingConfiguration<DishSeries>
    {
        public DishSeriesMap()
        {
            Table("selrofen_bt_dish_series");
            // Unlike the key mappings in the other files, this key chain also calls HasRequired.
            Property(entity => entity.Seriesno).HasColumnName("ch_seriesno").HasRequired().HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.Seriesname).HasColumnName("vch_seriesname").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            Property(entity => entity.BrandNo).HasColumnName("BrandNo").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            // The column name begins with a lowercase p, while the property name begins with an
            // uppercase P.
            Property(entity => entity.PointExchangeRate).HasColumnName("pointExchangeRate").HasRequired(false).HasMaxLength(9).AddToEntityMapping();

            AddToEntityMapping();
        }
    }
}
