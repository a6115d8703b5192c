/*
 * A picture element for the property grid. It keeps the size properties, shown read-only under 尺寸
 * in PropertyOrder sequence, and hides the text-related members inherited from FaceElementBase.
 * Width and Height are clamped to at least 10 pixels on assignment. The hidden text, bold, font
 * size, length and field name properties store their values in local fields.
 */
using Microsoft.WinControls.Designers.PropertyGrid;
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;


namespace Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace
{
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public class FacePictureConfig : FaceElementBase
    {
        public FacePictureConfig()
        {
        }

        [DisplayName("大小")]
        [Description("以“象素”为单位")]
        [Category("尺寸")]
        [PropertyOrder(11)]
        [ReadOnly(true)]
        public override EnumBoolSize AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
                base.AutoSize = value;
            }
        }

        [DisplayName("宽度")]
        [Description("以“象素”为单位")]
        [Category("尺寸")]
        [PropertyOrder(12)]
        [ReadOnly(true)]
        public override int Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                // Values below 10 become 10, so an assignment of 4 stores 10; the grid shows the
                // property as read-only, so the clamp affects assignments made in code.
                if (value < 10) value = 10;
                base.Width = value;
            }
        }
        [DisplayName("高度")]
        [Description("单位为“像素”")]
        [Category("尺寸")]
        [PropertyOrder(13)]
        [ReadOnly(true)]
        public override int Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                if (value < 10) value = 10;
                base.Height = value;
            }
        }

        /// <summary>
        /// This and the following overrides are hidden from the grid with Browsable(false) and keep
        /// their values in their own fields, without calling the base implementation.
        /// </summary>
        string er;
        [Browsable(false)]
        public override string Text { get { return er; } set { er = value; } }

        EnumBoolEx es;
        [Browsable(false)]
        public override EnumBoolEx Bold { get { return es; } set { es = value; } }

        int et;
        [Browsable(false)]
        public override int FontSize { get { return et; } set { et = value; } }

        int eu;
        [Browsable(false)]
        public override int TextLength { get { return eu; } set { eu = value; } }
        string ev;

        #region IFaceElement 接口
        [Browsable(false)]
        public override string FieldName { get { return ev; } set { ev = value; } }

        #endregion
    }
}
