/*
 * Describes one line of a provider balance: an entity with branch, balance and line numbers, an
 * optional stock reference and two nullable amounts. A mapping binds each property to a column of
 * t_st_provider_balance_detail. Its constructor registers the columns one by one and then calls
 * the base registration once at the end.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Stm
{
  [Serializable]
    public class ProviderBalanceDetail : BaseEntity
    {
        public virtual string BranchNo { get; set; }
        public virtual string BalanceNo { get; set; }
        public virtual int Id { get; set; }
        public virtual string StockNo { get; set; }
        /// <summary>
        /// Both amounts are nullable decimals, so a missing value reads as null rather than zero.
        /// </summary>
        public virtual decimal? PayAmount { get; set; }
        public virtual decimal? LessAmt { get; set; }

    }

    public class ProviderBalanceDetailMap : EntityMappingConfiguration<ProviderBalanceDetail>
    {
        public ProviderBalanceDetailMap()
        {
            Table("t_st_provider_balance_detail");
            // BranchNo, BalanceNo and Id together form the key, so the same Id can recur under a
            // different balance.
            Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.BalanceNo).HasColumnName("ch_balanceno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.Id).HasColumnName("int_id").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.StockNo).HasColumnName("ch_stockno").HasRequired(false).HasMaxLength(12).AddToEntityMapping();
            Property(entity => entity.PayAmount).HasColumnName("num_payamount").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            Property(entity => entity.LessAmt).HasColumnName("Num_lessamt").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            base.AddToEntityMapping();
        }
    }
}
