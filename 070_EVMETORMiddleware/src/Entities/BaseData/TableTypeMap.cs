/*
 * Builds the column mapping for TableType on selrofen_bt_table_type inside its constructor. Each
 * property chain sets a column name, an optional length, and a key or required flag, then adds
 * that property with AddToEntityMapping. A final AddToEntityMapping call after all eleven
 * properties registers the entity itself.
 */
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Core.Data;

namespace EVMETOR.Middleware.Entities.BaseData
{
    /// <summary>
    /// Maps TableType to selrofen_bt_table_type; column names and lengths must match the live schema in
    /// both SQLite and PostgreSQL.
    /// </summary>
    public class TableTypeMap : EntityMappingConfiguration<TableType>
    {
        public TableTypeMap()
        {
            Table("selrofen_bt_table_type");
            // Typeno is the single primary key, limited to two characters.
            Property(entity => entity.Typeno).HasColumnName("ch_typeno").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();
            // Typename is the only non-key column marked required; every later property passes
            // false.
            Property(entity => entity.Typename).HasColumnName("vch_typename").HasMaxLength(12).HasRequired().AddToEntityMapping();
            Property(entity => entity.ServiceMode).HasColumnName("ch_service_mode").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            Property(entity => entity.ServiceFlag).HasColumnName("ch_serviceflag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            // Rate, MaxService, minimum_consumption, MinPerson and MaxPerson set no maximum length
            // in this mapping.
            Property(entity => entity.Rate).HasColumnName("int_rate").HasRequired(false).AddToEntityMapping();
            Property(entity => entity.MaxService).HasColumnName("num_max_service").HasRequired(false).AddToEntityMapping();
            Property(entity => entity.ServiceDiscountflag).HasColumnName("ch_service_discountflag").HasMaxLength(64).HasRequired(false).AddToEntityMapping();
            Property(entity => entity.minimum_consumption).HasColumnName("minimum_consumption").HasRequired(false).AddToEntityMapping();
            Property(entity => entity.GoodsNoTitle).HasColumnName("ch_goodstitle").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            Property(entity => entity.MinPerson).HasColumnName("int_minpreson").HasRequired(false).AddToEntityMapping();
            Property(entity => entity.MaxPerson).HasColumnName("int_maxpreson").HasRequired(false).AddToEntityMapping();
            // Comes after every property call, so the entity is registered with its complete
            // column set.
            AddToEntityMapping();
        }
    }
}
