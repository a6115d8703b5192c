/*
 * Wraps a ComboBoxEx in a panel and draws a rounded border around the whole control. RefreshFace
 * runs on load and on each resize. It makes the panel slightly smaller than the combo box and
 * offsets the combo box by -1, so the panel crops the combo box's native edge. Back colour and
 * font are pushed down to the inner controls, and the enabled state swaps the back colour.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Properties;

namespace Microsoft.WinControls.Default {
    public partial class ComboBoxUC : System.Windows.Forms.UserControl {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ComboBoxUC() {
            InitializeComponent();
            // Replaces the font the designer gave the inner combo box with this control's font;
            // OnFontChanged keeps the two in step afterwards.
            this.comboBox.Font = this.Font;

            this.SetStyle(ControlStyles.ResizeRedraw
          | ControlStyles.AllPaintingInWmPaint
          | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// BorderColor and Radius are read only in OnPaint, and their setters invalidate so a
        /// change is painted at once.
        /// </summary>
        Color m_borderColor = Color.Silver;
        int m_radius = 12;
        Color m_enabledBackColor = Color.Empty;
        

        /// <summary>
        /// 边框颜色
        /// </summary>
        public Color BorderColor {
            get { return m_borderColor; }
            set { this.m_borderColor = value; this.Invalidate(); }
        }
        /// <summary>
        /// 圆头弧度
        /// </summary>
        public int Radius {
            get { return this.m_radius; }
            set { this.m_radius = value; this.Invalidate(); }
        }
        /// <summary>
        /// 箭头样式
        /// </summary>
        public ArrowStyle ArrowStyle {
            get { return comboBox.ArrowStyle; }
            set { comboBox.ArrowStyle = value; }
        }
        /// <summary>
        /// Y偏移量
        /// </summary>
        public int OffsetY { get; set; }

        private void ComboBoxUC_Load(object sender, EventArgs e) {
            this.RefreshFace();
        }
        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
            this.RefreshFace();
        }
        protected override void OnBackColorChanged(EventArgs e) {
            base.OnBackColorChanged(e);
            pnlcc.BackColor = this.BackColor;
            comboBox.BackColor = this.BackColor;
        }

        protected override void OnFontChanged(EventArgs e) {
            base.OnFontChanged(e);
            comboBox.Font = this.Font;
        }

        protected override void OnEnabledChanged(EventArgs e) {
            base.OnEnabledChanged(e);

            if (!this.Enabled) {
                // Disabling greys the back colour; enabling again restores the earlier
                // colour.
                m_enabledBackColor = this.BackColor;
                // Assigning BackColor runs OnBackColorChanged, which passes the grey down to the
                // panel and combo box. A colour set while disabled is replaced by the saved one
                // when the control is enabled again.
                this.BackColor = SystemColors.Control;
            } else if (!m_enabledBackColor.IsEmpty) {
                this.BackColor = m_enabledBackColor;
                m_enabledBackColor = Color.Empty;
            }
        }

        /// <summary>
        /// 绘制
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);

             Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);            
            BorderTool.DrawArcBorder(e.Graphics, rect, this.BorderColor, Radius, 1);
        }

        #region private function
        /// <summary>
        /// 刷新外观
        /// </summary>
        private void RefreshFace() {
            // The control never gets shorter than the combo box, so with OffsetY 0 the centring
            // below cannot go negative.
            if (this.Height < comboBox.Height) {
                this.Height = comboBox.Height;
            }

            Panel pnl = this.pnlcc;
            // OffsetY is read only here, so a new offset shows at the next resize or load.
            // Example: Height 33 with a 22 px combo box gives top 5. A Width of 318 gives a 310×20
            // panel holding a 312 px combo box at (-1,-1), so one pixel of the combo box lies
            // outside the panel on every side.
            int top = (this.Height - comboBox.Height) / 2+OffsetY;
            pnl.Top = top;
            pnl.Left = 4;
            pnl.Width = this.Width - 8;
            pnl.Height = comboBox.Height - 2;
            ComboBox cb = comboBox;
            cb.Left = -1;
            cb.Top = -1;
            cb.Width = pnl.Width + 2;
            cb.ForeColor = this.ForeColor;
        }

        #endregion


    }
}
