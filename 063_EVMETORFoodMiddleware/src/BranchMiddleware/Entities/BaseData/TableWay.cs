/*
 * Holds a dining-way record, made of a number and a name, and maps it onto selrofen_bt_way with
 * the number as a 2-character key.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.BaseData
{
    [Serializable]
    public class TableWay : BaseEntity
    {
        /// <summary>
        /// 就餐方式号
        /// </summary>
        public virtual string WayNo { get; set; }

        /// <summary>
        /// 就餐方式名称
        /// </summary>
        public virtual string WayName { get; set; }
    }

    /// <summary>
    /// Maps TableWay onto selrofen_bt_way.
    /// </summary>
    public class TableWayMap : EntityMappingConfiguration<TableWay>
    {
        public TableWayMap()
        {
            this.Table("selrofen_bt_way");
            this.Property(entity => entity.WayNo).HasColumnName("Ch_wayno").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();
            // The name column takes up to 20 characters and is marked required.
            this.Property(entity => entity.WayName).HasColumnName("ch_wayname").HasMaxLength(20).HasRequired().AddToEntityMapping();
           
            AddToEntityMapping();
        }
    }
}
