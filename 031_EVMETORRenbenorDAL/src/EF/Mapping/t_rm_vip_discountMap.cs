using System.Data.Entity.ModelConfiguration;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    /// <summary>
    /// Maps member-type discount rows; a row is identified by the pair of vip_type and ralvibex_num.
    /// </summary>
    public class t_rm_vip_discountMap  : EntityTypeConfiguration<t_rm_vip_discount>
    {
        public t_rm_vip_discountMap()
        {
            // Table & Column Mappings
            this.ToTable("t_rm_vip_discount");
            // Composite key: the same vip_type may appear once per ralvibex_num.
            this.HasKey(entity => new { entity.vip_type, entity.ralvibex_num });

            this.Property(entity => entity.ralvibex_disc).HasColumnName("ralvibex_disc");
            this.Property(entity => entity.memo).HasColumnName("memo").HasMaxLength(20);

            // Ignored properties
            this.Ignore(entity => entity.IsNew);

        }
    }
}
