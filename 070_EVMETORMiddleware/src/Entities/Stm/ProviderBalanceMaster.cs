/*
 * Describes the header of a provider balance: an entity with provider, balance date, pay mode,
 * amount, operator, audit, state, memo and upload flag fields, mapped onto t_st_provider_balance.
 * Its key uses the same ch_branchno and ch_balanceno column names as the detail mapping. A header
 * and its detail rows can therefore be paired on those two values. Every other column is
 * registered with an explicit required flag and a length.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Stm
{
  [Serializable]
    public class ProviderBalanceMaster : BaseEntity
    {
        public virtual string BranchNo { get; set; }
        public virtual string BalanceNo { get; set; }
        public virtual string ProviderNo { get; set; }
        /// <summary>
        /// Balance is a non-nullable DateTime to match the required dt_balance column. An instance
        /// whose Balance was never set holds DateTime.MinValue.
        /// </summary>
        public virtual DateTime Balance { get; set; }
        public virtual string PaymodeNo { get; set; }
        /// <summary>
        /// This amount is non-nullable and mapped as required, unlike the nullable PayAmount on the
        /// detail entity.
        /// </summary>
        public virtual decimal PayAmount { get; set; }
        public virtual string BalanceMan { get; set; }
        public virtual string OperId { get; set; }
        public virtual DateTime? OperDate { get; set; }
        public virtual string Auditing { get; set; }
        public virtual DateTime? Audit { get; set; }
        public virtual string State { get; set; }
        public virtual string Memo { get; set; }
        public virtual string UpFlag { get; set; }

    }

    public class ProviderBalanceMasterMap : EntityMappingConfiguration<ProviderBalanceMaster>
    {
        public ProviderBalanceMasterMap()
        {
            Table("t_st_provider_balance");
            Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.BalanceNo).HasColumnName("ch_balanceno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
            // Besides the key, ProviderNo, Balance and PayAmount are the only columns marked
            // required. The remaining eleven columns are optional.
            Property(entity => entity.ProviderNo).HasColumnName("ch_providerno").HasRequired(true).HasMaxLength(4).AddToEntityMapping();
            Property(entity => entity.Balance).HasColumnName("dt_balance").HasRequired(true).HasMaxLength(8).AddToEntityMapping();
            Property(entity => entity.PaymodeNo).HasColumnName("ch_paymodeno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            Property(entity => entity.PayAmount).HasColumnName("num_payamount").HasRequired(true).HasMaxLength(9).AddToEntityMapping();
            Property(entity => entity.BalanceMan).HasColumnName("vch_balanceman").HasRequired(false).HasMaxLength(16).AddToEntityMapping();
            // Operator and auditor ids are capped at six characters, while BalanceMan allows
            // sixteen.
            Property(entity => entity.OperId).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            Property(entity => entity.Auditing).HasColumnName("vch_auditing").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            Property(entity => entity.Audit).HasColumnName("dt_audit").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(60).AddToEntityMapping();
            Property(entity => entity.UpFlag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

            // Called once, after all fourteen properties have been registered.
            base.AddToEntityMapping();
        }
    }
}
