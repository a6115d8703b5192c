/*
 * Maps the t_bd_supcust_item entity to the table of the same name, giving each listed property an
 * explicit column name and, for the text fields, a length; EvmetorObjectContext loads it through
 * AddFromAssembly.
 */
using System.Data.Entity.ModelConfiguration;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    public class t_bd_supcust_itemMap : EntityTypeConfiguration<t_bd_supcust_item>
    {
        public t_bd_supcust_itemMap()
        {
            this.ToTable("t_bd_supcust_item");
            // The key is the pair item_no, supcust_no in that order, so a row is unique per item
            // and supcust combination and Find takes its key values in this order.
            this.HasKey(entity => new { entity.item_no, entity.supcust_no });
            this.Property(entity => entity.memo).HasColumnName("memo").HasMaxLength(20);
            this.Property(entity => entity.use_way).HasColumnName("use_way").HasMaxLength(1);
            this.Property(entity => entity.rate).HasColumnName("rate");
            this.Property(entity => entity.appointed_price).HasColumnName("appointed_price");
            this.Property(entity => entity.top_price).HasColumnName("top_price");
            this.Property(entity => entity.bottom_price).HasColumnName("bottom_price");
            this.Property(entity => entity.last_price).HasColumnName("last_price");
            // IsNew stays out of the model, so no column is read or written for it.
            this.Ignore(entity => entity.IsNew);
        }
    }
}
