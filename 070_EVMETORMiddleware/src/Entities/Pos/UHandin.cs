using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// 交款表
    /// </summary>
    [Serializable]
    public class UHandin : BaseEntity
    {
        /// <summary>
        /// Flowid is filled by the database on insert because the map marks it as identity and
        /// primary key, so a value set before saving is not the one stored.
        /// </summary>
        public virtual int Flowid { get; set; }
        public virtual string Powerid { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime? Operdate { get; set; }
        /// <summary>
        /// 交款金額
        /// </summary>
        public virtual decimal? Amount { get; set; }
        /// <summary>
        /// 標誌
        /// </summary>
        public virtual string Flag { get; set; }
        /// <summary>
        /// 操作員
        /// </summary>
        public virtual string Operid { get; set; }
    }

    /// <summary>
    /// Maps UHandin onto selrofen_u_handin. Each Property call links one member to one column. Lengths
    /// and required flags here have to match the table, or saves can fail or cut text.
    /// </summary>
    public class UHandinMap : EntityMappingConfiguration<UHandin>
    {
        public UHandinMap()
        {
            this.Table("selrofen_u_handin");
            this.Property(entity => entity.Flowid)
                .HasColumnName("int_flowid")
                .HasMaxLength(10)
                .HasIdentity()
                .HasPrimaryKey();
            // Powerid and Operid are both required and capped at six characters, so one longer
            // than six does not fit the column.
            this.Property(entity => entity.Powerid)
                .HasColumnName("vch_powerid")
                .HasRequired(true)
                .HasMaxLength(6);
            this.Property(entity => entity.Operdate)
                .HasColumnName("dt_operdate")
                .HasRequired(false);
            this.Property(entity => entity.Amount)
                .HasColumnName("num_amount")
                .HasRequired(false);
            // Flag holds one character only.
            this.Property(entity => entity.Flag)
                .HasColumnName("ch_flag")
                .HasRequired(false)
                .HasMaxLength(1);
            this.Property(entity => entity.Operid)
                .HasColumnName("vch_operid")
                .HasRequired(true)
                .HasMaxLength(6);
            AddToEntityMapping();
        }
    }
}
