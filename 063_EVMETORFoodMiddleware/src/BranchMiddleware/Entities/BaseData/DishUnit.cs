/*
 * Defines the dish unit record and maps it onto selrofen_bt_dish_unit, keyed by unit number, with
 * every other column required.
 */
using Dapper;
using EVMETOR.Food.Branch.Core;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.BaseData
{
    /// <summary>
    /// 菜品单位资料表-selrofen_bt_dish_unit-DishUnit
    /// </summary>
    [Serializable]
    public class DishUnit : BaseEntity
    {
        /// <summary>
        /// 单位编号
        /// </summary>
        public virtual string UnitNo { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        public virtual string UnitName { get; set; }

        /// <summary>
        /// 单位类型
        /// </summary>
        public virtual string NumType { get; set; }

        /// <summary>
        /// 默认值
        /// </summary>
        public virtual decimal Default { get; set; }
 
        /// <summary>
        /// Sets nothing, so Default starts at 0 until a value is assigned.
        /// </summary>
        public DishUnit() : base() { }
    }
    /// <summary>
    /// Maps DishUnit onto selrofen_bt_dish_unit, keyed by the unit number.
    /// </summary>
    public class DishUnitMap : EntityMappingConfiguration<DishUnit>
	{
		public DishUnitMap()
		{
			// 设置表名
			Map(m => m.Table("selrofen_bt_dish_unit"));
			Property(e => e.UnitNo).HasColumnName("ch_unitno").HasPrimaryKey().AddToEntityMapping();
            // Unit names may hold at most six characters, and the unit type may hold one.
            Property(e => e.UnitName).HasColumnName("vch_unitname").HasMaxLength(6).IsRequired().AddToEntityMapping();
            Property(e => e.NumType).HasColumnName("ch_numtype").HasMaxLength(1).IsRequired().AddToEntityMapping();
            // Default is a plain decimal rather than decimal?, which matches the required column,
            // so the entity cannot hold a missing value here.
            Property(e => e.Default).HasColumnName("num_default").IsRequired().AddToEntityMapping();
			// Follows all the property lines, so add new ones above it.
			AddToEntityMapping();
		}
		
	}

}
