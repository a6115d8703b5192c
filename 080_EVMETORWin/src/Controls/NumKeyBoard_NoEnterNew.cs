/*
 * A numeric on-screen keypad with digits 0–9 and a backspace key; the designer partial lays them
 * out as a 3-column, 4-row grid. Every button's Click and DoubleClick go to one handler. That
 * handler first moves focus to AcceptControl, then does one of three things: raises SpecialKeyDown
 * for buttons whose name contains "special", raises EventClick, or types the button's Tag into the
 * focused control with SendKeys. ForeFont, if set, replaces all button fonts at load.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace EVMETOR.Win.Controls
{
    /// <summary>
    /// 数字键盘，无回车
    /// </summary>
    public partial class NumKeyBoard_NoEnterNew : UserControl
    {
        #region 事件

        /// <summary>
        /// Raised with the button's Name, matched case-insensitively on "special", instead of
        /// sending keystrokes.
        /// </summary>
        public event SpecialKeyDownEvent SpecialKeyDown;

        /// <summary>
        /// 键盘输入：用户点击直接发送该值到AcceptControl接收
        /// </summary>
        public event EventClickHandler EventClick;

        #endregion

        #region 属性

        /// <summary>
        /// 用户指定键盘上按键输入接收控件
        /// </summary>
        public Control AcceptControl { get; set; }

        /// <summary>
        /// 输入点
        /// </summary>
        public string PointText { get; set; }

        /// <summary>
        /// 按键字体
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Font), "")]
        public Font ForeFont { get; set; }

        /// <summary>
        /// Event when a button is clicked.
        /// </summary>
        public event KeyEventHandler OnButtonClick;

        /// <summary>
        /// 使用按键事件替换按钮点击事件,默认True,通过注册键盘的KeyDown事件来接收此控件的按钮点击,否则通过OnButtonClick接收
        /// </summary>
        [Category("EVMETOR")]
        [DefaultValue(true)]
        [Description("使用按键事件替换按钮点击事件,默认True,通过注册键盘的KeyDown事件来接收此控件的按钮点击,否则通过OnButtonClick接收")]
        public bool UseKeyEventReplaceButtonClick { get; set; }

        #endregion

        public NumKeyBoard_NoEnterNew()
        {
            InitializeComponent();

            // Set here because the DefaultValue attribute only guides designer serialization and
            // does not initialise the property.
            this.UseKeyEventReplaceButtonClick = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            // With no ForeFont the designer fonts stay, 20pt for digits and 16pt for backspace.
            if (ForeFont != null)
            {
                btn0.MyFont = ForeFont;
                btn1.MyFont = ForeFont;
                btn2.MyFont = ForeFont;
                btn3.MyFont = ForeFont;
                btn4.MyFont = ForeFont;
                btn5.MyFont = ForeFont;
                btn6.MyFont = ForeFont;
                btn7.MyFont = ForeFont;
                btn8.MyFont = ForeFont;
                btn9.MyFont = ForeFont;
                btnBack.MyFont = ForeFont;

                // Fonts above 30pt widen the backspace icon from the designer's 40 to 60.
                if (ForeFont.Size > 30)
                    btnBack.ImageWidth = 60;
            }
            base.OnLoad(e);
        }

        private void NumKeyBoard_Click(object sender, EventArgs e)
        {
            if (this.AcceptControl != null)
            {
                // SendKeys types into whichever control has focus, so focus must move before any
                // keystrokes are sent.
                this.AcceptControl.Focus();
            }
            var btn = sender as ButtonForPos;

            // Tags are "0"–"9" or "{BACKSPACE}", which SendKeys reads as the Backspace key.
            if (btn != null && btn.Tag != null)
            {
                if (btn.Name.ToLower().Contains("special"))
                {   // 特殊按键
                    if (SpecialKeyDown != null) SpecialKeyDown(btn.Name);
                }
                else
                {   // 字符：数字键盘
                    if (EventClick != null)
                    {
                        try
                        {
                            // If a subscriber throws, the error is logged and the Tag is typed
                            // instead; the return skips DoEvents.
                            EventClick(sender, e);
                        }
                        catch (Exception ex)
                        {
                            LoggerWin.LogError($"NumKeyBoard按键发生异常：{ex}");
                            SendKeys.Send(btn.Tag.ToString());
                        }
                        return;
                    }
                    else
                    {
                        SendKeys.Send(btn.Tag.ToString());
                    }
                }

                // Pumps queued messages so the sent keystrokes are handled before the click
                // returns.
                Application.DoEvents();
            }
        }

        private void DoubleClick(object sender, EventArgs e)
        {
            // A fast second tap arrives as DoubleClick rather than Click, so forwarding it keeps
            // that key press from being lost.
            this.NumKeyBoard_Click(sender, e);
        }
    }
}
