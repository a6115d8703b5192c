/*
 * Maps the ProviderBudget entity onto table t_hq_budget_record. The constructor binds each
 * property to a column name, a length limit and a required flag, then makes a final
 * AddToEntityMapping call on the map itself, so the mapping is built once each time this class is
 * created.
 */
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;
using System.ComponentModel.DataAnnotations;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Stm
{
    /// <summary>t_hq_budget_record映射</summary>
    public class ProviderBudgetMap : EntityMappingConfiguration<ProviderBudget>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public ProviderBudgetMap()
            : base()
        {
            this.Table("t_hq_budget_record");
            // FlowId is the only property marked as key and the only one marked as identity;
            // unlike the others it sets no required flag.
            this.Property(entity => entity.FlowId).HasColumnName("flow_id").HasMaxLength(10).HasPrimaryKey().HasIdentity().AddToEntityMapping();
            // OperDate and SheetNo are the only two bindings marked as required; the remaining ten
            // pass false.
            this.Property(entity => entity.OperDate).HasColumnName("dt_date").HasMaxLength(20).HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.SheetNo).HasColumnName("sheet_no").HasMaxLength(24).HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.OperId).HasColumnName("vch_operID").HasMaxLength(12).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.ProviderNo).HasColumnName("ch_providerno").HasMaxLength(12).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Amount).HasColumnName("num_amount").HasMaxLength(18).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.NowAmount).HasColumnName("num_nowamount").HasMaxLength(18).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Type).HasColumnName("ch_type").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasMaxLength(128).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.RelateNo).HasColumnName("ch_relateNo").HasMaxLength(50).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.RechargeType).HasColumnName("vch_rechargetype").HasMaxLength(50).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Memo1).HasColumnName("vch_memo1").HasMaxLength(200).HasRequired(false).AddToEntityMapping();
            // This runs after all twelve Property chains, each of which has already called
            // AddToEntityMapping on its own binding.
            this.AddToEntityMapping();
        }
    }
}
