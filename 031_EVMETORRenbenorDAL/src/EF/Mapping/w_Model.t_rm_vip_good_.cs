/*
 * Maps t_rm_vip_good with a four-part key, so one vg_no can have several rows that differ in dates
 * or branch. Find takes the values in the order vg_no, vg_bdate, vg_edate, vg_branch_no, and IsNew
 * stays unmapped.
 */
using EVMETOR.Renbenor.Model;
using System.Data.Entity.ModelConfiguration;


namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    public class t_rm_vip_goodMap : EntityTypeConfiguration<t_rm_vip_good>
    {
        public t_rm_vip_goodMap()
        {
            this.ToTable("t_rm_vip_good");
            this.HasKey(entity => new { entity.vg_no, entity.vg_bdate, entity.vg_edate, entity.vg_branch_no });

            this.Property(entity => entity.vg_num).HasColumnName("vg_num");
            this.Property(entity => entity.vg_vip_num).HasColumnName("vg_vip_num");
            this.Property(entity => entity.vg_limit_num).HasColumnName("vg_limit_num");
            this.Ignore(entity => entity.IsNew);
        }
    }
}
