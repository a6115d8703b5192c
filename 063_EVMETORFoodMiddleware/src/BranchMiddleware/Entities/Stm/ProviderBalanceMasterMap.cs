/*
 * Maps the ProviderBalanceMaster supplier reconciliation header onto table t_st_provider_balance.
 * The constructor sets the table name, registers one chained column per property and calls the
 * base AddToEntityMapping after the last column. ProviderBalanceDetailMap keys on the same
 * ch_branchno and ch_balanceno plus int_id, so each header owns numbered detail rows.
 */
using EVMETOR.Food.Branch.Core.Configuration;
using EVMETOR.Food.Branch.Core.Data.Mapping;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Stm
{
	/// <summary>
	/// Represents an entity mapping configuration 供应商对账表
	/// </summary>
	public class ProviderBalanceMasterMap : EntityMappingConfiguration<ProviderBalanceMaster>
	{
		/// <summary>
		/// Configures the table and its columns
		/// </summary>
		public ProviderBalanceMasterMap()
		{
			//Add table name
			this.Table("t_st_provider_balance");
			//Add column configuration
			this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
			// Together with the branch number this forms the composite key, so the same balance
			// number may appear under different branches.
			this.Property(entity => entity.BalanceNo).HasColumnName("ch_balanceno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
			this.Property(entity => entity.ProviderNo).HasColumnName("ch_providerno").HasRequired(true).HasMaxLength(4).AddToEntityMapping();
			// The reconciliation date and the pay amount are marked required, matching their
			// non-nullable DateTime and decimal types on the entity, while the other date columns
			// map to nullable properties.
			this.Property(entity => entity.Balance).HasColumnName("dt_balance").HasRequired(true).HasMaxLength(8).AddToEntityMapping();
			this.Property(entity => entity.PaymodeNo).HasColumnName("ch_paymodeno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
			this.Property(entity => entity.PayAmount).HasColumnName("num_payamount").HasRequired(true).HasMaxLength(9).AddToEntityMapping();
			this.Property(entity => entity.BalanceMan).HasColumnName("vch_balanceman").HasRequired(false).HasMaxLength(16).AddToEntityMapping();
			this.Property(entity => entity.OperId).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
			this.Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
			this.Property(entity => entity.Auditing).HasColumnName("vch_auditing").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
			this.Property(entity => entity.Audit).HasColumnName("dt_audit").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
			this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(60).AddToEntityMapping();
			this.Property(entity => entity.UpFlag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
			//Add properies configuration
			base.AddToEntityMapping();
		}
	}
}
