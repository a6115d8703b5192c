/*
 * Defines a serializable page-setting entity and a map that binds its eight properties to table
 * t_sys_print_setting. Id is the single primary key, a string capped at 36 characters. The other
 * seven columns, the page type name and six decimal measurements, are all marked required, so a
 * row needs every one of them. The map's constructor sets the table, configures each property
 * through a fluent chain ending in AddToEntityMapping, and closes with a parameterless
 * AddToEntityMapping.
 */
using System;
using System.Linq.Expressions;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.Sys
{
    /// <summary>
    /// 打印单据总体设置
    /// </summary>
    [Serializable]
    public class PrintSetting : BaseEntity
    {

        /// <summary>
        /// Id has no summary of its own and stays null until assigned, while the six decimal sizes
        /// default to 0 and so always have a value to store.
        /// </summary>
        public virtual string Id { get; set; }

        /// <summary>
        /// 纸张样式名
        /// </summary>
        public virtual string PageTypeName { get; set; }

        /// <summary>
        /// 纸张宽度(毫米)
        /// </summary>
        public virtual decimal PageWidth { get; set; }

        /// <summary>
        /// 纸张高度(毫米)
        /// </summary>
        public virtual decimal PageHeight { get; set; }

        /// <summary>
        /// 边缘左(毫米)
        /// </summary>
        public virtual decimal PageLeft { get; set; }

        /// <summary>
        /// 边缘上(毫米)
        /// </summary>
        public virtual decimal PageTop { get; set; }

        /// <summary>
        /// 边缘右(毫米)
        /// </summary>
        public virtual decimal PageRight { get; set; }

        /// <summary>
        /// 边缘下(毫米)
        /// </summary>
        public virtual decimal PageBottom { get; set; }

    }

    /// <summary>
    /// The decimal columns receive a length of 9 through the same HasMaxLength call the string
    /// columns use; the map draws no other distinction between them.
    /// </summary>
    public class PrintSettingMap : EntityMappingConfiguration<PrintSetting>
    {
        public PrintSettingMap()
        {
            this.Table("t_sys_print_setting");

            //打印单据模板ID
            this.Property(entity => entity.Id).HasColumnName("Id")
                          .HasMaxLength(36).HasPrimaryKey()
                          .AddToEntityMapping();

            //纸张样式名
            this.Property(entity => entity.PageTypeName).HasColumnName("pagetypename")
                            .HasRequired(true).HasMaxLength(100)
                            .AddToEntityMapping();

            //纸张宽度(毫米)
            this.Property(entity => entity.PageWidth).HasColumnName("pagewidth")
                          .HasRequired(true).HasMaxLength(9)
                          .AddToEntityMapping();

            //纸张高度(毫米)
            this.Property(entity => entity.PageHeight).HasColumnName("pageheight")
                          .HasRequired(true).HasMaxLength(9)
                          .AddToEntityMapping();
            //边缘左(毫米)
            this.Property(entity => entity.PageLeft).HasColumnName("pageleft")
                          .HasRequired(true).HasMaxLength(9)
                          .AddToEntityMapping();
            //边缘上(毫米)
            this.Property(entity => entity.PageTop).HasColumnName("pagetop")
                          .HasRequired(true).HasMaxLength(9)
                          .AddToEntityMapping();
            //边缘右(毫米)
            this.Property(entity => entity.PageRight).HasColumnName("pageright")
                          .HasRequired(true).HasMaxLength(9)
                          .AddToEntityMapping();
            //边缘下(毫米)
            this.Property(entity => entity.PageBottom).HasColumnName("pagebottom")
                          .HasRequired(true).HasMaxLength(9)
                          .AddToEntityMapping();

            AddToEntityMapping();
        }
    }
}
