using EVMETOR.Food.Branch.Core.Configuration;
using EVMETOR.Food.Branch.Core.Data.Mapping;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Stm
{
	/// <summary>
	/// Represents an entity mapping configuration 盘点表
	/// </summary>
	public class PdDetailMap : EntityMappingConfiguration<PdDetail>
	{
		/// <summary>
		/// Configures the table and its columns
		/// </summary>
		public PdDetailMap()
		{
			//Add table name
			this.Table("t_st_pd_detail");
			//Add column configuration
			this.Property(entity => entity.Branchno).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
			// Together with ch_branchno this forms a composite key, so a check number only needs
			// to be unique within one branch; the same check number can hold many detail rows only
			// if the table key allows it, so the material number below is also part of the key.
			this.Property(entity => entity.Checkno).HasColumnName("ch_checkno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
			// The material number completes the composite key, so each material in a check sheet
			// is kept as its own detail row.
			this.Property(entity => entity.Materialno).HasColumnName("ch_materialno").HasMaxLength(7).HasPrimaryKey().AddToEntityMapping();
			// The quantity and cost columns below are all optional and carry no length limit, so
			// null is a valid value for each of them.
			this.Property(entity => entity.SysNum).HasColumnName("num_sys_num").HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.CheckNum).HasColumnName("num_check_num").HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.SalesUnit).HasColumnName("num_sales_unit").HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.CostPrice).HasColumnName("num_cost_price").HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.CurChkCost).HasColumnName("num_cur_chk_cost").HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.PreChkQty).HasColumnName("num_pre_chk_qty").HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.StockQty).HasColumnName("num_stock_qty").HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.ReturnQty).HasColumnName("num_return_qty").HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.DrawoutQty).HasColumnName("num_drawout_qty").HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.DrawretQty).HasColumnName("num_drawret_qty").HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.WasteQty).HasColumnName("num_waste_qty").HasRequired(false).AddToEntityMapping();
			// Single-character flag columns are capped at one character; a longer string fails at
			// the database.
			this.Property(entity => entity.Store2Flag).HasColumnName("ch_store2_flag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			this.Property(entity => entity.AutoSubtract).HasColumnName("ch_auto_subtract").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			this.Property(entity => entity.SalesCheck).HasColumnName("num_sales_check").HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.Stockflag).HasColumnName("ch_stockflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			this.Property(entity => entity.Auditing).HasColumnName("vch_auditing").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
			this.Property(entity => entity.Audit).HasColumnName("dt_audit").HasRequired(false).AddToEntityMapping();
			this.Property(entity => entity.Reason).HasColumnName("vch_reason").HasRequired(false).HasMaxLength(100).AddToEntityMapping();
			// Daycheck is required here even though the other flag columns are optional, so every
			// detail row must supply it.
			this.Property(entity => entity.Daycheck).HasColumnName("ch_daycheck").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
			// UUID is required and limited to 40 characters, which fits a standard 36-character
			// GUID string with its hyphens.
			this.Property(entity => entity.UUID).HasColumnName("UUID").HasRequired(true).HasMaxLength(40).AddToEntityMapping();
			this.Property(entity => entity.DetailMemo).HasColumnName("vch_detailmemo").HasRequired(false).HasMaxLength(100).AddToEntityMapping();
			this.Property(entity => entity.MaterialSeriesNo).HasColumnName("ch_material_seriesno").HasRequired(false).HasMaxLength(10).AddToEntityMapping();
			this.Property(entity => entity.MaterialTypeNo).HasColumnName("ch_material_typeno").HasRequired(false).HasMaxLength(10).AddToEntityMapping();
			//Add properies configuration
			base.AddToEntityMapping();
		}
	}
}
