/*
 * Maps the VIP savings setting entity to t_rm_vip_saveset, keyed by its begin and end dates
 * together, with three amount columns named explicitly.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    public class t_rm_vip_savesetMap : EntityTypeConfiguration<t_rm_vip_saveset>
    {
        public t_rm_vip_savesetMap()
        {
	        this.ToTable("t_rm_vip_saveset");
	        // Two rows may share a begin_date only when their end_date differs; Find takes
	        // begin_date first.
	        this.HasKey(entity => new { entity.begin_date, entity.end_date });

	        // Attributes
	        this.Property(entity => entity.start_amt)
		        .HasColumnName("start_amt");
	        this.Property(entity => entity.end_amt)
		        .HasColumnName("end_amt");
	        this.Property(entity => entity.send_amt)
		        .HasColumnName("send_amt");
        }
    }
}
