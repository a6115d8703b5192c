/*
 * Maps the PdMaster stock-count header onto table t_st_pd_master. The constructor names the table,
 * then registers each property with its column name, length, key and required settings, ending
 * each chain with AddToEntityMapping. After the last column it calls the base AddToEntityMapping.
 * The detail map keys on the same ch_branchno and ch_checkno pair plus a material number, so one
 * header row here lines up with many detail rows.
 */
using EVMETOR.Food.Branch.Core.Configuration;
using EVMETOR.Food.Branch.Core.Data.Mapping;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Stm
{
	/// <summary>
	/// Represents an entity mapping configuration 仓库盘点表
	/// </summary>
	public class PdMasterMap : EntityMappingConfiguration<PdMaster>
	{
		/// <summary>
		/// Configures the table and its columns
		/// </summary>
		public PdMasterMap()
		{
			//Add table name
			this.Table("t_st_pd_master");
			//Add column configuration
			this.Property(entity => entity.Branchno).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
			// Together with ch_branchno this forms the composite key, so a check number only has
			// to be unique within one branch.
			this.Property(entity => entity.Checkno).HasColumnName("ch_checkno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
			// Unlike the columns after it, the department number is marked required.
			this.Property(entity => entity.Deptno).HasColumnName("ch_deptno").HasRequired(true).HasMaxLength(2).AddToEntityMapping();
			this.Property(entity => entity.Checkman).HasColumnName("vch_checkman").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
			this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(60).AddToEntityMapping();
			// This is a single-character state; the entity documents 0 for the counting stage and
			// 1 for the recount stage.
			this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			this.Property(entity => entity.Auditing).HasColumnName("vch_auditing").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
			this.Property(entity => entity.Audit).HasColumnName("dt_audit").HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.Replace).HasColumnName("ch_replace").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
			this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.Replaceman).HasColumnName("vch_replaceman").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
			this.Property(entity => entity.dateReplace).HasColumnName("dt_replace").HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			this.Property(entity => entity.Month).HasColumnName("dt_month").HasRequired(false).AddToEntityMapping();
			// PdMaster declares no UUID property, so this maps the one it inherits; it is required
			// and holds up to 40 characters.
			this.Property(entity => entity.UUID).HasColumnName("UUID").HasRequired(true).HasMaxLength(40).AddToEntityMapping();
			//Add properies configuration
			base.AddToEntityMapping();
		}
	}
}
