using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default
{
    /// <summary>
    /// 扩展文本框：输入提示、只输入数字（范围、小数位、步长）或中文、回车跳到下一控件、
    /// Esc回到指定控件，并记下进入时的文本以判断是否修改
    /// </summary>
    public class TextBoxEx : TextBox
    {
        private const int WM_PAINT = 0x000F;

        private bool m_isShowInputPrompt = true;
        private bool m_isShowInputPromptWhenFocused = true;
        private bool m_isAutoModifyEmptyToZero = true;
        private bool m_isSelectTextWhenEnter = true;
        private bool m_isSendTabWhenEnter = true;
        private decimal m_maximum = 100;
        private decimal m_minimum = 0;
        private decimal m_increment = 1;
        private string m_enterText = "";
        private string m_previousText = "";

        #region 属性

        /// <summary>
        /// 文本为空时显示的灰色提示
        /// </summary>
        public string InputPrompt { get; set; }

        [DefaultValue(true)]
        public bool IsShowInputPrompt { get { return m_isShowInputPrompt; } set { m_isShowInputPrompt = value; Invalidate(); } }

        [DefaultValue(true)]
        public bool IsShowInputPromptWhenFocused { get { return m_isShowInputPromptWhenFocused; } set { m_isShowInputPromptWhenFocused = value; Invalidate(); } }

        /// <summary>
        /// 提示文字的纵向偏移
        /// </summary>
        public int PromptOffsetY { get; set; }

        /// <summary>
        /// 只允许输入数字
        /// </summary>
        public bool IsOnlyInputNumeric { get; set; }

        /// <summary>
        /// 只允许输入中文
        /// </summary>
        public bool IsOnlyInputChinese { get; set; }

        /// <summary>
        /// 数值为0时是否显示0（否则显示为空）
        /// </summary>
        public bool IsShowZero { get; set; }

        /// <summary>
        /// 格式化数值时去掉小数末尾的0
        /// </summary>
        public bool IsTrimTailZero { get; set; }

        /// <summary>
        /// 数字框离开时，空文本改为0
        /// </summary>
        [DefaultValue(true)]
        public bool IsAutoModifyEmptyToZero { get { return m_isAutoModifyEmptyToZero; } set { m_isAutoModifyEmptyToZero = value; } }

        [DefaultValue(true)]
        public bool IsSelectTextWhenEnter { get { return m_isSelectTextWhenEnter; } set { m_isSelectTextWhenEnter = value; } }

        /// <summary>
        /// 回车时跳到下一个控件
        /// </summary>
        [DefaultValue(true)]
        public bool IsSendTabWhenEnter { get { return m_isSendTabWhenEnter; } set { m_isSendTabWhenEnter = value; } }

        public int DecimalPlaces { get; set; }

        public decimal Maximum { get { return m_maximum; } set { m_maximum = value; } }

        public decimal Minimum { get { return m_minimum; } set { m_minimum = value; } }

        /// <summary>
        /// 数字框上下键的步长
        /// </summary>
        public decimal Increment { get { return m_increment; } set { m_increment = value; } }

        /// <summary>
        /// 进入文本框时的文本
        /// </summary>
        public string EnterText { get { return m_enterText; } set { m_enterText = value; } }

        /// <summary>
        /// 上一次确认的文本（IsModify与它比较）
        /// </summary>
        public string PreviousText { get { return m_previousText; } set { m_previousText = value; } }

        /// <summary>
        /// 文本与上一次确认的文本不同
        /// </summary>
        [Browsable(false)]
        public bool IsModify { get { return (this.Text ?? "") != (m_previousText ?? ""); } }

        /// <summary>
        /// 按Esc时得到焦点的控件
        /// </summary>
        public Control EscControl { get; set; }

        /// <summary>
        /// 包含本文本框的控件（回车跳转从它算起）
        /// </summary>
        public Control Owner { get; set; }

        /// <summary>
        /// 尾部符号（由所属控件显示）
        /// </summary>
        public string Tail { get; set; }

        #endregion

        #region 回调

        public SetVisibleHandler SetTail;
        public EventHandler AfterPaint;
        public EventHandler OnMutilLineChanged;
        public MouseEventHandler CustomMouseDown;
        public EventHandler CustomEnter;
        public EventHandler CustomLeave;
        public KeyEventHandler CustomKeyDown;
        public KeyEventHandler CustomKeyUp;
        public EventHandler CustomTextChanged;

        #endregion

        #region 方法

        public void RefreshPreviousText()
        {
            m_previousText = this.Text;
        }

        /// <summary>
        /// 设置文本，并作为已确认的文本
        /// </summary>
        public void SetText(string _text)
        {
            this.Text = _text;
            RefreshPreviousText();
        }

        /// <summary>
        /// 重绘输入提示
        /// </summary>
        public void RefreshNote()
        {
            this.Invalidate();
        }

        #endregion

        #region 事件处理

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            m_enterText = this.Text;
            m_previousText = this.Text;
            SetTail?.Invoke(false);
            if (m_isSelectTextWhenEnter)
            {
                this.SelectAll();
            }
            this.Invalidate();
            CustomEnter?.Invoke(this, e);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (IsOnlyInputNumeric)
            {
                NormalizeNumber();
            }
            base.OnLeave(e);
            SetTail?.Invoke(true);
            this.Invalidate();
            CustomLeave?.Invoke(this, e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            CustomMouseDown?.Invoke(this, e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            this.Invalidate();
            CustomTextChanged?.Invoke(this, e);
        }

        protected override void OnMultilineChanged(EventArgs e)
        {
            base.OnMultilineChanged(e);
            OnMutilLineChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Tells whether the current text came from a scanner: at least _minLength characters
        /// typed with no more than 50 ms between two of them. The tag is cleared once read.
        /// </summary>
        public bool ReadScanTag(int _minLength)
        {
            bool isScan = m_scanCount >= _minLength && m_scanCount >= this.Text.Length && this.Text.Length > 0;
            m_scanCount = 0;
            return isScan;
        }

        private int m_scanCount;
        private DateTime m_lastKeyTime = DateTime.MinValue;

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar))
            {
                DateTime now = DateTime.Now;
                m_scanCount = (now - m_lastKeyTime).TotalMilliseconds <= 50 ? m_scanCount + 1 : 1;
                m_lastKeyTime = now;
            }
            if (!char.IsControl(e.KeyChar))
            {
                if (IsOnlyInputNumeric && !IsNumericChar(e.KeyChar))
                {
                    e.Handled = true;
                }
                else if (IsOnlyInputChinese && !IsChineseChar(e.KeyChar))
                {
                    e.Handled = true;
                }
            }
            if (e.KeyChar == (char)Keys.Enter && !this.Multiline)
            {
                // 回车已在KeyDown中处理，不再响铃
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    if (m_isSendTabWhenEnter && !this.Multiline)
                    {
                        Control from = Owner ?? this;
                        if (from.Parent != null)
                        {
                            from.Parent.SelectNextControl(from, true, true, true, true);
                        }
                    }
                    break;
                case Keys.Escape:
                    if (EscControl != null)
                    {
                        EscControl.Focus();
                    }
                    break;
                case Keys.Up:
                case Keys.Down:
                    if (IsOnlyInputNumeric && !this.Multiline)
                    {
                        decimal value = ParseValue();
                        value += e.KeyCode == Keys.Up ? m_increment : -m_increment;
                        this.Text = FormatValue(Clamp(value));
                        this.SelectionStart = this.Text.Length;
                        e.Handled = true;
                    }
                    break;
            }
            CustomKeyDown?.Invoke(this, e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            CustomKeyUp?.Invoke(this, e);
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT)
            {
                DrawInputPrompt();
                AfterPaint?.Invoke(this, EventArgs.Empty);
            }
        }

        #endregion

        #region 内部

        private void DrawInputPrompt()
        {
            if (!m_isShowInputPrompt || string.IsNullOrEmpty(InputPrompt) || this.TextLength > 0)
            {
                return;
            }
            if (this.Focused && !m_isShowInputPromptWhenFocused)
            {
                return;
            }
            using (Graphics g = this.CreateGraphics())
            {
                TextRenderer.DrawText(g, InputPrompt, this.Font, new Point(1, PromptOffsetY), SystemColors.GrayText, TextFormatFlags.NoPadding);
            }
        }

        private bool IsNumericChar(char _c)
        {
            if (char.IsDigit(_c))
            {
                return true;
            }
            if (_c == '.' && DecimalPlaces > 0)
            {
                return this.Text.Replace(this.SelectedText, "").IndexOf('.') < 0;
            }
            if (_c == '-' && m_minimum < 0)
            {
                return this.SelectionStart == 0 && this.Text.Replace(this.SelectedText, "").IndexOf('-') < 0;
            }
            return false;
        }

        private static bool IsChineseChar(char _c)
        {
            return _c >= 0x4E00 && _c <= 0x9FA5;
        }

        private decimal ParseValue()
        {
            decimal value;
            return decimal.TryParse(this.Text.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        private decimal Clamp(decimal _value)
        {
            if (m_maximum > m_minimum)
            {
                if (_value > m_maximum) return m_maximum;
                if (_value < m_minimum) return m_minimum;
            }
            return _value;
        }

        private string FormatValue(decimal _value)
        {
            if (_value == 0 && !IsShowZero)
            {
                return "";
            }
            string val = Math.Round(_value, DecimalPlaces, MidpointRounding.AwayFromZero).ToString("F" + DecimalPlaces, CultureInfo.InvariantCulture);
            return IsTrimTailZero ? Microsoft.Common.NumericTool.TrimTailZero(val) : val;
        }

        /// <summary>
        /// 离开数字框时：空文本按IsAutoModifyEmptyToZero处理，数值限定在范围内并按小数位格式化
        /// </summary>
        private void NormalizeNumber()
        {
            if (string.IsNullOrEmpty(this.Text.Trim()))
            {
                if (m_isAutoModifyEmptyToZero)
                {
                    this.Text = FormatValue(Clamp(0));
                }
                return;
            }
            this.Text = FormatValue(Clamp(ParseValue()));
        }

        #endregion
    }
}
