/*
 * Binds VipLocalDepositLog to table t_mhq_deposit one property at a time. Each chain gives a
 * column name, whether it is required and, for FlowID and the string columns, a length, and the
 * constructor closes with AddToEntityMapping once all thirteen properties are listed.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Vip
{
    public class VipLocalDepositLogMap : EntityMappingConfiguration<VipLocalDepositLog>
    {
        public VipLocalDepositLogMap()
        {
            Table("t_mhq_deposit");

            // FlowID alone forms the key and is marked identity.
            this.Property(t => t.FlowID).HasColumnName("int_flowID").HasMaxLength(10).HasIdentity().HasPrimaryKey().AddToEntityMapping();
            // Memberno is the only required column besides the key, so a row must name a member
            // while amounts, modes, dates and flags may be empty.
            this.Property(t => t.Memberno).HasColumnName("vch_memberno").HasRequired(true).HasMaxLength(20).AddToEntityMapping();
            // Deposit, Realamount and Operdate set no length.
            this.Property(t => t.Deposit).HasColumnName("num_deposit").HasRequired(false).AddToEntityMapping();
            this.Property(t => t.Realamount).HasColumnName("num_realamount").HasRequired(false).AddToEntityMapping();
            this.Property(t => t.DepositMode).HasColumnName("ch_deposit_mode").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(t => t.PayMode).HasColumnName("ch_pay_mode").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            this.Property(t => t.OperID).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(t => t.Operdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();
            this.Property(t => t.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(60).AddToEntityMapping();
            this.Property(t => t.Cardno).HasColumnName("vch_cardno").HasRequired(false).HasMaxLength(25).AddToEntityMapping();
            this.Property(t => t.Branchno).HasColumnName("ch_branchno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(t => t.Upflag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(t => t.Baseflag).HasColumnName("ch_baseflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

            AddToEntityMapping();
        }
    }
}
