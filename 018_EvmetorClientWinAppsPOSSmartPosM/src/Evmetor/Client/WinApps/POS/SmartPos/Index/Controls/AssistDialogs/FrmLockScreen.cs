using System;
using System.Drawing;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Login;

namespace Evmetor.Client.WinApps.POS.SmartPos.Index.Controls.AssistDialogs
{
    /// <summary>
    /// 锁屏：当前操作员输入密码后解锁
    /// </summary>
    public class FrmLockScreen : Form
    {
        /// <summary>
        /// 登录代理
        /// </summary>
        private LoginProxy m_loginProxy = new LoginProxy();

        public Label lblOperator = new Label();
        public TextBox txtPassword = new TextBox();
        public Button btnUnlock = new Button();
        public Label lblMessage = new Label();

        public FrmLockScreen()
        {
            var font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.BackColor = Color.White;
            this.Size = new Size(420, 260);

            lblOperator.Font = font;
            lblOperator.TextAlign = ContentAlignment.MiddleCenter;
            lblOperator.SetBounds(20, 20, 380, 40);
            lblOperator.Text = "已锁屏：" + SysEnvironment.LoginData?.OperatorData?.UserName;

            txtPassword.Font = font;
            txtPassword.PasswordChar = '*';
            txtPassword.SetBounds(60, 80, 300, 36);

            lblMessage.ForeColor = Color.Red;
            lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            lblMessage.SetBounds(20, 130, 380, 30);

            btnUnlock.Font = font;
            btnUnlock.Text = "解锁";
            btnUnlock.FlatStyle = FlatStyle.Flat;
            btnUnlock.SetBounds(150, 180, 120, 46);
            btnUnlock.Click += new EventHandler(this.btnUnlock_Click);

            this.Controls.Add(lblOperator);
            this.Controls.Add(txtPassword);
            this.Controls.Add(lblMessage);
            this.Controls.Add(btnUnlock);
            this.AcceptButton = btnUnlock;
        }

        /// <summary>
        /// 解锁：校验当前操作员的密码
        /// </summary>
        private void btnUnlock_Click(object sender, EventArgs e)
        {
            var result = m_loginProxy.ValidateUserPassword(SysEnvironment.LoginData.OperatorData.UserCode, txtPassword.Text);
            if (!result.Data)
            {
                lblMessage.Text = result.ErrMessage;
                txtPassword.SelectAll();
                txtPassword.Focus();
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
