/*
 * Configures how Entity Framework maps the charge detail entity to table t_fm_charge_detail, keyed
 * on flow_id, with length limits and required flags that EF checks on save.
 */
using System.Data.Entity.ModelConfiguration;
using System.ComponentModel.DataAnnotations.Schema;
using EVMETOR.Renbenor.Model;

// ReSharper disable InconsistentNaming
namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
	/// <summary>
	/// 采购费用表身
	/// </summary>
    public class t_fm_charge_detailMap : EntityTypeConfiguration<t_fm_charge_detail>
    {
        public t_fm_charge_detailMap()
        {
            // Table & Column Mappings
            this.ToTable("t_fm_charge_detail");

            // Primary Key
            this.HasKey(entity => entity.flow_id);
            this.Property(entity => entity.sheet_no).HasColumnName("sheet_no").IsRequired().HasMaxLength(18);
            // charge_no is required and capped at 2 characters, so a null or a 3-character code
            // fails validation when changes are saved.
            this.Property(entity => entity.charge_no).HasColumnName("charge_no").IsRequired().HasMaxLength(2);
            this.Property(entity => entity.remark).HasColumnName("remark").HasMaxLength(50);
            this.Property(entity => entity.sub_amt).HasColumnName("sub_amt");

            #region 实体类中不存在的字段

            this.Ignore(entity => entity.IsNew);

            #endregion
        }
    }
}
