/*
 * Holds a dining-area record, made of a code and a name, and maps it onto selrofen_bt_table_area.
 * The constructor sets the table, configures each column's name, length and key or required flag,
 * then registers the whole map.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.BaseData
{
    [Serializable]
    public class TableArea : BaseEntity
    {
        /// <summary>
        /// 区域代码
        /// </summary>
        public virtual string Areano { get; set; }

        /// <summary>
        /// 区域名称
        /// </summary>
        public virtual string Areaname { get; set; }
    }

    /// <summary>
    /// Maps TableArea onto selrofen_bt_table_area.
    /// </summary>
    public class TableAreaMap : EntityMappingConfiguration<TableArea>
    {
        public TableAreaMap()
        {
            this.Table("selrofen_bt_table_area");
            // The area code is the key and holds at most 2 characters, so "01" fits but "101" does
            // not.
            this.Property(entity => entity.Areano).HasColumnName("ch_areano").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Areaname).HasColumnName("vch_areaname").HasMaxLength(12).HasRequired().AddToEntityMapping();

            AddToEntityMapping();
        }
    }
}
