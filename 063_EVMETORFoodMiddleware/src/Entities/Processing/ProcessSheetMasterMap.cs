/*
 * Maps the header of a distribution sheet onto table t_hq_process_master. The constructor
 * configures the table, then each column, then adds the entity mapping. Its single key is SheetNo
 * (12 characters), the value that detail rows in t_hq_process_detail repeat in their own
 * ch_sheetno column. Type and State are the only required columns besides the key, and each is one
 * character wide.
 */
namespace EVMETOR.Food.Middleware.Entities.Processing
{
    using System;
    using EVMETOR.Core.Data.Mapping;

    /// <summary>
    /// 配货单映射
    /// </summary>
    public class ProcessSheetMasterMap : EntityMappingConfiguration<ProcessSheetMaster>
    {
        public ProcessSheetMasterMap()
        {
            this.Table("t_hq_process_master");

            // Unlike the detail map, only SheetNo is a key, so one header row exists per sheet
            // number.
            Property(entity => entity.SheetNo)
                .HasColumnName("ch_sheetno")
                .HasMaxLength(12)
                
                .HasPrimaryKey()
                .AddToEntityMapping();

            Property(entity => entity.DeptNo)
                .HasColumnName("ch_deptno")
                .HasRequired(false)
                .HasMaxLength(2)
                .AddToEntityMapping();

            Property(entity => entity.Principal)
                .HasColumnName("vch_principal")
                .HasRequired(false)
                .HasMaxLength(6)
                .AddToEntityMapping();

            Property(entity => entity.OperId)
                .HasColumnName("vch_operId")
                .HasRequired(false)
                .HasMaxLength(6)
                .AddToEntityMapping();

            // OperDate is a non-nullable DateTime on the entity, so it always carries a value from
            // code even though the column is not required; AuditDate and Month are nullable and
            // can stay empty until set.
            Property(entity => entity.OperDate)
                .HasColumnName("dt_operdate")
                .HasRequired(false)
                .HasMaxLength(8)
                .AddToEntityMapping();

            Property(entity => entity.AuditorId)
                .HasColumnName("vch_auditing")
                .HasRequired(false)
                .HasMaxLength(6)
                .AddToEntityMapping();

            Property(entity => entity.AuditDate)
                .HasColumnName("dt_audit")
                .HasRequired(false)
                .HasMaxLength(8)
                .AddToEntityMapping();

            // One character holds the business-type code listed on ProcessSheetMaster.Type (0 to
            // 4), and ch_state below holds a single state code such as 1 for audited; any
            // multi-character code exceeds these widths.
            Property(entity => entity.Type)
                .HasColumnName("ch_type")
                .HasRequired()
                .HasMaxLength(1)
                .AddToEntityMapping();

            Property(entity => entity.State)
                .HasColumnName("ch_state")
                .HasRequired()
                .HasMaxLength(1)
                .AddToEntityMapping();

            Property(entity => entity.VoucherNo)
                .HasColumnName("ch_voucherno")
                .HasRequired(false)
                .HasMaxLength(12)
                .AddToEntityMapping();

            Property(entity => entity.Memo)
                .HasColumnName("vch_memo")
                .HasRequired(false)
                .HasMaxLength(60)
                .AddToEntityMapping();

            Property(entity => entity.UpFlag)
                .HasColumnName("ch_upflag")
                .HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            Property(entity => entity.BranchNo)
                .HasColumnName("ch_branchno")
                .HasRequired(false)
                .HasMaxLength(4)
                .AddToEntityMapping();

            Property(entity => entity.Month)
                .HasColumnName("dt_month")
                .HasRequired(false)
                .HasMaxLength(8)
                .AddToEntityMapping();

            // PrintNum is configured with no HasMaxLength call, unlike every other column in this
            // map.
            Property(entity => entity.PrintNum)
                .HasColumnName("print_num")
                .HasRequired(false)
                .AddToEntityMapping();

            AddToEntityMapping();
        }
    }
}
