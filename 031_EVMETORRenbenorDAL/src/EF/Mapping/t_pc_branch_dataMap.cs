/*
 * Maps the t_pc_branch_data entity to its table for Entity Framework 6, keyed by flow_no, with
 * length limits on two string columns and IsNew kept out of the database.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    public class t_pc_branch_dataMap : EntityTypeConfiguration<t_pc_branch_data>
    {
        public t_pc_branch_dataMap()
        {
            this.ToTable("t_pc_branch_data");
            this.HasKey(entity => entity.flow_no);
            // Attributes
            this.Property(entity => entity.sheet_no)
                .HasColumnName("sheet_no")
                .HasMaxLength(20);
            this.Property(entity => entity.branch_no)
                .HasColumnName("branch_no")
                .HasMaxLength(10);
            // IsNew is excluded from the model, so EF never reads or writes it.
            this.Ignore(entity => entity.IsNew);
        }
    }
}
