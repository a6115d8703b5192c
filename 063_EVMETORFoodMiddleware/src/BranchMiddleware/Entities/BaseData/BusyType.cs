/*
 * Describes one row of the selrofen_bt_bustype table: BusyType holds a string key, an optional
 * name and a start time, and BustypeMap binds each property to its column.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.BaseData
{
    [Serializable]
    public class BusyType : BaseEntity
    {
        /// <summary>
        /// 主键
        /// </summary>
        public virtual string Bustype { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public virtual DateTime Begin { get; set; }

        public BusyType() { }
    }

    public class BustypeMap : EntityMappingConfiguration<BusyType>
    {
        public BustypeMap()
        {
            this.Table("selrofen_bt_bustype");

            this.Property(entity => entity.Bustype).HasColumnName("ch_bustype").HasPrimaryKey().AddToEntityMapping();
            // Name may be absent and is capped at 30 characters, while Begin is required; as a
            // DateTime it is never null and holds DateTime.MinValue when not set.
            this.Property(entity => entity.Name).HasColumnName("vch_name").IsRequired(false).HasMaxLength(30).AddToEntityMapping();
            this.Property(entity => entity.Begin).HasColumnName("dt_begin").IsRequired().AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}
