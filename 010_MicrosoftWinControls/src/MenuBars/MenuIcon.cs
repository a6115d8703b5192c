/*
 * A navigation button that shows an image in a panel above a text label and gives hover feedback
 * by moving both by one pixel. The panel, the label and the control itself share the same enter
 * and leave handlers, which set m_isIn and then lay everything out again through RefreshFace.
 * Leaving goes through UIAssistor.AsyncCall with CallLeave and 200, and CallLeave restores the
 * layout only if no enter has set m_isIn back to true in the meantime, so crossing from the panel
 * to the label keeps the hover layout. Clicks on the panel or the label raise CustomClick.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Base;

namespace Microsoft.WinControls.Default.MenuBars {
    
    /// <summary>
    /// 用于构成CarMenuBar的导航按钮
    /// </summary>
    public class MenuIcon : UserControl {
        SysLabel lblText;
        Panel imgcc;
        #region 设置值变量
        string m_caption;
        int m_textTopOffset = 3;
        int m_imageTopOffset = 3;
        int m_imageWidth = 30;
        int m_imageHeight = 30;
        Image m_icon = null;
        bool m_isIn = false;//标记鼠标是否在菜单上
        /// <summary>
        /// This holds only the property's value; InitializeComponent gives the label SystemDefault,
        /// so the two differ until TextRenderingHint is set.
        /// </summary>
        System.Drawing.Text.TextRenderingHint m_textRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
        #endregion
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 用于构成CarMenuBar的导航按钮
        /// </summary>
        public MenuIcon() {
            InitializeComponent();
            // This replaces the Zoom layout set in InitializeComponent, so the icon is drawn
            // centred at its own size instead of scaled to the panel.
            imgcc.BackgroundImageLayout = ImageLayout.Center;
            // The first layout pass replaces the designer positions of the panel and the label.
            RefreshFace();
        }
        #region 自定义属性

        /// <summary>
        /// 图标下的标签名称。
        /// </summary>
        public string Caption {
            get {
                return m_caption;
            }
            set {
                // m_caption starts as null, so until this is set the getter returns null while the
                // label still shows its designer text.
                m_caption = value;
                if (lblText != null) {
                    lblText.Text = value;
                    if (lblText != null) RefreshFace();
                }

            }
        }
        /// <summary>
        /// 内置标签的文本绘制时候所采用的TextRenderingHint
        /// </summary>
        public System.Drawing.Text.TextRenderingHint TextRenderingHint {
            get {
                return m_textRenderingHint;
            }
            set {
                m_textRenderingHint = value;
                lblText.TextRenderingHint = value;
            }
        }

        /// <summary>
        /// 图片上边沿与控件上边沿之间的距离
        /// </summary>
        public int ImageTopOffset {
            get {
                return m_imageTopOffset;
            }
            set {
                m_imageTopOffset = value;
                if (lblText != null) RefreshFace();
            }
        }
        /// <summary>
        /// 图片的宽度
        /// </summary>
        public int ImageWidth {
            get {
                return m_imageWidth;
            }
            set {
                // Sizes below 12 are raised to 12, so 8 becomes 12.
                if (value < 12) value = 12;
                m_imageWidth = value;
                if (lblText != null) RefreshFace();
            }
        }
        /// <summary>
        ///图片的高度
        /// </summary>
        public int ImageHeight {
            get {
                return m_imageHeight;
            }
            set {
                if (value < 12) value = 12;
                m_imageHeight = value;
                if (lblText != null) RefreshFace();
            }
        }
        /// <summary>
        /// 图片的底部边沿与内置文本标签的相切边沿之间的距离
        /// </summary>
        public int TextTopOffset {
            get {
                return m_textTopOffset;
            }
            set {
                m_textTopOffset = value;
                if (lblText != null) RefreshFace();
            }
        }
        /// <summary>
        /// 图片
        /// </summary>
        public Image Icon {
            get {
                return m_icon;
            }
            set {
                m_icon = value;
                if (imgcc != null) {
                    // The panel draws the icon as its background image.
                    imgcc.BackgroundImage = value;
                }
            }
        }

        #endregion
        #region 自定义事件
        /// <summary>
        /// 点击事件
        /// </summary>
        public event EventHandler CustomClick;
        #endregion
        #region 控件方法
        /// <summary>
        /// 控件加载
        /// </summary>
        void MenuIcon_Load(object sender, EventArgs e) {
            RefreshFace();
        }

        /// <summary>
        /// 鼠标指针进入。
        /// </summary>
        void ctl_mouseEnter(object sender, EventArgs e) {
            m_isIn = true;
            RefreshFace();
        }

        /// <summary>
        /// 鼠标指针移出。
        /// </summary>
        void ctl_mouseLeave(object sender, EventArgs e) {
            m_isIn = false;
            // m_isIn is cleared at once, but the layout is restored only in CallLeave, which
            // UIAssistor.AsyncCall receives by name along with 200.
            UIAssistor.AsyncCall(this, "CallLeave", new object[] { }, 200);
        }
        /// <summary>
        /// 点击事件。
        /// </summary>
        void ctl_Click(object sender, EventArgs e) {
            // Only the Click events of the panel and the label are wired to this handler, so
            // clicking the control's own uncovered area does not raise CustomClick.
            if (CustomClick != null) {
                CustomClick(this, e);
            }
        }

        /// <summary>
        /// 控件大小发生变化。
        /// </summary>
        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
            // This re-centres the image for the new width.
            RefreshFace();
        }
        /// <summary>
        /// 控件的字体发生变化。
        /// </summary>
        protected override void OnFontChanged(EventArgs e) {
            base.OnFontChanged(e);
            lblText.Font = this.Font;
            RefreshFace();
        }



        #endregion
        #region 类内方法
        /// <summary>
        /// 延时执行，检查是否鼠标已经移动到其他控件上，如果是，则不做任何处理，否则回复默认状态。
        /// </summary>
        private void CallLeave() {
            // If an enter on any part has set m_isIn back to true in the meantime, the hover
            // layout is kept.
            if (!m_isIn) {
                RefreshFace();
            }
        }
        /// <summary>
        /// 根据属性值刷新控件外貌。
        /// </summary>
        private void RefreshFace() {
            imgcc.Width = m_imageWidth;
            imgcc.Height = m_imageHeight;
            imgcc.Top = m_isIn ? m_imageTopOffset + 1 : m_imageTopOffset;
            // For example, Width 99 and ImageWidth 30 give Left 34, or 35 while hovered; with the
            // default offset, Top is 3, or 4 while hovered.
            imgcc.Left = (this.Width - m_imageWidth) / 2 + (m_isIn ? 1 : 0);
            // The label sits TextTopOffset below the image, so with the defaults its top is 3 + 30
            // + 3 = 36.
            lblText.Top = imgcc.Top + imgcc.Height + TextTopOffset;
            lblText.Left = m_isIn ? 3 : 2;
            // This leaves a 2 pixel margin on each side when the control is not hovered.
            lblText.Width = this.Width - 4;
        }
        #endregion

        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// RefreshFace in the constructor replaces the designer positions and sizes set here, and
        /// the constructor replaces the Zoom image layout with Center.
        /// </summary>
        private void InitializeComponent() {
            this.imgcc = new System.Windows.Forms.Panel();
            this.lblText = new Base.SysLabel();
            this.SuspendLayout();
            // 
            // imgcc
            // 
            this.imgcc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.imgcc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgcc.Location = new System.Drawing.Point(22, 0);
            this.imgcc.Name = "imgcc";
            this.imgcc.Size = new System.Drawing.Size(61, 46);
            this.imgcc.TabIndex = 2;
            this.imgcc.Click += new System.EventHandler(this.ctl_Click);
            this.imgcc.MouseEnter += new System.EventHandler(this.ctl_mouseEnter);
            this.imgcc.MouseLeave += new System.EventHandler(this.ctl_mouseLeave);
            // 
            // lblText
            // 
            this.lblText.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblText.ForeColor = System.Drawing.Color.Black;
            this.lblText.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblText.Location = new System.Drawing.Point(0, 46);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(99, 16);
            this.lblText.TabIndex = 0;
            this.lblText.Text = "function";
            this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblText.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblText.Click += new System.EventHandler(this.ctl_Click);
            this.lblText.MouseEnter += new System.EventHandler(this.ctl_mouseEnter);
            this.lblText.MouseLeave += new System.EventHandler(this.ctl_mouseLeave);
            // 
            // MenuIcon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.imgcc);
            this.Controls.Add(this.lblText);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DoubleBuffered = true;
            this.Name = "MenuIcon";
            this.Size = new System.Drawing.Size(99, 62);
            this.Load += new System.EventHandler(this.MenuIcon_Load);
            this.MouseEnter += new System.EventHandler(this.ctl_mouseEnter);
            this.MouseLeave += new System.EventHandler(this.ctl_mouseLeave);
            this.ResumeLayout(false);
        }
    }
}
