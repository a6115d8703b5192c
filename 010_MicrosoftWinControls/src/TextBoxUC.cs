/*
 * Wraps a borderless TextBoxEx in a rounded, bordered user control. It adds a grey suffix label,
 * an optional clear button at the right edge and numeric formatting when Text is assigned. Most
 * properties forward to the inner box. ResetFace recomputes Padding from the custom padding, the
 * box height and the clear-button width; it runs on load, on resize and when padding or the clear
 * button changes. OnLoad wires the box's paint, multiline, leave and tail callbacks back to this
 * control. Leaving the box schedules a delayed keyboard close that is skipped if the box has focus
 * again.
 */
using System;
using System.Windows.Forms;
using Microsoft.Common;
using System.Drawing;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.KeyBoard;

namespace Microsoft.WinControls.Default
{
    public class TextBoxUC : UserControl
    {
        /// <summary>
        /// The inner editor is docked to fill, so the control's Padding decides where it sits.
        /// </summary>
        public TextBoxEx TextBox;

        /// <summary>
        /// Refreshed from TextBox on each Text read; the inner box holds the real text.
        /// </summary>
        private string m_text = "";

        private string m_tail = "";

        /// <summary>
        /// Corner radius in pixels for the fill and border drawn in OnPaintBackground.
        /// </summary>
        private int m_radius = 16;

        private bool m_isShowClearButton = false;

        /// <summary>
        /// Glyph size passed to IconProvider.DrawDeleteChar.
        /// </summary>
        private int m_clearButtonSize = 12;

        /// <summary>
        /// Width of the right-edge strip that is hit-tested and added to the right padding. With
        /// default padding the right padding becomes 3 + 40 + 2 = 45.
        /// </summary>
        private int m_clearButtonClickWidth = 40;

        /// <summary>
        /// X and Y offsets passed to DrawDeleteChar to shift the cross inside its strip.
        /// </summary>
        private int m_clearButtonOffsetX = -12;

        private int m_clearButtonOffsetY = -1;

        private Color m_clearButtonForeColor = Color.FromArgb(70, 70, 70);

        /// <summary>
        /// Base padding for ResetFace. The default of 2 ends up as left 2 and right 3, because of
        /// the thresholds there.
        /// </summary>
        private Padding m_customPadding = new Padding(2);

        private Label lblTail;

        /// <summary>
        /// Clear-button rectangle, recorded on each paint while the button shows and reset to null
        /// when it is hidden. Mouse move and click are tested against it.
        /// </summary>
        private HotArea m_hotArea = null;

        /// <summary>
        /// If set, a click on the clear strip calls this with null args instead of emptying Text.
        /// </summary>
        public EventHandler CustomDeleteHandler = null;

        /// <summary>
        /// Hidden by AsyncCloseKeyboard once the box has lost focus.
        /// </summary>
        private KeyBoardIcon m_keyBoardIcon = null;

        private bool isTrimTailZero = false;

        private int tailOffsetX = 0;

        private int tailOffsetY = 0;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.lblTail = new System.Windows.Forms.Label();
            this.TextBox = new TextBoxEx();
            this.SuspendLayout();
            // 
            // lblTail
            // 
            this.lblTail.AutoSize = true;
            this.lblTail.Location = new System.Drawing.Point(68, 6);
            this.lblTail.Name = "lblTail";
            this.lblTail.Size = new System.Drawing.Size(0, 12);
            this.lblTail.TabIndex = 1;
            this.lblTail.Visible = false;
            this.lblTail.VisibleChanged += new System.EventHandler(this.lblTail_VisibleChanged);
            this.lblTail.Click += new System.EventHandler(this.lblTail_Click);
            // 
            // TextBox
            // 
            this.TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TextBox.DecimalPlaces = 0;
            this.TextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TextBox.EnterText = "";
            this.TextBox.EscControl = null;
            this.TextBox.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.TextBox.InputPrompt = null;
            this.TextBox.IsAutoModifyEmptyToZero = true;
            this.TextBox.IsOnlyInputNumeric = false;
            this.TextBox.IsSelectTextWhenEnter = true;
            this.TextBox.IsSendTabWhenEnter = true;
            this.TextBox.IsShowInputPrompt = true;
            this.TextBox.IsShowInputPromptWhenFocused = true;
            this.TextBox.IsShowZero = false;
            this.TextBox.Location = new System.Drawing.Point(3, 5);
            this.TextBox.Margin = new System.Windows.Forms.Padding(0);
            this.TextBox.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.TextBox.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.TextBox.Name = "TextBox";
            this.TextBox.Owner = null;
            this.TextBox.PreviousText = "";
            this.TextBox.PromptOffsetY = 0;
            this.TextBox.Size = new System.Drawing.Size(258, 14);
            this.TextBox.TabIndex = 0;
            this.TextBox.Tail = null;
            // 
            // TextBoxUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTail);
            this.Controls.Add(this.TextBox);
            this.Name = "TextBoxUC";
            this.Padding = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.Size = new System.Drawing.Size(264, 28);
            this.Click += new System.EventHandler(this.textBox_click);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        #endregion

        public TextBoxUC()
        {
            InitializeComponent();
            // Matches the inner box to the control's colour so it blends into the rounded fill.
            TextBox.BackColor = this.BackColor;
            TextBox.PromptOffsetY = -1;
            if (IsShowClearButton) ResetFace();
        }

        #region one way 

        public KeyBoardIcon KeyBoardIcon
        {
            get { return m_keyBoardIcon; }
            set { m_keyBoardIcon = value; }
        }

        private Color m_borderColor = Color.Silver;

        public Color BorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; }
        }

        public bool IsTrimTailZero
        {
            get { return isTrimTailZero; }
            set { isTrimTailZero = value; }
        }

        public string Text
        {
            get
            {
                // Read from the inner box each time, so typed text is returned rather than the
                // last assigned value.
                m_text = TextBox.Text;
                return m_text;
            }
            set
            {
                // Numeric example: empty input with IsAutoModifyEmptyToZero becomes "0". With
                // DecimalPlaces 0 and IsShowZero false, that "0" is then blanked again, so the box
                // shows empty.
                string val = value;
                ///只允许输入数字
                if (IsOnlyInputNumeric)
                {
                    // 为空修改到0
                    if (string.IsNullOrEmpty(val) && IsAutoModifyEmptyToZero)
                    {
                        val = "0";
                    }

                    // 调整小数点
                    if (DecimalPlaces > 0)
                    {
                        val = NumericTool.Format(val, DecimalPlaces, false, false);
                        if (IsTrimTailZero) val = NumericTool.TrimTailZero(val);
                    }

                    // Only the exact string "0" is blanked, and the check runs after decimal
                    // formatting.
                    if (!IsShowZero && val == "0")
                    {
                        val = "";
                    }
                }
                m_text = val;
                TextBox.Text = val;
                // Moves the suffix, because the text width may have changed.
                SetTail(true);
            }
        }

        /// <summary>
        /// 返回数值
        /// </summary>
        public decimal Value
        {
            // Empty or whitespace text reads as 0. Other text goes through decimal.Parse, which
            // throws FormatException on non-numeric text.
            get
            {
                if (string.IsNullOrEmpty(TextBox.Text.Trim()))
                {
                    return 0;
                }
                else
                    return decimal.Parse(TextBox.Text.Trim());
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool IsModify
        {
            get
            {
                return TextBox.IsModify;
            }
        }

        public int Radius
        {
            get
            {
                return m_radius;
            }
            set
            {
                m_radius = value;
            }
        }

        public bool IsSelectTextWhenEnter
        {
            get
            {
                return TextBox.IsSelectTextWhenEnter;
            }
            set
            {
                TextBox.IsSelectTextWhenEnter = value;
            }
        }

        public HorizontalAlignment TextAlign
        {
            get
            {
                return TextBox.TextAlign;
            }
            set
            {
                TextBox.TextAlign = value;
            }
        }

        public bool ReadOnly
        {
            get
            {
                return TextBox.ReadOnly;
            }
            set
            {
                TextBox.ReadOnly = value;
            }
        }

        public Padding CustomPadding
        {
            get
            {
                return m_customPadding;
            }
            set
            {
                m_customPadding = value;
                // The value is applied and then ResetFace overwrites Padding, so the final padding
                // is the recomputed one.
                this.Padding = m_customPadding;

                ResetFace();
            }
        }

        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                // Keeps the inner box's text colour the same as the control's.
                TextBox.ForeColor = base.ForeColor = value;
            }
        }

        /// <summary>
        /// 设置只可以输入中文字符
        /// </summary>
        public bool IsInputOnlyInputChinese
        {
            get
            {
                return TextBox.IsOnlyInputChinese;
            }
            set
            {
                TextBox.IsOnlyInputChinese = value;
            }
        }

        #region 尾部符号

        public string Tail
        {
            // The getter prefers the box's Tail and falls back to m_tail only while TextBox is
            // null.
            get
            {
                if (TextBox != null)
                {
                    return TextBox.Tail;
                }
                return m_tail;

            }
            set
            {
                m_tail = value;
                if (TextBox != null)
                {
                    TextBox.Tail = value;
                }
            }
        }

        public int TailOffsetX
        {
            get { return tailOffsetX; }
            set { tailOffsetX = value; }
        }

        public int TailOffsetY
        {
            get { return tailOffsetY; }
            set { tailOffsetY = value; }
        }

        #endregion

        #region 叉点

        /// <summary>
        /// 显示清空按扭
        /// </summary>
        public bool IsShowClearButton
        {
            get
            {
                return m_isShowClearButton;
            }
            set
            {
                m_isShowClearButton = value;
                // Clearing the hot area stops the hand cursor and clear click at the old spot;
                // OnPaint rebuilds it when the button is shown again.
                if (!value) m_hotArea = null;
                ResetFace();
                this.Invalidate();
            }
        }

        public int ClearButtonSize
        {
            get
            {
                return m_clearButtonSize;
            }
            set
            {
                m_clearButtonSize = value;
            }
        }

        public int ClearButtonClickWidth
        {
            get
            {
                return m_clearButtonClickWidth;
            }
            set
            {
                m_clearButtonClickWidth = value;
            }
        }

        public int ClearButtonOffsetX
        {
            get
            {
                return m_clearButtonOffsetX;
            }
            set
            {
                m_clearButtonOffsetX = value;
            }
        }


        public int ClearButtonOffsetY
        {
            get
            {
                return m_clearButtonOffsetY;
            }
            set
            {
                m_clearButtonOffsetY = value;
            }
        }

        public Color ClearButtonForeColor
        {
            get
            {
                return m_clearButtonForeColor;
            }
            set
            {
                m_clearButtonForeColor = value;
            }
        }
        #endregion

        #region wrap 

        public bool IsOnlyInputNumeric
        {
            get
            {
                return TextBox.IsOnlyInputNumeric;
            }
            set
            {
                TextBox.IsOnlyInputNumeric = value;
            }
        }

        public bool IsShowZero
        {
            get
            {
                return TextBox.IsShowZero;
            }
            set
            {
                TextBox.IsShowZero = value;
            }
        }

        public bool IsAutoModifyEmptyToZero
        {
            get
            {
                return TextBox.IsAutoModifyEmptyToZero;
            }
            set
            {
                TextBox.IsAutoModifyEmptyToZero = value;
            }
        }
        public int DecimalPlaces
        {
            get
            {
                return TextBox.DecimalPlaces;
            }
            set
            {
                TextBox.DecimalPlaces = value;
            }
        }


        public decimal Maximum
        {
            get { return TextBox.Maximum; }
            set { TextBox.Maximum = value; }
        }

        public decimal Minimum
        {
            get { return TextBox.Minimum; }
            set { TextBox.Minimum = value; }
        }

        public decimal Increment
        {
            get { return TextBox.Increment; }
            set { TextBox.Increment = value; }
        }

        #endregion

        #endregion

        #region event handle

        private void textBox_click(object sender, EventArgs e)
        {
            TextBox.Focus();
        }

        /// <summary>
        /// Keeps the suffix hidden while the box has focus.
        /// </summary>
        private void textBox_afterPaint(object sender, EventArgs e)
        {
            if (TextBox.Focused) lblTail.Visible = false;
        }
        private void lblTail_Click(object sender, EventArgs e)
        {
            TextBox.Focus();
        }

        /// <summary>
        /// Hides the label again if it became visible while focused, then repaints at once.
        /// </summary>
        private void lblTail_VisibleChanged(object sender, EventArgs e)
        {
            if (TextBox.Focused) lblTail.Visible = false;
            this.Refresh();
        }

        private void textBox_mutilChanged(object sender, EventArgs e)
        {
            ResetFace();
        }

        private void textBox_leave(object sender, EventArgs e)
        {
            // Calls AsyncCloseKeyboard by name through UIAssistor.AsyncCall with a delay of 100.
            // AsyncCloseKeyboard checks focus again, so a quick return to the box keeps the
            // keyboard open.
            UIAssistor.AsyncCall(this, "AsyncCloseKeyboard", null, 100);
        }

        #endregion

        #region method

        public void RefreshPreviousText()
        {
            TextBox.RefreshPreviousText();
        }

        public decimal GetDecimalValue()
        {
            // Empty Text gives 0; otherwise Text is parsed without trimming.
            return string.IsNullOrEmpty(Text) ? 0 : decimal.Parse(Text);
        }

        public int GetIntValue()
        {
            // Empty Text gives 0; text such as "1.5" makes int.Parse throw.
            return string.IsNullOrEmpty(Text) ? 0 : int.Parse(Text);
        }

        public void SetText(string _text)
        {
            TextBox.SetText(_text);
        }

        public void AsyncSetFocus(bool _isSelected = false, int _timeSpan = 100)
        {
            // Focuses right away, then asks UIAssistor to focus again after _timeSpan, optionally
            // selecting the text.
            TextBox.Focus();
            UIAssistor.AsyncSetFocus(this, _isSelected, _timeSpan);
        }

        public void AsyncCallLeave(object _owner, string _method, object[] _parameters, int _timeSpan = 100)
        {
            // Packs owner, method name and arguments into one array that matches AsyncLeave's
            // three parameters.
            object[] ps = new object[]{ _owner,_method,_parameters};
            UIAssistor.AsyncCall(this, "AsyncLeave", ps, _timeSpan);
        }

        /// <summary>
        /// 重新计算样式
        /// </summary>
        public void ResetFace()
        {
            Padding p = m_customPadding;

            // Centres the box vertically and adds the custom top padding. For example, a height of
            // 28, a box of 14 and a top padding of 2 give (28 - 14) / 2 - 1 + 2 = 8, applied to
            // both top and bottom.
            int vert = (this.Bounds.Height - TextBox.Height) / 2 - 1 + p.Top;

            if (vert < 0) vert = 0;

            // A multiline box ignores the centring and always sits 4 pixels down.
            if (TextBox.Multiline) vert = 4;

            // Multiline ignores the custom sides. Otherwise a left padding of 1 or less becomes 2,
            // and a right padding of 2 or less becomes 3.
            int left = !TextBox.Multiline && p.Left > 1 ? p.Left : 2;

            int right = !TextBox.Multiline && p.Right > 2 ? p.Right : 3;

            if (IsShowClearButton)
            {
                // Reserves the clear strip plus 2 pixels, so the text never runs under the cross.
                right += ClearButtonClickWidth + 2;
            }

            this.Padding = new Padding(left, vert, right, vert);
        }

        public void HideInputCursor()
        {
            // Asks UIAssistor to call the box's HideInputCursor by name after a delay of 250.
            UIAssistor.AsyncCall(TextBox, "HideInputCursor", null, 250);
        }
        #endregion

        #region 重载

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            ResetFace();

            TextBox.RefreshNote();

            // Gives the box a back reference, and then installs the tail, paint, multiline and
            // leave callbacks that route to this control.
            TextBox.Owner = this;

            this.TextBox.SetTail = new SetVisibleHandler(SetTail);
            TextBox.AfterPaint = new EventHandler(this.textBox_afterPaint);
            TextBox.OnMutilLineChanged = new EventHandler(this.textBox_mutilChanged);
            TextBox.Leave += new EventHandler(this.textBox_leave);
            SetTail(true);

            // The IME is switched off only here, from the IsOnlyInputNumeric value at load time.
            if (IsOnlyInputNumeric) TextBox.ImeMode = ImeMode.Off;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!this.DesignMode)
            {
                // m_hotArea is null until the clear button is first painted; it is passed to
                // IsHotArea as is.
                if (RichItemTool.IsHotArea(m_hotArea, e.Location.X, e.Location.Y))
                {
                    this.Cursor = Cursors.Hand;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }

        protected override void OnMouseLeave(EventArgs eventargs)
        {
            base.OnMouseLeave(eventargs);
            if (!this.DesignMode)
            {
                this.Cursor = Cursors.Default;
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // A click in the strip calls CustomDeleteHandler, or else assigns "". In numeric mode
            // the Text setter may turn that into "0" or leave it empty.
            if (RichItemTool.IsHotArea(m_hotArea, e.X, e.Y))
            {
                if (CustomDeleteHandler != null)
                {
                    CustomDeleteHandler(this, null);
                }
                else
                {
                    this.Text = "";
                }
            }
        }

        /// <summary>
        /// 禁用设置背景色
        /// 禁用后，置文本框背景为默认颜色，若使能则设置为指定颜色
        /// </summary>
        /// <param name="e">传入的事件参数</param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            //禁用后，置文本框背景为默认颜色，若使能则设置为指定颜色
            TextBox.BackColor = this.Enabled ? this.BackColor : SystemColors.Control;
        }

        /// <summary>
        /// 重置背景色
        /// </summary>
        /// <param name="e">传入的事件参数</param>
        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            if (this.Enabled)
            {
                //设置背景色时，设置文本框背景色
                TextBox.BackColor = this.BackColor;
            }
            else
            {
                TextBox.BackColor = SystemColors.Control;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            ResetFace();

            SetTail(true);
            this.Refresh();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            // Paints the parent's colour first so the corners outside the rounded path match the
            // background; a Parent must be set.
            using (SolidBrush parentBrush = new SolidBrush(this.Parent.BackColor))
            {
                e.Graphics.FillRectangle(parentBrush, e.ClipRectangle);
            }

            ///灰化
            Color c2 = this.Enabled ? this.BackColor : SystemColors.Control;

            // Fills the rounded path with BackColor, or the system control colour when disabled,
            // then draws a one-pixel BorderColor arc border.
            using (System.Drawing.Drawing2D.GraphicsPath p = BorderTool.GetArcBorderPath(this.ClientRectangle, Radius))
            using (SolidBrush fillBrush = new SolidBrush(c2))
            {
                e.Graphics.FillPath(fillBrush, p);
            }
            BorderTool.DrawArcBorder(e.Graphics, this.ClientRectangle, this.BorderColor, Radius, 1);
        }

        /// <summary>
        /// 清除键
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = e.ClipRectangle;
            base.OnPaint(e);
            if (IsShowClearButton)
            {
                // The strip is ClearButtonClickWidth wide and spans the full height at the right
                // edge; a width of 264 with 40 gives x from 224.
                Rectangle dr = new Rectangle(this.Bounds.Width - ClearButtonClickWidth, 0, ClearButtonClickWidth, this.Bounds.Height);

                int size = m_clearButtonSize;

                Color c = this.Enabled ? m_clearButtonForeColor : Color.Silver;

                IconProvider.DrawDeleteChar(g, dr, size, c, 2, ClearButtonOffsetX, ClearButtonOffsetY);

                // Recorded after drawing so mouse hit tests match the painted strip.
                m_hotArea = new HotArea() { Bounds = dr };
            }
            if (TextBox.Focused) lblTail.Visible = false;
        }

        #endregion

        #region private methord

        /// <summary>
        /// 设置后缀位置
        /// </summary>
        /// <param name="_isVisble"></param>
        private void SetTail(bool _isVisble)
        {
            // With no suffix, the label's position and visibility are left unchanged.
            if (string.IsNullOrEmpty(Tail)) { }
            else
            {
                SizeF size;
                using (Graphics mg = this.CreateGraphics())
                {
                    // Measures the full Text in the control font so the suffix can sit just after
                    // it.
                    size = mg.MeasureString(Text, this.Font);
                }

                //尾部
                float x = this.Padding.Left + size.Width - 6;
                int y = this.Padding.Top;
               
                    lblTail.ForeColor = Color.Silver;
               
                    // x is left padding + text width - 6. For example, padding 2 and text 30 wide
                    // give 26, and TailOffsetX is added to that.
                    lblTail.Left = (int)x + TailOffsetX;
                    lblTail.Top = y + TailOffsetY;
               

                lblTail.Text = Tail;
                // The suffix shows only when requested and Text is not empty, so an empty box
                // shows no suffix.
                lblTail.Visible = _isVisble && !string.IsNullOrEmpty(Text);
            }
        }

        private void AsyncLeave(object _owner,string _method,object[] _parameters)
        {
            // Skips the call if focus went back to the box during the delay; otherwise it invokes
            // _method on _owner through Assemble.Call.
            if (TextBox.Focused) return;
            Microsoft.Common.Assemble.Call(_owner, _method,_parameters);
        }

        private void AsyncCloseKeyboard()
        {
            // Same focus check as AsyncLeave, and then the keyboard is hidden only if a
            // KeyBoardIcon was assigned.
            if (TextBox.Focused) return;
            if (KeyBoardIcon != null)
            {
                KeyBoardIcon.HideKeyBoard();
            }
        }

        #endregion

    }
}
