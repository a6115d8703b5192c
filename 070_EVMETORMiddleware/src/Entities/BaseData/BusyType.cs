using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.BaseData
{
    /// <summary>
    /// 时段表
    /// </summary>
    [Serializable]
    public class BusyType : BaseEntity
    {
        /// <summary>
        /// 时段号
        /// </summary>
        public virtual string Bustype { get; set; }

        /// <summary>
        /// 时段名称
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public virtual  DateTime Begin { get; set; }
    }

    /// <summary>
    /// 时段表
    /// </summary>
    public class BustypeMap : EntityMappingConfiguration<BusyType>{

        /// <summary>
        /// 无参构造函数
        /// </summary>
        public BustypeMap()
        {
            // Business periods are keyed by period code in selrofen_bt_bustype.
            this.Table("selrofen_bt_bustype");
            this.Property(entity => entity.Bustype).HasColumnName("ch_bustype").HasPrimaryKey();
            this.Property(entity => entity.Name).HasColumnName("vch_name").HasRequired(false).HasMaxLength(30);
            // Begin is a non-nullable DateTime and required, so every period must have a start
            // time.
            this.Property(entity => entity.Begin).HasColumnName("dt_begin").HasRequired();
            AddToEntityMapping();
        }
    }
}
