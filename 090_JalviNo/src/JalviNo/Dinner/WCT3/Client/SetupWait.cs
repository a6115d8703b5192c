using System.Drawing;
using System.Windows.Forms;

namespace JalviNo.Dinner.WCT3.Client
{
    /// <summary>
    /// 等待安装程序设置账号: shown while a helper started from setup polls for its account; the
    /// caller writes its progress into it.
    /// </summary>
    public class SetupWait : Form
    {
        private readonly Label labNotify;

        public SetupWait()
        {
            Text = "微餐厅3.0助手";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ClientSize = new Size(320, 80);
            StartPosition = FormStartPosition.CenterScreen;
            labNotify = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            Controls.Add(labNotify);
            Show();
        }

        public void SetNotifyText(string text)
        {
            labNotify.Text = text;
            Application.DoEvents();
        }
    }
}
