using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
    /// <summary>
    /// One item of a branch receipt print layout. Ft_no together with Ft_de is its key, so Ft_de
    /// only has to be unique within one layout, and the item presumably belongs to the
    /// BranchCustomTicketMaster with the same Ft_no. None of its columns is marked required. The
    /// numeric settings are nullable ints, so an item with no font size, row height or width holds
    /// null rather than zero. The lowercase names ft_note, ft_max and ft_linetype are mapped to
    /// lowercase columns of the same spelling, so renaming a property also means changing its
    /// HasColumnName.
    /// </summary>
    [Serializable]
    public class BranchCustomTicketDetail : BaseEntity
    {
        /// <summary>
        /// Ft_no
        /// </summary>
        public virtual string Ft_no { get; set; }
        /// <summary>
        /// Ft_de
        /// </summary>
        public virtual string Ft_de { get; set; }
        /// <summary>
        /// Ft_num
        /// </summary>
        public virtual int? Ft_num { get; set; }
        /// <summary>
        /// Ft_area
        /// </summary>
        public virtual string Ft_area { get; set; }
        /// <summary>
        /// Ft_item
        /// </summary>
        public virtual string Ft_item { get; set; }
        /// <summary>
        /// Ft_item_name
        /// </summary>
        public virtual string Ft_item_name { get; set; }
        /// <summary>
        /// Ft_item_type
        /// </summary>
        public virtual string Ft_item_type { get; set; }
        /// <summary>
        /// 标签
        /// </summary>
        public virtual string Ft_caption { get; set; }
        /// <summary>
        /// 数据类型
        /// </summary>
        public virtual string Ft_data_type { get; set; }
        /// <summary>
        /// 数据FROM
        /// </summary>
        public virtual string Ft_data_fr { get; set; }
        /// <summary>
        /// 字体大小
        /// </summary>
        public virtual int? Ft_font_type { get; set; }
        /// <summary>
        /// 行高
        /// </summary>
        public virtual int? Ft_row_spacing { get; set; }
        /// <summary>
        /// 对齐方式
        /// </summary>
        public virtual string Ft_alignment { get; set; }
        /// <summary>
        /// 字宽
        /// </summary>
        public virtual int? Ft_itemwidth { get; set; }
        /// <summary>
        /// 溢出处理
        /// </summary>
        public virtual string Ft_overflag { get; set; }
        /// <summary>
        /// 换行
        /// </summary>
        public virtual string Ft_newline { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Ft_remark { get; set; }
        /// <summary>
        /// 是否合计
        /// </summary>
        public virtual int? Ft_nsum { get; set; }
        /// <summary>
        /// 字体颜色
        /// </summary>
        public virtual int? Ft_font_color { get; set; }
        /// <summary>
        /// ft_note
        /// </summary>
        public virtual string ft_note { get; set; }
        /// <summary>
        /// ft_max
        /// </summary>
        public virtual int? ft_max { get; set; }
        /// <summary>
        /// ft_linetype
        /// </summary>
        public virtual string ft_linetype { get; set; }
        /// <summary>
        /// 宽度标识
        /// </summary>
        public virtual string Ft_wideflag { get; set; }
        /// <summary>
        /// Logo高度
        /// </summary>
        public virtual int? Ft_logo_height { get; set; }
        /// <summary>
        /// Ft_enabled
        /// </summary>
        public virtual string Ft_enabled { get; set; }
        /// <summary>
        /// Ft_value_type
        /// </summary>
        public virtual string Ft_value_type { get; set; }
    }
}
