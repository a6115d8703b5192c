using EVMETOR.Food.Branch.Core.Configuration;
using EVMETOR.Food.Branch.Core.Data.Mapping;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Stm
{
	/// <summary>
	/// Represents an entity mapping configuration 供应商对账明细表
	/// </summary>
	public class ProviderBalanceDetailMap : EntityMappingConfiguration<ProviderBalanceDetail>
	{
		/// <summary>
		/// Configures the table and its columns
		/// </summary>
		public ProviderBalanceDetailMap()
		{
			//Add table name
			this.Table("t_st_provider_balance_detail");
			//Add column configuration
			this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
			// The balance number is twelve characters, matching the header key in
			// t_st_provider_balance.
			this.Property(entity => entity.BalanceNo).HasColumnName("ch_balanceno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
			// int_id completes a three-part key with branch and balance number, so each line
			// number must be unique within one balance sheet.
			this.Property(entity => entity.Id).HasColumnName("int_id").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
			this.Property(entity => entity.StockNo).HasColumnName("ch_stockno").HasRequired(false).HasMaxLength(12).AddToEntityMapping();
			this.Property(entity => entity.PayAmount).HasColumnName("num_payamount").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			// The column name starts with a capital N, unlike the other num_ columns; it is kept
			// exactly as written.
			this.Property(entity => entity.LessAmt).HasColumnName("Num_lessamt").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
			//Add properies configuration
			base.AddToEntityMapping();
		}
	}
}
