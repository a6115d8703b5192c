/*
 * Pairs an amount record for one member with its table mapping. MemberHangAmount carries the
 * values, and MemberHangAmountMap binds each property to a column of t_m_curamount_hang in its
 * constructor. The constructor names the table first, registers each property through its own
 * chain ending in AddToEntityMapping, and then calls AddToEntityMapping once more for the entity
 * as a whole.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Vip.MemberHang
{
    [Serializable]
    public class MemberHangAmount : BaseEntity
    {
        public virtual string Memberno { get; set; }

        /// <summary>
        /// Amount and HangAmount are strings mapped to columns of up to 64 characters, so any
        /// arithmetic needs parsing first, and only Amount is declared non-nullable.
        /// </summary>
        public virtual string Amount { get; set; }

        public virtual string HangAmount { get; set; }

        public virtual decimal Point { get; set; }

        public virtual string OperID { get; set; }

        /// <summary>
        /// Not nullable, so an unset OperDate holds DateTime.MinValue.
        /// </summary>
        public virtual DateTime OperDate { get; set; }

        public virtual string BranchNo { get; set; }
    }

    public class MemberHangAmountMap : EntityMappingConfiguration<MemberHangAmount>
    {
        public MemberHangAmountMap()
        {
            Table("t_m_curamount_hang");

            Property(entity => entity.Memberno)
                .HasColumnName("vch_memberno")
                .HasPrimaryKey()
                .HasMaxLength(20)
                .AddToEntityMapping();
            Property(entity => entity.Amount)
                .HasColumnName("vch_amount")
                .IsNullAllowed(false)
                .HasMaxLength(64)
                .AddToEntityMapping();

            Property(entity => entity.HangAmount)
                .HasColumnName("vch_hangamount")
                .HasMaxLength(64)
                .AddToEntityMapping();

            Property(entity => entity.Point).HasColumnName("num_point").AddToEntityMapping();
            Property(entity => entity.OperID).HasColumnName("vch_operID").HasMaxLength(6).AddToEntityMapping();
            Property(entity => entity.OperDate).HasColumnName("dt_operdate").AddToEntityMapping();
            Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).AddToEntityMapping();

            AddToEntityMapping();
        }
    }

}
