/*
 * Holds one material line of a dish and maps it to t_stbr_dish_material. The entity carries the
 * dish number, the material number, quantities and several one- or two-character flag fields.
 * DishMaterialMap binds each property to a column, marks which ones may be null and caps string
 * lengths. Both FlowID and Materialno are flagged as primary key, and FlowID is also declared an
 * identity column.
 */
namespace EVMETOR.Middleware.Entities.BaseData
{
    using System;
    using EVMETOR.Core.Data;
    using EVMETOR.Core.Data.Mapping;


    [Serializable]
    public class DishMaterial : BaseEntity
    {
        /// <summary>
        /// Row number mapped to int_flowid, declared as identity and as part of the key.
        /// </summary>
        public virtual long FlowID
        {
            get;
            set;
        }

       public virtual string Spec
        {
            get;
            set;
        }

        /// <summary>
        /// Dishno and Materialno are each capped at seven characters, the same width the dish
        /// number has in DishSuitSet.
        /// </summary>
        public virtual string Dishno
        {
            get;
            set;
        }

        public virtual string Materialno
        {
            get;
            set;
        }

        /// <summary>
        /// Num, Amount and Real are nullable decimals, so they can hold an empty column value; the
        /// map marks all three as not required, and callers must handle null before doing
        /// arithmetic on them.
        /// </summary>
        public virtual decimal? Num
        {
            get;
            set;
        }

        public virtual decimal? Amount
        {
            get;
            set;
        }

        public virtual string Master
        {
            get;
            set;
        }

        public virtual string Numtype
        {
            get;
            set;
        }

        public virtual string Deptno
        {
            get;
            set;
        }

        public virtual decimal? Real
        {
            get;
            set;
        }

        public virtual string ReduceFlag
        {
            get;
            set;
        }

    }

    public class DishMaterialMap : EntityMappingConfiguration<DishMaterial>
    {
        public DishMaterialMap()
        {
            base.Table("t_stbr_dish_material");
            this.Property<long>(entity => entity.FlowID).HasColumnName("int_flowid").HasIdentity<long>().HasPrimaryKey<long>().AddToEntityMapping();
            // Spec and Dishno get no HasRequired call, unlike every later optional column.
            this.Property<string>(entity => entity.Spec).HasColumnName("vch_spec").HasMaxLength(20).AddToEntityMapping();
            this.Property<string>(entity => entity.Dishno).HasColumnName("ch_dishno").HasMaxLength(7).AddToEntityMapping();
            this.Property<string>(entity => entity.Materialno).HasColumnName("ch_materialno").HasMaxLength(7).HasPrimaryKey<string>().AddToEntityMapping();
            this.Property<decimal?>(entity => entity.Num).HasColumnName("num_num").HasRequired<decimal?>(false).AddToEntityMapping();
            this.Property<decimal?>(entity => entity.Amount).HasColumnName("num_amount").HasRequired<decimal?>(false).AddToEntityMapping();
            this.Property<string>(entity => entity.Master).HasColumnName("ch_master").HasRequired<string>(false).HasMaxLength(1).AddToEntityMapping();
            this.Property<string>(entity => entity.Numtype).HasColumnName("ch_numtype").HasRequired<string>(false).HasMaxLength(1).AddToEntityMapping();
            this.Property<string>(entity => entity.Deptno).HasColumnName("ch_deptno").HasRequired<string>(false).HasMaxLength(2).AddToEntityMapping();
            this.Property<decimal?>(entity => entity.Real).HasColumnName("num_real").HasRequired<decimal?>(false).AddToEntityMapping();
            this.Property<string>(entity => entity.ReduceFlag).HasColumnName("ch_reduce_flag").HasRequired<string>(false).HasMaxLength(1).AddToEntityMapping();
            // Registers the map after all eleven property registrations.
            base.AddToEntityMapping();
        }
    }
}
