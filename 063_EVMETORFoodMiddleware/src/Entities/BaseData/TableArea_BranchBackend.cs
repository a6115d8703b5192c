/*
 * Maps a per-branch table area onto table cyhq_bt_table_area, keyed by the pair of BranchNo and
 * Areano. An area number therefore only needs to be distinct within one branch. Areano is two
 * characters, the same length as Areano in TableInfo_BranchBackend, and Areaname is required and
 * allows up to 12 characters. BranchNo has no length set, and TimeStamp has neither a required nor
 * a length setting.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;
namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    [Serializable]
    public class TableArea_BranchBackend : BaseEntity
    {
        public virtual  string BranchNo { get; set; }
        public virtual  string Areano { get; set; }
        public virtual  string Areaname { get; set; }
        public virtual  DateTime TimeStamp { get; set; }

    }

    public class TableArea_BranchBackendMap : EntityMappingConfiguration<TableArea_BranchBackend>
    {
        public TableArea_BranchBackendMap()
        {
            this.Table("cyhq_bt_table_area");
            Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.Areano).HasColumnName("ch_areano").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.Areaname).HasColumnName("vch_areaname").HasRequired().HasMaxLength(12).AddToEntityMapping();
            Property(entity => entity.TimeStamp).HasColumnName("time_stamp").AddToEntityMapping();

            this.AddToEntityMapping();
        }
    }
}
