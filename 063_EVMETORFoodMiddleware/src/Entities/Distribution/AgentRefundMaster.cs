/*
 * Declares the header row of the t_hq_agent_refund_master table and its column mapping. Its key is
 * the agent code plus the refund number, stored in ch_agentID and ch_refundno, which have the same
 * column names and lengths as in AgentRefundDetailMap. AgentRefundMasterMap builds the mapping in
 * its constructor with one chained Property call per field, followed by one final
 * AddToEntityMapping.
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
    public class AgentRefundMaster:BaseEntity
    {
        #region
         /// <summary>
        /// 代理商编号
        /// </summary>
        public virtual string AgengID { get; set; }
        /// <summary>
        /// 退货单号
        /// </summary>
        public virtual string Refundno { get; set; }
        /// <summary>
        /// 开单人
        /// </summary>
        public virtual string OperId { get; set; }
        /// <summary>
        /// 开单时间
        /// </summary>
        public virtual DateTime OperDate { get; set; }
        /// <summary>
        /// 审核人
        /// </summary>
        public virtual string Auditing { get; set; }
         /// <summary>
        /// 审核时间
        /// </summary>
        public virtual DateTime AuditDate { get; set; }
         
          /// <summary>
        /// 状态
        /// </summary>
        public virtual string State { get; set; }
         /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }
        #endregion
    }
    public class AgentRefundMasterMap : EntityMappingConfiguration<AgentRefundMaster>
    {
        public AgentRefundMasterMap()
        {
            Table("t_hq_agent_refund_master");
            // Both key columns repeat their lengths from the detail map, 4 for the agent and 12
            // for the refund number. Changing one side alone would let a value fit one table and
            // not the other.
            Property(entity => entity.AgengID).HasColumnName("ch_agentID").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.Refundno).HasColumnName("ch_refundno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
            // Every non-key column here is declared not required at the mapping level, from the
            // operator through the memo.
            Property(entity => entity.OperId).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            Property(entity => entity.Auditing).HasColumnName("vch_auditing").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            Property(entity => entity.AuditDate).HasColumnName("dt_audit").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            // State is one character wide, so any status code stored here must be a single
            // character.
            Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(60).AddToEntityMapping();
            
            AddToEntityMapping();
        }
    }
}
