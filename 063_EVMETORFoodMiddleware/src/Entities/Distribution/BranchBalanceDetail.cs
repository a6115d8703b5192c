/*
 * Declares one detail line of a balance statement, stored in t_hq_branch_balance_detail, and maps
 * its eight properties. The key has three columns: store code, statement number and a line Id, so
 * one statement can hold many lines told apart by Id. The map's constructor chains one Property
 * call per field and closes with AddToEntityMapping on the whole configuration.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.Entities.Distribution
{
    /// <summary>
    /// 对账单-明细信息表
    /// </summary>
    [Serializable]
    public class BranchBalanceDetail : BaseEntity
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
        /// 自动增量列
        /// </summary>
        public virtual int Id { get; set; }
        /// <summary>
        /// 收货单号
        /// </summary>
        public virtual string StockNo { get; set; }
        /// <summary>
        /// 对账金额
        /// </summary>
        public virtual Nullable<decimal> PayAmount { get; set; }
        /// <summary>
        /// 冲减金额
        /// </summary>
        public virtual Nullable<decimal> Lessamt { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }
        
        /// <summary>
        /// 往来类型
        /// </summary>
        public virtual string Type { get; set; }
        #endregion
    }

    public class BranchBalanceDetailMap : EntityMappingConfiguration<BranchBalanceDetail>
    {
        public BranchBalanceDetailMap()
        {
            Table("t_hq_branch_balance_detail");
            Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.BalanceNo).HasColumnName("ch_balanceno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
            // Id is declared as a key with length 4, but unlike the Id in DishPriceFlowBranch it
            // has no HasIdentity call, so this mapping does not mark it as generated.
            Property(entity => entity.Id).HasColumnName("int_id").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.StockNo).HasColumnName("ch_stockno").HasRequired(false).HasMaxLength(12).AddToEntityMapping();
            // PayAmount and Lessamt are nullable decimals mapped as not required, so a line may
            // carry either amount, both or neither. Code reading them gets null, not zero, when a
            // value is absent.
            Property(entity => entity.PayAmount).HasColumnName("num_payamount").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            Property(entity => entity.Lessamt).HasColumnName("num_lessamt").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(255).AddToEntityMapping();
            // Type holds one character and is not required, so a line may be stored without a
            // type.
            Property(entity => entity.Type).HasColumnName("ch_type").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            AddToEntityMapping();
        }
    }
}
