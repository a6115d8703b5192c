using System;
using System.Drawing;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Member
{
    /// <summary>
    /// 修改会员密码：当前密码（会员有密码时）、新密码、确认密码，经 MemberProxy.SetPassword 提交云端
    /// </summary>
    public class FrmPasswordMember : Form
    {
        public Label lblTitle = new Label();
        public TextBox txtOldPassword = new TextBox();
        public TextBox txtPassword = new TextBox();
        public TextBox txtConfirm = new TextBox();
        public Label lblMessage = new Label();
        public Button btnOk = new Button();
        public Button btnCancel = new Button();

        /// <summary>
        /// 会员信息
        /// </summary>
        public MemberData MemberInfo { get; set; }

        public FrmPasswordMember()
        {
            var font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.BackColor = Color.White;
            this.Size = new Size(420, 360);

            lblTitle.Font = font;
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            lblTitle.SetBounds(20, 15, 380, 40);
            lblTitle.Text = "修改会员密码";

            int top = 65;
            foreach (var item in new[] { Tuple.Create(txtOldPassword, "当前密码"), Tuple.Create(txtPassword, "新密码"), Tuple.Create(txtConfirm, "确认密码") })
            {
                var label = new Label() { Font = font, Text = item.Item2, TextAlign = ContentAlignment.MiddleRight };
                label.SetBounds(20, top, 110, 36);
                item.Item1.Font = font;
                item.Item1.PasswordChar = '*';
                item.Item1.SetBounds(140, top, 240, 36);
                this.Controls.Add(label);
                this.Controls.Add(item.Item1);
                top += 50;
            }

            lblMessage.ForeColor = Color.Red;
            lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            lblMessage.SetBounds(20, 215, 380, 50);

            btnOk.Font = font;
            btnOk.Text = "确认";
            btnOk.FlatStyle = FlatStyle.Flat;
            btnOk.SetBounds(60, 285, 140, 46);
            btnOk.Click += new EventHandler(this.btnOk_Click);

            btnCancel.Font = font;
            btnCancel.Text = "取消";
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.SetBounds(220, 285, 140, 46);
            btnCancel.Click += (s, e) => this.Close();

            this.Controls.Add(lblTitle);
            this.Controls.Add(lblMessage);
            this.Controls.Add(btnOk);
            this.Controls.Add(btnCancel);
            this.AcceptButton = btnOk;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (MemberInfo == null)
                return;
            if (string.IsNullOrEmpty(txtPassword.Text))
            {
                lblMessage.Text = "注意：请输入新密码！";
                return;
            }
            if (txtPassword.Text != txtConfirm.Text)
            {
                lblMessage.Text = "注意：两次输入的密码不一致！";
                return;
            }
            string password = MemberInfo.Password;
            MemberInfo.OldPassword = txtOldPassword.Text;
            MemberInfo.Password = txtPassword.Text;
            var result = new MemberProxy().SetPassword(MemberInfo);
            MemberInfo.Password = password;
            if (!result.Data)
            {
                lblMessage.Text = result.ErrMessage;
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
