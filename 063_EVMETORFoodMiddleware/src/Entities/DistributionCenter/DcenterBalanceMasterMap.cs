/*
 * Maps DcenterBalanceMaster onto t_st_dc_balance, the header of a distribution-center balance
 * sheet keyed by a 12-character balance number. It records the center, balance date, pay mode and
 * paid amount, the person and operator who made it, the audit fields and a state. The base
 * AddToEntityMapping call runs after every property is added.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.DistributionCenter
{
	///<summary>
	///配送中心结算单主表
	///</summary>
    public class DcenterBalanceMasterMap : EntityMappingConfiguration<DcenterBalanceMaster>
	{

		public DcenterBalanceMasterMap()
		{
            this.Table("t_st_dc_balance");
            this.Property(entity => entity.BalanceNo).HasColumnName("ch_balanceno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
            // DcNo calls no HasRequired, unlike every other non-key column here.
            this.Property(entity => entity.DcNo).HasColumnName("ch_dcno").HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.BalanceDateTime).HasColumnName("dt_balance").HasRequired(true).HasMaxLength(8).AddToEntityMapping();
            this.Property(entity => entity.PayModelNo).HasColumnName("ch_paymodeno").HasRequired(true).HasMaxLength(2).AddToEntityMapping();
            // The entity constructor sets PayAmount to 0, so this required column has a value
            // before any payment is entered.
            this.Property(entity => entity.PayAmount).HasColumnName("num_payamount").HasRequired(true).HasMaxLength(18).AddToEntityMapping();
            this.Property(entity => entity.BalanceMan).HasColumnName("vch_balanceman").HasRequired(false).HasMaxLength(18).AddToEntityMapping();
            this.Property(entity => entity.OperId).HasColumnName("vch_operId").HasRequired(true).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasRequired(true).HasMaxLength(8).AddToEntityMapping();
            // AuditorId maps to vch_auditing; it and AuditDate, which is nullable on the entity,
            // are optional.
            this.Property(entity => entity.AuditorId).HasColumnName("vch_auditing").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.AuditDate).HasColumnName("dt_audit").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(60).AddToEntityMapping();
            this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

			base.AddToEntityMapping();
		}
	}
}
