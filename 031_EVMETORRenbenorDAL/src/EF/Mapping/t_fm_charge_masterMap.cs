/*
 * Configures the Entity Framework mapping of the charge header entity to table t_fm_charge_master,
 * keyed on sheet_no alone. Each column carries the property's own name, and the limits set here
 * are what EF validation enforces when a header is saved.
 */
using System.Data.Entity.ModelConfiguration;
using System.ComponentModel.DataAnnotations.Schema;
using EVMETOR.Renbenor.Model;

// ReSharper disable InconsistentNaming
namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    /// <summary>
    /// 采购费用表头
    /// </summary>
    public class t_fm_charge_masterMap : EntityTypeConfiguration<t_fm_charge_master>
    {
        public t_fm_charge_masterMap()
        {
            // Table & Column Mappings
            this.ToTable("t_fm_charge_master");

            // Primary Key
            this.HasKey(entity => entity.sheet_no);
            // Length limits are checked per property on SaveChanges, so a supcust_no of 9
            // characters makes the save throw a validation error instead of reaching the database.
            this.Property(entity => entity.supcust_no).HasColumnName("supcust_no").HasMaxLength(8);
            this.Property(entity => entity.ralvibex_type).HasColumnName("ralvibex_type").HasMaxLength(1);
            this.Property(entity => entity.voucher_no).HasColumnName("voucher_no").HasMaxLength(18);
            this.Property(entity => entity.inout_flag).HasColumnName("inout_flag");
            this.Property(entity => entity.trans_no).HasColumnName("trans_no").HasMaxLength(2);
            this.Property(entity => entity.memo).HasColumnName("memo").HasMaxLength(80);
            // oper_id is the only column marked required here, so a header saved without an
            // operator fails validation.
            this.Property(entity => entity.oper_id).HasColumnName("oper_id").IsRequired().HasMaxLength(4);
            this.Property(entity => entity.oper_date).HasColumnName("oper_date");
            this.Property(entity => entity.confirm_man).HasColumnName("confirm_man").HasMaxLength(4);
            this.Property(entity => entity.work_date).HasColumnName("work_date");
            this.Property(entity => entity.pay_date).HasColumnName("pay_date");
            this.Property(entity => entity.print_num).HasColumnName("print_num");
            this.Property(entity => entity.approve_flag).HasColumnName("approve_flag").HasMaxLength(1);
            this.Property(entity => entity.com_flag).HasColumnName("com_flag").HasMaxLength(1);
            this.Property(entity => entity.sheet_amt).HasColumnName("sheet_amt");
            this.Property(entity => entity.is_internal).HasColumnName("is_internal").HasMaxLength(1);
            this.Property(entity => entity.branch_no).HasColumnName("branch_no").HasMaxLength(6);

            #region 实体类中不存在的字段

            // IsNew is excluded from the model, so it is never loaded or saved and holds only what
            // the code assigns in memory.
            this.Ignore(entity => entity.IsNew);

            #endregion
        }
    }
}
