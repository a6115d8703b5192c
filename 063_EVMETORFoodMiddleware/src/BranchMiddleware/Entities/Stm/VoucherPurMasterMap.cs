/*
 * Maps the VoucherPurMaster entity onto the t_st_stock_master table. Each property gets one fluent
 * chain that names its column, sets a maximum length, marks the column required or optional and
 * registers it, and a parameterless registration call follows the last chain.
 */
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Stm
{
    /// <summary>
    /// StockNo is the key, and DeptNo is the only other column marked required. Every remaining
    /// column is optional.
    /// </summary>
    public class VoucherPurMasterMap : EntityMappingConfiguration<VoucherPurMaster>
    {
        public VoucherPurMasterMap()
        {
            Table("t_st_stock_master");
            // Unlike FlowID in CheckoutDetailMap, this 12-character primary key has no identity
            // setting, so the value is not marked as database-generated and must be set on the
            // entity before saving.
            Property(entity => entity.StockNo).HasColumnName("ch_stockno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.DeptNo).HasColumnName("ch_deptno").HasMaxLength(2).HasRequired().AddToEntityMapping();
            Property(entity => entity.Applicant).HasColumnName("vch_applicant").HasMaxLength(16).HasRequired(false).AddToEntityMapping();
            // dt_require, dt_operdate and dt_audit each carry a maximum length of 8 in this map.
            Property(entity => entity.Require).HasColumnName("dt_require").HasMaxLength(8).HasRequired(false).AddToEntityMapping();
            Property(entity => entity.Memo).HasColumnName("vch_memo").HasMaxLength(200).HasRequired(false).AddToEntityMapping();
            Property(entity => entity.OperId).HasColumnName("vch_operID").HasMaxLength(6).HasRequired(false).AddToEntityMapping();
            Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasMaxLength(8).HasRequired(false).AddToEntityMapping();
            Property(entity => entity.State).HasColumnName("ch_state").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            Property(entity => entity.Audit).HasColumnName("vch_auditing").HasMaxLength(6).HasRequired(false).AddToEntityMapping();
            Property(entity => entity.AuditDate).HasColumnName("dt_audit").HasMaxLength(8).HasRequired(false).AddToEntityMapping();
            Property(entity => entity.Deal).HasColumnName("ch_deal").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            Property(entity => entity.Type).HasColumnName("ch_type").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            Property(entity => entity.ProviderNo).HasColumnName("ch_providerno").HasMaxLength(4).HasRequired(false).AddToEntityMapping();
            Property(entity => entity.ApplyNo).HasColumnName("ch_applyno").HasMaxLength(12).HasRequired(false).AddToEntityMapping();
            // Optional and limited to 4 characters.
            Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).HasRequired(false).AddToEntityMapping();
            // Runs after the last property chain.
            AddToEntityMapping();
        }
    }
}
