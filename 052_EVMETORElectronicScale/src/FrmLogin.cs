using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.ElectronicScale
{
    /// <summary>
    /// 登录：按门店向总部取操作员资料，核对密码；成功后 _userName 为操作员名称，取消或失败时为空
    /// </summary>
    public class FrmLogin : FrmBasic
    {
        public string _userName = string.Empty;
        private readonly string _branchNo;
        private readonly TextBox txtOperId = new TextBox();
        private readonly TextBox txtPwd = new TextBox { UseSystemPasswordChar = true };
        private readonly Button btnOk = new Button { Text = "登录" };
        private readonly Button btnCancel = new Button { Text = "取消" };

        public FrmLogin(string branchNo)
        {
            _branchNo = branchNo;
            this.Text = GParam.AppTitle + " - 登录";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ClientSize = new Size(320, 150);
            this.Controls.Add(new Label { Text = "操作员：", Location = new Point(30, 25), AutoSize = true });
            this.Controls.Add(new Label { Text = "密  码：", Location = new Point(30, 60), AutoSize = true });
            txtOperId.Location = new Point(100, 22);
            txtOperId.Width = 180;
            txtPwd.Location = new Point(100, 57);
            txtPwd.Width = 180;
            btnOk.Location = new Point(110, 100);
            btnCancel.Location = new Point(200, 100);
            btnOk.Click += btnOk_Click;
            btnCancel.Click += (s, e) => this.Close();
            this.Controls.AddRange(new Control[] { txtOperId, txtPwd, btnOk, btnCancel });
            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string operId = txtOperId.Text.Trim();
            string pwd = txtPwd.Text.Trim();
            if (operId.Length == 0)
            {
                MessageBox.Show("请输入操作员！", "提示");
                txtOperId.Focus();
                return;
            }
            DataTable dt;
            try
            {
                dt = GParam.ServerBll.GetCashierInfo(operId, _branchNo);
            }
            catch (Exception ex)
            {
                GLog.WriteErrorLog("获取操作员资料失败：", ex);
                MessageBox.Show("连接总部失败！" + ex.Message, "提示");
                return;
            }
            if (dt == null)
            {
                MessageBox.Show("连接总部失败！", "提示");
                return;
            }
            if (dt.Rows.Count == 0)
            {
                MessageBox.Show("操作员不存在！", "提示");
                return;
            }
            DataRow dr = dt.Rows[0];
            if (SIEncrypt.Decrypt(SIString.TryStr(dr["oper_pw"]).Trim()) != pwd)
            {
                MessageBox.Show("密码错误！", "提示");
                txtPwd.SelectAll();
                txtPwd.Focus();
                return;
            }
            GParam.OperID = operId;
            _userName = SIString.TryStr(dr["oper_name"]).Trim();
            if (_userName.Length == 0)
                _userName = operId;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
