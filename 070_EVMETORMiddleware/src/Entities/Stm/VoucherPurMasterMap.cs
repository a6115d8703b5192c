/*
 * Maps the VoucherPurMaster entity onto t_st_stock_master using a single-column key, StockNo,
 * unlike the two- and three-part keys of the chain tables. Besides the key, only DeptNo is marked
 * required; every other column is optional.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Stm
{
    public class VoucherPurMasterMap : EntityMappingConfiguration<VoucherPurMaster>
    {
        public VoucherPurMasterMap()
        {
            this.Table("t_st_stock_master");

            // StockNo is 12 characters, the same length as ApplyNo below.
            this.Property(entity => entity.StockNo).HasColumnName("ch_stockno").HasPrimaryKey().HasMaxLength(12)
                .AddToEntityMapping();
            this.Property(entity => entity.DeptNo).HasColumnName("ch_deptno").HasMaxLength(2).HasRequired(true)
                .AddToEntityMapping();
            this.Property(entity => entity.Applicant).HasColumnName("vch_applicant").HasMaxLength(16).HasRequired(false)
                .AddToEntityMapping();
            // The date columns here (dt_require, dt_operdate and dt_audit) carry a maximum length
            // of 8, which the date columns in ChainMasterMap do not.
            this.Property(entity => entity.Require).HasColumnName("dt_require").HasMaxLength(8).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasMaxLength(200).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.OperId).HasColumnName("vch_operID").HasMaxLength(6).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasMaxLength(8).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.State).HasColumnName("ch_state").HasMaxLength(1).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Audit).HasColumnName("vch_auditing").HasMaxLength(6).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.AuditDate).HasColumnName("dt_audit").HasMaxLength(8).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Deal).HasColumnName("ch_deal").HasMaxLength(1).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.Type).HasColumnName("ch_type").HasMaxLength(1).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.ProviderNo).HasColumnName("ch_providerno").HasMaxLength(4).HasRequired(false)
                .AddToEntityMapping();
            this.Property(entity => entity.ApplyNo).HasColumnName("ch_applyno").HasMaxLength(12).HasRequired(false)
                .AddToEntityMapping();
            // BranchNo keeps the 4-character length used in the chain tables, but here it is
            // optional and not part of the key.
            this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).HasRequired(false)
                .AddToEntityMapping();

            // Called last, after all property mappings have been registered.
            base.AddToEntityMapping();
        }
    }
}
