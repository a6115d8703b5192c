using System;
using System.Drawing;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Login;

namespace Evmetor.Client.WinApps.POS.SysBase.ComDialogs
{
    /// <summary>
    /// 重新登录：操作员信息在云端被修改后，输入操作员密码重新登录本机
    /// </summary>
    public class FrmInputPassword : Form
    {
        private LoginProxy m_loginProxy = new LoginProxy();
        private bool m_isOnLine;

        public Label lblTitle = new Label();
        public TextBox txtCode = new TextBox();
        public TextBox txtPassword = new TextBox();
        public Label lblMessage = new Label();
        public Button btnOk = new Button();
        public Button btnCancel = new Button();

        /// <param name="_operatorCode">要登录的操作员编码（空为当前操作员）</param>
        /// <param name="_isCanCancel">可否取消</param>
        /// <param name="_isOnLine">true 在线登录，false 按本机登录记录校验密码</param>
        /// <param name="_title">标题，空为“请输入密码重新登录”</param>
        public FrmInputPassword(string _operatorCode, bool _isCanCancel, bool _isOnLine, string _title)
        {
            m_isOnLine = _isOnLine;
            var font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.BackColor = Color.White;
            this.Size = new Size(420, 300);

            lblTitle.Font = font;
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            lblTitle.SetBounds(20, 15, 380, 40);
            lblTitle.Text = string.IsNullOrEmpty(_title) ? "请输入密码重新登录" : _title;

            txtCode.Font = font;
            txtCode.SetBounds(60, 65, 300, 36);
            txtCode.Text = string.IsNullOrEmpty(_operatorCode) ? SysEnvironment.LoginData?.OperatorData?.UserCode : _operatorCode;
            txtCode.ReadOnly = true;

            txtPassword.Font = font;
            txtPassword.PasswordChar = '*';
            txtPassword.SetBounds(60, 115, 300, 36);

            lblMessage.ForeColor = Color.Red;
            lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            lblMessage.SetBounds(20, 160, 380, 50);

            btnOk.Font = font;
            btnOk.Text = "登录";
            btnOk.FlatStyle = FlatStyle.Flat;
            btnOk.SetBounds(_isCanCancel ? 80 : 150, 225, 120, 46);
            btnOk.Click += new EventHandler(this.btnOk_Click);

            btnCancel.Font = font;
            btnCancel.Text = "取消";
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.SetBounds(220, 225, 120, 46);
            btnCancel.Visible = _isCanCancel;
            btnCancel.Click += (s, e) => { this.DialogResult = DialogResult.Cancel; this.Close(); };

            this.Controls.Add(lblTitle);
            this.Controls.Add(txtCode);
            this.Controls.Add(txtPassword);
            this.Controls.Add(lblMessage);
            this.Controls.Add(btnOk);
            this.Controls.Add(btnCancel);
            this.AcceptButton = btnOk;
        }

        /// <summary>
        /// 登录：在线时向云端重新登录（刷新本机的操作员信息），离线时校验本机记录的密码
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            string msg = string.Empty;
            bool ok;
            if (m_isOnLine)
            {
                var oper = SysEnvironment.LoginData.OperatorData;
                ok = m_loginProxy.OnLineLogin(oper.TenantCode, txtCode.Text, txtPassword.Text, oper.BranchCode, ref msg);
            }
            else
            {
                var result = m_loginProxy.ValidateUserPassword(txtCode.Text, txtPassword.Text);
                ok = result.Data;
                msg = result.ErrMessage;
            }
            if (!ok)
            {
                lblMessage.Text = msg;
                txtPassword.SelectAll();
                txtPassword.Focus();
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
