using System;
using System.Drawing;
using System.Windows.Forms;
using Point = System.Drawing.Point;
using JalviNo.Dinner.SocketMiddleware;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.WCT3.ClientService;

namespace JalviNo.Dinner.WCT3.Client
{
    /// <summary>
    /// 登录: the helper account (phone number and password) is checked with the server; on success
    /// the dialog closes with OK and holds the account the server answered.
    /// </summary>
    public class LoginDialog : Form
    {
        private readonly TextBox txtPhone;
        private readonly TextBox txtPassword;
        private readonly Label labMsg;

        public EvmetorMember MemberInfo { get; private set; }
        public string PhoneNo { get; private set; }
        public string Password { get; private set; }

        public LoginDialog()
        {
            Text = "微餐厅3.0助手登录";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(340, 190);
            Controls.Add(new Label { Text = "手机号：", Location = new Point(20, 26), AutoSize = true });
            txtPhone = new TextBox { Location = new Point(100, 22), Width = 210 };
            Controls.Add(txtPhone);
            Controls.Add(new Label { Text = "密码：", Location = new Point(20, 66), AutoSize = true });
            txtPassword = new TextBox { Location = new Point(100, 62), Width = 210, UseSystemPasswordChar = true };
            Controls.Add(txtPassword);
            labMsg = new Label { Location = new Point(20, 100), Size = new Size(300, 36), ForeColor = Color.DarkRed };
            Controls.Add(labMsg);
            var btnLogin = new Button { Text = "登录", Location = new Point(140, 145), Width = 80 };
            btnLogin.Click += BtnLogin_Click;
            Controls.Add(btnLogin);
            var btnCancel = new Button { Text = "取消", Location = new Point(230, 145), Width = 80, DialogResult = DialogResult.Cancel };
            Controls.Add(btnCancel);
            AcceptButton = btnLogin;
            CancelButton = btnCancel;
        }

        private void BtnLogin_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtPhone.Text) || string.IsNullOrWhiteSpace(txtPassword.Text))
            {
                labMsg.Text = "请输入手机号和密码";
                return;
            }
            APIResult<EvmetorMember> ret = APIUtil.Instance.UserLogin(txtPhone.Text, txtPassword.Text);
            if (ret == null)
            {
                labMsg.Text = "服务器异常，登录失败!";
                return;
            }
            if (!ret.State)
            {
                labMsg.Text = ret.Msg;
                return;
            }
            MemberInfo = ret.Data;
            PhoneNo = txtPhone.Text.Trim();
            Password = txtPassword.Text.Trim();
            DialogResult = DialogResult.OK;
        }
    }
}
