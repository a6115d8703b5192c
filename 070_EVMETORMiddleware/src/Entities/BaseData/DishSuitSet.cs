/*
 * Represents one row of selrofen_bt_dish_suit, linking a Suitno to a component Dishno with its
 * spec and quantity. Each row also has DishnoChange, SpecChange and NumChange fields and a price
 * addition. DishSuitMap binds every property to a column, marks Suitno, Dishno and Default as
 * required and caps the string widths. FlowID alone is the key.
 */
namespace EVMETOR.Middleware.Entities.BaseData
{
    using System;
    using EVMETOR.Core.Data;
    using EVMETOR.Core.Data.Mapping;

    [Serializable]
    public class DishSuitSet : BaseEntity
    {
        /// <summary>
        /// Key column int_flowID; unlike DishMaterial.FlowID, it is an int and carries no
        /// HasIdentity call.
        /// </summary>
        public virtual int FlowID
        {
            get;
            set;
        }

        
        public virtual string Suitno
        {
            get;
            set;
        }

        public virtual string Dishno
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
        /// Non-nullable, so it defaults to 0 when unset, as Suititem does, while NumChange and
        /// PriceAdd can stay null.
        /// </summary>
        public virtual decimal Num
        {
            get;
            set;
        }

        /// <summary>
        /// DishnoChange and SpecChange are optional and use the same widths as Dishno and Spec, 7
        /// and 20 characters.
        /// </summary>
        public virtual string DishnoChange
        {
            get;
            set;
        }

        public virtual string SpecChange
        {
            get;
            set;
        }

        public virtual decimal? NumChange
        {
            get;
            set;
        }

        public virtual decimal? PriceAdd
        {
            get;
            set;
        }

        public virtual int Suititem
        {
            get;
            set;
        }


        /// <summary>
        /// Mapped to ch_default, which is required and allowed up to 5000 characters; Group_info
        /// has the same width but is optional.
        /// </summary>
        public virtual string Default
        {
            get;
            set;
        }

        public virtual string Group_info
        {
            get;
            set;
        }

       
    }

    public class DishSuitMap : EntityMappingConfiguration<DishSuitSet>
    {
        public DishSuitMap()
        {
            base.Table("selrofen_bt_dish_suit");
            this.Property<int>(entity => entity.FlowID).HasColumnName("int_flowID").HasPrimaryKey<int>().AddToEntityMapping();
            // Suitno and Dishno are required and capped at seven characters, matching the dish
            // number width in DishMaterial.
            this.Property<string>(entity => entity.Suitno).HasColumnName("ch_suitno").HasRequired<string>(true).HasMaxLength(7).AddToEntityMapping();
            this.Property<string>(entity => entity.Dishno).HasColumnName("ch_dishno").HasRequired<string>(true).HasMaxLength(7).AddToEntityMapping();
            this.Property<string>(entity => entity.Spec).HasColumnName("vch_spec").HasRequired<string>(false).HasMaxLength(20).AddToEntityMapping();
            this.Property<decimal>(entity => entity.Num).HasColumnName("num_num").HasRequired<decimal>(false).AddToEntityMapping();
            this.Property<string>(entity => entity.DishnoChange).HasColumnName("ch_dishno_change").HasRequired<string>(false).HasMaxLength(7).AddToEntityMapping();
            this.Property<string>(entity => entity.SpecChange).HasColumnName("vch_spec_change").HasRequired<string>(false).HasMaxLength(20).AddToEntityMapping();
            this.Property<decimal?>(entity => entity.NumChange).HasColumnName("num_num_change").HasRequired<decimal?>(false).AddToEntityMapping();
            this.Property<decimal?>(entity => entity.PriceAdd).HasColumnName("num_price_add").HasRequired<decimal?>(false).AddToEntityMapping();
            this.Property<int>(entity => entity.Suititem).HasColumnName("int_suititem").HasRequired<int>(false).AddToEntityMapping();
            this.Property<string>(entity => entity.Default).HasColumnName("ch_default").HasRequired<string>(true).HasMaxLength(5000).AddToEntityMapping();
            this.Property<string>(entity => entity.Group_info).HasColumnName("group_info").HasRequired<string>(false).HasMaxLength(5000).AddToEntityMapping();
            // Registers the map once all twelve properties have been added.
            base.AddToEntityMapping();
        }
    }
}
