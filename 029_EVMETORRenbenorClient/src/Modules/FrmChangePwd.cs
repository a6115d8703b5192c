/*
 * Lets the signed-in operator change their own password. The constructor shows the global operator
 * id in a read-only box. The OK handler checks the three password boxes, requires a live database
 * connection, encrypts the new password, and passes it with the typed old password to the operator
 * business object. It then maps the returned code to a message.
 */
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using System.Windows.Forms;

using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.Modules
{
    public partial class FrmChangePwd : Client.FormBase.FrmPopup
    {
        SYSOperatorBll _operbll = new SYSOperatorBll();
        public FrmChangePwd()
        {
            InitializeComponent();
            // Set once at construction, so the box shows the operator who was current when the
            // form opened.
            txtCashier.Text = Global.GOper.OperId;
        }


        private void btnOK_Click(object sender, EventArgs e)
        {
            var oldpwd = txtOPwd.Text.Trim();
            var pwd1 = txtNewPwd1.Text.Trim();
            var pwd2 = txtNewPwd2.Text.Trim();

            // Inputs are trimmed first, so all-space input counts as empty. The checks run in
            // order (old, new, repeat), and each failure focuses its empty box and stops.
            if (oldpwd.Equals(""))
            {
                MsgBox.Show("请输入操作员当前密码！");
                txtOPwd.Focus();
                return;
            }
            if (pwd1.Equals(""))
            {
                MsgBox.Show("请输入新密码！");
                txtNewPwd1.Focus();
                return;
            }
            if (pwd2.Equals(""))
            {
                MsgBox.Show("请重复输入新密码！");
                txtNewPwd2.Focus();
                return;
            }
            // On a mismatch the handler returns without clearing or focusing either new-password
            // box.
            if (pwd2 != pwd1)
            {
                MsgBox.Show("两次输入新密码不一致，请重新输入新密码！");
                return;
            }
            if(!GCommonBll.CheckDbConnect())
            {
                MsgBox.Show("断网情况下,不能进行密码修改。");
                return;
            }
            // Only the new password is encrypted; the old password is passed as trimmed text.
            pwd1 = SIEncrypt.Encrypt(pwd1);
            int rtn;
            try
            {
                rtn = _operbll.ModifyOperPwd(Global.GVar.BranchNo, Global.GOper.OperId, oldpwd, pwd1);
                // Codes: -1 means a wrong old password and -2 an unknown operator; both clear the
                // old-password box. 0 means success and clears all three boxes. Any other value
                // falls through to the final message.
                if (rtn == -1)
                {
                    MsgBox.Show("输入原密码错误，请重新输入！");
                    txtOPwd.Focus();
                    txtOPwd.Text = "";
                    return;
                }
                if (rtn == -2)
                {
                    MsgBox.Show("操作员不存在！");
                    txtOPwd.Focus();
                    txtOPwd.Text = "";
                    return;
                }
                if (rtn == 0)
                {
                    MsgBox.Show(string.Format("操作员[{0}]更新密码成功！", Global.GOper.OperId));
                    txtOPwd.Text = string.Empty;
                    txtNewPwd1.Text = string.Empty;
                    txtNewPwd2.Text = string.Empty;
                    return;
                }
                MsgBox.Show("操作员密码已经更新，请保管好新密码！");
            }
            catch (Exception ex)
            {
                // Any exception from the update is shown with its message, and the boxes keep
                // their contents.
                MsgBox.Show("更改异常，异常信息如下：\r\n" + ex.Message);
            }
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
