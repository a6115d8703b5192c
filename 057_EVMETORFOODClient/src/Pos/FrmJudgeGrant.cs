/*
 * Prompts for an operator code and password, typed in text boxes or on the on-screen number pad,
 * to authorize the one POS permission passed to the constructor. Enter in the code box moves focus
 * to the password box. Enter anywhere else runs the check, and only a passing check goes on to
 * btnOK_Click. Escape goes to btnEsc_Click. The check stops at the first failure, shows a message,
 * and clears and refocuses the box at fault. On success it stores the operator record that
 * RetOperator exposes.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Pos
{
    /// <summary>
    /// 权限判定授权
    /// </summary>
    public partial class FrmJudgeGrant : FrmChild
    {
        /// <summary>
        /// 权限判定授权
        /// </summary>
        /// <param name="posGrant">权限</param>
        public FrmJudgeGrant(PosGrant posGrant)
        {
            InitializeComponent();
            _posGrant = posGrant;
            // This runs after InitializeComponent has created lbTitle, and the title names the
            // permission being requested.
            lbTitle.Text = string.Format("[{0}]权限授权", GFunc.GetPosGrantName(posGrant));
        }

        /// <summary>
        /// 返回权限操作员信息
        /// </summary>
        public t_sys_operator RetOperator { get { return _retOperator; } }

        /// <summary>
        /// This stays null until CheckOperGrant succeeds, so RetOperator is null if the form closes
        /// without a passing check.
        /// </summary>
        private t_sys_operator _retOperator;

        //权限项
        private PosGrant _posGrant = PosGrant.赠送;

        private readonly OperatorBll _operatorBll = new OperatorBll();

        /// <summary>
        /// Form Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmJudgeGrant_Load(object sender, EventArgs e)
        {
            txtUser.Focus();
        }

        private void FrmJudgeGrant_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                // Enter in the code box only moves focus, and no check runs until Enter is pressed
                // elsewhere.
                if (txtUser.Focused)
                {
                    txtPwd.Focus();
                }
                else
                {
                    if (CheckOperGrant())
                    {
                        btnOK_Click(null, null);
                    }
                }
            }
            if (e.KeyData == Keys.Escape)
            {
                btnEsc_Click(null, null);
            }
        }

        /// <summary>
        /// 检查用户、密码及操作点权限
        /// </summary>
        /// <returns></returns>
        private bool CheckOperGrant()
        {
            string operId = txtUser.Text;
            string inputPwd = txtPwd.Text;

            // The code must be exactly four characters long, and only its length is checked here.
            if (txtUser.Text.Length != 4)
            {
                MsgBox.Show("收银员编码位数不正确，请重新输入！");
                txtUser.Text = "";
                txtUser.Focus();
                return false;
            }
            var operatorEntity = _operatorBll.GetOperatorInfo(operId);
            if (operatorEntity == null)
            {
                MsgBox.Show("收银员不存在，请重新输入！");
                txtUser.Text = "";
                txtPwd.Text = "";
                txtUser.Focus();
                return false;
            }
            //修正grant字段全0
            if (operatorEntity.cash_grant.Length < 30)
                operatorEntity.cash_grant = operatorEntity.cash_grant.PadRight(30, '0');
            //操作权限校验
            int index = Convert.ToInt32(_posGrant);
            // The grant string holds one character per permission, at the position given by the
            // enum's integer value. Padding to 30 characters with '0' makes any missing positions
            // read as not granted. For example, a value of 3 reads the fourth character.
            bool hasGrant = operatorEntity.cash_grant.Substring(index, 1) == "1";
            // Operator code "1001" skips the grant check but still needs the correct password.
            if (operId != "1001" && !hasGrant)
            {
                MsgBox.Show("收银员无此权限，请重新输入！");
                txtUser.Text = "";
                txtUser.Focus();
                return false;
            }
            // The stored password is decrypted and trimmed, then compared exactly, including case,
            // with the untrimmed input.
            if (SIEncrypt.Decrypt(operatorEntity.oper_pw).Trim() != inputPwd)
            {
                MsgBox.Show("收银员密码不正确，请重新输入！");
                txtPwd.Text = "";
                txtPwd.Focus();
                return false;
            }
            _retOperator = operatorEntity;
            return true;
        }
    }
}
