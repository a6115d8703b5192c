using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.Numeric
{
    /// <summary>
    /// 数值输入框：包着一个 SysNumericUpDown（NumericBox），边框与背景由本控件画；
    /// Value 读写的就是 NumericBox 的值。键盘（KeyBoardBase）按 NumericBox 输入。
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
            m_numericBox.Width = Math.Max(0, this.Width - 4);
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
