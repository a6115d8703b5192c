/*
 * Declares the header of a balance statement, stored in t_hq_branch_balance_master, and maps its
 * fourteen properties. Its key is the store code plus the statement number, in ch_branchno and
 * ch_balanceno with lengths 4 and 12. These are the same two columns that lead the key of
 * BranchBalanceDetailMap, so detail lines carry the same pair of values as their header.
 * BranchBalanceMasterMap sets the table, chains one Property call for each field and finishes with
 * AddToEntityMapping on the configuration.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.Entities.Distribution
{
    /// <summary>
    /// 对账单-单头信息表
    /// </summary>
    [Serializable]
    public class BranchBalanceMaster : BaseEntity
    {
        #region Entity Properties
        /// <summary>
        /// 门店编号
        /// </summary>
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// 对账单号
        /// </summary>
        public virtual string BalanceNo { get; set; }
        /// <summary>
        /// 门店
        /// </summary>
        public virtual string Target { get; set; }
        /// <summary>
        /// 对账日期
        /// </summary>
        public virtual System.DateTime BalanceDate { get; set; }
        /// <summary>
        /// 付款方式
        /// </summary>
        public virtual string PayModeNo { get; set; }
        /// <summary>
        /// 付款金额
        /// </summary>
        public virtual decimal PayAmount { get; set; }
        /// <summary>
        /// 对账人
        /// </summary>
        public virtual string BalanceMan { get; set; }
        /// <summary>
        /// 开单人
        /// </summary>
        public virtual string OperId { get; set; }
        /// <summary>
        /// 开单日期
        /// </summary>
        public virtual Nullable<System.DateTime> OperDate { get; set; }
        /// <summary>
        /// 审核人
        /// </summary>
        public virtual string Auditing { get; set; }
        /// <summary>
        /// 审核日期
        /// </summary>
        public virtual Nullable<System.DateTime> AuditDate { get; set; }
        /// <summary>
        /// 作废标识
        /// </summary>
        public virtual string State { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }
        
        /// <summary>
        /// PDA上传标志
        /// </summary>
        public virtual string UpFlag { get; set; }
        #endregion
    }

    public class BranchBalanceMasterMap : EntityMappingConfiguration<BranchBalanceMaster>
    {
        public BranchBalanceMasterMap()
        {
            Table("t_hq_branch_balance_master");
            Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.BalanceNo).HasColumnName("ch_balanceno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
            // Target, BalanceDate, PayModeNo and PayAmount are the only non-key columns declared
            // required, so these four must be filled for every header.
            Property(entity => entity.Target).HasColumnName("ch_target").HasRequired().HasMaxLength(4).AddToEntityMapping();
            Property(entity => entity.BalanceDate).HasColumnName("dt_balance").HasRequired().HasMaxLength(8).AddToEntityMapping();
            Property(entity => entity.PayModeNo).HasColumnName("ch_paymodeno").HasRequired().HasMaxLength(2).AddToEntityMapping();
            // PayAmount on the header is a required, non-nullable decimal, while the detail lines'
            // PayAmount is nullable and not required. A header therefore always holds an amount,
            // even when its lines leave theirs empty.
            Property(entity => entity.PayAmount).HasColumnName("num_payamount").HasRequired().HasMaxLength(9).AddToEntityMapping();
            // BalanceMan and the operator and auditor columns are all optional. BalanceMan gets 16
            // characters, against 6 for the operator and auditor IDs.
            Property(entity => entity.BalanceMan).HasColumnName("vch_balanceman").HasRequired(false).HasMaxLength(16).AddToEntityMapping();
            Property(entity => entity.OperId).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            // OperDate and AuditDate are nullable on the entity and not required in the mapping,
            // so a header that has not been audited can leave AuditDate null.
            Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            Property(entity => entity.Auditing).HasColumnName("vch_auditing").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            Property(entity => entity.AuditDate).HasColumnName("dt_audit").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(60).AddToEntityMapping();
            
            // UpFlag, like State, holds a single optional character.
            Property(entity => entity.UpFlag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            AddToEntityMapping();
        }
    }
}
