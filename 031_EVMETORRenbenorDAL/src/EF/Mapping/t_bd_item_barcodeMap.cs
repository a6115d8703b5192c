/*
 * Maps each row of t_bd_item_barcode with the barcode itself as the only key, so a barcode can
 * appear just once and always points to one required item number of up to 20 characters.
 */
using System.Data.Entity.ModelConfiguration;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    public class t_bd_item_barcodeMap : EntityTypeConfiguration<t_bd_item_barcode>
    {
       public t_bd_item_barcodeMap()
        {
            // Table
            this.ToTable("t_bd_item_barcode");
            // CPK
            this.HasKey(entity => entity.item_barcode);
            this.Property(entity => entity.item_no).HasColumnName("item_no").HasMaxLength(20).IsRequired();
            this.Property(entity => entity.modify_date).HasColumnName("modify_date");
            this.Ignore(entity => entity.IsNew);
        }
    }
}
