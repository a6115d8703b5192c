/*
 * Maps sheet detail rows to t_ms_sheet_detail and ties each row to both its master sheet and its
 * item. A row is identified by sheet_no, item_no and flow_id together, and the database fills in
 * flow_id. Properties map to lower-case column names. Both relations reuse key parts, sheet_no and
 * item_no, as their foreign keys.
 */
using EVMETOR.Renbenor.Model.Mft;
using System.Data.Entity.ModelConfiguration;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    public class t_ms_sheet_detailMap : EntityTypeConfiguration<t_ms_sheet_detail>
    {
        public t_ms_sheet_detailMap()
        {
            // Primary Key
            this.ToTable("t_ms_sheet_detail");
            // The order of members in the anonymous type sets the composite key's order, which
            // Entity Framework follows when it matches key values, for example in Find.
            this.HasKey(entity => new { entity.sheet_no, entity.item_no, entity.flow_id});
            // Identity means the database assigns flow_id on insert and Entity Framework reads it
            // back, so a value set before saving is not sent. numeric(14,0) holds whole numbers of
            // up to 14 digits.
            this.Property(entity => entity.flow_id).HasColumnType("numeric").HasPrecision(14, 0).HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Identity);
            this.Property(entity => entity.Order_qty).HasColumnName("order_qty");
            this.Property(entity => entity.Real_qty).HasColumnName("real_qty");
            this.Property(entity => entity.Large_qty).HasColumnName("large_qty");
            this.Property(entity => entity.Orgi_price).HasColumnName("orgi_price");
            // Precision 14,4 allows four decimal places and at most ten digits before the point;
            // sub_amt below has the same limits.
            this.Property(entity => entity.Valid_price).HasColumnName("valid_price").HasPrecision(14, 4);
            this.Property(entity => entity.Sub_amt).HasColumnName("sub_amt").HasPrecision(14, 4);
            this.Property(entity => entity.Tax).HasColumnName("tax");
            this.Property(entity => entity.Send_qty).HasColumnName("send_qty");
            this.Property(entity => entity.Sale_price).HasColumnName("sale_price");
            this.Property(entity => entity.Come_num).HasColumnName("come_num");
            this.Property(entity => entity.Memo).HasColumnName("memo").HasMaxLength(60);
            this.Property(entity => entity.Bom_no).HasColumnName("bom_no").HasMaxLength(8);
            this.Property(entity => entity.Branch_no).HasColumnName("branch_no").HasMaxLength(10);
            this.Property(entity => entity.Produce_date).HasColumnName("produce_date");
            // Every detail must point at an item through item_no. With cascade off, deleting an
            // item that details still reference fails instead of removing those details.
            this.HasRequired(entity => entity.item).WithMany().HasForeignKey(entity => entity.item_no).WillCascadeOnDelete(false);
            // Details is the master's collection of these rows. Deleting a master also deletes its
            // details, in the database through the cascading foreign key and in Entity Framework
            // for details it has loaded.
            this.HasRequired(entity => entity.Master).WithMany(entity => entity.Details).HasForeignKey(entity => entity.sheet_no).WillCascadeOnDelete(true);
        }
    }
}
