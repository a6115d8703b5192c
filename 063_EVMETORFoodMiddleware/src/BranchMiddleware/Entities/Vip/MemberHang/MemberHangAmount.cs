/*
 * Defines MemberHangAmount and its map onto t_m_curamount_hang. The map sets the table, registers
 * the seven properties in declaration order, and ends with the base registration. Its key column
 * vch_memberno has the same name and 20-character limit as MemberHang's key.
 */
using System;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Vip.MemberHang
{
    [Serializable]
    public class MemberHangAmount : BaseEntity
    {
        public virtual string Memberno { get; set; }
        /// <summary>
        /// Amount and HangAmount are typed as strings of up to 64 characters, unlike the decimal
        /// Point; only Amount is flagged required.
        /// </summary>
        public virtual string Amount { get; set; }
        public virtual string HangAmount { get; set; }
        /// <summary>
        /// Point and OperDate are non-nullable although their columns are flagged not required. A
        /// new instance therefore carries 0 and DateTime.MinValue until they are set.
        /// </summary>
        public virtual decimal Point { get; set; }
        public virtual string OperID { get; set; }
        public virtual DateTime OperDate { get; set; }
        public virtual string BranchNo { get; set; }

        public MemberHangAmount()
        {

        }
    }
    public class MemberHangAmountMap : EntityMappingConfiguration<MemberHangAmount>
    {

        public MemberHangAmountMap()
        {
            base.Table("t_m_curamount_hang");

            this.Property(entity => entity.Memberno).HasColumnName("vch_memberno").HasMaxLength(20).HasPrimaryKey().AddToEntityMapping();//Memberno
            this.Property(entity => entity.Amount).HasColumnName("vch_amount").HasRequired(true).HasMaxLength(64).AddToEntityMapping();//Amount
            this.Property(entity => entity.HangAmount).HasColumnName("vch_hangamount").HasRequired(false).HasMaxLength(64).AddToEntityMapping();//HangAmount
            this.Property(entity => entity.Point).HasColumnName("num_point").HasRequired(false).AddToEntityMapping();//Point
            this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();//OperID
            this.Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();//OperDate
            // BranchNo allows four characters, matching PayHang's ch_branchno column.
            this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();//BranchNo


            base.AddToEntityMapping();
        }
    }
}
