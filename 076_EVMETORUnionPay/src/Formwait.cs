using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 等待终端应答时显示的提示窗（接口086）
    /// </summary>
    public class Formwait : Form
    {
        public Formwait()
        {
            Text = "银联接口";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            TopMost = true;
            ClientSize = new Size(300, 80);
            Controls.Add(new Label { Text = "正在交易，请稍候...", Location = new Point(20, 30), AutoSize = true });
        }
    }
}
