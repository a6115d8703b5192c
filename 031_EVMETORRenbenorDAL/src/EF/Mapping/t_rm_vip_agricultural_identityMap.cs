/*
 * Maps the t_rm_vip_agricultural_identity entity to the table of the same name, with one row per
 * card_id. The mapping is flat: a key, two plain columns and two groups of five text columns of up
 * to 40 characters, with no relations configured.
 */
using System.Data.Entity.ModelConfiguration;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    public class t_rm_vip_agricultural_identityMap : EntityTypeConfiguration<t_rm_vip_agricultural_identity>
    {
        public t_rm_vip_agricultural_identityMap()
        {
            // Primary Key
            this.ToTable("t_rm_vip_agricultural_identity");

            // card_id is the sole key, so a card can have at most one row here. This mapping sets
            // no link from it to any other card table.
            this.HasKey(entity => entity.card_id);
            // acreage and breading carry no type or length settings, so their column types follow
            // Entity Framework's conventions for their property types.
            this.Property(entity => entity.acreage).HasColumnName("acreage");
            // crop1 to crop5 are separate columns rather than a child table. Each is limited to 40
            // characters, and a longer value fails validation on save.
            this.Property(entity => entity.crop1).HasColumnName("crop1").HasMaxLength(40);
            this.Property(entity => entity.crop2).HasColumnName("crop2").HasMaxLength(40);
            this.Property(entity => entity.crop3).HasColumnName("crop3").HasMaxLength(40);
            this.Property(entity => entity.crop4).HasColumnName("crop4").HasMaxLength(40);
            this.Property(entity => entity.crop5).HasColumnName("crop5").HasMaxLength(40);
            this.Property(entity => entity.breading).HasColumnName("breading");
            this.Property(entity => entity.species1).HasColumnName("species1").HasMaxLength(40);
            this.Property(entity => entity.species2).HasColumnName("species2").HasMaxLength(40);
            this.Property(entity => entity.species3).HasColumnName("species3").HasMaxLength(40);
            this.Property(entity => entity.species4).HasColumnName("species4").HasMaxLength(40);
            this.Property(entity => entity.species5).HasColumnName("species5").HasMaxLength(40);
        }
    }
}
