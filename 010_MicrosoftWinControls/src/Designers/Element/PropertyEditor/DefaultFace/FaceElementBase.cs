/*
 * Property-grid view model for one designer element. Attributes supply the display names,
 * descriptions, read-only flags, categories and order, with PropertySorter as the type converter.
 * Values live in private fields. Width, Height, Left and Top clamp their input, and Text hides two
 * placeholder strings. Derived faces override the virtual members to change storage or to hide
 * members from the grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.ComponentModel;
using System.Drawing;
using Microsoft.WinControls.Designers.PropertyGrid;
using Microsoft.WinControls.Common;
using System.Windows.Forms.Design;

namespace Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace
{
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public class FaceElementBase
    {
       /// <summary>
       /// The category names are size, position and content; derived classes may supply a different
       /// list.
       /// </summary>
       protected virtual List<string> Categorys
        {
            get { return m_categorys; }
            set { m_categorys = value; }
        }

        List<string> m_categorys = new List<string>{"尺寸", "位置", "内容"};//分类顺序

        
        #region 界面结构显示
        #region 尺寸
        [DisplayName("大小")]
        [Description("大小自动计算，不可调整")]
        [ReadOnly(true)]
        [Category("尺寸")]
        [PropertyOrder(11)]
        public virtual EnumBoolSize AutoSize
        {
            get { return m_autoSize; }
            set { m_autoSize = value; }
        }

        [DisplayName("宽度")]
        [Description("单位为“像素”，自动计算")]
        [ReadOnly(true)]
        [Category("尺寸")]

        [PropertyOrder(12)]
        public virtual int Width
        {
            get { return m_width; }
            // ReadOnly only affects the grid; code can still set this. Values under 10 become 10,
            // so setting 4 stores 10.
            set {
                if (value < 10) value = 10;
                m_width = value; }
        }

        [DisplayName("高度")]
        [Description("单位为“像素”，自动计算")]
        [ReadOnly(true)]
        [Category("尺寸")]

        [PropertyOrder(13)]
        public virtual int Height
        {
            get { return m_height; }
            set
            {
                if (value < 10) value = 10;
                m_height = value;
            }
        }

        #endregion



        [DisplayName("X坐标")]
        [Description("单位为“像素”")]
        [Category("位置")]

        [PropertyOrder(21)]
        public int Left
        {
            get { return m_left; }
            set
            {
                // Negative values become 0; there is no upper bound.
                if (value < 0) value = 0;
                m_left = value;
            }
        }
        [DisplayName("Y坐标")]
        [Description("单位为“像素”")]
        [Category("位置")]
        [PropertyOrder(22)]
        public int Top
        {
            get { return m_top; }
            set
            {
                if (value < 0) value = 0;
                m_top = value;
            }
        }

        #region 内容
        [DisplayName("文字")]
        [Description("显示的固定“文字”")]
        [Category("内容")]

        [PropertyOrder(30)]
        public virtual string Text
        {
            // The placeholders mean "not set" and "not bound". They read back as empty while the
            // field keeps the placeholder, and the setter stores any value as given.
            get { if (m_text == "未设置" || m_text == "未绑定") {
                return "";
            } else
                return m_text; }
            set { m_text = value; }
        }

        [DisplayName("关联数据")]
        [Description("关联显示的数据库字段")]
        [ReadOnly(true)]
        [Category("内容")]
        [PropertyOrder(31)]
        public virtual string FieldName
        {
            get { return m_fieldName; }
            set { m_fieldName = value; }
        }

        [Description("文字加粗")]
        [DisplayName("加粗")]
        [PropertyOrder(32)]
        [Category("内容")]
        public virtual EnumBoolEx Bold { get => bold; set => bold = value; }

        [DisplayName("字号")]
        [PropertyOrder(33)]
        [Category("内容")]
        [Description("单位为“像素”")]
        public virtual int FontSize
        {
            get { return m_fontSize; }
            set { m_fontSize = value; }
        }



        [DisplayName("条码长度")]
        [PropertyOrder(34)]
        [Category("内容")]
        [Description("条码包含的“数字”个数")]
        [ReadOnly(false)]
        public virtual int TextLength
        {
            get { return m_textLength; }
            set { m_textLength = value; }
        }
        /// <summary>
        /// Shares order 31 with FieldName.
        /// </summary>
        [DisplayName("图片")]
        [PropertyOrder(31)]
        [TypeConverter(typeof(ImagePropertyConverter))]
        [Category("内容")]
        public virtual Image Image
        {
            get { return m_image; }
            set { m_image = value; }
        }
        #endregion

        #endregion


        #region 实际数据
        public FaceElementBase() { }

        private EnumBoolSize m_autoSize = EnumBoolSize.自动;


        private int m_left;
        private int m_top;
        /// <summary>
        /// Width and height start at 0, below the floor of 10 that their setters apply, until they
        /// are first assigned.
        /// </summary>
        private int m_width;
        private int m_height;
        private string m_text = "";
        private Image m_image;
        private string m_fieldName;
        private EnumBoolEx bold;
        private int m_fontSize = 9;
        /// <summary>
        /// Defaults: font size 9 and text length 13.
        /// </summary>
        private int m_textLength = 13;
        #endregion
    }
}
