/*
 * Defines a memo row attached to a dish and its mapping onto selrofen_cp_dish_memo. Four of the
 * five columns form the primary key, so a row is identified by dish, memo text, memo number and
 * type together. The only non-key column is an optional, nullable price.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// 备注表
    /// </summary>
    [Serializable]
    public class CpDishMemo : BaseEntity
    {
        // ch_dishno
        public virtual string ChDishno { get; set; }
        // vch_memo
        public virtual string VchMemo { get; set; }
        // num_price
        public virtual Nullable<decimal> NumPrice { get; set; }
        // ch_memono
        public virtual string ChMemono { get; set; }
        // ch_type
        public virtual string Type { get; set; }
    }

    /// <summary>
    /// 备注表映射
    /// </summary>
    public class CpDishMemoMap : EntityMappingConfiguration<CpDishMemo>
    {
        /// <summary>
        /// The constructor sets up the table name, the four key columns and the price, then calls
        /// the base AddToEntityMapping last.
        /// </summary>
        public CpDishMemoMap()
        {
            // The table name must match the database exactly.
            this.Table("selrofen_cp_dish_memo");

            // No required flag or length cap is set on the key columns, including this one. Only
            // the key marker is applied.
            Property(entity => entity.ChDishno).HasColumnName("ch_dishno")
                .HasPrimaryKey()
                .AddToEntityMapping();

            Property(entity => entity.VchMemo).HasColumnName("vch_memo")
                .HasPrimaryKey()
                .AddToEntityMapping();

            // NumPrice is the only nullable property here and the only column marked optional. A
            // memo row can exist with no price.
            Property(entity => entity.NumPrice).HasColumnName("num_price").HasRequired(false)
                .AddToEntityMapping();

            Property(entity => entity.ChMemono).HasColumnName("ch_memono")
                .HasPrimaryKey()
                .AddToEntityMapping();

            // Type completes the four-part key. Two rows that differ only in type are distinct
            // records.
            Property(entity => entity.Type).HasColumnName("ch_type")
                .HasPrimaryKey()
                .AddToEntityMapping();

            // This base call follows all five property chains.
            base.AddToEntityMapping();
        }
    }
}
