/*
 * A borderless popup form that holds one PanelEx, contentPanel, and can size, place and style
 * itself from a FormFaceExtensionData. Both constructors build the panel and turn on flicker-free
 * repainting. The data constructor also sets hide-on-deactivate and stores the data.
 * InitDefaultFace has to be called after FaceExtensionData is set. It undocks the panel, then sets
 * the form's size and opacity, places the form beside LinkControl through UIAssistor, and sets the
 * arrow offset for the side the form ends up on. Last, it sets the panel's colour, bounds and
 * arrow and shadow settings. When the form is activated it is brought to the front.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls;
using Microsoft.WinControls.Common;
using Microsoft.Common;
using Microsoft.WinControls.Default;

namespace Microsoft.WinControls.Base
{
    /// <summary>
    /// 抽象平面无边框弹出的面体
    /// </summary>
    public class FlatPopupBase : FlatBase
    {
        /// <summary>
        /// 内容面板
        /// </summary>
        public PanelEx contentPanel;
        /// <summary>
        /// The components
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        ///The Constructor
        /// </summary>
        public FlatPopupBase()
        {
            // InitializeComponent creates contentPanel and adds it to the form, so it must run
            // before any code touches the panel.
            InitializeComponent();
            // ResizeRedraw repaints the whole form on every resize. AllPaintingInWmPaint together
            // with OptimizedDoubleBuffer paints into an off-screen buffer, which reduces flicker
            // on the custom-drawn panel.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }


        /// <summary>
        /// The Constructor
        /// </summary>
        /// <param name="_extesionPropertyData">The _extesion property data.</param>
        public FlatPopupBase(FormFaceExtensionData _extesionPropertyData)
        {
            InitializeComponent();
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            // Only this constructor turns on hide-on-deactivate; the parameterless one leaves the
            // inherited default.
            IsHideWhenDeactivate = true;
            FaceExtensionData = _extesionPropertyData;
        }


        /// <summary>
        /// This value is passed to UIAssistor when the position is worked out, so it must be set
        /// before InitDefaultFace runs to have any effect.
        /// </summary>
        private bool isIgnoreLocationOverflow = false;
        /// <summary>
        /// 获取或设置是否忽略位置溢出
        /// </summary>
        /// <value>
        ///   <c>true</c> 如果允许超出屏幕显示； 否则, <c>false</c>.
        /// </value>
        public bool IsIgnoreLocationOverflow
        {
            get { return this.isIgnoreLocationOverflow; }
            set { this.isIgnoreLocationOverflow = value; }
        }

        /// <summary>
        /// When this is null, SetExtensionProperties returns at once and the form keeps its
        /// designer size, position and colours.
        /// </summary>
        private FormFaceExtensionData faceExtensionData;
        /// <summary>
        /// 获取或设置面体扩展数据
        /// </summary>
        /// <value>The face extension data.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FormFaceExtensionData FaceExtensionData
        {
            get { return this.faceExtensionData; }
            set { this.faceExtensionData = value; }
        }


        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// 加载后触发
        /// </summary>
        /// <param name="e"></param>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // Bringing the form to the front on every activation keeps the popup above sibling
            // windows.
            this.BringToFront();
        }

        /// <summary>
        /// 初始化默认面体
        /// </summary>
        public virtual void InitDefaultFace()
        {
            // The designer docks the panel with Fill. Docking is cleared here so that the explicit
            // Top, Left, Width and Height set in SetExtensionProperties are not overridden by
            // layout.
            contentPanel.Dock = DockStyle.None;
            SetExtensionProperties();
        }

        /// <summary>
        /// 设置扩展属性
        /// </summary>
        private void SetExtensionProperties()
        {
            // With no extension data there is nothing to apply.
            if (FaceExtensionData == null) return;

            PanelEx cf = contentPanel;

            FormFaceExtensionData data = FaceExtensionData;
            Control linkControl = data.LinkControl;

            /// 设置从全局属性复制的属性
            this.Width = data.Width;
            this.Height = data.Height;
            this.BackColor = SystemColors.Control;

            // The form's own background and its TransparencyKey are the same colour, so that
            // background is drawn transparent and only the panel, with its arrow and rounded
            // border, stays visible.
            this.TransparencyKey = SystemColors.Control;
            // Only an opacity strictly between 0 and 1 is applied. A value of 0, 1 or out of range
            // leaves the current Opacity as it is, so data.Opacity of 0 never makes the form
            // invisible.
            if (data.Opacity > 0 && data.Opacity < 1)
            {
                this.Opacity = data.Opacity;
            }

            // The branches below test the alignments returned in info, not the ones requested in
            // data.
            PopupFormPositionInfo info = UIAssistor.GetPopupFormPositionInfo(linkControl,
                this,
                data.FormHorizontalAlign,
                data.FormVerticalAlign,
                this.IsIgnoreLocationOverflow);

            int x = info.Point.X;
            int y = info.Point.Y;
            // For a right-aligned form the arrow offset is measured from the left edge. For
            // example, Width 300, ArrowWidth 20 and ArrowRigthOffset -10 give an offset of 270.
            // Any other alignment uses ArrowLefOffset directly.
            if (info.HorizontalAlign == FormHorizontalAlign.Right)
            {
                x += data.OffsetRight;
                cf.ArrowOffset = this.Width - data.ArrowWidth + data.ArrowRigthOffset;
            }
            else
            {
                x += data.OffsetLeft;
                cf.ArrowOffset = data.ArrowLefOffset;
            }
            // The bottom or top offset is chosen by the same rule, from the vertical alignment in
            // info.
            if (info.VerticalAlign == FormVerticalAlign.Bottom)
            {
                y += data.OffsetBottom;
            }
            else
            {
                y += data.OffsetTop;
            }


            //// 设置从继承属性
            this.Location = new Point(x, y);

            // The panel sits at the form's origin.
            cf.Location = new Point(0, 0);

            // A Control-coloured panel would match the TransparencyKey and be drawn transparent,
            // so it is replaced with White. The White is written back into the data, so code that
            // reads FaceExtensionData.BackColor after this method also sees White.
            if (data.BackColor == SystemColors.Control)
            {
                data.BackColor = Color.White;
            }
            cf.BackColor = data.BackColor;

            /// 设计面板位置
            Rectangle rectangle = GetContentBounds(this);

            // The bounds come from GetContentBounds and span the full form size, so the panel
            // covers the whole form.
            cf.Top = rectangle.Top;
            cf.Left = rectangle.Left;
            cf.Width = rectangle.Width;
            cf.Height = rectangle.Height;


            // The border, arrow and shadow settings go to the panel, which draws them.
            cf.BorderColor = data.BorderColor;
            cf.ArrowDockStyle = data.ArrowDockStyle;
            cf.ArrowWidth = data.ArrowWidth;
            cf.ArrowHeight = data.ArrowHeight;
            cf.ShadowWidth = data.ShadowWidth;
            cf.ShadowColor = data.ShadowColor;


        }
        /// <summary>
        /// 获取内容面板边界
        /// </summary>
        /// <param name="_form">The _form.</param>
        /// <returns></returns>
        private Rectangle GetContentBounds(Form _form)
        {
            FormFaceExtensionData set = FaceExtensionData;
            // The rectangle starts at (0,0) and has the form's outer Width and Height.
            Rectangle rect = new Rectangle(0, 0, _form.Width, _form.Height);
            return rect;
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control"/> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless something assigns it, so it is disposed only when
            // present.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.contentPanel = new PanelEx();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.ArcAnchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.contentPanel.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.contentPanel.ArrowHeight = 20;
            this.contentPanel.ArrowOffset = 50;
            this.contentPanel.ArrowWidth = 20;
            this.contentPanel.BackColor = System.Drawing.Color.White;
            this.contentPanel.BorderColor = System.Drawing.Color.White;
            this.contentPanel.BottomBorderIndent = 0;
            this.contentPanel.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Radius;
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.HeaderBackColor = System.Drawing.Color.Empty;
            this.contentPanel.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.contentPanel.HeaderBottomLineOffsetY = 0;
            this.contentPanel.HeaderHeight = 0;
            this.contentPanel.HeaderWidth = 0;
            this.contentPanel.IsHideBottomBorder = false;
            this.contentPanel.IsHideLeftBorder = false;
            this.contentPanel.IsHideRightBorder = false;
            this.contentPanel.IsHideTopBorder = false;
            this.contentPanel.IsIgnoreBorder = false;
            this.contentPanel.LeftBorderIndent = 0;
            this.contentPanel.Location = new System.Drawing.Point(0, 0);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Padding = new System.Windows.Forms.Padding(20);
            this.contentPanel.Radius = 16;
            this.contentPanel.RightBorderIndent = 0;
            this.contentPanel.ShadowColor = System.Drawing.Color.Black;
            this.contentPanel.ShadowWidth = 0;
            this.contentPanel.Size = new System.Drawing.Size(700, 192);
            this.contentPanel.TabIndex = 3;
            // 
            // FlatPopupBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(700, 192);
            this.Controls.Add(this.contentPanel);
            this.Name = "FlatPopupBase";
            this.Text = "PopupFormBase";
            this.ResumeLayout(false);

        }
    }
}
