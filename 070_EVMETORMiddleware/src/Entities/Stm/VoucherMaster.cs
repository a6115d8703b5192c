/*
 * Describes one voucher record and maps it to table t_hq_st_voucher_master. VoucherMaster is a
 * serializable property bag derived from BaseEntity. It holds store, department, supplier, audit,
 * operator and flag fields. The constructor of VoucherMasterMap binds the properties to columns.
 * Rows are keyed by the pair Brno and Voucherno rather than by a single identity column, so
 * callers must supply both values. Deptno, State, Type and IncomeStockType are the other required
 * columns; the rest are optional.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Stm
{
    /// <summary>
    /// One voucher row, identified by its store code together with its voucher number. Most of its
    /// dates and amounts are nullable, so they can stay unset until the voucher is audited or
    /// completed.
    /// </summary>
    [Serializable]
    public class VoucherMaster : BaseEntity
    {
        /// <summary>
        /// 门店
        /// </summary>
        public virtual string Brno { get; set; }

        /// <summary>
        /// 变价单号
        /// </summary>
        public virtual string Voucherno { get; set; }

        /// <summary>
        /// 类别编码
        /// </summary>
        public virtual string Deptno { get; set; }

        /// <summary>
        /// 部类
        /// </summary>
        public virtual string Deptno2 { get; set; }

        /// <summary>
        /// 供应商
        /// </summary>
        public virtual string Providerno { get; set; }

        /// <summary>
        /// 当事人
        /// </summary>
        public virtual string Principal { get; set; }

        /// <summary>
        /// 原整单号
        /// </summary>
        public virtual string Stockno { get; set; }

        /// <summary>
        /// 审核状态
        /// </summary>
        public virtual string State { get; set; }

        /// <summary>
        /// 审核人
        /// </summary>
        public virtual string Auditing { get; set; }

        /// <summary>
        /// 审核日期
        /// </summary>
        public virtual DateTime? Audit { get; set; }

        /// <summary>
        /// 单据类型（调价、折扣）
        /// </summary>
        public virtual string Type { get; set; }

        /// <summary>
        /// 盘点单号
        /// </summary>
        public virtual string Balanceno { get; set; }

        /// <summary>
        /// 加价值
        /// </summary>
        public virtual decimal? LessAmt { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperID { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime? Operdate { get; set; }

        /// <summary>
        /// 摘要
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 下载标志
        /// </summary>
        public virtual string Fetchflag { get; set; }

        /// <summary>
        /// 上传标志
        /// </summary>
        public virtual string Upflag { get; set; }

        /// <summary>
        /// 收付标志
        /// </summary>
        public virtual string Payflag { get; set; }

        /// <summary>
        /// 单据月份
        /// </summary>
        public virtual DateTime? Month { get; set; }

        /// <summary>
        /// 柜组
        /// </summary>
        public virtual string Branchno { get; set; }

        /// <summary>
        /// 单据总品项
        /// </summary>
        public virtual decimal? Sheetamt { get; set; }

        /// <summary>
        /// 营业员
        /// </summary>
        public virtual string Stocker { get; set; }

        /// <summary>
        /// 备用1
        /// </summary>
        public virtual string Memo1 { get; set; }

        /// <summary>
        /// 入库类型
        /// </summary>
        public virtual int IncomeStockType { get; set; }
    }

    /// <summary>
    /// 当表名大于15个字母时，会默认生成缩写
    /// </summary>
    public class VoucherMasterMap : EVMETOR.Core.Data.Mapping.EntityMappingConfiguration<VoucherMaster>
    {
        /// <summary>
        /// Sets the table, maps the two key columns, then the remaining properties, and finishes
        /// with the base call.
        /// </summary>
        public VoucherMasterMap()
        {
            // All properties mapped below belong to this table.
            this.Table("t_hq_st_voucher_master");

            //PK
            this.Property(entity => entity.Brno).HasColumnName("ch_brno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            // Voucherno is the second half of the composite key. Neither key column is an
            // identity, so the caller supplies both values. The same 12-character Voucherno under
            // two different 4-character Brno values, for example "0001" and "0002", gives two
            // distinct rows.
            this.Property(entity => entity.Voucherno).HasColumnName("ch_voucherno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();

            // Deptno is required and two characters wide; Deptno2 on the next line has the same
            // width but is optional.
            this.Property(entity => entity.Deptno).HasColumnName("ch_deptno").HasMaxLength(2).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Deptno2).HasColumnName("ch_deptno2").HasMaxLength(2).HasRequired(false).AddToEntityMapping();
            // Providerno is limited to four characters, the same width as Brno and Branchno.
            this.Property(entity => entity.Providerno).HasColumnName("ch_providerno").HasMaxLength(4).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Principal).HasColumnName("vch_principal").HasMaxLength(6).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Stockno).HasColumnName("ch_stockno").HasMaxLength(12).HasRequired(false).AddToEntityMapping();
            // State is a required one-character code, so every voucher must carry an audit state
            // when saved.
            this.Property(entity => entity.State).HasColumnName("ch_state").HasMaxLength(1).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Auditing).HasColumnName("vch_auditing").HasMaxLength(6).HasRequired(false).AddToEntityMapping();
            // The audit date and the auditor code are both optional, so a voucher that has not
            // been audited can leave both unset.
            this.Property(entity => entity.Audit).HasColumnName("dt_audit").HasRequired(false).AddToEntityMapping();
            // Type is required and one character wide.
            this.Property(entity => entity.Type).HasColumnName("ch_type").HasMaxLength(1).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Balanceno).HasColumnName("ch_balanceno").HasMaxLength(12).HasRequired(false).AddToEntityMapping();
            // LessAmt is a nullable decimal stored in num_LessAmt, so a voucher can leave it unset
            // instead of holding 0.
            this.Property(entity => entity.LessAmt).HasColumnName("num_LessAmt").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasMaxLength(6).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();
            // Memo allows 60 characters here, far less than the memo columns of the other tables.
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasMaxLength(60).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Fetchflag).HasColumnName("ch_fetchflag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            // Fetchflag, Upflag and Payflag are single-character codes and all optional.
            this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Payflag).HasColumnName("ch_payflag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            // Month is a nullable DateTime stored in dt_month.
            this.Property(entity => entity.Month).HasColumnName("dt_month").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Branchno).HasColumnName("ch_branchno").HasMaxLength(4).HasRequired(false).AddToEntityMapping();
            // Sheetamt is a nullable decimal stored in num_sheetamt.
            this.Property(entity => entity.Sheetamt).HasColumnName("num_sheetamt").HasRequired(false).AddToEntityMapping();
            // Stocker allows up to 16 characters.
            this.Property(entity => entity.Stocker).HasColumnName("vch_stocker").HasMaxLength(16).HasRequired(false).AddToEntityMapping();
            // IncomeStockType is a required non-nullable int, so a voucher created without
            // assigning it holds 0.
            this.Property(entity => entity.IncomeStockType).HasColumnName("int_IncomeStockType").HasMaxLength(4).HasRequired().AddToEntityMapping();
            // Runs after every property statement above; a new column mapping belongs before this
            // line.
            base.AddToEntityMapping();
        }
    }
}
