/*
 * Turns taps on the on-screen keys into keystrokes. Each key's click reads its caption and maps
 * "←" to the SendKeys backspace code. It then raises EventClick with that text, or sends it
 * through SendKeys when there is no handler or the hidden parameter read in the constructor says
 * so.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EVMETOR.Core.Class;
using EVMETOR.Core.Model;
using EVMETOR.Core.Print;
using EVMETOR.Win.Classes.Helper;
using EVMETOR.Win.Forms.Cms;
using EVMETOR.Win.Forms.Cbs;

namespace EVMETOR.Win.Controls
{
    public partial class NumAbcKeyBoard : UserControl
    {
        private Control _controlFocus;
        /// <summary>
        /// 点击键盘的时候，键盘事件由键盘发送还是由主窗体执行
        /// </summary>
        public bool _useWindowsSendKey;
        public NumAbcKeyBoard()
        {
            InitializeComponent();
            // Only the exact value "1" enables SendKeys mode; any other value leaves handlers in
            // charge.
            _useWindowsSendKey = LoggerWin.GetHideParaValue("hid_usewindowssendkey", "", "para") == "1";
        }

        /// <summary>
        /// 选择一个键盘按钮后出发事件
        /// </summary>
        public event EventClickHandler EventClick;

        protected void NumAbcKeyBoard_Click(object sender, EventArgs e)
        {
            // When a target control is set, it gets focus back first, so keys sent below land in
            // it rather than on the pressed button.
            if (_controlFocus != null)
                _controlFocus.Focus();
            ButtonForPos btn = sender as ButtonForPos;
            if (btn != null && btn.MyText.ToString() != null)
            {
                string key = btn.MyText.ToString();
                if (btn.MyText.ToString() == "←")
                    key = "{BACKSPACE}";
                if (EventClick != null && !_useWindowsSendKey)
                {
                    try
                    {
                        // The key text goes in the sender argument, not the button.
                        EventClick.Invoke(key, e);
                    }
                    catch (Exception ex)
                    {
                        LoggerWin.LogError("NumAbcKeyBoard按键发生异常：" + ex.ToString());
                        // If the handler throws, the key is still sent through SendKeys.
                        SendKeys.Send(key);
                    }
                }
                else
                {
                    LoggerWin.LogBoardInput(key); 
                    SendKeys.Send(key);
                    Application.DoEvents();
                }
            }
        }

        private void NumAbcKeyBoard__DoubleClick(object sender, EventArgs e)
        {
            LoggerWin.LogBoardInput("双击");
            // A double click is logged, then handled as one more click.
            NumAbcKeyBoard_Click( sender, e );
        }

    }
}
