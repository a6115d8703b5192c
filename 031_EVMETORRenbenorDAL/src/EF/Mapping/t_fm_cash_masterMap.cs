/*
 * Maps the t_fm_cash_master entity onto the t_fm_cash_master table, keyed by sheet_no. Each listed
 * property is pinned to a column of the same name. String lengths and required flags are declared,
 * so Entity Framework checks values against them before saving and uses them if it generates the
 * schema. IsNew is kept out of persistence, as in the detail mapping.
 */
using System.Data.Entity.ModelConfiguration;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    public class t_fm_cash_masterMap : EntityTypeConfiguration<t_fm_cash_master>
    {
        public t_fm_cash_masterMap()
        {
            // Primary Key
            this.ToTable("t_fm_cash_master");
            // sheet_no is the only key column, so two masters with the same sheet_no are rejected
            // by the store as a key violation.
            this.HasKey(entity => entity.sheet_no);
            // IsRequired makes account_no non-nullable, so a null value fails Entity Framework
            // validation on save. A value longer than 10 characters fails the same way.
            this.Property(entity => entity.account_no).HasColumnName("account_no").IsRequired().HasMaxLength(10);
            this.Property(entity => entity.d_account_no).HasColumnName("d_account_no").HasMaxLength(10);
            // trans_no is also required and holds at most two characters; for example, a
            // three-character code is rejected before any SQL is sent.
            this.Property(entity => entity.trans_no).HasColumnName("trans_no").IsRequired().HasMaxLength(2);
            this.Property(entity => entity.branch_no).HasColumnName("branch_no").HasMaxLength(6);
            this.Property(entity => entity.voucher_no).HasColumnName("voucher_no").HasMaxLength(18);
            this.Property(entity => entity.order_man).HasColumnName("order_man").HasMaxLength(6);
            this.Property(entity => entity.pay_way).HasColumnName("pay_way").HasMaxLength(3);
            this.Property(entity => entity.coin_no).HasColumnName("coin_no").HasMaxLength(3);
            this.Property(entity => entity.oper_id).HasColumnName("oper_id").HasMaxLength(6);
            // The date and amount properties carry no explicit type or precision, so their column
            // types follow Entity Framework's conventions for their property types.
            this.Property(entity => entity.oper_date).HasColumnName("oper_date");
            this.Property(entity => entity.confirm_man).HasColumnName("confirm_man").HasMaxLength(6);
            this.Property(entity => entity.work_date).HasColumnName("work_date");
            this.Property(entity => entity.memo).HasColumnName("memo").HasMaxLength(100);
            this.Property(entity => entity.memo2).HasColumnName("memo2").HasMaxLength(100);
            this.Property(entity => entity.oper_branch).HasColumnName("oper_branch").HasMaxLength(6);
            this.Property(entity => entity.approve_flag).HasColumnName("approve_flag").HasMaxLength(1);
            this.Property(entity => entity.sheet_amount).HasColumnName("sheet_amount");
            this.Property(entity => entity.com_flag).HasColumnName("com_flag").HasMaxLength(1);
            // Excluding IsNew keeps it out of every query and insert.
            this.Ignore(entity => entity.IsNew);
        }
    }
}
