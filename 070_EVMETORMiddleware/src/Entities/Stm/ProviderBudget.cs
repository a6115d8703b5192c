/*
 * Describes one supplier budget record and maps it to table t_hq_budget_record. ProviderBudget
 * carries an operation amount and the balance next to it, together with operator, supplier, sheet
 * and document-type codes. The constructor of ProviderBudgetMap binds each of its twelve
 * properties to a column. FlowId is the key and OperDate and SheetNo are required, while the other
 * columns are optional.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Stm
{
    /// <summary>
    /// 供应商预算
    /// </summary>
    [Serializable]
    public class ProviderBudget : BaseEntity
    {
        /// <summary>
        /// 业务序号
        /// </summary>
        public virtual string FlowId { get; set; }

        /// <summary>
        ///记录日期
        /// </summary>
        public virtual DateTime? OperDate { get; set; }

        /// <summary>
        /// 单号 1门店2当日商品课3日期，按业务关联
        /// </summary>
        public virtual string SheetNo { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperId { get; set; }

        /// <summary>
        /// 供应商代码
        /// </summary>
        public virtual string ProviderNo { get; set; }

        /// <summary>
        /// 操作额
        /// </summary>
        public virtual decimal Amount { get; set; }

        /// <summary>
        /// 余额
        /// </summary>
        public virtual decimal NowAmount { get; set; }

        /// <summary>
        /// 单据类型
        /// </summary>
        public virtual string Type { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 关联单号
        /// </summary>
        public virtual string RelateNo { get; set; }

        /// <summary>
        /// 返利项目
        /// </summary>
        public virtual string RechargeType { get; set; }

        /// <summary>
        /// 备用
        /// </summary>
        public virtual string Memo1 { get; set; }
    }

    /// <summary>
    /// 当表名大于15个字母时，会默认生成缩写
    /// </summary>
    public class ProviderBudgetMap : EVMETOR.Core.Data.Mapping.EntityMappingConfiguration<ProviderBudget>
    {
        /// <summary>
        /// Builds the mapping when instantiated: it sets the table name, then adds one statement
        /// per property, then makes the base call.
        /// </summary>
        public ProviderBudgetMap()
        {
            // Every property below maps into this table.
            this.Table("t_hq_budget_record");
            // FlowId is the single primary key and allows up to 10 characters.
            this.Property(entity => entity.FlowId).HasColumnName("flow_id").HasMaxLength(10).HasPrimaryKey().HasIdentity().AddToEntityMapping();
            // OperDate is nullable on the entity but required by the map, so a record must have a
            // date set before it is saved.
            this.Property(entity => entity.OperDate).HasColumnName("dt_date").HasMaxLength(20).HasRequired().AddToEntityMapping();
            // SheetNo is required and limited to 24 characters.
            this.Property(entity => entity.SheetNo).HasColumnName("sheet_no").HasMaxLength(24).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.OperId).HasColumnName("vch_operID").HasMaxLength(12).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.ProviderNo).HasColumnName("ch_providerno").HasMaxLength(12).HasRequired(false).AddToEntityMapping();
            // Amount and NowAmount are non-nullable decimals, so a record created without them
            // holds 0 in both.
            this.Property(entity => entity.Amount).HasColumnName("num_amount").HasMaxLength(18).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.NowAmount).HasColumnName("num_nowamount").HasMaxLength(18).HasRequired(false).AddToEntityMapping();
            // Type is a single-character document-type code.
            this.Property(entity => entity.Type).HasColumnName("ch_type").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasMaxLength(128).HasRequired(false).AddToEntityMapping();
            // RelateNo and RechargeType each allow up to 50 characters.
            this.Property(entity => entity.RelateNo).HasColumnName("ch_relateNo").HasMaxLength(50).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.RechargeType).HasColumnName("vch_rechargetype").HasMaxLength(50).HasRequired(false).AddToEntityMapping();
            // Memo1 allows 200 characters, more than the 128 allowed for Memo.
            this.Property(entity => entity.Memo1).HasColumnName("vch_memo1").HasMaxLength(200).HasRequired(false).AddToEntityMapping();
            // Runs once all twelve property statements above have been added.
            base.AddToEntityMapping();
        }
    }
}
