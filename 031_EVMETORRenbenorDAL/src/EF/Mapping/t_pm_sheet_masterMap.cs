/*
 * Configures the Entity Framework mapping of the sheet master entity to t_pm_sheet_master, keyed
 * on sheet_no, which the detail map uses as the foreign key for its lines. Each property maps to a
 * column of its own name, with length limits and required flags that EF validation checks on save.
 * BranchName, supcust_name and IsNew are left out of the model.
 */
using System.Data.Entity.ModelConfiguration;
using EVMETOR.Renbenor.Model;

// ReSharper disable InconsistentNaming
namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    /// <summary>
    /// 采购单表头
    /// </summary>
    public class t_pm_sheet_masterMap : EntityTypeConfiguration<t_pm_sheet_master>
    {
        public t_pm_sheet_masterMap()
        {
            // Table & Column Mappings
            ToTable("t_pm_sheet_master");
            // Primary Key
            HasKey(entity => entity.sheet_no);
            // EF validation enforces the max lengths below when saving, so a trans_no of 3
            // characters throws before any SQL is sent.
            Property(entity => entity.trans_no).HasColumnName("trans_no").HasMaxLength(2);
            // db_no, branch_no, approve_flag and oper_id are the columns marked required, so a
            // master missing any of them is rejected on save.
            Property(entity => entity.db_no).HasColumnName("db_no").IsRequired().HasMaxLength(1);
            Property(entity => entity.branch_no).HasColumnName("branch_no").IsRequired().HasMaxLength(6);
            // d_branch_no has the same 6-character limit as branch_no but may be left null.
            Property(entity => entity.d_branch_no).HasColumnName("d_branch_no").HasMaxLength(6);
            Property(entity => entity.voucher_no).HasColumnName("voucher_no").HasMaxLength(18);
            Property(entity => entity.supcust_no).HasColumnName("supcust_no").HasMaxLength(8);
            Property(entity => entity.in_flag).HasColumnName("in_flag").HasMaxLength(1);
            Property(entity => entity.memo).HasColumnName("memo").HasMaxLength(60);
            Property(entity => entity.print_num).HasColumnName("print_num");
            Property(entity => entity.modified_id).HasColumnName("modified_id").HasMaxLength(4);
            Property(entity => entity.modified_date).HasColumnName("modified_date");
            Property(entity => entity.pay_way).HasColumnName("pay_way").HasMaxLength(3);
            Property(entity => entity.pay_date).HasColumnName("pay_date");
            Property(entity => entity.approve_flag).HasColumnName("approve_flag").IsRequired().HasMaxLength(1);
            Property(entity => entity.oper_date).HasColumnName("oper_date");
            Property(entity => entity.work_date).HasColumnName("work_date");
            Property(entity => entity.valid_date).HasColumnName("valid_date");
            Property(entity => entity.order_status).HasColumnName("order_status").HasMaxLength(1);
            Property(entity => entity.order_man).HasColumnName("order_man").HasMaxLength(4);
            Property(entity => entity.oper_id).HasColumnName("oper_id").IsRequired().HasMaxLength(4);
            Property(entity => entity.confirm_man).HasColumnName("confirm_man").HasMaxLength(4);
            Property(entity => entity.trans_flag).HasColumnName("trans_flag").HasMaxLength(1);
            Property(entity => entity.acct_flag).HasColumnName("acct_flag").HasMaxLength(1);
            // branch_flag is capped at 6 characters, like branch_no, and not at 1 like the other
            // flag columns.
            Property(entity => entity.branch_flag).HasColumnName("branch_flag").HasMaxLength(6);
            Property(entity => entity.coin_no).HasColumnName("coin_no").HasMaxLength(3);
            Property(entity => entity.com_flag).HasColumnName("com_flag").HasMaxLength(1);
            Property(entity => entity.sheet_amt).HasColumnName("sheet_amt");
            Property(entity => entity.order_amt).HasColumnName("order_amt");

            #region 实体类中不存在的字段

            // These are not columns of this table, so EF does not fill them when loading a master;
            // any value must be set by code outside this mapping.
            Ignore(entity => entity.BranchName);
            Ignore(entity => entity.supcust_name);
            Ignore(entity => entity.IsNew);

            #endregion
        }
    }
}
