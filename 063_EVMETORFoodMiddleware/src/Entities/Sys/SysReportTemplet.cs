/*
 * Defines a serializable entity of eight properties and a map that binds each one to a same-named
 * column of table selrofen_sys_ReportTemplet. ID, a nullable Int32, is the only primary key, and
 * the other seven columns are all optional. The constructor sets the table, configures one fluent
 * chain per property ending in AddToEntityMapping, and finishes with a parameterless
 * AddToEntityMapping.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;
using System.Linq.Expressions;

namespace EVMETOR.Food.Middleware.Entities.Sys
{
    /// <summary>
    /// ID is Int32?, so an unsaved instance can carry null in the key. CreateDate is likewise
    /// nullable, and the other six properties are strings.
    /// </summary>
    [Serializable]
    public class SysReportTemplet : BaseEntity
    {

        /// <summary>
        /// ID
        /// </summary>
        public virtual Int32? ID { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public virtual String Type { get; set; }

        /// <summary>
        /// 类型名称
        /// </summary>
        public virtual String TypeName { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public virtual String Caption { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        public virtual String Content { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual String Memo { get; set; }

        /// <summary>
        /// 制单人
        /// </summary>
        public virtual String Creater { get; set; }

        /// <summary>
        /// 制单日期
        /// </summary>
        public virtual DateTime? CreateDate { get; set; }
    }

    /// <summary>
    /// ID's HasMaxLength(4) is applied to an integer property through the same call the string
    /// columns use.
    /// </summary>
    public class SysReportTempletMap : EntityMappingConfiguration<SysReportTemplet>
    {
        /// <summary>
        /// Content allows up to 8000 characters, far above the next widest, Caption and Memo at
        /// 200; Type, TypeName and Creater take 20.
        /// </summary>
        public SysReportTempletMap()
        {
            // Maps onto the table selrofen_sys_ReportTemplet.
            this.Table("selrofen_sys_ReportTemplet");

            //ID
            this.Property(entity => entity.ID).HasColumnName("ID")
                            .HasMaxLength(4).HasPrimaryKey()
                            .AddToEntityMapping();

            //类型
            this.Property(entity => entity.Type).HasColumnName("Type")
                          .HasRequired(false).HasMaxLength(20)
                          .AddToEntityMapping();

            //类型名称
            this.Property(entity => entity.TypeName).HasColumnName("TypeName")
                          .HasRequired(false).HasMaxLength(20)
                          .AddToEntityMapping();

            //标题
            this.Property(entity => entity.Caption).HasColumnName("Caption")
                          .HasRequired(false).HasMaxLength(200)
                          .AddToEntityMapping();

            //内容
            this.Property(entity => entity.Content).HasColumnName("Content")
                          .HasRequired(false).HasMaxLength(8000)
                          .AddToEntityMapping();

            //备注
            this.Property(entity => entity.Memo).HasColumnName("Memo")
                          .HasRequired(false).HasMaxLength(200)
                          .AddToEntityMapping();

            //制单人
            this.Property(entity => entity.Creater).HasColumnName("Creater")
                          .HasRequired(false).HasMaxLength(20)
                          .AddToEntityMapping();

            //制单日期
            this.Property(entity => entity.CreateDate).HasColumnName("CreateDate")
                          .HasRequired(false).HasMaxLength(9)
                          .AddToEntityMapping();

            // Comes after every property chain; new columns should be mapped above it, as in the
            // other maps.
            AddToEntityMapping();
        }
    }
}
