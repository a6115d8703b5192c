using System;
using EVMETOR.Core.BusinessRules;
using Newtonsoft.Json;

namespace EVMETOR.Middleware.Models
{
    /// <summary>
    /// 分店小票配置明细
    /// </summary>
    public class BranchCustomTicketDetailModel : BaseViewModel
    {
        public BranchCustomTicketDetailModel() : base()
        {

        }

        /// <summary>
        /// 分店小票配置，关联主表
        /// </summary>		
        public virtual String Ft_no
        {
            get;
            set;
        }
        /// <summary>
        /// 明细编号
        /// </summary>		
        public virtual String Ft_de
        {
            get;
            set;
        }
        /// <summary>
        /// 列号
        /// </summary>		
        public virtual Int32? Ft_num
        {
            get;
            set;
        }
        /// <summary>
        /// 打印区域
        /// </summary>		
        public virtual String Ft_area
        {
            get;
            set;
        }
        /// <summary>
        /// 项目编号
        /// </summary>		
        public virtual String Ft_item
        {
            get;
            set;
        }
        /// <summary>
        /// 项目名称
        /// </summary>		
        public virtual String Ft_item_name
        {
            get;
            set;
        }
        /// <summary>
        /// 项目类型
        /// </summary>		
        public virtual String Ft_item_type
        {
            get;
            set;
        }
        /// <summary>
        /// 左边固定文字
        /// </summary>		
        public virtual String Ft_caption
        {
            get;
            set;
        }
        /// <summary>
        /// 数据类型
        /// </summary>		
        public virtual String Ft_data_type
        {
            get;
            set;
        }
        /// <summary>
        /// 参数设置
        /// </summary>		
        public virtual String Ft_data_fr
        {
            get;
            set;
        }
        /// <summary>
        /// 打印字体
        /// </summary>		
        public virtual Int32? Ft_font_type
        {
            get;
            set;
        }
        /// <summary>
        /// 行距
        /// </summary>		
        public virtual Int32? Ft_row_spacing
        {
            get;
            set;
        }
        /// <summary>
        /// 对齐方式
        /// </summary>		
        public virtual String Ft_alignment
        {
            get;
            set;
        }
        /// <summary>
        /// 专栏宽度
        /// </summary>		
        public virtual Int32? Ft_itemwidth
        {
            get;
            set;
        }
        /// <summary>
        /// 超出列换行
        /// </summary>		
        public virtual String Ft_overflag
        {
            get;
            set;
        }
        /// <summary>
        /// 每行打印
        /// </summary>		
        public virtual String Ft_newline
        {
            get;
            set;
        }
        /// <summary>
        /// 备注
        /// </summary>		
        public virtual String Ft_remark
        {
            get;
            set;
        }
        /// <summary>
        /// Ft_nsum
        /// </summary>		
        public virtual Int32? Ft_nsum
        {
            get;
            set;
        }
        /// <summary>
        /// Ft_font_color
        /// </summary>		
        public virtual Int32? Ft_font_color
        {
            get;
            set;
        }
        /// <summary>
        /// ft_note
        /// </summary>		
        public virtual String ft_note
        {
            get;
            set;
        }
        /// <summary>
        /// ft_max
        /// </summary>		
        public virtual Int32? ft_max
        {
            get;
            set;
        }
        /// <summary>
        /// 明细分隔
        /// </summary>		
        public virtual String ft_linetype
        {
            get;
            set;
        }
        /// <summary>
        /// 套餐标志
        /// </summary>		
        public virtual String Ft_wideflag
        {
            get;
            set;
        }
        /// <summary>
        /// 标题LOGO高度
        /// </summary>		
        public virtual Int32? Ft_logo_height
        {
            get;
            set;
        }
        /// <summary>
        /// 激活标志
        /// </summary>		
        public virtual String Ft_enabled
        {
            get;
            set;
        }
        /// <summary>
        /// 值类型:整数/小数
        /// </summary>
        public virtual String Ft_value_type { get; set; }

        /// <summary>
        /// 区域，用于显示
        /// </summary>
        public String AreaText { get; set; }
    }
}
