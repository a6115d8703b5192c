using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Client.Modules
{
    /// <summary>
    /// 登录界面的“设置”：验过操作员（其功能权限已读入 GOper.FuncGrantData）后列出各设置界面，
    /// 按类名打开（同 FrmMenu 打开模块的方式）；各界面自己检查权限（4102 前台、4103 打印、4104 设备、B101 系统）
    /// </summary>
    public class FrmSettings : Form
    {
        private static readonly string[,] Screens =
        {
            { "设备设置", "FrmMivotorSettingForDevice" },
            { "前台设置", "FrmMivotorSettingForPOS" },
            { "打印设置", "FrmMivotorSettingForPrint" },
            { "系统设置", "FrmSystemSetting" },
        };

        public FrmSettings()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            for (int i = 0; i < Screens.GetLength(0); i++)
            {
                Button btn = new Button();
                btn.Name = "btn" + Screens[i, 1];
                btn.Text = Screens[i, 0];
                btn.Tag = Screens[i, 1];
                btn.Size = new Size(200, 40);
                btn.Location = new Point(30, 20 + i * 50);
                btn.Click += new EventHandler(this.btnScreen_Click);
                this.Controls.Add(btn);
            }
            Button btnExit = new Button();
            btnExit.Name = "btnExit";
            btnExit.Text = "退出";
            btnExit.Size = new Size(200, 40);
            btnExit.Location = new Point(30, 20 + Screens.GetLength(0) * 50);
            btnExit.DialogResult = DialogResult.Cancel;
            this.Controls.Add(btnExit);
            this.CancelButton = btnExit;
            this.ClientSize = new Size(260, 40 + (Screens.GetLength(0) + 1) * 50);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "FrmSettings";
            this.Text = "设置";
            this.ResumeLayout(false);
        }

        private void btnScreen_Click(object sender, EventArgs e)
        {
            Type type = Type.GetType("EVMETOR.FOOD.Client.Modules." + ((Button)sender).Tag);
            using (Form frm = (Form)Activator.CreateInstance(type))
            {
                frm.ShowDialog(this);
            }
        }
    }
}
