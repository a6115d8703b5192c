/*
 * Holds a table-type record with a code, a name and a picture name, and maps it onto
 * selrofen_bt_table_type. The constructor sets the table, configures each column, then calls
 * AddToEntityMapping to register the configuration.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.BaseData
{
    [Serializable]
    public class TableType :BaseEntity
    {
        /// <summary>
        /// 餐位代码
        /// </summary>
        public virtual string Typeno { get; set; }

        /// <summary>
        /// 餐位名称
        /// </summary>
        public virtual string Typename { get; set; }

        /// <summary>
        /// 图片名称
        /// </summary>
        public virtual string Picname { get; set; }
    }

    /// <summary>
    /// Maps TableType onto selrofen_bt_table_type.
    /// </summary>
    public class TableTypeMap : EntityMappingConfiguration<TableType>
    {
        public TableTypeMap()
        {
            this.Table("selrofen_bt_table_type");
            this.Property(entity => entity.Typeno).HasColumnName("ch_typeno").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Typename).HasColumnName("vch_typename").HasMaxLength(12).HasRequired().AddToEntityMapping();
            // Picname is the only column in this map with neither a key nor a required flag, so a
            // type can be stored without a picture name; it allows up to 64 characters.
            this.Property(entity => entity.Picname).HasColumnName("vch_picname").HasMaxLength(64).AddToEntityMapping();

            AddToEntityMapping();
        }
    }
}
