/*
 * Describes how DishSuitSet rows are stored in selrofen_bt_dish_suit: the constructor names the
 * table, binds each property to its column with length and required rules, and ends with one more
 * registration call once every property line is in place.
 */
using Dapper;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.BaseData
{
    /// <summary>
    /// 营业套款菜品设置-selrofen_bt_dish_suit-DishSuitMap
    /// </summary>
    public class DishSuitMap : EntityMappingConfiguration<DishSuitSet>
    {
        public DishSuitMap()
        {
            // 设置表名
            Map(m => m.Table("selrofen_bt_dish_suit"));
            // FlowID is the key and, like the numeric columns below it, gets no length limit.
            Property(e => e.FlowID).HasColumnName("int_flowID").HasPrimaryKey().AddToEntityMapping();
            // Suit number and dish number are both required and hold at most seven characters
            // each.
            Property(e => e.Suitno).HasColumnName("ch_suitno").HasMaxLength(7).IsRequired().AddToEntityMapping();
            Property(e => e.Dishno).HasColumnName("ch_dishno").HasMaxLength(7).IsRequired().AddToEntityMapping();
            Property(e => e.Spec).HasColumnName("vch_spec").HasMaxLength(20).IsRequired(false).AddToEntityMapping();
            Property(e => e.Num).HasColumnName("num_num").IsRequired(false).AddToEntityMapping();
            Property(e => e.DishnoChange).HasColumnName("ch_dishno_change").HasMaxLength(7).IsRequired(false).AddToEntityMapping();
            Property(e => e.SpecChange).HasColumnName("vch_spec_change").HasMaxLength(20).IsRequired(false).AddToEntityMapping();
            Property(e => e.NumChange).HasColumnName("num_num_change").IsRequired(false).AddToEntityMapping();
            Property(e => e.PriceAdd).HasColumnName("num_price_add").IsRequired(false).AddToEntityMapping();
            Property(e => e.Suititem).HasColumnName("int_suititem").IsRequired(false).AddToEntityMapping();
            // Default is the only other required column, and it is limited to a single character.
            Property(e => e.Default).HasColumnName("ch_default").HasMaxLength(1).IsRequired().AddToEntityMapping();
            Property(e => e.GroupInfo).HasColumnName("group_info").HasMaxLength(5000).IsRequired(false).AddToEntityMapping();
            // Runs after all the property lines, so new columns belong above it.
            AddToEntityMapping();
        }

    }
}
