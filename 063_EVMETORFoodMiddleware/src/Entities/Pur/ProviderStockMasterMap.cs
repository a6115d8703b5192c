/*
 * Maps ProviderStockMaster onto t_st_provider_master, the header of a supplier stock order keyed
 * by a 12-character stock number alone. Only StockNo and DeptNo must have values; every other
 * column passes false to HasRequired. Several columns reuse lengths from other mappings: 4
 * characters for provider and branch numbers, the 2-character department number of the voucher
 * master, and 12 characters for references to other documents.
 */
namespace EVMETOR.Food.Middleware.Entities.Pur
{
    using System;
    using EVMETOR.Core.Data;
    using EVMETOR.Core.Data.Mapping;

    /// <summary>
    ///  供应商备货单主表
    /// </summary>  
    public class ProviderStockMasterMap : EntityMappingConfiguration<ProviderStockMaster>
    {
        public ProviderStockMasterMap()
        {
            this
                .Table("t_st_provider_master");

            this.Property(entity => entity.StockNo)
                .HasColumnName("ch_stockno")
                .HasMaxLength(12)
                .HasPrimaryKey()
                .AddToEntityMapping();

            // DeptNo is required and limited to 2 characters, matching ch_deptno in the voucher
            // master mapping.
            this.Property(entity => entity.DeptNo)
                .HasColumnName("ch_deptno")
                .HasRequired()
                .HasMaxLength(2)
                .AddToEntityMapping();

            // Applicant allows 16 characters while the operator and auditor columns allow 6, so a
            // value that fits Applicant may not fit OperId or Audit.
            this.Property(entity => entity.Applicant)
                .HasColumnName("vch_applicant")
                .HasRequired(false)
                .HasMaxLength(16)
                .AddToEntityMapping();

            // Require, OperDate and AuditDate are nullable DateTime properties mapped as optional
            // columns with length 8.
            this.Property(entity => entity.Require)
                .HasColumnName("dt_require")
                .HasRequired(false)
                .HasMaxLength(8)
                .AddToEntityMapping();

            // Memo allows 400 characters, twice the voucher master's memo.
            this.Property(entity => entity.Memo)
                .HasColumnName("vch_memo")
                .HasRequired(false)
                .HasMaxLength(400)
                .AddToEntityMapping();

            this.Property(entity => entity.OperId)
                .HasColumnName("vch_operID")
                .HasRequired(false)
                .HasMaxLength(6)
                .AddToEntityMapping();

            this.Property(entity => entity.OperDate)
                .HasColumnName("dt_operdate")
                .HasRequired(false)
                .HasMaxLength(8)
                .AddToEntityMapping();

            // State, Deal and Type are single-character codes; a longer value exceeds the declared
            // length.
            this.Property(entity => entity.State)
                .HasColumnName("ch_state")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            this.Property(entity => entity.Audit)
                .HasColumnName("vch_auditing")
                .HasRequired(false)
                .HasMaxLength(6)
                .AddToEntityMapping();

            this.Property(entity => entity.AuditDate)
                .HasColumnName("dt_audit")
                .HasRequired(false)
                .HasMaxLength(8)
                .AddToEntityMapping();

            this.Property(entity => entity.Deal)
                .HasColumnName("ch_deal")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            this.Property(entity => entity.Type)
                .HasColumnName("ch_type")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();


            this.Property(entity => entity.ProviderNo)
                .HasColumnName("ch_providerno")
                .HasRequired(false)
                .HasMaxLength(4)
                .AddToEntityMapping();

            // ApplyNo and VoucherNo are 12 characters, the same as this table's stock number and
            // the voucher number key of t_st_voucher_master, so either document number fits.
            this.Property(entity => entity.ApplyNo)
                .HasColumnName("ch_applyno")
                .HasRequired(false)
                .HasMaxLength(12)
                .AddToEntityMapping();


            this.Property(entity => entity.BranchNo)
                .HasColumnName("ch_branchno")
                .HasRequired(false)
                .HasMaxLength(4)
                .AddToEntityMapping();

            this.Property(entity => entity.VoucherNo)
                .HasColumnName("ch_voucherno")
                .HasRequired(false)
                .HasMaxLength(12)
                .AddToEntityMapping();

            this.AddToEntityMapping();
        }
    }


}
