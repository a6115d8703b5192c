/*
 * Declares one row of the t_hq_agent_refund_detail table as a serializable entity and maps each of
 * its seven properties to a column. AgentRefundDetailMap's constructor names the table, then
 * chains one Property call per field. Each call sets the column name and, where given, a length
 * and a required flag, then ends in AddToEntityMapping. A final AddToEntityMapping on the whole
 * configuration closes the constructor.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.Entities.Distribution
{
    /// <summary>
    /// 总部配送退货表单
    /// </summary>
    [Serializable]
    public class AgentRefundDetail : BaseEntity
    {
        #region
         /// <summary>
        /// 代理商编号
        /// </summary>
        public virtual string AgengID { get; set; }
        /// <summary>
        /// 流水号
        /// </summary>
        public virtual Int32 IntFlowId { get; set; }
        /// <summary>
        /// 退货单号
        /// </summary>
        public virtual string Refundno { get; set; }
        /// <summary>
        /// 配送单号
        /// </summary>
        public virtual string StockNo { get; set; }
        /// <summary>
        /// 确认时间
        /// </summary>
        public virtual DateTime ComfirmDate { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public virtual decimal Amount { get; set; }
         /// <summary>
        /// 门店
        /// </summary>
        public virtual string BranchNo { get; set; }
        #endregion
    }
    public class AgentRefundDetailMap : EntityMappingConfiguration<AgentRefundDetail>
    {
        public AgentRefundDetailMap()
        {
            Table("t_hq_agent_refund_detail");
            // AgengID and IntFlowId both carry HasPrimaryKey, so a row is identified by the agent
            // code together with the flow number. The same flow number may recur under another
            // agent.
            Property(entity => entity.AgengID).HasColumnName("ch_agentID").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.IntFlowId).HasColumnName("int_id").HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.Refundno).HasColumnName("ch_refundno").HasRequired(false).HasMaxLength(12).AddToEntityMapping();
            Property(entity => entity.StockNo).HasColumnName("ch_stockno").HasRequired(false).HasMaxLength(12).AddToEntityMapping();
            Property(entity => entity.ComfirmDate).HasColumnName("dt_confirm").HasRequired(false).HasMaxLength(10).AddToEntityMapping();
            // Among the non-key columns, Amount and BranchNo are the only ones declared required;
            // the refund number, delivery number and confirm date are declared not required.
            Property(entity => entity.Amount).HasColumnName("num_amount").HasRequired().AddToEntityMapping();
            Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasRequired().HasMaxLength(4).AddToEntityMapping();
            AddToEntityMapping();
        }
    }
}
