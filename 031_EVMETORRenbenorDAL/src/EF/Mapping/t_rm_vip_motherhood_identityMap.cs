/*
 * Maps the t_rm_vip_motherhood_identity entity to its table, keyed by card_id like the
 * agricultural identity mapping. It declares only the key, column names and string lengths. It
 * sets no relations, no required columns and no ignored properties, so every listed value may be
 * null unless its property type forbids it.
 */
using System.Data.Entity.ModelConfiguration;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    public class t_rm_vip_motherhood_identityMap : EntityTypeConfiguration<t_rm_vip_motherhood_identity>
    {
        public t_rm_vip_motherhood_identityMap()
        {
            // Primary Key
            this.ToTable("t_rm_vip_motherhood_identity");

            // There is one row per card_id; inserting a second row for the same card fails on the
            // primary key.
            this.HasKey(entity => entity.card_id);
            this.Property(entity => entity.baby_sex).HasColumnName("baby_sex").HasMaxLength(2);
            // baby_birthday_date has no explicit column type, so it follows Entity Framework's
            // convention for the property type.
            this.Property(entity => entity.baby_birthday_date).HasColumnName("baby_birthday_date");
            // The five identity slots are numbered columns of up to 40 characters each, so holding
            // a sixth value would need both a schema change and a mapping change.
            this.Property(entity => entity.motherhood_identity_1).HasColumnName("motherhood_identity_1").HasMaxLength(40);
            this.Property(entity => entity.motherhood_identity_2).HasColumnName("motherhood_identity_2").HasMaxLength(40);
            this.Property(entity => entity.motherhood_identity_3).HasColumnName("motherhood_identity_3").HasMaxLength(40);
            this.Property(entity => entity.motherhood_identity_4).HasColumnName("motherhood_identity_4").HasMaxLength(40);
            this.Property(entity => entity.motherhood_identity_5).HasColumnName("motherhood_identity_5").HasMaxLength(40);
            // baby_name and baby_rem are capped at 20 characters, half the limit of the other text
            // columns here; for example, a 21-character name fails validation when saving.
            this.Property(entity => entity.baby_name).HasColumnName("baby_name").HasMaxLength(20);
            this.Property(entity => entity.baby_rem).HasColumnName("baby_rem").HasMaxLength(20);
            this.Property(entity => entity.baby_property1).HasColumnName("baby_property1").HasMaxLength(40);
            this.Property(entity => entity.baby_property2).HasColumnName("baby_property2").HasMaxLength(40);
            this.Property(entity => entity.baby_property3).HasColumnName("baby_property3").HasMaxLength(40);


        }
    }
}
