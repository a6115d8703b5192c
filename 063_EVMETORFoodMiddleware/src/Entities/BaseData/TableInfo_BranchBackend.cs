/*
 * Maps a per-branch dining table onto table cyhq_bt_table, with its area, person count, current
 * bill, lock, state and dining-kind values. Four properties, BranchNo, Tableno, Temp and Id, are
 * marked with HasPrimaryKey, so a row is identified by all four together. Tablename is required
 * and allows up to 24 characters. Every other non-key column except TimeStamp is mapped with
 * HasRequired(false). TimeStamp, as in TableArea_BranchBackend, gets no required or length
 * setting.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;
namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    [Serializable]
    public class TableInfo_BranchBackend : BaseEntity
    {
        public virtual  string BranchNo { get; set; }
        public virtual  int Id { get; set; }
        public virtual  string Tableno { get; set; }

        public virtual  string Temp { get; set; }

        public virtual  string Tablename { get; set; }

        public virtual  string Typeno { get; set; }

        public virtual  string Areano { get; set; }

        public virtual  int Person { get; set; }

        public virtual  string Billno { get; set; }
        /// <summary>
        /// 1未锁 0 T台
        /// </summary>
        public virtual  string Lockflag { get; set; }
        /// <summary>
        /// 状态 1：空台 2：在使用 3：预订 4：等位 9：暂停
        /// </summary>
        public virtual  string State { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual  DateTime? Opertime { get; set; }
        /// <summary>
        /// 就餐性质 1 店内餐饮 2 送餐
        /// </summary>
        public virtual  string Kind { get; set; }
        /// <summary>
        /// 用餐方式 vch_waymemo
        /// </summary>
        public virtual  string Wayno { get; set; }
        /// <summary>
        /// 锁台人ch_empno
        /// </summary>
        public virtual  string Lockman { get; set; }
        /// <summary>
        /// 启用标志 空是已启用 typeno
        /// </summary>
        public virtual  string Stopflag { get; set; }
        public virtual  DateTime TimeStamp { get; set; }

    }

    public class TableInfo_BranchBackendMap : EntityMappingConfiguration<TableInfo_BranchBackend>
    {
        public TableInfo_BranchBackendMap()
        {
            this.Table("cyhq_bt_table");
            Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.Tableno).HasColumnName("ch_tableno").HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.Temp).HasColumnName("ch_temp").HasPrimaryKey().AddToEntityMapping();
            // Id is declared second in the class but bound as the last key column, after BranchNo,
            // Tableno and Temp. None of the four key properties has a length limit.
            Property(entity => entity.Id).HasColumnName("int_id").HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.Tablename).HasColumnName("vch_tablename").HasRequired().HasMaxLength(24).AddToEntityMapping();
            Property(entity => entity.Typeno).HasColumnName("ch_typeno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            Property(entity => entity.Areano).HasColumnName("ch_areano").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            // Person is a non-nullable int mapped as optional, so on the entity an unset count
            // reads as zero.
            Property(entity => entity.Person).HasColumnName("int_person").HasRequired(false).AddToEntityMapping();
            Property(entity => entity.Billno).HasColumnName("ch_billno").HasRequired(false).HasMaxLength(15).AddToEntityMapping();
            Property(entity => entity.Lockflag).HasColumnName("ch_lockflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // Opertime is DateTime?, so an unset operation time stays null, whereas TimeStamp is a
            // plain DateTime.
            Property(entity => entity.Opertime).HasColumnName("dt_opertime").HasRequired(false).AddToEntityMapping();
            Property(entity => entity.Kind).HasColumnName("ch_kind").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.Wayno).HasColumnName("ch_wayno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            Property(entity => entity.Lockman).HasColumnName("ch_lockman").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            // Stopflag and Lockman each allow six characters, while Lockflag, State and Kind are
            // single characters and Wayno has two.
            Property(entity => entity.Stopflag).HasColumnName("ch_stopflag").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            Property(entity => entity.TimeStamp).HasColumnName("time_stamp").AddToEntityMapping();

            this.AddToEntityMapping();
        }
    }
}
