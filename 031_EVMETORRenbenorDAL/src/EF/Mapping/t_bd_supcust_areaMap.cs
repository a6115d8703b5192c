/*
 * Maps rows of t_bd_supcust_area with a composite key of class number and flag, so the same class
 * number may exist separately for each flag.
 */
using System.Data.Entity.ModelConfiguration;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    public class t_bd_supcust_areaMap : EntityTypeConfiguration<t_bd_supcust_area>
    {
       public t_bd_supcust_areaMap()
        {
            // Table
            this.ToTable("t_bd_supcust_area");
            // CPK
            this.HasKey(entity => new { entity.supcust_clsno,entity.supcust_flag});
            this.Property(entity => entity.supcust_clsname).HasColumnName("supcust_clsname").HasMaxLength(20).IsRequired();
            // The parent class number is optional and limited to six characters; no relationship
            // is set up for it, so this mapping does not check that the parent exists.
            this.Property(entity => entity.supcust_cls_parent).HasColumnName("supcust_cls_parent").HasMaxLength(6);
            this.Property(entity => entity.supcust_display_flag).HasColumnName("supcust_display_flag").HasMaxLength(1);
            this.Property(entity => entity.supcust_comp_rate).HasColumnName("supcust_comp_rate");
            this.Ignore(entity => entity.IsNew);

        }
    }
}
