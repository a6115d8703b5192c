/*
 * Maps TableWay_BranchBackend onto table cyhq_bt_table_way, with the pair BranchNo and WayNo as
 * primary key.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    /// <summary>
    /// 类型表
    /// </summary>
    public class TableWay_BranchBackendMap : EntityMappingConfiguration<TableWay_BranchBackend>
    {
        public TableWay_BranchBackendMap()
        {
            Table("cyhq_bt_table_way");

            Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasPrimaryKey().AddToEntityMapping();
            // The column is spelled Ch_wayno with a capital C, unlike the other ch_ columns; keep
            // that spelling when matching it.
            Property(entity => entity.WayNo).HasColumnName("Ch_wayno").HasMaxLength(2).HasPrimaryKey()
                .AddToEntityMapping();
            Property(entity => entity.WayName).HasColumnName("ch_wayname").HasRequired().HasMaxLength(20)
                .AddToEntityMapping();
            Property(entity => entity.TimeStamp).HasColumnName("time_stamp").AddToEntityMapping();
            AddToEntityMapping();
        }
    }
}
