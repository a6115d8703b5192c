/*
 * Defines DishSeries, a serializable row of selrofen_bt_dish_series, and DishSeriesMap, whose
 * constructor names that table, binds ChSeriesno, VchSeriesname and PointExchangeRate to columns,
 * and then registers the entity mapping. ch_seriesno is the only key, so each series number
 * identifies one row.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.BaseData
{
    [Serializable]
    public class DishSeries : BaseEntity
    {
        public virtual string ChSeriesno { get; set; }
        public virtual string VchSeriesname { get; set; }
        /// <summary>
        /// ParentNo, LablePrint and TokenFlag are not mapped below, so they are neither loaded from
        /// nor saved to selrofen_bt_dish_series.
        /// </summary>
        public virtual string ParentNo { get; set; }
        public virtual bool LablePrint { get; set; }
        public virtual bool TokenFlag { get; set; }
        /// <summary>
        /// Nullable, so a series with no exchange rate carries null; its column is mapped as not
        /// required.
        /// </summary>
        public virtual decimal? PointExchangeRate { get; set; }

        public DishSeries()
        { }
    }

    /// <summary>
    /// selrofen_bt_dish_series
    /// </summary>
    public class DishSeriesMap : EntityMappingConfiguration<DishSeries>
    {
        public DishSeriesMap()
        {
            this.Table("selrofen_bt_dish_series");

            this.Property(p => p.ChSeriesno).HasColumnName("ch_seriesno")
                                       .HasPrimaryKey()
                                       .AddToEntityMapping();
            // The series name is optional and limited to 20 characters.
            this.Property(p => p.VchSeriesname).HasColumnName("vch_seriesname")
                                      .HasRequired(false)
                                      .HasMaxLength(20)
                                      .AddToEntityMapping();
            // The column is spelled pointExchangeRate, in camel case unlike the other column names
            // here, and is optional.
            this.Property(p => p.PointExchangeRate).HasColumnName("pointExchangeRate")
                                        .HasRequired(false)
                                        .HasMaxLength(9)
                                       .AddToEntityMapping();

            this.AddToEntityMapping();
        }
    }
}
