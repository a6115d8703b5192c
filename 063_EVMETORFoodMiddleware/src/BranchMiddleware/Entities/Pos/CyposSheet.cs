/*
 * Defines a serializable dish memo record and maps it onto the selrofen_cp_dish_memo table. Each
 * property is registered in turn before the closing base.AddToEntityMapping call.
 */
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    using EVMETOR.Food.Branch.Core.Data;
    using EVMETOR.Food.Branch.Core.Data.Mapping;
    using System;

    [Serializable]
    public class CpDishMemo : BaseEntity
    {
        public virtual string ChDishno { get; set; }

        public virtual string VchMemo { get; set; }

        /// <summary>
        /// This property is nullable, matching HasRequired(false) on num_price, so an unset price
        /// stays null rather than 0.
        /// </summary>
        public virtual decimal? NumPrice { get; set; }

        public virtual string ChMemono { get; set; }

        public virtual string Type { get; set; }
    }

    public class CpDishMemoMap : EntityMappingConfiguration<CpDishMemo>
    {
        public CpDishMemoMap()
        {
            this.Table("selrofen_cp_dish_memo");
            // Four of the five columns call HasPrimaryKey, so a row is identified by dish number,
            // memo text, memo number and type together. Only NumPrice sits outside the key.
            this.Property(entity => entity.ChDishno).HasColumnName("ch_dishno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.VchMemo).HasColumnName("vch_memo").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.NumPrice).HasColumnName("num_price").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.ChMemono).HasColumnName("ch_memono").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Type).HasColumnName("ch_type").HasPrimaryKey().AddToEntityMapping();
            base.AddToEntityMapping();
        }
    }
}
