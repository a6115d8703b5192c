/*
 * Describes t_rm_balance_branch to Entity Framework: a row is identified by branch_no, partno, id
 * and item_no together, and the string columns get length limits that EF validates before saving,
 * while numeric columns such as tare and packweight are mapped by name only.
 */
using System.Data.Entity.ModelConfiguration;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    public class t_rm_balance_branchMap : EntityTypeConfiguration<t_rm_balance_branch>
    {
       public t_rm_balance_branchMap()
        {
            // Table
            this.ToTable("t_rm_balance_branch");
            // CPK
            this.HasKey(entity => new { entity.branch_no,entity.partno,entity.id,entity.item_no });
            this.Property(entity => entity.flow).HasColumnName("flow").HasMaxLength(6);
            this.Property(entity => entity.weighing).HasColumnName("weighing").HasMaxLength(1);
            this.Property(entity => entity.usedate).HasColumnName("usedate").HasMaxLength(3);
            this.Property(entity => entity.bartype).HasColumnName("bartype").HasMaxLength(2);
            this.Property(entity => entity.unit).HasColumnName("unit").HasMaxLength(1);
            // tare has no length setting, so its column type and precision come from the entity
            // property type and EF conventions.
            this.Property(entity => entity.tare).HasColumnName("tare");
            this.Property(entity => entity.packtype).HasColumnName("packtype").HasMaxLength(1);
            this.Property(entity => entity.packweight).HasColumnName("packweight");
            this.Property(entity => entity.packerror).HasColumnName("packerror").HasMaxLength(2);
            this.Property(entity => entity.account).HasColumnName("account").HasMaxLength(10);
            // All eight other columns share the same ten-character limit, and any longer value
            // fails EF validation on SaveChanges.
            this.Property(entity => entity.other1).HasColumnName("other1").HasMaxLength(10);
            this.Property(entity => entity.other2).HasColumnName("other2").HasMaxLength(10);
            this.Property(entity => entity.other3).HasColumnName("other3").HasMaxLength(10);
            this.Property(entity => entity.other4).HasColumnName("other4").HasMaxLength(10);
            this.Property(entity => entity.other5).HasColumnName("other5").HasMaxLength(10);
            this.Property(entity => entity.other6).HasColumnName("other6").HasMaxLength(10);
            this.Property(entity => entity.other7).HasColumnName("other7").HasMaxLength(10);
            this.Property(entity => entity.other8).HasColumnName("other8").HasMaxLength(10);
            // IsNew stays off the table, so it never appears in generated SQL.
            this.Ignore(entity => entity.IsNew);

        }
    }
}
