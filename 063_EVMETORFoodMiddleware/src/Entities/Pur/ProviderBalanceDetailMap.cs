/*
 * Binds ProviderBalanceDetail to t_st_provider_balance_detail under a three-part key of BranchNo,
 * BalanceNo and Id, then ends with a parameterless AddToEntityMapping call.
 */
using System.Linq.Expressions;

using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.Pur
{
    public class ProviderBalanceDetailMap : EntityMappingConfiguration<EVMETOR.Food.Middleware.Entities.Pur.ProviderBalanceDetail>
    {
        public ProviderBalanceDetailMap()
        {
            this.Table("t_st_provider_balance_detail");
            this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.BalanceNo).HasColumnName("ch_balanceno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
            // Because Id is part of the key, one balance number in one branch can hold many rows,
            // for example Ids 1, 2 and 3 under ("0001","B1"). Reusing an Id within that pair would
            // collide.
            this.Property(entity => entity.Id).HasColumnName("int_id").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.StockNo).HasColumnName("ch_stockno").HasRequired(false).HasMaxLength(12).AddToEntityMapping();
            this.Property(entity => entity.PayAmount).HasColumnName("num_payamount").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.LessAmt).HasColumnName("Num_lessamt").HasRequired(false).HasMaxLength(9).AddToEntityMapping(); ;
            AddToEntityMapping();
        }
    }
}
