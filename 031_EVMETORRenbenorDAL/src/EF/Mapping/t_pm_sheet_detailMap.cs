/*
 * Configures the Entity Framework mapping of the sheet detail entity to t_pm_sheet_detail, keyed
 * on sheet_no, item_no and flow_id together. The closing relationship call also makes sheet_no the
 * foreign key to the master's Details collection: every detail needs a master, and deleting a
 * master deletes its details.
 */
using System.Data.Entity.ModelConfiguration;
using System.ComponentModel.DataAnnotations.Schema;
using EVMETOR.Renbenor.Model;

// ReSharper disable InconsistentNaming
namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    /// <summary>
    /// 采购单表身
    /// </summary>
    public class t_pm_sheet_detailMap : EntityTypeConfiguration<t_pm_sheet_detail>
    {
        public t_pm_sheet_detailMap()
        {
            // Table & Column Mappings
            ToTable("t_pm_sheet_detail");

            // Primary Key
            HasKey(entity => new {entity.sheet_no, entity.item_no, entity.flow_id});
            // EF gives a composite key no identity convention, so this line marks flow_id as
            // filled by the database on insert; EF sends no value for it and reads the generated
            // one back.
            Property(entity => entity.flow_id).HasColumnType("numeric").HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);
            Property(entity => entity.tax).HasColumnName("tax");
            Property(entity => entity.come_num).HasColumnName("come_num");
            Property(entity => entity.memo).HasColumnName("memo").HasMaxLength(60);
            Property(entity => entity.produce_date).HasColumnName("produce_date");
            Property(entity => entity.send_qty).HasColumnName("send_qty");
            Property(entity => entity.sale_price).HasColumnName("sale_price");
            Property(entity => entity.orgi_price).HasColumnName("orgi_price");
            Property(entity => entity.valid_price).HasColumnName("valid_price");
            Property(entity => entity.sub_amt).HasColumnName("sub_amt");
            Property(entity => entity.base_price).HasColumnName("base_price");
            Property(entity => entity.order_qty).HasColumnName("order_qty");
            Property(entity => entity.real_qty).HasColumnName("real_qty");
            Property(entity => entity.large_qty).HasColumnName("large_qty");

            #region 实体类中不存在的字段

            // These three properties are left out of the model, so queries never fill them and
            // saves never write them.
            Ignore(entity => entity.IsNew);
            // 线B单据明细的多单位列，线A的表没有
            Ignore(entity => entity.item_unitcode);
            Ignore(entity => entity.unit_no2);

            #endregion

            // Relationships: 1 -- n
            HasRequired(entity => entity.Master).WithMany(master => master.Details).HasForeignKey(entity => entity.sheet_no).WillCascadeOnDelete();
        }
    }
}
