/*
 * Maps rows of t_rm_tend_vip_info, one for each combination of card id, card number and item
 * number, each holding limit and real quantities, a limit amount, a sale price, a one-character
 * flag and a comment of up to 40 characters.
 */
using System.Data.Entity.ModelConfiguration;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    public class t_rm_tend_vip_infoMap : EntityTypeConfiguration<t_rm_tend_vip_info>
    {
       public t_rm_tend_vip_infoMap()
        {
            // Table
            this.ToTable("t_rm_tend_vip_info");
            // CPK
            this.HasKey(entity => new { entity.card_id,entity.card_no,entity.item_no });
            this.Property(entity => entity.comments).HasColumnName("comments").HasMaxLength(40);
            this.Property(entity => entity.real_operdate).HasColumnName("real_operdate");
            this.Property(entity => entity.limit_qty).HasColumnName("limit_qty");
            this.Property(entity => entity.real_qty).HasColumnName("real_qty");
            this.Property(entity => entity.limit_amt).HasColumnName("limit_amt");
            this.Property(entity => entity.com_flag).HasColumnName("com_flag").HasMaxLength(1);
            this.Property(entity => entity.sale_price).HasColumnName("sale_price");
            // IsNew is excluded, so EF neither selects nor writes it.
            this.Ignore(entity => entity.IsNew);

        }
    }
}
