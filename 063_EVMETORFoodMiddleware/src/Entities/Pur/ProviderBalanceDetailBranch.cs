/*
 * Represents one line of a branch's supplier settlement: an optional stock receipt number with its
 * paid and outstanding amounts. ProviderBalanceDetailBranchMap maps the entity to
 * t_st_provider_balance_detailBranch, giving every property a column and a length. The constructor
 * finishes with one AddToEntityMapping call for the entity.
 */
using System;
using System.Linq.Expressions;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System.ComponentModel.DataAnnotations;
namespace EVMETOR.Food.Middleware.Entities.Pur
{
	/// <summary>
	/// 供应商结算明细(分部)
	/// </summary>
    [Serializable]
    public class ProviderBalanceDetailBranch : BaseEntity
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
		/// 供应商结算明细流水
		/// </summary>
		public virtual int Id { get; set; }
		/// <summary>
		/// 入库单号
		/// </summary>
		public virtual string StockNo { get; set; }
		/// <summary>
		/// 金额
		/// </summary>
		public virtual decimal? PayAmount { get; set; }
		/// <summary>
		/// 欠款
		/// </summary>
		public virtual decimal? LessAmt { get; set; }
	}

    public class ProviderBalanceDetailBranchMap : EntityMappingConfiguration<ProviderBalanceDetailBranch>
    {
        public ProviderBalanceDetailBranchMap()
        {
            this.Table("t_st_provider_balance_detailBranch");

             // The key has three parts, BranchNo, BalanceNo and Id, each marked HasPrimaryKey; the
             // first two use the same column names and lengths (4 and 12) as the key of
             // t_st_provider_balanceBranch, so a detail row matches a master row by branch and
             // settlement number.
             this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
             this.Property(entity => entity.BalanceNo).HasColumnName("ch_balanceno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
             this.Property(entity => entity.Id).HasColumnName("int_id").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();

            // All three non-key columns are marked HasRequired(false), which fits the nullable
            // decimals used for the two amounts.
            this.Property(entity => entity.StockNo).HasColumnName("ch_stockno").HasMaxLength(12).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.PayAmount).HasColumnName("num_payamount").HasMaxLength(9).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.LessAmt).HasColumnName("Num_lessamt").HasMaxLength(9).HasRequired(false).AddToEntityMapping();

			this.AddToEntityMapping();
		}




    }
}
