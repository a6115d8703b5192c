/*
 * Maps scoring rules for a dish type within a series and member type to t_hq_m_dish_type_calc. The
 * class repeats DishSeriesCalc's fields and column names and adds TypeNo as a third key column.
 * DishTypeCalcMap therefore keys rows on member type, series and type, and registers itself last.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;
namespace EVMETOR.Food.Middleware.Entities.Vip
{
    // t_hq_m_dish_type_calc
    [Serializable]
    public class DishTypeCalc : BaseEntity
    {
        /// <summary>
        /// 会员类别
        /// </summary>
        public virtual string MemberTypeNo { get; set; }
        /// <summary>
        /// 系列编码
        /// </summary>
        public virtual string SeriesNo { get; set; }
        /// <summary>
        /// 类别编码
        /// </summary>
        public virtual string TypeNo { get; set; }
        /// <summary>
        /// 计算条件金额
        /// </summary>
        public virtual Nullable<decimal> Amount { get; set; }
        /// <summary>
        /// 计算分数
        /// </summary>
        public virtual Nullable<int> Point { get; set; }

    }
    // t_hq_m_dish_type_calcMap
    public class DishTypeCalcMap : EntityMappingConfiguration<DishTypeCalc>
    {
        public DishTypeCalcMap()
        {
            this.Table("t_hq_m_dish_type_calc");

            //Property
            this.Property(entity => entity.MemberTypeNo).HasColumnName("ch_typeno").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();

            this.Property(entity => entity.SeriesNo).HasColumnName("ch_seriesno").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();

            // TypeNo maps to ch_type with up to 4 characters; the same member type and series
            // codes paired with two different TypeNo values give two separate rule rows.
            this.Property(entity => entity.TypeNo).HasColumnName("ch_type").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();

            this.Property(entity => entity.Amount).HasColumnName("num_amount").HasRequired(false).HasMaxLength(9).AddToEntityMapping();

            // Point is stored in num_calc and, like Amount, may be null.
            this.Property(entity => entity.Point).HasColumnName("num_calc").HasRequired(false).HasMaxLength(4).AddToEntityMapping();

            this.AddToEntityMapping();
        }
    }
}
