/*
 * Maps a charge-rule header, a two-character rule number with a required name of up to 100
 * characters, onto selrofen_bt_rule.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.BaseData
{
    [Serializable]
    public class FuncItemRule : BaseEntity
    {
        /// <summary>
        /// 收费标准编号
        /// </summary>
        public virtual string RuleNo { get; set; }
        /// <summary>
        /// 收费标准名称
        /// </summary>
        public virtual string RuleName { get; set; }
    }

    /// <summary>
    /// Map
    /// </summary>
    public class FuncItemRuleMap : EntityMappingConfiguration<FuncItemRule>
    {
        /// <summary>
        /// 默认构造器
        /// </summary>
        public FuncItemRuleMap()
        {
            base.Table("selrofen_bt_rule");
            // ch_ruleno at width two is the key here, and the same column name also appears in the
            // charge-item and rule-detail maps.
            base.Property(entity => entity.RuleNo).HasColumnName("ch_ruleno").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();
            base.Property(entity => entity.RuleName).HasColumnName("vch_rulename").HasRequired(true).HasMaxLength(100).AddToEntityMapping();
            base.AddToEntityMapping();
        }
    }
}
