using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.Numeric
{
    /// <summary>
    /// 数值输入框：包着一个 SysNumericUpDown（NumericBox），边框与背景由本控件画；
    /// Value 读写的就是 NumericBox 的值。键盘（KeyBoardBase）按 NumericBox 输入。
    /// ButtonStyle 不为 None 时左右两侧画“-”“+”按钮（Circle 为圆形），按下时依次通知
    /// BeforeEnter、BeforeValueChanged，按 Increment 减/加（不越过 Minimum/Maximum），再以 NumericBox
    /// 为 sender 通知 AfterValueChanged；按在按钮以外通知 ContentMouseDown。
    /// </summary>
    public class NumericUpDownUC : UserControl
    {
        private readonly SysNumericUpDown m_numericBox;
        private Color m_borderColor = Color.Silver;

        public NumericUpDownUC()
        {
            m_numericBox = new SysNumericUpDown();
            m_numericBox.Owner = this;
            m_numericBox.BorderStyle = BorderStyle.None;
            m_numericBox.Location = new Point(2, 2);
            m_numericBox.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            this.BackColor = Color.White;
            this.Padding = new Padding(2);
            this.Size = new Size(120, m_numericBox.Height + 4);
            m_numericBox.Width = this.Width - 4;
            this.Controls.Add(m_numericBox);
        }

        /// <summary>
        /// 内部的数值框
        /// </summary>
        [Browsable(false)]
        public SysNumericUpDown NumericBox
        {
            get { return m_numericBox; }
        }

        public decimal Value
        {
            get { return m_numericBox.Value; }
            set { m_numericBox.Value = value; }
        }

        public Color BorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; Invalidate(); }
        }

        private NumeriButtonStyle m_buttonStyle = NumeriButtonStyle.None;
        private Color m_buttonBackColor = Color.White;
        private int m_overButton; // -1 减，1 加，0 不在按钮上

        public EventHandler BeforeEnter;
        public EventHandler BeforeValueChanged;
        public EventHandler AfterValueChanged;
        public MouseEventHandler ContentMouseDown;

        /// <summary>
        /// 所属控件
        /// </summary>
        [Browsable(false)]
        public Control Owner { get; set; }

        /// <summary>
        /// 调用方保存的配置
        /// </summary>
        [Browsable(false)]
        public object Config { get; set; }

        /// <summary>
        /// 自动保存
        /// </summary>
        [DefaultValue(true)]
        public bool IsAutoSaveValue { get; set; } = true;

        /// <summary>
        /// 加减按钮的风格，None 不画按钮
        /// </summary>
        public NumeriButtonStyle ButtonStyle
        {
            get { return m_buttonStyle; }
            set { m_buttonStyle = value; OnResize(EventArgs.Empty); Invalidate(); }
        }

        public Color ButtonBackColor
        {
            get { return m_buttonBackColor; }
            set { m_buttonBackColor = value; Invalidate(); }
        }

        public Color ButtonBackOverColor { get; set; } = Color.Gainsboro;

        /// <summary>
        /// 为真时鼠标在按钮上不换颜色
        /// </summary>
        public bool IsIgnoreButtonOver { get; set; }

        public Color CharButtonBorderColor { get; set; } = Color.Silver;
        public Color CharButtonBorderOverColor { get; set; } = Color.Gray;
        public int CharButtonSubOffsetX { get; set; }
        public int CharButtonSubOffsetY { get; set; }
        public int CharButtonAddOffsetX { get; set; }
        public int CharButtonAddOffsetY { get; set; }

        /// <summary>
        /// “-”“+”字的像素大小
        /// </summary>
        public int CharButtonTextPixel { get; set; } = 16;

        /// <summary>
        /// 圆形按钮的半径，不大于高度的一半
        /// </summary>
        public int CharButtonRadius { get; set; } = 10;

        private int ButtonWidth
        {
            get { return m_buttonStyle == NumeriButtonStyle.None ? 0 : this.Height; }
        }

        private Rectangle SubButtonRect
        {
            get { return new Rectangle(0, 0, ButtonWidth, this.Height); }
        }

        private Rectangle AddButtonRect
        {
            get { return new Rectangle(this.Width - ButtonWidth, 0, ButtonWidth, this.Height); }
        }

        private int HitButton(Point _pt)
        {
            if (m_buttonStyle == NumeriButtonStyle.None) return 0;
            if (SubButtonRect.Contains(_pt)) return -1;
            if (AddButtonRect.Contains(_pt)) return 1;
            return 0;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            int btn = HitButton(e.Location);
            if (btn == 0)
            {
                ContentMouseDown?.Invoke(this, e);
                return;
            }
            BeforeEnter?.Invoke(this, EventArgs.Empty);
            BeforeValueChanged?.Invoke(this, EventArgs.Empty);
            if (btn < 0) m_numericBox.DownButton(); else m_numericBox.UpButton();
            AfterValueChanged?.Invoke(m_numericBox, EventArgs.Empty);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int btn = HitButton(e.Location);
            if (btn != m_overButton) { m_overButton = btn; Invalidate(); }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (m_overButton != 0) { m_overButton = 0; Invalidate(); }
        }

        private void DrawCharButton(Graphics _g, Rectangle _rect, string _char, int _offsetX, int _offsetY, bool _over)
        {
            bool over = _over && !IsIgnoreButtonOver;
            Color back = over ? ButtonBackOverColor : m_buttonBackColor;
            Color border = over ? CharButtonBorderOverColor : CharButtonBorderColor;
            Rectangle btn = _rect;
            if (m_buttonStyle == NumeriButtonStyle.Circle)
            {
                int r = Math.Max(1, Math.Min(CharButtonRadius, (Math.Min(_rect.Width, _rect.Height) - 2) / 2));
                btn = new Rectangle(_rect.Left + _rect.Width / 2 - r, _rect.Top + _rect.Height / 2 - r, r * 2, r * 2);
                _g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                using (SolidBrush br = new SolidBrush(back)) _g.FillEllipse(br, btn);
                using (Pen pen = new Pen(border)) _g.DrawEllipse(pen, btn);
            }
            else
            {
                btn.Inflate(-1, -1);
                using (SolidBrush br = new SolidBrush(back)) _g.FillRectangle(br, btn);
                using (Pen pen = new Pen(border)) _g.DrawRectangle(pen, btn.X, btn.Y, btn.Width - 1, btn.Height - 1);
            }
            btn.Offset(_offsetX, _offsetY);
            using (Font ft = new Font(this.Font.FontFamily, Math.Max(1, CharButtonTextPixel), FontStyle.Bold, GraphicsUnit.Pixel))
            using (SolidBrush br = new SolidBrush(border))
            using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                _g.DrawString(_char, ft, br, btn, sf);
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            m_numericBox.BackColor = this.BackColor;
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            m_numericBox.Font = this.Font;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (m_numericBox == null) return;
            m_numericBox.Left = ButtonWidth + 2;
            m_numericBox.Width = Math.Max(0, this.Width - 4 - ButtonWidth * 2);
            m_numericBox.Top = Math.Max(0, (this.Height - m_numericBox.Height) / 2);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            m_numericBox.Focus();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(m_borderColor))
                e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
            if (m_buttonStyle == NumeriButtonStyle.None) return;
            DrawCharButton(e.Graphics, SubButtonRect, "-", CharButtonSubOffsetX, CharButtonSubOffsetY, m_overButton < 0);
            DrawCharButton(e.Graphics, AddButtonRect, "+", CharButtonAddOffsetX, CharButtonAddOffsetY, m_overButton > 0);
        }
    }

    /// <summary>
    /// NumericUpDownUC 里的数值框：Owner 指向外层控件，Esc 把焦点交给 EscControl；
    /// CustomKeyDown/CustomValueChanged 在基类处理之后调用，IsIgnoreValueChanged 为真时不调用 CustomValueChanged。
    /// </summary>
    public class SysNumericUpDown : NumericUpDown
    {
        public KeyEventHandler CustomKeyDown;
        public EventHandler CustomValueChanged;

        [Browsable(false)]
        public Control Owner { get; set; }

        /// <summary>
        /// 按 Esc 时获得焦点的控件（如弹出的键盘）
        /// </summary>
        [Browsable(false)]
        public Control EscControl { get; set; }

        /// <summary>
        /// 为真时值的改变不通知 CustomValueChanged（程序赋值时用）
        /// </summary>
        [Browsable(false)]
        public bool IsIgnoreValueChanged { get; set; }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape && EscControl != null) EscControl.Focus();
            CustomKeyDown?.Invoke(this, e);
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            if (!IsIgnoreValueChanged) CustomValueChanged?.Invoke(this, e);
        }
    }
}
