/*
 * A user control that places a ComboBoxEx inside the panel pnlcc and draws its own rounded border
 * around both. RefreshFace runs on Load and on every resize. It insets the panel 4 pixels on each
 * side and offsets the combo by one pixel so the panel clips the combo's own edge, leaving the
 * rounded border drawn in OnPaint visible. Back colour, font and enabled state are passed on to
 * the inner controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using Microsoft.WinControls;
 

namespace Microsoft.WinControls
{
    public partial class ComboBoxUC : UserControl
    {
        public ComboBoxUC()
        {
            InitializeComponent();
            this.comboBox.Font = this.Font;
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
        /// <summary>
        /// 边框颜色
        /// </summary>
        public Color BorderColor
        {
            get { return this.m_borderColor; }
            // Invalidate makes OnPaint redraw the border at once. OffsetY below has no such call
            // and takes effect only on the next Load or resize.
            set { this.m_borderColor = value; this.Invalidate(); }
        }
        
        /// <summary>
        /// 圆角半径
        /// </summary>
        public int Radius
        {
            get { return this.m_radius;  }
            set { this.m_radius = value; this.Invalidate(); }
        }


        /// <summary>
        /// Stored only on the inner combo. This control keeps no copy of it.
        /// </summary>
        public ArrowStyle ArrowStyle { get { return comboBox.ArrowStyle; } set { comboBox.ArrowStyle = value; } }

        public int OffsetY { get { return m_offsetY; } set { m_offsetY = value; } }
        #region ui设置
       

        private void ComboBoxUC_Load(object sender, EventArgs e)
        {
            RefreshFace();
        }
         
        #endregion

        private Color m_borderColor = Color.Silver;
        private int m_radius = 12;
        private int m_offsetY = 0;
        private Color m_enabledBackColor = Color.Empty;


        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            RefreshFace();
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            this.pnlcc.BackColor = this.BackColor;
            // The panel and the combo both follow the control's back colour. This also covers the
            // grey colour set on disabling and the restored colour on re-enabling.
            this.comboBox.BackColor = this.BackColor;
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            comboBox.Font = this.Font;
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Disabling greys the back colour; enabling again restores the earlier BackColor.
            if (!this.Enabled)
            {
                m_enabledBackColor = this.BackColor;
                this.BackColor = SystemColors.Control;
            }
            else if (!m_enabledBackColor.IsEmpty)
            {
                this.BackColor = m_enabledBackColor;
                m_enabledBackColor = Color.Empty;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            BorderTool.DrawArcBorder(e.Graphics, rect, BorderColor, Radius, 1);
        }

        private void RefreshFace()
        {
            // Grows the control to at least the combo's height. It never shrinks.
            if (this.Height < comboBox.Height)
            {
                this.Height = comboBox.Height;
            }

            Panel p = pnlcc;
            // With Height 33, combo height 22 and OffsetY 0, top is (33-22)/2 = 5.
            int top = (this.Height - comboBox.Height) / 2 + m_offsetY;//combo的顶端位置
            p.Top = top;
            p.Left = 4;
            p.Width = this.Width-8;
            // The panel is 2 pixels shorter and the combo 2 pixels wider, placed at (-1,-1). For a
            // width of 318, the panel is 310 wide and the combo 312, so exactly one pixel row or
            // column is clipped on every side of the combo.
            p.Height = comboBox.Height - 2;
            ComboBoxEx cmb = comboBox;
            cmb.Left = -1;
            cmb.Top = -1;
            cmb.Width = p.Width + 2;
            cmb.ForeColor = this.ForeColor;
        }
    }
}
