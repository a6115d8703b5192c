/*
 * Property-grid face for a paper's size and background settings, filled by PropertyEditor from a
 * PaperConfig and read back into it after each edit. Every property is a plain field-backed value
 * with Category, DisplayName, Description and a PropertyOrder number: 11 to 13 under 标签尺寸 and 21
 * to 25 under 背景设置. The class carries the PropertySorter type converter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace
{
    [Serializable]
    [TypeConverter(typeof(Microsoft.WinControls.Designers.PropertyGrid.PropertySorter))]
    public class FacePaperConfig
    {
        /// <summary>
        /// The two names equal the Category strings used on the properties below.
        /// </summary>
        List<string> m_categorys = new List<string>() { "标签尺寸", "背景设置" };

        public FacePaperConfig()
        { }

        protected List<string> Categorys
        {
            get { return m_categorys; }
            set { m_categorys = value; }
        }

        /// <summary>
        /// Shown read-only; GetFaceData_Paper leaves it at 可调整 and SetDesignerData_Paper does not
        /// read it.
        /// </summary>
        private EnumBoolSize m_autoSize = EnumBoolSize.可调整;
        /// <summary>
        /// 【标签尺寸】【大小可调】
        /// </summary>
        [Category("标签尺寸")]
        [Microsoft.WinControls.Designers.PropertyGrid.PropertyOrder(11)]
        [DisplayName("大小可调")]
        [ReadOnly(true)]
        [Description("以“毫米(mm)”为单位")]
        [DefaultValue(true)]
        public EnumBoolSize AutoSize
        {
            get { return m_autoSize; }
            set { m_autoSize = value; }
        }

        /// <summary>
        /// Filled from PaperConfig.mmWidth and written back to it without conversion, like Height;
        /// 0 until filled.
        /// </summary>
        private int m_width=0;
        /// <summary>
        /// 【标签尺寸】【宽度(mm)】
        /// </summary>
        [Microsoft.WinControls.Designers.PropertyGrid.PropertyOrder(12)]
        [Description("以“毫米(mm)”为单位")]
        [Category("标签尺寸")]
        [DisplayName("宽度(mm)")]
        public int Width
        {
            get { return m_width; }
            set { m_width = value; }
        }

        private int m_height=0;
        /// <summary>
        /// 【标签尺寸】【高度(mm)】
        /// </summary>
        [DisplayName("高度(mm)")]
        [Description("以“毫米(mm)”为单位")]
        [Category("标签尺寸")]
        [Microsoft.WinControls.Designers.PropertyGrid.PropertyOrder(13)]
        public int Height
        {
            get { return m_height; }
            set { m_height = value; }
        }

        /// <summary>
        /// The four margins hold the PaperConfig margins divided by DesignerEnvironment.PixelScale;
        /// SetDesignerData_Paper multiplies them back when storing.
        /// </summary>
        private int m_backgroundImageMarginTop=0;
        /// <summary>
        /// 【背景设置】【上边距(mm)】
        /// </summary>
        [Category("背景设置")]
        [DisplayName("上边距(mm)")]
        [Microsoft.WinControls.Designers.PropertyGrid.PropertyOrder(21)]
        [Description("【价签】上白边，单位(毫米)；点击【背景图片】参看【价签】说明")]
        public int BackgroundImageMarginTop
        {
            get { return m_backgroundImageMarginTop; }
            set { m_backgroundImageMarginTop = value; }
        }

        private int m_backgroundImageMarginBottom=0;
        /// <summary>
        /// 【背景设置】【下边距(mm)】
        /// </summary>
        [Category("背景设置")]
        [Microsoft.WinControls.Designers.PropertyGrid.PropertyOrder(22)]
        [Description("【价签】下白边，单位(毫米)；点击【背景图片】参看【价签】说明")]
        [DisplayName("下边距(mm)")]
        public int BackgroundImageMarginBottom
        {
            get { return m_backgroundImageMarginBottom; }
            set { m_backgroundImageMarginBottom = value; }
        }

        private int m_backgroundImageMarginLeft=0;
        /// <summary>
        /// 【背景设置】【左边距(mm)】
        /// </summary>
        [Category("背景设置")]
        [Microsoft.WinControls.Designers.PropertyGrid.PropertyOrder(23)]
        [Description("【价签】左白边，单位(毫米)；点击【背景图片】参看【价签】说明")]
        [DisplayName("左边距(mm)")]
        public int BackgroundImageMarginLeft
        {
            get { return m_backgroundImageMarginLeft; }
            set { m_backgroundImageMarginLeft = value; }
        }

        private int m_backgroundImageMarginRight=0;
        /// <summary>
        /// 【背景设置】【右边距(mm)】
        /// </summary>
        [Description("【价签】右白边，单位(毫米)；点击【背景图片】参看【价签】说明")]
        [Category("背景设置")]
        [DisplayName("右边距(mm)")]
        [Microsoft.WinControls.Designers.PropertyGrid.PropertyOrder(24)]
        public int BackgroundImageMarginRight
        {
            get { return m_backgroundImageMarginRight; }
            set { m_backgroundImageMarginRight = value; }
        }

        /// <summary>
        /// ImagePropertyConverter keeps the grid from listing the image's own properties under this
        /// entry; the reference is passed straight to and from PaperConfig.Background.Image.
        /// </summary>
        private Image m_backgroundImage=null;
        /// <summary>
        /// 【背景设置】【背景图片】
        /// </summary>
        [DisplayName("背景图片")]
        [TypeConverter(typeof(Microsoft.WinControls.Designers.PropertyGrid.ImagePropertyConverter))]
        [Microsoft.WinControls.Designers.PropertyGrid.PropertyOrder(25)]
        [Description("背景图是“价签”照片，截图时最好不要留“白边”，通过【边距】调整白边")]
        [Category("背景设置")]
        public Image BackgroundImage
        {
            get { return m_backgroundImage; }
            set { m_backgroundImage = value; }
        }

       
    }
}
