/*
 * Defines a serializable memo record and maps it onto selrofen_cp_memo, with ch_no as the single
 * HasPrimaryKey column and length limits on the text columns.
 */
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    using EVMETOR.Food.Branch.Core.Data;
    using EVMETOR.Food.Branch.Core.Data.Mapping;
    using System;

    [Serializable]
    public class CpMemo : BaseEntity
    {
        public virtual string ChNo { get; set; }

        public virtual string VchPrintMemo { get; set; }

        public virtual string ChTypeno { get; set; }

        /// <summary>
        /// Unlike CpDishMemo.NumPrice, this is a non-nullable decimal, while its column passes
        /// false to HasRequired, so an unset instance holds 0.
        /// </summary>
        public virtual decimal NumPrice { get; set; }

        public virtual string VchSpell { get; set; }

        public virtual string ChQtyflag { get; set; }

        public virtual string VchPy { get; set; }
    }

    public class CpMemoMap : EntityMappingConfiguration<CpMemo>
    {
        public CpMemoMap()
        { 
            this.Table("selrofen_cp_memo");
            this.Property(entity => entity.ChNo).HasColumnName("ch_no").HasPrimaryKey().AddToEntityMapping();
            // VchPrintMemo and ChQtyflag are the only non-key columns made required here. The
            // remaining columns either skip HasRequired or pass false.
            this.Property(entity => entity.VchPrintMemo).HasColumnName("vch_print_memo").HasMaxLength(40).HasRequired().AddToEntityMapping();
            // This column is limited to 2 characters and has the same column name as the key of
            // CpMemoType. This map declares no link between the two tables.
            this.Property(entity => entity.ChTypeno).HasColumnName("ch_typeno").HasMaxLength(2).AddToEntityMapping();
            this.Property(entity => entity.NumPrice).HasColumnName("num_price").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.VchSpell).HasColumnName("vch_spell").HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.ChQtyflag).HasColumnName("ch_qtyflag").HasMaxLength(1).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.VchPy).HasColumnName("vch_py").HasMaxLength(15).AddToEntityMapping();
            base.AddToEntityMapping();
        }
    }
}
