/*
 * Maps gift items to t_rm_gift_item with a two-part key and a required link to their gift class,
 * so each class reaches its items through GiftItems.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using EVMETOR.Renbenor.Model.Pos;

namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    public class t_rm_gift_itemMap : EntityTypeConfiguration<t_rm_gift_item>
    {
        public t_rm_gift_itemMap()
        {
            this.ToTable("t_rm_gift_item");
            // gift_cls_no is both the first key part and the foreign key; Find takes gift_cls_no
            // first, then item_no, in this anonymous-type order.
            this.HasKey(entity => new { entity.gift_cls_no, entity.item_no });
            // Attributes
            this.Property(entity => entity.item_qty)
                .HasColumnName("item_qty");
            this.Property(entity => entity.memo)
                .HasColumnName("memo");
            this.Ignore(entity => entity.IsNew);

            // Relation
            this.HasRequired(entity => entity.GiftCls)
                .WithMany(entity => entity.GiftItems)
                .HasForeignKey(entity => entity.gift_cls_no);
        }
    }
}
