using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Util;
using GOper = EVMETOR.Renbenor.Common.Global.GOper;
using GVar = EVMETOR.Renbenor.Common.Global.GVar;

namespace EVMETOR.Renbenor.Client
{
    /// <summary>
    /// 登录：4 位操作员编码与密码对照 t_sys_operator（密码以 SIEncrypt 加密保存），检查停用状态与所属机构
    /// （区域操作员按区域），记下操作员的权限，然后进入前台销售（销售终端类型 5）或后台管理 FrmMainEx。
    /// </summary>
    public class FrmLogin : Form
    {
        private readonly TextBox txtUser = new TextBox();
        private readonly TextBox txtPwd = new TextBox();
        private readonly Button btnLogin = new Button();
        private readonly Button btnExit = new Button();

        public FrmLogin()
        {
            Text = AppInfo.AppName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(300, 150);
            KeyPreview = true;

            Label lblUser = new Label { Text = "用户编码", Location = new Point(30, 24), AutoSize = true };
            Label lblPwd = new Label { Text = "用户密码", Location = new Point(30, 60), AutoSize = true };
            txtUser.Location = new Point(110, 20);
            txtUser.Size = new Size(150, 21);
            txtUser.MaxLength = 4;
            txtPwd.Location = new Point(110, 56);
            txtPwd.Size = new Size(150, 21);
            txtPwd.UseSystemPasswordChar = true;
            btnLogin.Text = "登录(&L)";
            btnLogin.Location = new Point(80, 100);
            btnLogin.Click += (s, e) => LoginProcess();
            btnExit.Text = "退出(&X)";
            btnExit.Location = new Point(175, 100);
            btnExit.Click += (s, e) => Close();
            AcceptButton = btnLogin;
            CancelButton = btnExit;
            Controls.AddRange(new Control[] { lblUser, txtUser, lblPwd, txtPwd, btnLogin, btnExit });
        }

        private void LoginProcess()
        {
            if (txtUser.Text.Length != 4)
            {
                MsgBox.Show("请正确输入4位用户编码！");
                txtUser.Text = "";
                txtUser.Focus();
                return;
            }
            if (System.Text.Encoding.Default.GetByteCount(txtUser.Text) > 4)
            {
                MsgBox.Show("用户编码不包括汉字或全角!");
                txtUser.Text = "";
                txtUser.Focus();
                return;
            }
            string oper = txtUser.Text.Trim();
            string pwd = txtPwd.Text.Trim();
            SYSOperatorBll operBll = new SYSOperatorBll();
            DataTable dt = operBll.GetOperInfo(oper);
            if (dt.Rows.Count <= 0)
            {
                MsgBox.Show("对不起，您输入的用户[" + oper + "]不存在,请重新输入!");
                txtUser.Text = string.Empty;
                txtUser.Focus();
                return;
            }
            DataRow dr = dt.Rows[0];
            if (SIEncrypt.Decrypt(SIString.TryStr(dr["oper_pw"]).Trim()) != pwd)
            {
                MsgBox.Show("对不起，您输入的密码不正确,请重新输入!");
                txtPwd.Text = string.Empty;
                txtPwd.Focus();
                return;
            }
            if (oper == "1001")
            {
                GOper.IsAreaOper = false;
                GOper.CashierFlag = true;
                GOper.PriceRight = "111111";
                GOper.DataGrantType = "0";
                GOper.ItemClsDataGrant = "";
                GOper.ItemBrandDataGrant = "";
                GOper.FuncGrantData = null;
            }
            else
            {
                if (!SIString.TryStr(dr["oper_status"]).Trim().Equals("正常"))
                {
                    MsgBox.Show("对不起，您输入的用户[" + oper + "]处于停用状态,请重新输入!");
                    txtUser.Focus();
                    return;
                }
                GOper.IsAreaOper = SIString.TryStr(dr["area_manager"]).Trim() == "1";
                if (GOper.IsAreaOper)
                {
                    if (!operBll.CheckBranch(SIString.TryStr(dr["group_id"]).Trim(), GVar.BranchNo))
                    {
                        MsgBox.Show("对不起，您输入的用户[" + oper + "]所属区域不包含分店[" + GVar.BranchNo + "],请重新输入!");
                        txtUser.Focus();
                        return;
                    }
                }
                else if (SIString.TryStr(dr["branch_no"]).Trim() != "全部" && SIString.TryStr(dr["branch_no"]).Trim() != GVar.BranchNo)
                {
                    MsgBox.Show("对不起，您输入的用户[" + oper + "]所属机构不是本店[" + GVar.BranchNo + "],请重新输入!");
                    txtUser.Focus();
                    return;
                }
                GOper.CashierFlag = SIString.TryStr(dr["charge"]).Trim() == "1";
                GOper.RightDiscountRate = SIString.TryDec(dr["limit_discount"]);
                GOper.PriceRight = SIString.TryStr(dr["price_grant"]).PadRight(10, '0');
                GOper.DataGrantType = SIString.TryStr(dr["grant_type"], "0").Trim();
                if (GOper.DataGrantType == "1")
                {
                    GOper.ItemClsDataGrant = "";
                    GOper.ItemBrandDataGrant = operBll.GetDataGrant(oper, "1");
                }
                else
                {
                    GOper.ItemClsDataGrant = operBll.GetDataGrant(oper, "0");
                    GOper.ItemBrandDataGrant = "";
                }
                GOper.FuncGrantData = operBll.GetMenuData(oper);
            }
            GOper.OperId = oper;
            GOper.OperName = SIString.TryStr(dr["oper_name"]).Trim();
            operBll.UpdateLastTime(GOper.OperId);

            Visible = false;
            if (GVar.TradeType == "5")
            {
                if (!GOper.CashierFlag && GOper.OperId != "1001")
                {
                    MsgBox.Show("当前用户[" + GOper.OperId + "]不为收银员！");
                    Visible = true;
                    return;
                }
                new POS.FrmBackground { TradeType = GVar.TradeType }.ShowDialog();
                Visible = true;
            }
            else
            {
                new FrmMainEx().ShowDialog();
                Close();
            }
        }
    }
}
