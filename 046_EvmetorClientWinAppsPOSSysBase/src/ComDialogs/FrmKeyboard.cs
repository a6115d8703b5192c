using System.Windows.Forms;
using Microsoft.WinControls.Default.KeyBoard;

namespace Evmetor.Client.WinApps.POS.SysBase.ComDialogs
{
    /// <summary>
    /// 屏幕键盘窗体：承载一个全键盘，不取得焦点；HideKeyboard 隐藏所有打开的屏幕键盘
    /// </summary>
    public class FrmKeyboard : Form
    {
        /// <summary>键盘控件</summary>
        public KeyBoardDefault Keyboard { get; } = new KeyBoardDefault();

        public FrmKeyboard()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.Manual;
            Keyboard.Dock = DockStyle.Fill;
            this.Controls.Add(Keyboard);
        }

        protected override bool ShowWithoutActivation { get { return true; } }

        /// <summary>隐藏打开的屏幕键盘</summary>
        public static void HideKeyboard()
        {
            foreach (Form _form in Application.OpenForms)
            {
                if (_form is FrmKeyboard && _form.Visible)
                {
                    _form.Hide();
                    return;
                }
            }
        }
    }
}
