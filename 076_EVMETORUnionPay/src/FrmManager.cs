using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 交易等待窗：终端交易期间显示，交易结束（Config.IsCancelPay 置为 true）时自行关闭；
    /// 操作员按 ESC 取消时置 Config.IsCancelPay 与 Config.CancelPay
    /// </summary>
    public class FrmManager : Form
    {
        private readonly Label lblMsg = new Label();
        private readonly Timer timer1 = new Timer();

        public FrmManager()
        {
            this.Text = "银联交易";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.KeyPreview = true;
            this.TopMost = Config.topmost;
            this.ClientSize = new Size(360, 110);
            lblMsg.Text = "正在交易，请在终端上操作...";
            lblMsg.Location = new Point(20, 25);
            lblMsg.AutoSize = true;
            Label lblEsc = new Label { Text = "ESC 取消交易", Location = new Point(20, 70), AutoSize = true, ForeColor = Color.Gray };
            this.Controls.Add(lblMsg);
            this.Controls.Add(lblEsc);
            timer1.Interval = 200;
            timer1.Tick += (s, e) =>
            {
                if (Config.IsCancelPay)
                {
                    timer1.Enabled = false;
                    this.Close();
                }
            };
            this.Load += (s, e) => timer1.Enabled = true;
            this.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Escape)
                {
                    lblMsg.Text = "正在尝试取消交易，请稍等...";
                    Config.IsCancelPay = true;
                    Config.CancelPay = true;
                }
            };
            this.FormClosed += (s, e) => timer1.Dispose();
        }
    }
}
