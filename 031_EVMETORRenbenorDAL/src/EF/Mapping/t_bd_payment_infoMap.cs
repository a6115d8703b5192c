/*
 * Sets up how Entity Framework stores rows of t_bd_payment_info, keyed by pay_way and pay_flag
 * together, so one pay_way can exist once for each flag value.
 */
using System.Data.Entity.ModelConfiguration;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    public class t_bd_payment_infoMap : EntityTypeConfiguration<t_bd_payment_info>
    {
       public t_bd_payment_infoMap()
        {
            // Table
            this.ToTable("t_bd_payment_info");
            // CPK
            this.HasKey(entity => new { entity.pay_way,entity.pay_flag});
            this.Property(entity => entity.pay_name).HasColumnName("pay_name").HasMaxLength(20).IsRequired();
            this.Property(entity => entity.ralvibex_flag).HasColumnName("ralvibex_flag").HasMaxLength(1);
            this.Property(entity => entity.jf_flag).HasColumnName("jf_flag").HasMaxLength(1);
            this.Property(entity => entity.pay_memo).HasColumnName("pay_memo").HasMaxLength(30);
            this.Property(entity => entity.rate).HasColumnName("rate");
            this.Property(entity => entity.default_amt).HasColumnName("default_amt");
            // IsNew is left out of the model, so it gets no column and is never read from or
            // written to the table.
            this.Ignore(entity => entity.IsNew);
        }
    }
}
