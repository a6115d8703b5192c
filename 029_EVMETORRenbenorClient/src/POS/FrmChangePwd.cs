/*
 * Lets the current cashier change their password. The constructor shows the cashier number from
 * Global.GSale. The OK handler validates the three password boxes and checks the database
 * connection. It then passes the cashier number, old password and encrypted new password to
 * OperatorBll.ModifyOperPwd and shows a message for its result code.
 */
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.POS.Bll.Base;

namespace EVMETOR.Renbenor.Client.POS
{
    public partial class FrmChangePwd : EVMETOR.FOOD.Base.FrmChild
    {
        private OperatorBll _operbll = new OperatorBll();
        public FrmChangePwd()
        {
            // InitializeComponent must run first so that txtCashier exists before its Text is set.
            InitializeComponent();

            // 将默认值填充到相应的文本框中
            txtCashier.Text = Global.GSale.CashierNo;
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // Inputs are trimmed, so a password of only spaces counts as empty and is rejected
            // below.
            string oldpwd = txtOPwd.Text.Trim();
            string newpwd1 = txtNewPwd1.Text.Trim();
            string newpwd2 = txtNewPwd2.Text.Trim();

            // 参数检查
            if (oldpwd.Equals(""))
            {
                MsgBox.Show("请输入收银员当前密码！");
                txtOPwd.Focus();
                return;
            }

            if (newpwd1.Equals(""))
            {
                MsgBox.Show("请输入新密码！");
                txtNewPwd1.Focus();
                return;
            }

            if (newpwd2.Equals(""))
            {
                MsgBox.Show("请重复输入新密码！");
                txtNewPwd2.Focus();
                return;
            }

            // Checked only after all three boxes are non-empty; a mismatch leaves focus where it
            // was.
            if (!newpwd2.Equals(newpwd1))
            {
                MsgBox.Show("两次输入新密码不一致，请重新输入新密码！");
                return;
            }

            //检查数据库是否可以连接
            if (!GConn.CheckDBConnectForOperate("密码修改"))
            {
                return;
            }

            // 后台开始处理
            newpwd1 = SIEncrypt.Encrypt(newpwd1);
            // Only the new password is encrypted; oldpwd is passed as trimmed text.
            int returnValue;
            try
            {
                returnValue = _operbll.ModifyOperPwd(Global.GSale.CashierNo, oldpwd, newpwd1);
                // Results -1 and -2 clear the old-password box for retyping, 0 reports success
                // with the cashier number, and any other value shows a different update message.
                if (returnValue == -1)
                {
                    MsgBox.Show("输入原密码错误，请重新输入！");
                    txtOPwd.Focus();
                    txtOPwd.Text = "";
                    return;
                }
                else if (returnValue == -2)
                {
                    MsgBox.Show("操作员不存在！");
                    txtOPwd.Focus();
                    txtOPwd.Text = "";
                    return;
                }
                else if (returnValue == 0)
                {
                    MsgBox.Show(string.Format("收银员[{0}]更新密码成功！", Global.GSale.CashierNo));
                    return;
                }
                else
                {
                    MsgBox.Show("收银员密码已经更新，请保管好新密码！");
                }
            }
            catch (Exception ex)
            {
                MsgBox.Show("更改异常，异常信息如下：" + "\r\n" + ex.Message);
                return;
            }
        }
    }
}
