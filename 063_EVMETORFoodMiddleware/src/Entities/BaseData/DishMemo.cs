/*
 * Maps DishMemo onto table selrofen_cp_dish_memo. Dishno, Memo, Memono and Type are all marked
 * with HasPrimaryKey, so a row is identified only by the four values together. Price is the sole
 * non-key column. It is mapped as optional and held as decimal?, so an entry without a price stays
 * null.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    /// <summary>
    /// 菜品口味实体
    /// </summary>
    [Serializable]
    public class DishMemo : BaseEntity
    {
        /// <summary>
        /// 菜品口味系数对应菜品编号
        /// </summary>
        public virtual    string Dishno { get; set; }
        /// <summary>
        /// 口味做法对应备注口味
        /// </summary>
        public virtual   string Memo { get; set; }
        /// <summary>
        /// 口味价格
        /// </summary>
        public virtual    decimal? Price { get; set; }
        /// <summary>
        /// 口味做法对应口味编号
        /// </summary>
        public virtual    string Memono { get; set; }
        /// <summary>
        /// 口味做法对应口味类型
        /// </summary>
        public virtual   string Type { get; set; }

    }
    public class DishMemoMap : EntityMappingConfiguration<DishMemo>
    {
        public DishMemoMap()
        {
            this.Table("selrofen_cp_dish_memo");
            Property(entity => entity.Dishno).HasColumnName("ch_dishno").HasMaxLength(7).HasPrimaryKey().AddToEntityMapping();
            // Memo is part of the key even though it is free text of up to 40 characters. Two
            // entries that differ only in their Memo text are therefore separate rows.
            Property(entity => entity.Memo).HasColumnName("vch_memo").HasMaxLength(40).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.Price).HasColumnName("num_price").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            Property(entity => entity.Memono).HasColumnName("ch_memono").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.Type).HasColumnName("ch_type").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}
