/*
 * Holds the price data for one specification of a dish and maps it to selrofen_bt_dish_spec. The
 * key is the pair of dish number and specification text, so one dish can have a separate row for
 * each specification. Every price and rate column is nullable and optional.
 */
namespace EVMETOR.Middleware.Entities.BaseData
{
    using System;
    using EVMETOR.Core.Data;
    using EVMETOR.Core.Data.Mapping;

    [Serializable]
    public class DishSpec : BaseEntity
    {

        public virtual string ChDishno
        {
            get;
            set;
        }

        public virtual string VchSpec
        {
            get;
            set;
        }

        /// <summary>
        /// NumPrice1, NumMPrice1 and NumOutprice are nullable decimals, so callers must handle null
        /// before doing arithmetic on them.
        /// </summary>
        public virtual decimal? NumPrice1
        {
            get;
            set;
        }

        public virtual decimal? NumMPrice1
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable whole-number rate, mapped to int_material_rate.
        /// </summary>
        public virtual long? IntMaterialRate
        {
            get;
            set;
        }

        public virtual decimal? NumOutprice
        {
            get;
            set;
        }
     
    }

    public class DishSpecMap:EntityMappingConfiguration<DishSpec>
    {
        public DishSpecMap()
        {
            base.Table("selrofen_bt_dish_spec");

            // ChDishno and VchSpec are both marked as key, and neither has a length limit.
            this.Property<string>(entity => entity.ChDishno).HasColumnName("ch_dishno").HasPrimaryKey<string>().AddToEntityMapping();

           this.Property<string>(entity => entity.VchSpec).HasColumnName("vch_spec").HasPrimaryKey<string>().AddToEntityMapping();
            this.Property<decimal?>(entity => entity.NumPrice1).HasColumnName("num_price1").HasRequired<decimal?>(false).AddToEntityMapping();

            this.Property<decimal?>(entity => entity.NumMPrice1).HasColumnName("num_m_price1").HasRequired<decimal?>(false).AddToEntityMapping();

            this.Property<long?>(entity => entity.IntMaterialRate).HasColumnName("int_material_rate").HasRequired<long?>(false).AddToEntityMapping();

            this.Property<decimal?>(entity => entity.NumOutprice).HasColumnName("num_outprice").HasRequired<decimal?>(false).AddToEntityMapping();

            base.AddToEntityMapping();
        }
    }
}
