/*
 * Represents a dish series row and maps it to selrofen_bt_dish_series, with the series number as
 * key. DishSeriesMap binds only ChSeriesno, VchSeriesname and PointExchangeRate to columns;
 * ParentNo, LablePrint and TokenFlag get no column in that map.
 */
namespace EVMETOR.Middleware.Entities.BaseData
{
    using System;
    using EVMETOR.Core.Data;
    using EVMETOR.Core.Data.Mapping;

    [Serializable]
    public class DishSeries : BaseEntity
    {
      public virtual string ChSeriesno
        {
            get;
            set;
        }

        public virtual string VchSeriesname
        {
            get;
            set;
        }
        public virtual string ParentNo
        {
            get;
            set;
        }

        public virtual bool LablePrint
        {
            get;
            set;
        }

        public virtual bool TokenFlag
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so an empty exchange rate can be held; it is mapped to the camel-case column
        /// pointExchangeRate, unlike the snake-case names used elsewhere.
        /// </summary>
        public virtual decimal? PointExchangeRate
        {
            get;
            set;
        }

  
    }

    public class DishSeriesMap : EntityMappingConfiguration<DishSeries>
    {
        public DishSeriesMap()
        {
            base.Table("selrofen_bt_dish_series");
            this.Property<string>(entity => entity.ChSeriesno).HasColumnName("ch_seriesno").HasPrimaryKey<string>().AddToEntityMapping();
            // The series name is optional and limited to 20 characters.
            this.Property<string>(entity => entity.VchSeriesname).HasColumnName("vch_seriesname").HasRequired<string>(false).HasMaxLength(20).AddToEntityMapping();
            this.Property<decimal?>(entity => entity.PointExchangeRate).HasColumnName("pointExchangeRate").HasRequired<decimal?>(false).HasMaxLength(9).AddToEntityMapping();
            base.AddToEntityMapping();
        }
    }
}
