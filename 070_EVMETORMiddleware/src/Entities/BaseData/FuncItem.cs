/*
 * Describes a charge item (code, name, pinyin, stop flag, service type, rule number and base
 * price) and maps it onto a relational table through EntityMappingConfiguration. The map
 * constructor sets the table first. It then declares each column with a fluent chain that ends in
 * AddToEntityMapping. It closes with a base-level AddToEntityMapping call once every property is
 * listed, the same order every map in these entity files follows.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.BaseData
{
    /// <summary>
    /// 收费项目
    /// </summary>
    [Serializable]
    public class FuncItem : BaseEntity
    {
        /// <summary>
        /// 项目编号
        /// </summary>
        public virtual string FuncNo { get; set; }
        /// <summary>
        /// 项目名称
        /// </summary>
        public virtual string FuncName { get; set; }
        /// <summary>
        /// 拼音
        /// </summary>
        public virtual string PY { get; set; }
        /// <summary>
        /// 停用标志
        /// </summary>
        public virtual string StopFlag { get; set; }
        /// <summary>
        /// 服务类型
        /// </summary>
        public virtual string TableNo { get; set; }
        /// <summary>
        /// 收费标准编号
        /// </summary>
        public virtual string RuleNo { get; set; }
        /// <summary>
        /// 基础工价
        /// </summary>
        public virtual decimal Amt { get; set; }
    }

    /// <summary>
    /// Map
    /// </summary>
    public class FuncItemMap : EntityMappingConfiguration<FuncItem>
    {
        /// <summary>
        /// 默认构造器
        /// </summary>
        public FuncItemMap()
        {
            // Charge items are stored in selrofen_bt_funitem, without the "c" in "func".
            base.Table("selrofen_bt_funitem");
            // FuncNo alone is the key, held to four characters in ch_funno.
            base.Property(entity => entity.FuncNo).HasColumnName("ch_funno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            base.Property(entity => entity.FuncName).HasColumnName("vch_funname").HasRequired(true).HasMaxLength(30).AddToEntityMapping();
            base.Property(entity => entity.PY).HasColumnName("vch_py").HasRequired(true).HasMaxLength(30).AddToEntityMapping();
            base.Property(entity => entity.StopFlag).HasColumnName("ch_stopflag").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            base.Property(entity => entity.TableNo).HasColumnName("ch_tableno").HasRequired(true).HasMaxLength(4).AddToEntityMapping();
            // RuleNo uses the same column name and two-character width as the key of
            // FuncItemRuleMap, so its values share that rule-code format.
            base.Property(entity => entity.RuleNo).HasColumnName("ch_ruleno").HasRequired(true).HasMaxLength(2).AddToEntityMapping();
            // Amt is a required decimal with no length limit set.
            base.Property(entity => entity.Amt).HasColumnName("num_amt").HasRequired(true).AddToEntityMapping();
            base.AddToEntityMapping();
        }
    }
}
