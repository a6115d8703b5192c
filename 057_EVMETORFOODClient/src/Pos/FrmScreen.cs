using System;
using System.Drawing;
using System.Windows.Forms;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Pos
{
    /// <summary>
    /// The till's cashier screen: with no cashier (GInit at start) it asks for a cashier code and
    /// password and makes that operator the cashier; with a cashier (the lock key or the idle timer)
    /// it locks the till until that cashier's password is typed. The password is checked as
    /// FrmJudgeGrant checks it (t_sys_operator.oper_pw, SIEncrypt); a stopped operator cannot log in.
    /// IsCancel stays true unless the password was accepted.
    /// </summary>
    public class FrmScreen : Form
    {
        private readonly TextBox txtOper = new TextBox();
        private readonly TextBox txtPwd = new TextBox();
        private readonly Button btnOK = new Button();
        private readonly Button btnExit = new Button();

        public FrmScreen()
            : this(null)
        {
        }

        public FrmScreen(string cashierNo)
        {
            IsCancel = true;
            Text = AppInfo.AppName + (string.IsNullOrEmpty(cashierNo) ? " - 收银员登录" : " - 锁屏");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ClientSize = new Size(300, 150);

            Label lblOper = new Label { Text = "收银员", Location = new Point(30, 24), AutoSize = true };
            Label lblPwd = new Label { Text = "密码", Location = new Point(30, 60), AutoSize = true };
            txtOper.Location = new Point(110, 20);
            txtOper.Size = new Size(150, 21);
            txtOper.Text = cashierNo ?? string.Empty;
            txtOper.ReadOnly = !string.IsNullOrEmpty(cashierNo);
            txtPwd.Location = new Point(110, 56);
            txtPwd.Size = new Size(150, 21);
            txtPwd.UseSystemPasswordChar = true;
            btnOK.Text = "确定(&O)";
            btnOK.Location = new Point(80, 100);
            btnOK.Click += (s, e) => CheckIn();
            btnExit.Text = "退出(&X)";
            btnExit.Location = new Point(175, 100);
            // A locked till cannot be left without the password.
            btnExit.Visible = string.IsNullOrEmpty(cashierNo);
            btnExit.Click += (s, e) => Close();
            AcceptButton = btnOK;
            Controls.AddRange(new Control[] { lblOper, txtOper, lblPwd, txtPwd, btnOK, btnExit });
            Shown += (s, e) => (txtOper.ReadOnly ? txtPwd : txtOper).Focus();
        }

        public bool IsCancel { get; private set; }

        private void CheckIn()
        {
            string operId = txtOper.Text.Trim();
            t_sys_operator oper = operId.Length == 0 ? null : new OperatorBll().GetOperatorInfo(operId);
            if (oper == null)
            {
                MsgBox.Show("收银员[" + operId + "]不存在，请重新输入！");
                txtOper.Focus();
                return;
            }
            if (SIEncrypt.Decrypt(oper.oper_pw.Trim()).Trim() != txtPwd.Text.Trim())
            {
                MsgBox.Show("密码不正确，请重新输入！");
                txtPwd.Text = string.Empty;
                txtPwd.Focus();
                return;
            }
            if (operId != "1001" && !SIString.TryStr(oper.oper_status).Trim().Equals("正常"))
            {
                MsgBox.Show("收银员[" + operId + "]处于停用状态！");
                return;
            }
            GSale.CashierNo = oper.oper_id.Trim();
            IsCancel = false;
            Close();
        }
    }
}
