/*
 * Shows a borderless, centered dialog whose client area is filled by a rounded content panel with
 * a close label in its top-right corner. The form is dragged by the mouse over the panel:
 * mouse-down stores the press point in m_initPoint, each move shifts the form by the offset from
 * it, and mouse-up clears it. RefreshFace pins the close label 10 pixels from the top and right
 * edges and applies IsShowCloseButton. It runs on construction, load, resize and whenever the
 * label itself moves. Clicking the label, or pressing Escape while it is shown, sets DialogResult
 * to Cancel.
 */
using Microsoft.WinControls.Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Default;

namespace Microsoft.WinControls.Base
{
    /// <summary>
    /// 平面遮罩窗体基类
    /// </summary>
    public class FlatMaskBase : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label btnClose;
        /// <summary>
        /// 内容面板
        /// </summary>
        public PanelEx contentPanel;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 初始化组件

        /// <summary>
        /// Both layouts stay suspended while the child properties are set and resume at the end;
        /// the form's 1-pixel padding insets the docked panel, leaving a thin frame of the form's
        /// white back color around the rounded panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.contentPanel = new PanelEx();
            this.btnClose = new Label();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.contentPanel.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.contentPanel.ArrowHeight = 0;
            this.contentPanel.ArrowOffset = 50;
            this.contentPanel.ArrowWidth = 0;
            this.contentPanel.BackColor = System.Drawing.Color.White;
            this.contentPanel.BorderColor = System.Drawing.Color.White;
            this.contentPanel.BottomBorderIndent = 0;
            this.contentPanel.Controls.Add(this.btnClose);
            this.contentPanel.CustomBoderStyle = CustomBorderStyle.Radius;
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.HeaderBackColor = System.Drawing.Color.Empty;
            this.contentPanel.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.contentPanel.HeaderHeight = 0;
            this.contentPanel.HeaderWidth = 0;
            this.contentPanel.IsIgnoreBorder = false;
            this.contentPanel.LeftBorderIndent = 0;
            this.contentPanel.Location = new System.Drawing.Point(1, 1);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Padding = new System.Windows.Forms.Padding(1);
            this.contentPanel.Radius = 16;
            this.contentPanel.RightBorderIndent = 0;
            this.contentPanel.ShadowColor = System.Drawing.Color.Empty;
            this.contentPanel.ShadowWidth = 0;
            this.contentPanel.Size = new System.Drawing.Size(770, 532);
            this.contentPanel.TabIndex = 1;
            this.contentPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.contentPanel_MouseDown);
            this.contentPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.contentPanel_MouseMove);
            this.contentPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.contentPanel_MouseUp);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Image = global::Microsoft.WinControls.Properties.Resources.btnClose2;
            this.btnClose.Location = new System.Drawing.Point(725, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(40, 38);
            this.btnClose.TabIndex = 1;
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.LocationChanged += new System.EventHandler(this.btnClose_locationChanged);
            this.btnClose.Click += new System.EventHandler(this.btnClose_click);
            // 
            // FlatMaskBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(772, 534);
            this.Controls.Add(this.contentPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FlatMaskBase";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FlatDialogBase";
            this.Load += new System.EventHandler(this.frm_load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frm_keyUp);
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


        #region 构造函数
        /// <summary>
        /// 遮罩窗体构造函数
        /// </summary>
        public FlatMaskBase()
        {

            // Must run first, since every later step touches contentPanel or btnClose, which it
            // creates.
            InitializeComponent();
            // Repaints on resize and double-buffers all painting in WM_PAINT, so the borderless
            // form redraws fully without flicker when resized.
            this.SetStyle(
                ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer,
                true);
            //
            this.FormBorderStyle = FormBorderStyle.None;
            // Overrides the false set in InitializeComponent, so this value is the one that takes
            // effect.
            contentPanel.IsIgnoreBorder = true;
            //
            RefreshFace();
        }


        #endregion

        #region 属性


        Form m_topForm;
        /// <summary>
        /// 关联的父窗体
        /// </summary>
        [Browsable(false)]
        public Form TopForm
        {
            get { return m_topForm; }
            set { m_topForm = value; }
        }


        Form m_maskForm;
    

        /// <summary>
        /// 关联的遮罩窗体
        /// </summary>
        [Browsable(false)]
        public Form MaskForm
        {
            get { return m_maskForm; }
            set { m_maskForm = value; }
        }


        bool m_isHideWhenDeactivate = false;

        /// <summary>
        /// 获取或设置当窗体失去焦点时是否隐藏。
        /// </summary>
        public bool IsHideWhenDeactivate
        {
            get { return m_isHideWhenDeactivate; }
            set { m_isHideWhenDeactivate = value; }
        }
        


        private Color m_workAreaColor;

        /// <summary>
        /// 获取或设置当前弹出窗体的背景色
        /// </summary>
        public Color WorkAreaColor
        {
            get { return m_workAreaColor; }
            set { m_workAreaColor = value; }
        }


        private bool m_isShowCloseButton = false;

        /// <summary>
        /// 获取或设置当前弹出窗体是否显示关闭按钮
        /// </summary>
        public bool IsShowCloseButton
        {
            get { return m_isShowCloseButton; }
            set
            {
                // Shows or hides the label at once, without waiting for the next RefreshFace.
                btnClose.Visible = value;
                m_isShowCloseButton = value;

            }
        }


        private PanelDockStyle m_popupDockStyle = PanelDockStyle.Center;

        /// <summary>
        /// 获取或设置主界面上的停靠样式
        /// </summary>
        public PanelDockStyle PopupDockStyle
        {
            get { return m_popupDockStyle; }
            set { m_popupDockStyle = value; }
        }

        #endregion


        #region 界面事件


        private void frm_load(object sender, EventArgs e)
        {

            // Load runs after construction, so a WorkAreaColor the caller assigns before showing
            // the form is what gets copied onto the panel here.
            InitDefaultFace();
            // Processes pending window messages before the close label is repositioned.
            Application.DoEvents();
            RefreshFace();
        }

        private void frm_keyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    {
                        // Escape closes only when the close button is visible. KeyPreview lets the
                        // form see the key even when a child control has focus, and setting
                        // DialogResult on a modal form closes it.
                        if (this.IsShowCloseButton)
                        {
                            this.DialogResult = DialogResult.Cancel;
                        }
                        break;
                    }
            }
        }

        private void btnClose_click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 关闭按钮位置发生时修改界面样式。处理关闭按钮随窗口自动伸缩。
        /// </summary>
        void btnClose_locationChanged(object sender, EventArgs e)
        {
            // The label is anchored Top|Right, so a resize moves it and raises this event;
            // RefreshFace then puts it back at its fixed offset. Setting the same position again
            // raises no further LocationChanged, so the handler does not loop.
            RefreshFace();
        }


        /// <summary>
        /// Press point in panel coordinates; Point.Empty means no drag is in progress.
        /// </summary>
        Point m_initPoint = new Point();
         


        private void contentPanel_MouseDown(object sender, MouseEventArgs e)
        {
            m_initPoint = new Point(e.X, e.Y);
        }

        private void contentPanel_MouseUp(object sender, MouseEventArgs e)
        {
            m_initPoint = Point.Empty;
        }

        private void contentPanel_MouseMove(object sender, MouseEventArgs e)
        {

            if (m_initPoint != Point.Empty)
            {
                // The panel moves with the form, so after each shift the press point is back under
                // the cursor and the next delta is again measured from it. Example: pressed at
                // (100,50), mouse now at (110,45) gives dx 10 and dy -5, moving the form 10 right
                // and 5 up.
                int dx = e.X - m_initPoint.X;
                int dy = e.Y - m_initPoint.Y;
                this.Top += dy;
                this.Left += dx;
            }

        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 初始化外观样式
        /// </summary>
        public virtual void InitDefaultFace()
        {
            // The same color is used for fill and border so the panel's border blends into its
            // background.
            contentPanel.BackColor = this.WorkAreaColor;
            contentPanel.BorderColor = this.WorkAreaColor;
        }


        /// <summary>
        /// 重写事件：窗体大小改变时重新刷新
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            // Recomputes the close label position from the new Width after the base handlers have
            // run.
            base.OnSizeChanged(e);
            RefreshFace();
        }


        /// <summary>
        /// 重写事件：窗体失去焦点
        /// </summary>
        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
        }


        /// <summary>
        /// 刷新界面
        /// </summary>
        public void RefreshFace()
        {
            btnClose.Top = 10;
            // Example: with Width 772 and a 40-pixel-wide label, Left becomes 772 - 40 - 10 = 722.
            btnClose.Left = this.Width - btnClose.Width - 10;
            // Reapplies visibility, so the constructor's call hides the label by default because
            // IsShowCloseButton starts false.
            btnClose.Visible = this.IsShowCloseButton;

        }

        #endregion


    }
}
