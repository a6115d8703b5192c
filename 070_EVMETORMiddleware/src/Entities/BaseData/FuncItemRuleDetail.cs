/*
 * Holds the detail lines of a charge rule: an optional time window, a start charge with its
 * minutes, per-unit charging after a begin time, an upper amount, a low-spend mode and amount, and
 * a memo. The map binds every property to a column of selrofen_bt_rule_detail and keys each row by
 * rule number plus flow id, so one rule can own several lines. Only the two one-character flags,
 * the start amount, the low-spend amount and the memo are marked required; the other numeric and
 * date columns are declared without HasRequired.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.BaseData
{
    /// <summary>
    /// 服务标准明细
    /// </summary>
    [Serializable]
    public class FuncItemRuleDetail : BaseEntity
    {
        /// <summary>
        /// 服务标准编号
        /// </summary>
        public virtual string RuleNo { get; set; }
        /// <summary>
        /// 流水号
        /// </summary>
        public virtual int FlowId { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public virtual DateTime? Begin { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public virtual DateTime? End { get; set; }
        /// <summary>
        /// 开钟标志
        /// </summary>
        public virtual string ServiceFlag { get; set; }
        /// <summary>
        /// 服务分钟
        /// </summary>
        public virtual int Start_Minute { get; set; }
        /// <summary>
        /// 开钟金额
        /// </summary>
        public virtual decimal Start_Amount { get; set; }
        /// <summary>
        /// 开始计时
        /// </summary>
        public virtual int Begin_Time { get; set; }
        /// <summary>
        /// 计时单位
        /// </summary>
        public virtual int Unit_Minute { get; set; }
        /// <summary>
        /// 计时金额
        /// </summary>
        public virtual decimal Unit_Amount { get; set; }
        /// <summary>
        /// 免上钟
        /// </summary>
        public virtual int Over { get; set; }
        /// <summary>
        /// 折扣
        /// </summary>
        public virtual decimal Ration { get; set; }
        /// <summary>
        /// 进位
        /// </summary>
        public virtual int Rate { get; set; }
        /// <summary>
        /// 最大消费金额
        /// </summary>
        public virtual decimal Max_Service { get; set; }
        /// <summary>
        /// 最低消费模式
        /// </summary>
        public virtual string Low_Mode { get; set; }
        /// <summary>
        /// 最低消费
        /// </summary>
        public virtual decimal LowCost { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }
    }

    /// <summary>
    /// Map
    /// </summary>
    public class FuncItemRuleDetailMap : EntityMappingConfiguration<FuncItemRuleDetail>
    {
        /// <summary>
        /// 默认构造器
        /// </summary>
        public FuncItemRuleDetailMap()
        {
            base.Table("selrofen_bt_rule_detail");
            // Two HasPrimaryKey calls form a composite key; RuleNo alone repeats across the lines
            // of one rule, and FlowId tells them apart.
            base.Property(entity => entity.RuleNo).HasColumnName("ch_ruleno").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();
            base.Property(entity => entity.FlowId).HasColumnName("int_flowid").HasPrimaryKey().AddToEntityMapping();
            // Begin and End are nullable DateTime properties and carry no HasRequired, so a line
            // can be stored without a time window.
            base.Property(entity => entity.Begin).HasColumnName("dt_begin").AddToEntityMapping();
            base.Property(entity => entity.End).HasColumnName("dt_end").AddToEntityMapping();
            base.Property(entity => entity.ServiceFlag).HasColumnName("ch_serviceflag").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            // Minute and unit values are plain int and decimal properties; the map gives them only
            // a column name, with no length or required setting.
            base.Property(entity => entity.Start_Minute).HasColumnName("int_start_minute").AddToEntityMapping();
            base.Property(entity => entity.Start_Amount).HasColumnName("num_start_amount").HasRequired(true).AddToEntityMapping();
            base.Property(entity => entity.Begin_Time).HasColumnName("int_begin_time").AddToEntityMapping();
            base.Property(entity => entity.Unit_Minute).HasColumnName("int_unit_minute").AddToEntityMapping();
            base.Property(entity => entity.Unit_Amount).HasColumnName("num_unit_amount").AddToEntityMapping();
            base.Property(entity => entity.Over).HasColumnName("int_over").AddToEntityMapping();
            base.Property(entity => entity.Ration).HasColumnName("num_ration").AddToEntityMapping();
            base.Property(entity => entity.Rate).HasColumnName("int_rate").AddToEntityMapping();
            base.Property(entity => entity.Max_Service).HasColumnName("num_max_service").AddToEntityMapping();
            // Low_Mode is a required one-character code; LowCost below is the required amount
            // stored beside it.
            base.Property(entity => entity.Low_Mode).HasColumnName("ch_low_mode").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            base.Property(entity => entity.LowCost).HasColumnName("num_lowcost").HasRequired(true).AddToEntityMapping();
            // Memo is marked required and capped at 50 characters; here HasMaxLength comes before
            // HasRequired in the chain, unlike the other lines.
            base.Property(entity => entity.Memo).HasColumnName("vch_memo").HasMaxLength(50).HasRequired(true).AddToEntityMapping();
            base.AddToEntityMapping();
        }
    }
}
