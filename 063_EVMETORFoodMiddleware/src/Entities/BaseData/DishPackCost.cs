/*
 * Maps DishPackCost onto table selrofen_bt_dish_packaged_cost, keyed by the pair of BranchNo and
 * DishNo. Each branch can therefore hold one quantity-and-cost row per set-meal dish. PackNum,
 * PackPrice and OperDate are mapped with HasRequired(false) but are declared as non-nullable
 * decimal and DateTime. On the entity, an unset value therefore reads as zero or
 * DateTime.MinValue.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;
namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    /// <summary>
    /// 套餐数量与成本关联表
    /// </summary>
    [Serializable]
    public class DishPackCost : BaseEntity
    {
        /// <summary>
        /// 连锁号
        /// </summary>
        public virtual  string BranchNo { get; set; }

        /// <summary>
        /// 套餐菜品代码
        /// </summary>
        public virtual  string DishNo { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public virtual  decimal PackNum { get; set; }

        /// <summary>
        /// 成本
        /// </summary>
        public virtual  decimal PackPrice { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual  DateTime OperDate { get; set; }

    }
    /// <summary>
    /// 套餐数量与成本关联表
    /// </summary>
    public class DishPackCostMap : EntityMappingConfiguration<DishPackCost>
    {
        public DishPackCostMap()
        {
            this.Table("selrofen_bt_dish_packaged_cost");
            Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.DishNo).HasColumnName("ch_dishno").HasMaxLength(7).HasPrimaryKey().AddToEntityMapping();
            // PackNum is stored in num_num with a length of four, and PackPrice in num_cost with a
            // length of nine, so these column names do not follow the property names.
            Property(entity => entity.PackNum).HasColumnName("num_num").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            Property(entity => entity.PackPrice).HasColumnName("num_cost").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            this.AddToEntityMapping();

        }
    }
}
