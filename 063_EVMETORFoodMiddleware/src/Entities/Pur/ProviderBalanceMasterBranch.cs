/*
 * Represents the header of a supplier settlement for one branch: the supplier, settlement date,
 * payment mode and amount, plus who settled, operated and audited it, its state, a memo and an
 * upload flag. ProviderBalanceMasterBranchMap maps it to t_st_provider_balanceBranch with a
 * two-part key. Detail rows in t_st_provider_balance_detailBranch carry the same branch and
 * settlement columns. As in the other maps, each property chain ends with AddToEntityMapping, and
 * one final call follows for the entity.
 */
using System;
using System.Linq.Expressions;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System.ComponentModel.DataAnnotations;
namespace EVMETOR.Food.Middleware.Entities.Pur
{
	/// <summary>
	/// 供应商结算(分部)
	/// </summary>
    [Serializable]
    public class ProviderBalanceMasterBranch : BaseEntity
    {

        /// <summary>
        /// 分部
        /// </summary>
        public virtual string BranchNo { get; set; }

        /// <summary>
        /// 结算单号
        /// </summary>
        public virtual string BalanceNo { get; set; }

        /// <summary>
        /// 供应商编号
        /// </summary>
        public virtual string ProviderNo { get; set; }

        /// <summary>
        /// 结算日期
        /// </summary>
        public virtual DateTime Balance { get; set; }

        /// <summary>
        /// 结算方式
        /// </summary>
        public virtual string PaymodeNo { get; set; }

        /// <summary>
        /// 结算金额
        /// </summary>
        public virtual decimal PayAmount { get; set; }

        /// <summary>
        /// 结算人
        /// </summary>
        public virtual string BalanceMan { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperId { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime? OperDate { get; set; }

        /// <summary>
        /// 审核人
        /// </summary>
        public virtual string Auditing { get; set; }

        /// <summary>
        /// 审核日期
        /// </summary>
        public virtual DateTime? Audit { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public virtual string State { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 是否上传标志
        /// </summary>
        public virtual string UpFlag { get; set; }
	}

    public class ProviderBalanceMasterBranchMap : EntityMappingConfiguration<ProviderBalanceMasterBranch>
    {
        public ProviderBalanceMasterBranchMap()
        {
            this.Table("t_st_provider_balanceBranch");

             // BranchNo and BalanceNo together form the key, so the same settlement number can
             // appear once per branch.
             this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.BalanceNo).HasColumnName("ch_balanceno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();

            // Only ProviderNo, Balance and PayAmount are marked required; Balance and PayAmount
            // are non-nullable value types, so an unset entity carries DateTime.MinValue and 0
            // rather than null.
            this.Property(entity => entity.ProviderNo).HasColumnName("ch_providerno").HasMaxLength(4).HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.Balance).HasColumnName("dt_balance").HasMaxLength(8).HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.PaymodeNo).HasColumnName("ch_paymodeno").HasMaxLength(2).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.PayAmount).HasColumnName("num_payamount").HasMaxLength(9).HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.BalanceMan).HasColumnName("vch_balanceman").HasMaxLength(16).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.OperId).HasColumnName("vch_operID").HasMaxLength(6).HasRequired(false).AddToEntityMapping();
            // OperDate and Audit are nullable DateTime properties paired with HasRequired(false),
            // so a row can leave its operation and audit dates null.
            this.Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasMaxLength(8).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Auditing).HasColumnName("vch_auditing").HasMaxLength(6).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Audit).HasColumnName("dt_audit").HasMaxLength(8).HasRequired(false).AddToEntityMapping();
            // State and UpFlag are single-character string codes; the map limits their length to 1
            // but places no restriction on which characters they hold.
            this.Property(entity => entity.State).HasColumnName("ch_state").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasMaxLength(60).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.UpFlag).HasColumnName("ch_upflag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();

            this.AddToEntityMapping();
		}




    }
}
