/*
 * Lets a cashier change their password. The constructor shows the cashier number in a disabled
 * box. The OK handler checks the three password boxes, encrypts the new password and passes all
 * three values to OperatorBll.ModifyOperPwd. The code it returns picks the message, and only code
 * 0 closes the form.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Client;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;


namespace EVMETOR.FOOD.Client.Pos
{
    /// <summary>
    /// 修改用户密码窗体
    /// </summary>
    public partial class FrmChangePwd : FrmChild
    {
        /// <summary>
        /// One instance serves every OK press for the life of the form.
        /// </summary>
        private OperatorBll _operbll = new OperatorBll();

        public FrmChangePwd(string cashierNo)
        {
            InitializeComponent();

            this.txtCashier.Text = cashierNo;
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // Inputs are trimmed, so surrounding spaces never count and a box holding only blanks
            // counts as empty.
            string strOPwd = this.txtOPwd.Text.Trim();
            string strNewPwd1 = this.txtNewPwd1.Text.Trim();
            string strNewPwd2 = this.txtNewPwd2.Text.Trim();
            // Checks run in screen order (old, new, repeat), each focusing the first empty box and
            // stopping there.
            if (strOPwd.Equals(""))
            {
                MsgBox.Show("请输入收银员当前密码！");
                this.txtOPwd.Focus();
                return;
            }
            if (strNewPwd1.Equals(""))
            {
                MsgBox.Show("请输入新密码！");
                this.txtNewPwd1.Focus();
                return;
            }

            if (strNewPwd2.Equals(""))
            {
                MsgBox.Show("请重复输入新密码！");
                this.txtNewPwd2.Focus();
                return;
            }

            // The comparison is on trimmed text, so "1234" and "1234 " match.
            if (strNewPwd2 != strNewPwd1)
            {
                MsgBox.Show("两次输入新密码不一致，请重新输入新密码！");
                return;
            }

            // Only the new password is encrypted; the old one goes to ModifyOperPwd as typed,
            // after trimming.
            strNewPwd1 = SIEncrypt.Encrypt(strNewPwd1);

            int iValue;
            try
            {
                iValue = _operbll.ModifyOperPwd(txtCashier.Text, strOPwd, strNewPwd1);
                // Both -1 and -2 clear and refocus the old-password box so it can be retyped.
                if (iValue == -1)
                {
                    MsgBox.Show("输入原密码错误，请重新输入！");
                    this.txtOPwd.Focus();
                    this.txtOPwd.Text = "";
                    return;
                }
                else if (iValue == -2)
                {
                    MsgBox.Show("操作员不存在！");
                    this.txtOPwd.Focus();
                    this.txtOPwd.Text = "";
                    return;
                }
                else if (iValue == 0)
                {
                    // On 0 the form names the cashier and closes; any other code falls to the
                    // failure branch and leaves it open.
                    MsgBox.Show(string.Format("收银员[{0}]更新密码成功！", txtCashier.Text));
                    this.Close();
                }
                else
                {
                    MsgBox.Show("收银员密码更新失败！");
                    return;
                }
            }
            catch (Exception ce)
            {
                // Exceptions from the call are shown with their message, and the form stays open.
                MsgBox.Show("更改异常，异常信息如下：\r\n" + ce.Message);
            }
        }
    }
}
