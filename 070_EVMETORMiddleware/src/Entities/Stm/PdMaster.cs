/*
 * Describes the header of a stock-take sheet: PdMaster carries department, checker, audit, review,
 * operator, upload and accounting-period values, and PdMasterMap binds them to t_st_pd_master. The
 * key is Branchno plus Checkno, the same two columns that lead PdDetail's key. Detail rows with
 * the same branch and check number can therefore be matched to one header. UUID is inherited from
 * BaseEntity and mapped as required.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Stm
{
    /// <summary>
    /// One header per branch and check number; the audit, review and operator groups each pair a
    /// six-character person column with a nullable date column.
    /// </summary>
    [Serializable]
    public class PdMaster : BaseEntity
    {
        /// <summary>
        /// 总仓代码
        /// </summary>
        public virtual string Branchno { get; set; }

        /// <summary>
        /// 单据行号
        /// </summary>
        public virtual string Checkno { get; set; }

        /// <summary>
        /// 所属科室
        /// </summary>
        public virtual string Deptno { get; set; }

        /// <summary>
        /// 盘点人
        /// </summary>
        public virtual string Checkman { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 单据状态标志
        /// </summary>
        public virtual string State { get; set; }

        /// <summary>
        /// 审核人
        /// </summary>
        public virtual string Auditing { get; set; }

        /// <summary>
        /// 审核时间
        /// </summary>
        public virtual DateTime? Audit { get; set; }

        /// <summary>
        /// 复核标志
        /// </summary>
        public virtual string Replace { get; set; }

        /// <summary>
        /// 制单人
        /// </summary>
        public virtual string OperID { get; set; }

        /// <summary>
        /// 制单时间
        /// </summary>
        public virtual DateTime? Operdate { get; set; }

        /// <summary>
        /// 复核人
        /// </summary>
        public virtual string Replaceman { get; set; }

        /// <summary>
        /// 复核时间
        /// </summary>
        public virtual DateTime? dateReplace { get; set; }

        /// <summary>
        /// 上传标识
        /// </summary>
        public virtual string Upflag { get; set; }

        /// <summary>
        /// 会计期间
        /// </summary>
        public virtual DateTime? Month { get; set; }

        /// <summary>
        /// Only chains to BaseEntity; Deptno and UUID are required by the map, so both must be set
        /// before the header is saved.
        /// </summary>
        public PdMaster()
            : base()
        {
        }
    }

    public class PdMasterMap : EntityMappingConfiguration<PdMaster>
    {
        public PdMasterMap()
        {
            this.Table("t_st_pd_master");

            // Branchno (4 characters) and Checkno (12 characters) together form the key.
            this.Property(entity => entity.Branchno).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Checkno).HasColumnName("ch_checkno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
            // Deptno is required and two characters wide, the same width as TSysDept's key, so any
            // department code that table holds fits here.
            this.Property(entity => entity.Deptno).HasColumnName("ch_deptno").HasRequired(true).HasMaxLength(2).AddToEntityMapping();
            this.Property(entity => entity.Checkman).HasColumnName("vch_checkman").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(60).AddToEntityMapping();
            this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Auditing).HasColumnName("vch_auditing").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.Audit).HasColumnName("dt_audit").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Replace).HasColumnName("ch_replace").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Replaceman).HasColumnName("vch_replaceman").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            // The property is named dateReplace, starting in lower case, but it binds to
            // dt_replace like the other date columns.
            this.Property(entity => entity.dateReplace).HasColumnName("dt_replace").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // Month is a DateTime? bound to dt_month, so the accounting period is held as a date
            // value, not as text.
            this.Property(entity => entity.Month).HasColumnName("dt_month").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.UUID).HasColumnName("UUID").HasRequired(true).HasMaxLength(40).AddToEntityMapping();

            // Runs after all the columns, the last of which is UUID, so new columns go above it.
            this.AddToEntityMapping();
        }
    }
}
