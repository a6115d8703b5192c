/*
 * Maps t_bd_item_combsplit onto its table with a composite key of comb_item_no and item_no, so
 * each pair of values can occur in one row only; memo and relation_px get length limits and IsNew
 * stays unmapped.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    public class t_bd_item_combsplitMap : EntityTypeConfiguration<t_bd_item_combsplit>
    {
        public t_bd_item_combsplitMap()
        {
            // Table & Column Mappings
            this.ToTable("t_bd_item_combsplit");
            // The order of the anonymous-type members sets the key order, so DbSet.Find must be
            // given comb_item_no first, then item_no.
            this.HasKey(entity => new { entity.comb_item_no, entity.item_no });

            // Properties

            this.Property(entity => entity.memo)
                .HasColumnName("memo").HasMaxLength(20);

            this.Property(entity => entity.relation_px)
                .HasColumnName("relation_px").HasMaxLength(1);

            this.Property(entity => entity.item_qty)
                .HasColumnName("item_qty");

            this.Ignore(entity => entity.IsNew);
        }
    }
}
