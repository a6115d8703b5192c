/*
 * Maps MaterialPriceflowMaste onto t_material_priceflow_maste, keyed by a 12-character sheet
 * number, with operator, audit, state, memo and effect columns all marked not required. Each
 * property is configured and added in turn, and the base AddToEntityMapping call comes last.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.Distribution
{
	///<summary>
    /// 审核录入表
    ///</summary>
	public class MaterialPriceflowMasteMap : EntityMappingConfiguration<MaterialPriceflowMaste>
	{

		public MaterialPriceflowMasteMap()
		{
            this.Table("t_material_priceflow_maste");
			// SheetNo is the only property given HasPrimaryKey and the only one without
			// HasRequired(false).
			this.Property(entity => entity.SheetNo).HasColumnName("ch_sheetno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
			this.Property(entity => entity.OperId).HasColumnName("vch_operId").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
			// The three date columns, dt_operdate, dt_audit and dt_effect, all pass 8 to
			// HasMaxLength.
			this.Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
			this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			this.Property(entity => entity.Audit).HasColumnName("vch_audit").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
			this.Property(entity => entity.AuditDate).HasColumnName("dt_audit").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
			this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(60).AddToEntityMapping();
			this.Property(entity => entity.Effect).HasColumnName("dt_effect").HasRequired(false).HasMaxLength(8).AddToEntityMapping();

			base.AddToEntityMapping();
		}
	}
}
