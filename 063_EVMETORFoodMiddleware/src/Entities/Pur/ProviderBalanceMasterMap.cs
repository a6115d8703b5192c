/*
 * Binds ProviderBalanceMaster to t_st_provider_balance, keyed by BranchNo plus BalanceNo. These
 * are the same two column names and lengths that lead the key in ProviderBalanceDetailMap. The
 * constructor closes with a parameterless AddToEntityMapping call.
 */
using System.Linq.Expressions;

using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.Pur
{
    public class ProviderBalanceMasterMap : EntityMappingConfiguration<EVMETOR.Food.Middleware.Entities.Pur.ProviderBalanceMaster>
    {
        public ProviderBalanceMasterMap()
        {
            this.Table("t_st_provider_balance");
            this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.BalanceNo).HasColumnName("ch_balanceno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
            // ProviderNo, Balance and PayAmount are the only required non-key columns. On the
            // entity, Balance and PayAmount are also non-nullable DateTime and decimal.
            this.Property(entity => entity.ProviderNo).HasColumnName("ch_providerno").HasRequired().HasMaxLength(4).AddToEntityMapping();
            // The DateTime property Balance is stored in dt_balance.
            this.Property(entity => entity.Balance).HasColumnName("dt_balance").HasRequired().HasMaxLength(8).AddToEntityMapping();
            this.Property(entity => entity.PaymodeNo).HasColumnName("ch_paymodeno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            this.Property(entity => entity.PayAmount).HasColumnName("num_payamount").HasRequired().HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.BalanceMan).HasColumnName("vch_balanceman").HasRequired(false).HasMaxLength(16).AddToEntityMapping();
            this.Property(entity => entity.OperId).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            // Auditing holds the auditor in vch_auditing, while the date sits in Audit under
            // dt_audit. This is the reverse of PriceMasterMap, where Audit is the person and
            // AuditTime the date.
            this.Property(entity => entity.Auditing).HasColumnName("vch_auditing").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.Audit).HasColumnName("dt_audit").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(60).AddToEntityMapping();
            // UpFlag is a one-character optional column mapped to ch_upflag, the same column name
            // HqVoucherMasterMap uses for its Upflag.
            this.Property(entity => entity.UpFlag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            AddToEntityMapping();
        }
    }
}
