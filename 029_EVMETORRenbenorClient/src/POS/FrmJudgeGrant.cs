/*
 * Asks a cashier for a code and password to authorize one POS permission before an action goes on.
 * The constructor stores the requested grant and shows its name in the title. Pressing Enter in
 * the code box moves to the password box; Enter elsewhere runs CheckOperGrant, and on success the
 * form closes through the base form's OK handler. The approving operator is then left in
 * RetOperator.
 */
using System;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.POS.Bll.Base;

namespace EVMETOR.Renbenor.Client.POS
{
    public partial class FrmJudgeGrant : EVMETOR.FOOD.Base.FrmChild
    {
        /// <summary>
        /// Requested permission; its integer value is the index of the flag character read from the
        /// operator's cash_grant string.
        /// </summary>
        PosGrant _posGrant = PosGrant.Other;
        t_sys_operator _retOperator;
        OperatorBll _operatorBll = new OperatorBll();

        public t_sys_operator RetOperator
        {
            // Stays null until CheckOperGrant passes every check, so callers should read it only
            // after the OK path.
            get { return _retOperator; }
        }

        public FrmJudgeGrant(PosGrant posGrant)
        {

            InitializeComponent();
            this._posGrant = posGrant;
            this.lbTitle.Text = string.Format("[{0}]权限授权", GFunc.GetPosGrantName(posGrant));
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmJudgeGrant_Load(object sender, EventArgs e)
        {
            txtUser.Focus();
        }

        private void FrmJudgeGrant_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter acts as "next field" while the code box has focus, and as "confirm" anywhere
            // else; a failed check leaves the form open.
            if (e.KeyData == Keys.Enter)
            {
                if (txtUser.Focused)
                {
                    this.txtPwd.Focus();
                    return;
                }
                if (this.CheckOperGrant())
                {
                    base.btnOK_Click(null, null);
                    return;
                }
            }
            else if (e.KeyData == Keys.Escape)
            {
                base.btnEsc_Click(null, null);
                return;
            }
        }
        /// <summary>
        /// Runs the checks in order (code of exactly 4 characters, operator found, permission flag
        /// set, password matches) and stops at the first failure. Each failure shows a message,
        /// clears the field to re-enter and focuses it; an unknown operator clears both boxes.
        /// </summary>
        private bool CheckOperGrant()
        {
            string operid = txtUser.Text;
            string strpwd = txtPwd.Text;
            if (txtUser.Text.Length != 4)
            {
                MsgBox.Show("收银员编码位数不正确，请重新输入！");
                txtUser.Text = "";
                txtUser.Focus();
                return false;
            }

            t_sys_operator tempOper = _operatorBll.GetOperatorInfo(operid);
            if (tempOper == null)
            {
                MsgBox.Show("收银员不存在，请重新输入！");
                txtUser.Text = "";
                txtPwd.Text = "";
                txtUser.Focus();
                return false;
            }
            // Short grant strings are padded with '0', so positions past the stored flags count as
            // not granted; e.g. "101" gets 27 zeros appended, and grant index 5 then reads '0'.
            if (tempOper.cash_grant.Length < 30)
            {
                tempOper.cash_grant = tempOper.cash_grant.PadRight(30, '0');
            }

            int posGrant = Convert.ToInt32(_posGrant);
            // Only the character '1' at that position grants the permission. The enum value must
            // be below the padded string length for Substring to succeed.
            bool bSetDown = tempOper.cash_grant.Substring(posGrant, 1) == "1";

            //若操作员编码="1001"，不检查权限
            if (!bSetDown && !tempOper.oper_id.Equals("1001"))
            {
                MsgBox.Show("收银员无此权限，请重新输入！");
                txtUser.Text = "";
                txtUser.Focus();
                return false;
            }

            // The stored password is decrypted and trimmed, then compared with the typed text
            // exactly, including case.
            if (SIEncrypt.Decrypt(tempOper.oper_pw).Trim() != strpwd)
            {
                MsgBox.Show("收银员密码不正确，请重新输入！");
                txtPwd.Text = "";
                txtPwd.Focus();
                return false;
            }
            _retOperator = tempOper;

            return true;
        }
    }
}
