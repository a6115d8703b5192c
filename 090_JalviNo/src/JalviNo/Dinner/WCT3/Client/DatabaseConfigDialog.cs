using System;
using System.Drawing;
using System.Windows.Forms;
using JalviNo.Dinner.WCT3.ClientService;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.KZClientMiddleWare.Config;

namespace JalviNo.Dinner.WCT3.Client
{
    /// <summary>
    /// 数据库配置: the shop's SQL Server database. Save tests the connection and keeps it
    /// (config/db.config) and closes with OK; 运行模式 closes with Retry so the caller asks for the
    /// operating mode first.
    /// </summary>
    public class DatabaseConfigDialog : Form
    {
        private readonly TextBox txtServer;
        private readonly TextBox txtDatabase;
        private readonly TextBox txtUser;
        private readonly TextBox txtPassword;
        private readonly Label labMsg;

        public DatabaseConfigDialog()
        {
            Text = "数据库配置";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(380, 250);
            DataBaseConfig cfg = ConfigMgr.GetDBConfig() ?? new DataBaseConfig();
            txtServer = AddField("服务器：", 20, cfg.DataSource);
            txtDatabase = AddField("数据库：", 55, cfg.InitialCatalog);
            txtUser = AddField("用户名：", 90, cfg.UserID);
            txtPassword = AddField("密码：", 125, cfg.Password);
            txtPassword.UseSystemPasswordChar = true;
            labMsg = new Label { Location = new Point(20, 160), Size = new Size(340, 36), ForeColor = Color.DarkRed };
            Controls.Add(labMsg);
            var btnMode = new Button { Text = "运行模式", Location = new Point(20, 205), Width = 90, DialogResult = DialogResult.Retry };
            var btnSave = new Button { Text = "保存", Location = new Point(180, 205), Width = 80 };
            btnSave.Click += BtnSave_Click;
            var btnCancel = new Button { Text = "取消", Location = new Point(270, 205), Width = 80, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { btnMode, btnSave, btnCancel });
            AcceptButton = btnSave;
            CancelButton = btnCancel;
        }

        private TextBox AddField(string caption, int top, string value)
        {
            Controls.Add(new Label { Text = caption, Location = new Point(20, top + 4), AutoSize = true });
            var box = new TextBox { Location = new Point(100, top), Width = 250, Text = value ?? "" };
            Controls.Add(box);
            return box;
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            var cfg = new DataBaseConfig
            {
                DataSource = txtServer.Text.Trim(),
                InitialCatalog = txtDatabase.Text.Trim(),
                UserID = txtUser.Text.Trim(),
                Password = txtPassword.Text,
                ProductCode = ClientContext.Current.ProductCode
            };
            if (!DBUtil.TestConnection(cfg.GetConnectionString()))
            {
                labMsg.Text = "数据库连接失败，请检查配置";
                return;
            }
            Bootup.SaveDBConfig(cfg);
            DialogResult = DialogResult.OK;
        }
    }
}
