/*
 * Describes a named system parameter as SysParameter and maps it through SysParameterMap onto
 * selrofen_sys_parameter, keyed by the parameter name. Besides the value and explanation, each row
 * carries position, size, font, type, group and file fields, all stored as text. The constructor
 * gives every column except the key an explicit not-required setting and a length. Check those
 * limits before storing longer values.
 */
using EVMETOR.Core.Data;
using EVMETOR.Middleware.Entities.Sys;
using EVMETOR.Core.Data.Mapping;
using System;

namespace EVMETOR.Middleware.Entities.Sys
{
    /// <summary>
    /// Every property is a string, including coordinates and sizes, so whoever reads the numeric
    /// layout values must parse them.
    /// </summary>
    [Serializable]
    public class SysParameter : BaseEntity
{    
    /// <summary>
    /// 参数名
    /// </summary>
    public virtual string VchParameter { get; set; }
    /// <summary>
    /// 参数值
    /// </summary>
    public virtual string VchValue { get; set; }
    /// <summary>
    /// 说明
    /// </summary>
    public virtual string VchExplain { get; set; }
    /// <summary>
    /// 屏幕坐标
    /// </summary>
    public virtual string VchX { get; set; }
    /// <summary>
    /// 屏幕坐标
    /// </summary>
    public virtual string VchY { get; set; }
    /// <summary>
    /// 屏幕上的元件宽
    /// </summary>
    public virtual string VchWidth { get; set; }
    /// <summary>
    /// 屏幕上的元件高
    /// </summary>
    public virtual string VchHeight { get; set; }
    /// <summary>
    /// 显示的字体大小
    /// </summary>
    public virtual string VchFontsize { get; set; }
    /// <summary>
    /// 显示的体型
    /// </summary>
    public virtual string VchFontweight { get; set; }
    /// <summary>
    /// 组件的样式
    /// </summary>
    public virtual string VchAlignment { get; set; }
    /// <summary>
    /// 类名
    /// </summary>
    public virtual string VchType { get; set; }
    /// <summary>
    /// 组件组名
    /// </summary>
    public virtual string VchGroup { get; set; }
    /// <summary>
    /// 图片文件位置
    /// </summary>
    public virtual string VchFile { get; set; }
}

    /// <summary>
    /// 系统参数映射
    /// </summary>
    public class SysParameterMap : EntityMappingConfiguration<SysParameter>
{
    public SysParameterMap()
    {
        // There is one row per named parameter in selrofen_sys_parameter. Layout fields let the same
        // row also describe an on-screen element.
        this.Table("selrofen_sys_parameter");
        // The key vch_parameter holds at most 60 characters, and the value column beside it has
        // the same limit.
        this.Property(entity => entity.VchParameter).HasMaxLength(60).HasColumnName("vch_parameter").HasPrimaryKey().AddToEntityMapping();
        this.Property(entity => entity.VchValue).HasRequired(false).HasMaxLength(60).HasColumnName("vch_value").AddToEntityMapping();
        this.Property(entity => entity.VchExplain).HasRequired(false).HasMaxLength(40).HasColumnName("vch_explain").AddToEntityMapping();
        // Layout columns allow only ten characters each. A value such as "1024" fits, but longer
        // text such as a long font or type name exceeds the limit.
        this.Property(entity => entity.VchX).HasRequired(false).HasMaxLength(10).HasColumnName("vch_x").AddToEntityMapping();
        this.Property(entity => entity.VchY).HasRequired(false).HasMaxLength(10).HasColumnName("vch_y").AddToEntityMapping();
        this.Property(entity => entity.VchWidth).HasRequired(false).HasMaxLength(10).HasColumnName("vch_width").AddToEntityMapping();
        this.Property(entity => entity.VchHeight).HasRequired(false).HasMaxLength(10).HasColumnName("vch_height").AddToEntityMapping();
        this.Property(entity => entity.VchFontsize).HasRequired(false).HasMaxLength(10).HasColumnName("vch_fontsize").AddToEntityMapping();
        this.Property(entity => entity.VchFontweight).HasRequired(false).HasMaxLength(10).HasColumnName("vch_fontweight").AddToEntityMapping();
        this.Property(entity => entity.VchAlignment).HasRequired(false).HasMaxLength(10).HasColumnName("vch_alignment").AddToEntityMapping();
        this.Property(entity => entity.VchType).HasRequired(false).HasMaxLength(10).HasColumnName("vch_type").AddToEntityMapping();
        this.Property(entity => entity.VchGroup).HasRequired(false).HasMaxLength(10).HasColumnName("vch_group").AddToEntityMapping();
        // vch_file has the largest limit, 1024 characters, for the image file location.
        this.Property(entity => entity.VchFile).HasRequired(false).HasMaxLength(1024).HasColumnName("vch_file").AddToEntityMapping();
        // The map adds itself last, after every property chain has made the same call.
        this.AddToEntityMapping();
    }
}
}
