/*
 * Shows modal WinForms message boxes and fills in a default title when none is given; only the
 * information box is routed through an open form's thread.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace EVMETOR.CheckAccount.Common
{
    public class MsgInfo
    {
        /// <summary>
        /// 弹出对话
        /// </summary>
        /// <param name="msg"></param>
        public static void Information(string msg, string title = "")
        {
            // Picks the last open, undisposed form whose caption lacks the excluded text.
            var form = Application.OpenForms.OfType<Form>().ToList().FindAll(x => !x.IsDisposed && !x.Text.Contains("微餐厅3")).LastOrDefault();
            if (form != null)
            {
            
                // Invoke runs the box on the thread owning that form and blocks until it closes,
                // so worker threads can call this.
                form.Invoke(new Action(() =>
                {
                    if (string.IsNullOrEmpty(title))
                    {
                        title = "消息";
                    }
                                MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }));
            }
            else
            {
                // With no suitable form, the box shows on the calling thread.
                if (string.IsNullOrEmpty(title))
                {
                    title = "消息";
                }
                MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// 选择是否
        /// </summary>
        /// <param name="msg"></param>
        public static bool Confirm(string msg,string title="")
        {
            if (string.IsNullOrEmpty(title))
            {
                title = "提示";
            }
            return MessageBox.Show(msg, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        //ShowYesNoCancel
        public static DialogResult ShowYesNoCancel(string msg,string title = ""){
		 if (string.IsNullOrEmpty(title))
            {
                title = "提示";
            }
		 // Returns the raw result so callers can tell Cancel from No.
		 return MessageBox.Show(msg, title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
		}
    }
}
