using System;
using System.Drawing;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Login;
using Evmetor.Client.WinApps.POS.SysBase.Com;

namespace Evmetor.Client.WinApps.POS.SmartPos.Index.Controls.AccountSummary
{
    /// <summary>
    /// 修改密码：操作员密码保存在云端后台，校验当前密码后进入后台修改
    /// </summary>
    public class FrmPassword : Form
    {
        public Label lblTitle = new Label();
        public TextBox txtPassword = new TextBox();
        public Label lblMessage = new Label();
        public Button btnOk = new Button();
        public Button btnCancel = new Button();

        public FrmPassword()
        {
            var font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.BackColor = Color.White;
            this.Size = new Size(420, 260);

            lblTitle.Font = font;
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            lblTitle.SetBounds(20, 15, 380, 40);
            lblTitle.Text = "请输入当前密码";

            txtPassword.Font = font;
            txtPassword.PasswordChar = '*';
            txtPassword.SetBounds(60, 70, 300, 36);

            lblMessage.ForeColor = Color.Red;
            lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            lblMessage.SetBounds(20, 115, 380, 50);

            btnOk.Font = font;
            btnOk.Text = "进入后台修改";
            btnOk.FlatStyle = FlatStyle.Flat;
            btnOk.SetBounds(60, 185, 160, 46);
            btnOk.Click += new EventHandler(this.btnOk_Click);

            btnCancel.Font = font;
            btnCancel.Text = "取消";
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.SetBounds(240, 185, 120, 46);
            btnCancel.Click += (s, e) => this.Close();

            this.Controls.Add(lblTitle);
            this.Controls.Add(txtPassword);
            this.Controls.Add(lblMessage);
            this.Controls.Add(btnOk);
            this.Controls.Add(btnCancel);
            this.AcceptButton = btnOk;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            var loginProxy = new LoginProxy();
            var result = loginProxy.ValidatePassword(txtPassword.Text);
            if (!result.Data)
            {
                lblMessage.Text = result.ErrMessage;
                return;
            }
            try
            {
                System.Diagnostics.Process.Start(loginProxy.GetWebURL());
            }
            catch (System.ComponentModel.Win32Exception)
            {
                SysUIAssistor.ShowPrompt(string.Format("由于您的计算机未指定默认浏览器！\r\n请运行IE浏览器访问网址：{0}", SysConfig.WebLoginHost));
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowPrompt(ex.Message);
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
