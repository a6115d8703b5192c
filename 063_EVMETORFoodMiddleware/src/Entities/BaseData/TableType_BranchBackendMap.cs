/*
 * Maps the TableType_BranchBackend entity onto table cyhq_bt_table_type. Each property is chained
 * to its column, key, length and required settings and ends with AddToEntityMapping. The
 * constructor's own final AddToEntityMapping call comes only after every property has been
 * registered. Column names differ from property names, so raw SQL must use the column spellings.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    public class TableType_BranchBackendMap : EntityMappingConfiguration<TableType_BranchBackend>
    {
        public TableType_BranchBackendMap()
        {
            Table("cyhq_bt_table_type");

            // BranchNo and Typeno are both marked as primary key, so a row is identified by the
            // pair, not by Typeno alone.
            Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.Typeno).HasColumnName("ch_typeno").HasMaxLength(2).HasPrimaryKey()
                .AddToEntityMapping();
            Property(entity => entity.Typename).HasColumnName("vch_typename").HasRequired().HasMaxLength(12)
                .AddToEntityMapping();
            Property(entity => entity.Picname).HasColumnName("vch_picname").HasRequired().HasMaxLength(64)
                .AddToEntityMapping();
            Property(entity => entity.ServiceMode).HasColumnName("ch_service_mode").HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();
            Property(entity => entity.ServiceFlag).HasColumnName("ch_serviceflag").HasRequired(false).HasMaxLength(1)
                .AddToEntityMapping();
            Property(entity => entity.Rate).HasColumnName("int_rate").HasRequired(false).AddToEntityMapping();
            Property(entity => entity.MaxService).HasColumnName("num_max_service").HasRequired(false)
                .AddToEntityMapping();
            Property(entity => entity.ServiceDiscountflag).HasColumnName("ch_service_discountflag").HasRequired(false)
                .HasMaxLength(64)
                .AddToEntityMapping();
            // TimeStamp is the only non-key column that sets neither HasRequired nor HasMaxLength.
            Property(entity => entity.TimeStamp).HasColumnName("time_stamp").AddToEntityMapping();
            Property(entity => entity.minimum_consumption).HasColumnName("minimum_consumption").HasRequired(false)
                .AddToEntityMapping();
            Property(entity => entity.GoodsTitle).HasColumnName("ch_goodstitle").HasRequired(false).HasMaxLength(1)
                .AddToEntityMapping();
            // Columns keep their own spelling: MinPerson and MaxPerson map to int_minpreson and
            // int_maxpreson.
            Property(entity => entity.MinPerson).HasColumnName("int_minpreson").HasRequired(false).AddToEntityMapping();
            Property(entity => entity.MaxPerson).HasColumnName("int_maxpreson").HasRequired(false).AddToEntityMapping();
            AddToEntityMapping();
        }
    }
}
