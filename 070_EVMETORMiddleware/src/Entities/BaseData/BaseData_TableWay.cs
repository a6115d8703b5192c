using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.BaseData
{
    /// <summary>
    /// 包含基础数据的部分
    /// </summary>
    #region 点位-【selrofen_bt_way】
    /// <summary>
    /// 点位
    /// </summary>
    [Serializable]
    public class TableWay : BaseEntity
    {
        #region Model

        /// <summary>
        /// 点位编码
        /// </summary>		
        public virtual string WayNo { get; set; }

        /// <summary>
        /// 点位名称
        /// </summary>		
        public virtual string WayName { get; set; }

        #endregion Model
    }
    /// <summary>
    /// Maps TableWay to selrofen_bt_way with a two-character key and a required name of up to 20
    /// characters.
    /// </summary>
    public class TableWayMap : EntityMappingConfiguration<TableWay>
    {
        public TableWayMap()
        {
            Table("selrofen_bt_way");
            // The key column is written with a capital C; PostgreSQL folds unquoted names to lower
            // case, so case only matters if the generated SQL quotes identifiers.
            Property(entity => entity.WayNo).HasColumnName("Ch_wayno").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.WayName).HasColumnName("ch_wayname").HasMaxLength(20).HasRequired().AddToEntityMapping();
            // Must run after the property mappings so they are part of the registered entity.
            AddToEntityMapping();
        }
    }
    #endregion
}
