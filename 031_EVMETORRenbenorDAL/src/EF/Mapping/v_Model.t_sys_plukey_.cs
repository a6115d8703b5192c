/*
 * Maps t_sys_plukey to its table with a two-part key in the order branch_no then item_no. Find
 * must take the values in that order, as in Find(branchNo, itemNo).
 */
using EVMETOR.Renbenor.Model;
using System.Data.Entity.ModelConfiguration;


namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    public class t_sys_plukeyMap : EntityTypeConfiguration<t_sys_plukey>
    {
        public t_sys_plukeyMap()
        {
            this.ToTable("t_sys_plukey");
            this.HasKey(entity => new { entity.branch_no ,entity.item_no});

            this.Property(entity => entity.plu_key).HasColumnName("plu_key").HasMaxLength(1);
            this.Property(entity => entity.memo).HasColumnName("memo").HasMaxLength(50);
        }
    }
}
