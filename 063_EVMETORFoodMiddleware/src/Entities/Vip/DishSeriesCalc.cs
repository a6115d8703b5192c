/*
 * Maps scoring rules per member type and dish series to t_hq_m_dish_series_calc, each with an
 * optional condition amount and point value. DishSeriesCalcMap keys rows on the two codes and
 * registers itself after its four properties.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;
namespace EVMETOR.Food.Middleware.Entities.Vip
{
    // t_hq_m_dish_series_calc
    [Serializable]
    public class DishSeriesCalc : BaseEntity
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
        /// 计算条件金额
        /// </summary>
        public virtual Nullable<decimal> Amount { get; set; }
        /// <summary>
        /// 计算分数
        /// </summary>
        public virtual Nullable<int> Point { get; set; }

    }
    // t_hq_m_dish_series_calcMap
    public class DishSeriesCalcMap : EntityMappingConfiguration<DishSeriesCalc>
    {
        public DishSeriesCalcMap()
        {
            this.Table("t_hq_m_dish_series_calc");

            //Property
            this.Property(entity => entity.MemberTypeNo).HasColumnName("ch_typeno").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();

            // The key is (MemberTypeNo, SeriesNo), both capped at 2 characters, so there is at
            // most one rule row per member type and series pair.
            this.Property(entity => entity.SeriesNo).HasColumnName("ch_seriesno").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();

            this.Property(entity => entity.Amount).HasColumnName("num_amount").HasRequired(false).HasMaxLength(9).AddToEntityMapping();

            // Point is stored in num_calc; Amount and Point are both nullable, so a rule row can
            // exist with either one left null.
            this.Property(entity => entity.Point).HasColumnName("num_calc").HasRequired(false).HasMaxLength(4).AddToEntityMapping();

            this.AddToEntityMapping();
        }
    }
}
