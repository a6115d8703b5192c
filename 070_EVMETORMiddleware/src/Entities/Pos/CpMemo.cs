/*
 * Defines a memo entry and its mapping onto selrofen_cp_memo. CpMemo holds the memo number, print
 * text, type number, price and several short text fields as virtual properties. CpMemoMap ties
 * each property to its column and sets required flags and length caps. It then calls the base
 * AddToEntityMapping. ChNo is the single key column.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// 备注
    /// </summary>
    [Serializable]
    public class CpMemo : BaseEntity
    {
        // ch_no
        public virtual string ChNo { get; set; }
        // vch_print_memo
        public virtual string VchPrintMemo { get; set; }
        // ch_typeno
        public virtual string ChTypeno { get; set; }
        // num_price
        public virtual decimal NumPrice { get; set; }
        // vch_spell
        public virtual string VchSpell { get; set; }
        // ch_qtyflag
        public virtual string ChQtyflag { get; set; }
        // vch_py
        public virtual string VchPy { get; set; }
    }

    /// <summary>
    /// 备注映射
    /// </summary>
    public class CpMemoMap : EntityMappingConfiguration<CpMemo>
    {
        /// <summary>
        /// Property chains run in the same order as the entity's declarations. The base call comes
        /// last.
        /// </summary>
        public CpMemoMap()
        {
            this.Table("selrofen_cp_memo");

            // ChNo is the only key column, so each memo number appears once in the table.
            Property(entity => entity.ChNo).HasColumnName("ch_no")
                .HasPrimaryKey()
                .AddToEntityMapping();

            // VchPrintMemo is required and capped at 40 characters.
            Property(entity => entity.VchPrintMemo).HasColumnName("vch_print_memo").HasRequired(true)
                .HasMaxLength(40)
                .AddToEntityMapping();

            // ChTypeno is optional and limited to 2 characters.
            Property(entity => entity.ChTypeno).HasColumnName("ch_typeno").HasRequired(false)
                .HasMaxLength(2)
                .AddToEntityMapping();

            // NumPrice is mapped as optional, yet the property is a plain decimal rather than a
            // nullable one. The entity itself therefore always holds a number, which starts at
            // zero when unset.
            Property(entity => entity.NumPrice).HasColumnName("num_price").HasRequired(false)
                .AddToEntityMapping();

            Property(entity => entity.VchSpell).HasColumnName("vch_spell").HasRequired(false)
                .HasMaxLength(4)
                .AddToEntityMapping();

            // ChQtyflag is required and holds a single character, like the other one-character
            // flag columns in these maps.
            Property(entity => entity.ChQtyflag).HasColumnName("ch_qtyflag").HasRequired(true)
                .HasMaxLength(1)
                .AddToEntityMapping();

            Property(entity => entity.VchPy).HasColumnName("vch_py").HasRequired(false)
                .HasMaxLength(15)
                .AddToEntityMapping();

            // This base call follows all seven property chains.
            base.AddToEntityMapping();
        }
    }
}
