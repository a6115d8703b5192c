/*
 * Maps a seating area, a two-character code with a required name of up to 12 characters, onto its
 * table.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.BaseData
{
    [Serializable]
    public class TableArea : BaseEntity
    {
        // Methods
        public TableArea()
        {
        }

        // Properties
        /// <summary>
        /// 区域编号
        /// </summary>
        public virtual string Areano { get; set; }

        /// <summary>
        /// 区域名称
        /// </summary>
        public virtual string Areaname { get; set; }
    }

    public class TableAreaMap : EntityMappingConfiguration<TableArea>
    {
        public TableAreaMap()
        {
            // Seating areas are stored in selrofen_bt_table_area.
            base.Table("selrofen_bt_table_area");
            // Areano alone is the key; its two-character width is set before HasPrimaryKey in the
            // chain.
            base.Property<string>(entity => entity.Areano).HasColumnName("ch_areano").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();
            // Unlike the department name, the area name is required.
            base.Property<string>(entity => entity.Areaname).HasColumnName("vch_areaname").HasRequired(true).HasMaxLength(12).AddToEntityMapping();
            base.AddToEntityMapping();
        }
    }
}
