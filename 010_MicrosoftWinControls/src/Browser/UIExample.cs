/*
 * Defines several unrelated helper types. BrowserObserver is a designer component that holds a
 * replaceable list of BrowserClient objects. LabelElement is a designer label that shows
 * placeholder text when empty, sizes itself to its text, and paints its own text and a dashed
 * border. PrintPaperConfig stores a paper size in millimetres and converts it to pixels.
 * PropertySorter makes a PropertyGrid list properties in the order given by
 * PropertyOrderAttribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.ComponentModel;

using Microsoft.WinControls;
using Microsoft.Common;
using Microsoft.WinControls.Common;
using System.Collections;
namespace Microsoft.WinControls.Browser  
{
    /// <summary>
    /// 浏览器客户端（窗体容器）
    /// </summary>
    public class BrowserObserver : System.ComponentModel.Component
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The setter below can replace this list, so callers holding the old reference will not
        /// see later changes.
        /// </summary>
        private List<BrowserClient> m_clientList = new List<BrowserClient>();

        public BrowserObserver()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The container takes ownership, so disposing the container also disposes this component.
        /// </summary>
        public BrowserObserver(IContainer container)
        {
            ///
            /// Required for Windows.Forms ClassDesigner support
            ///
            container.Add(this);
            InitializeComponent();
        }


        #region Property


        public List<BrowserClient> ClientList
        {
            get { return m_clientList; }
            set { m_clientList = value; }
        }

        #endregion

        #region 组件 设计器生成的代码

        /// <summary>
        /// Inner components are released only on an explicit Dispose, not during finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
namespace Microsoft.WinControls.Designers.Element
{
    public class LabelElement : Microsoft.WinControls.Designers.Common.DesignerElementBase
    {
        public LabelElement(LabelDesigner _designer)
            : base(_designer)
        {
            this.BorderStyle = BorderStyle.None;
        }
        public override string Text
        {
            get
            {
                // Empty text reads back as the placeholder, so measuring and drawing through Text
                // always has something to show.
                if (String.IsNullOrEmpty(base.Text))
                    return "未设置";
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }
        public override object GetContent()
        {
            return "";
        }
        public override void ResetAutoSize()
        {
            // The 10-pixel minimum applies even when AutoSize is off or there is no parent,
            // keeping the element visible and selectable.
            if (Width < 10)
                Width = 10;
            if (Height < 10)
                Height = 10;
            if (Parent == null || !this.AutoSize)
                return;
            Graphics g = this.CreateGraphics();
            // This measures Text, which is the placeholder when no text is set, so an empty label
            // is sized to the placeholder.
            SizeF size = g.MeasureString(this.Text, this.Font);
            this.Padding = new Padding(2, 2, 2, 2);
            // The extra 4 pixels match the 2-pixel padding on each side.
            this.Width = (int)size.Width + 4;
            this.Height = (int)size.Height + 4;
            RefreshAnchors();
            this.Refresh();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ResetAutoSize();

        }
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            ResetAutoSize();
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Graphics g = e.Graphics;
            // Gray marks the placeholder. The test uses base.Text because Text is never empty.
            Color color = String.IsNullOrEmpty(base.Text) ? Color.Gray : ForeColor;
            SolidBrush brush = new SolidBrush(color);
            int top = this.Padding.Top+1;
            SizeF size= g.MeasureString(this.Text, this.Font);
            float v;
            // Centres the text vertically. For example, Height 20 and text height 14 give v = 3,
            // so the text is drawn at y = 4. If the text is as tall as the element or taller, top
            // stays at Padding.Top + 1.
            v=(this.Height-size.Height)/2;
            if(v>0)
                top=(int)Math.Round(v,0);
            g.DrawString(this.Text, this.Font, brush, this.Padding.Left, top+1);
            Color br = Color.White;
            if (IsFocused)
            {
                br = Color.Black;
            }
            // The border is sized from the clip rectangle, so it follows the area being repainted
            // rather than always the full element.
            Rectangle rect = new Rectangle(0, 0, e.ClipRectangle.Width - 1,
                e.ClipRectangle.Height - 1);
            Pen p = new Pen(br);
            // A 1-on, 1-off pattern draws a dotted outline: black when focused, white otherwise.
            p.DashPattern = new float[] { 1, 1 };
            e.Graphics.DrawRectangle(p, rect);

        }
    }
}

namespace Microsoft.WinControls.PrintBrowser
{
    [Serializable]
    public class PrintPaperConfig
    {
        /// <summary>
        /// Defaults come from PrintBrowserEnvironment when the object is created. Only the mm
        /// values can be changed later.
        /// </summary>
        private decimal m_mmWidth = PrintBrowserEnvironment.mmWidth;
        private decimal m_mmHeight = PrintBrowserEnvironment.mmHeight;
        private int m_pixelScale = PrintBrowserEnvironment.PixelScale;
        public PrintPaperConfig()
        {
        }
        /// <summary>
        /// 像素缩放
        /// </summary>
        public int PixelScale
        {
            get
            {
                return m_pixelScale;
            }
        }
        /// <summary>
        /// 宽度(mm)
        /// </summary>
        public decimal mmWidth
        {
            get
            {
                return m_mmWidth;
            }
            set
            {
                m_mmWidth = value;
            }
        }
        /// <summary>
        /// 高度(mm)
        /// </summary>
        public decimal mmHeight
        {
            get
            {
                return m_mmHeight;
            }
            set
            {
                m_mmHeight = value;
            }
        }
        /// <summary>
        /// 宽度(px)
        /// </summary>
        public int Width
        {
            get
            {
                // The cast applies before the multiplication, so millimetres are truncated first.
                // For example, 210.7 mm with scale 4 gives 210 * 4 = 840.
                return (int)m_mmWidth * PixelScale;
            }
        }
        /// <summary>
        /// 高度(px)
        /// </summary>
        public int Height
        {
            get
            {
                return (int)m_mmHeight * PixelScale;
            }
        }

    }
}
namespace Microsoft.WinControls.Designers.PropertyGrid
{
    public class PropertySorter : ExpandableObjectConverter
    {
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context,
            object value, Attribute[] attributes)
        {
            // Properties are gathered with the grid's attribute filter, so only visible ones are
            // reordered.
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);
            ArrayList orderedNames = new ArrayList();
            ArrayList list = new ArrayList();
            foreach (PropertyDescriptor pd in pdc)
            {
                Attribute attribute = pd.Attributes[typeof(PropertyOrderAttribute)];
                if (attribute != null)
                {
                    PropertyOrderAttribute poa = (PropertyOrderAttribute)attribute;
                    list.Add(new PropertyOrderPair(pd.Name, poa.Order));
                }
                else
                {
                    // Properties without PropertyOrderAttribute get order 0, so they sort among
                    // any that are explicitly marked 0.
                    list.Add(new PropertyOrderPair(pd.Name, 0));
                }
            }
            // Sorting depends on PropertyOrderPair's own comparison.
            list.Sort();
            foreach (PropertyOrderPair pop in list)
            {
                orderedNames.Add(pop.Name);
            }
            // Sort(string[]) places the named properties first, in the order given by the array.
            return pdc.Sort((string[])orderedNames.ToArray(typeof(string)));
        }
    }
}
