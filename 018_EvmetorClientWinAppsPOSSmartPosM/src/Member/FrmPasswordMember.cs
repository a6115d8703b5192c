using System.Drawing;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Member
{
    /// <summary>
    /// 修改会员密码：原密码(会员没有密码时可空)、新密码、确认新密码，经MemberProxy.SetPassword保存到会员服务。
    /// 两次新密码不同或服务返回错误时提示并留在窗体上。
    /// </summary>
    public class FrmPasswordMember : FrmConfirmDialog
    {
        public TextBox txtOldPassword = new TextBox();
        public TextBox txtNewPassword = new TextBox();
        public TextBox txtConfirmPassword = new TextBox();

        public FrmPasswordMember()
        {
            Prompt = "修改会员密码";
            lblPrompt.Dock = DockStyle.Top;
            lblPrompt.Height = 50;
            var font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            // Top-docked controls stack from the back: old, new, then the confirmation under the prompt.
            foreach (var box in new[] { txtOldPassword, txtNewPassword, txtConfirmPassword })
            {
                box.Dock = DockStyle.Top;
                box.Font = font;
                box.UseSystemPasswordChar = true;
                this.Controls.Add(box);
                box.BringToFront();
            }
            lblNote.ForeColor = Color.Red;
            Note = "依次输入原密码、新密码、确认新密码";
            this.Height = 340;
            btnConfirm.DialogResult = DialogResult.None;
            btnConfirm.Click += btnConfirm_click;
        }

        /// <summary>会员</summary>
        public MemberData MemberInfo { get; set; }

        private void btnConfirm_click(object sender, System.EventArgs e)
        {
            if (MemberInfo == null)
                return;
            string newPassword = txtNewPassword.Text.Trim();
            if (string.IsNullOrEmpty(newPassword))
            {
                Note = "请输入新密码";
                txtNewPassword.Focus();
                return;
            }
            if (newPassword != txtConfirmPassword.Text.Trim())
            {
                Note = "两次输入的新密码不一致";
                txtConfirmPassword.Focus();
                return;
            }
            MemberInfo.OldPassword = txtOldPassword.Text.Trim();
            MemberInfo.Password = newPassword;
            var result = new MemberProxy().SetPassword(MemberInfo);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                Note = result.ErrMessage;
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
