/*
 * Collects database connection settings and a branch or warehouse code, checks them against the
 * database, and writes them to the registry. On load, fields are prefilled from AppInfo when the
 * registry path already exists, and only the server tab page is shown. The Connect button runs
 * TestConn and enables OK. OK runs TestConn again, points DBHelper at the entered database,
 * validates the branch record, then saves every value. IsRegisterSuccess tells the caller, after
 * the form closes, whether that save finished. Previous and Next swap which single tab page
 * tabMain holds and toggle the footer buttons to match.
 */
using System;
using System.Windows.Forms;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client
{
    public partial class FrmRegister : FrmPopup
    {
        /// <summary>
        /// Set true only at the end of btnOK_Click, after every registry write has succeeded; the
        /// exit button sets it back to false.
        /// </summary>
        private bool _isRegisterSuccess = false;

        /// <summary>
        /// 是否注册成功
        /// </summary>
        public bool IsRegisterSuccess
        {
            get { return this._isRegisterSuccess; }
        }

        /// <summary>
        /// 注册构造
        /// </summary>
        public FrmRegister()
        {
            InitializeComponent();
            // Fills the password box with AppInfo.DbDefaultLoginPwd before the form is shown; the
            // handler ignores sender and e, so passing nulls is fine.
            this.btnPassDefaut_Click(null, null);
        }

        #region 事件
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Tests again rather than relying on an earlier Connect click, because the fields may
            // have been edited since then.
            if (!this.TestConn())
            {
                return;
            }

            string ServerName = this.txtServer.Text.Trim();
            string ServerPort = this.txtPort.Text.Trim();
            string DbName = this.txtDbName.Text.Trim();
            string BranchNo = this.txtBranch.Text.Trim();
            string DbPass = this.txtPass.Text.Trim();

            #region 门店/仓库数据判断

            // Only trimmed lengths 3 or 6 pass; for example "12" or "1234" is rejected before any
            // database query is made.
            if (BranchNo.Length != 3 && BranchNo.Length != 6)
            {
                MsgBox.Show("分店/仓库编码必须为3/6位，请重新输入！");
                this.txtBranch.Focus();
                return;
            }

            //初始化数据库
            DBHelper.SetSqlConn(ServerName, ServerPort, DbName, AppInfo.DbLoginID, DbPass, AppInfo.AppCode);

            // The lookup depends on the SetSqlConn call just above, which configures DBHelper from
            // the entered fields; moving it below this line would query whatever connection was
            // set before.
            BDBranchInfoBll bll = new BDBranchInfoBll();
            t_bd_branch_info entity = bll.GetEntityByBranchNo(BranchNo);

            // A null entity means no branch row matched the entered code.
            if (entity == null)
            {
                MsgBox.Show(string.Format("分店编码[{0}]不存在，请重新输入！", BranchNo));
                this.txtBranch.SelectAll();
                this.txtBranch.Focus();
                return;
            }

            // Code "000" is treated as headquarters and refused.
            if (entity.branch_no.Trim().Equals("000"))
            {
                MsgBox.Show(string.Format("编码[{0}]为总部，不能进行初始化，请重新输入！", BranchNo));
                this.txtBranch.SelectAll();
                this.txtBranch.Focus();
                return;
            }

            // Only six-character codes with property "3" are refused here; a three-character code
            // with that property passes this check.
            if (entity.branch_no.Trim().Length == 6 && entity.property == "3")
            {
                MsgBox.Show(string.Format("编码[{0}]为分店仓库，不能进行初始化，请重新输入！", BranchNo));
                this.txtBranch.SelectAll();
                this.txtBranch.Focus();
                return;
            }

            // trade_type and Status are compared as strings, so "6" and "1" must match exactly.
            if (entity.trade_type == "6")
            {
                MsgBox.Show(string.Format("分店[{0}]为代管店，不允许初始化！", BranchNo));
                this.txtBranch.SelectAll();
                this.txtBranch.Focus();
                return;
            }

            if (entity.Status == "1")
            {
                MsgBox.Show(string.Format("分店[{0}]已经冻结，不允许初始化！", BranchNo));
                this.txtBranch.SelectAll();
                this.txtBranch.Focus();
                return;
            }

            // A three-character branch is stored with "001" appended, so "012" becomes "012001";
            // six-character codes are kept as entered, and every saved BranchNo has six
            // characters.
            if (BranchNo.Trim().Length == 3)
            {
                BranchNo = BranchNo.Trim() + "001";
            }

            #endregion

            //储存到注册表
            try
            {
                // All writes share one try block, so an exception partway leaves the earlier keys
                // written while the success flag stays false.
                SIRegEditor.SetRegistryKey(AppInfo.RegPath, "BranchNo", BranchNo);
                SIRegEditor.SetRegistryKey(AppInfo.RegPath, "BranchType", entity.trade_type);
                SIRegEditor.SetRegistryKey(AppInfo.RegPath, "ServerName", ServerName);
                SIRegEditor.SetRegistryKey(AppInfo.RegPath, "ServerPort", ServerPort);
                SIRegEditor.SetRegistryKey(AppInfo.RegPath, "DataBase", DbName);
                // The password is saved through AppInfo.GetDBEncryptStr rather than as the typed
                // text.
                SIRegEditor.SetRegistryKey(AppInfo.RegPath, "LogPass", AppInfo.GetDBEncryptStr(DbPass));
                SIRegEditor.SetRegistryKey(AppInfo.RegPath, "Path", Application.StartupPath);
                SIRegEditor.SetRegistryKey(AppInfo.RegPath, "Version", "9.0");
                // The selected mode is saved as the text "true" or "false".
                SIRegEditor.SetRegistryKey(AppInfo.RegPath, "IsTranferSale", this.rdoTransfer.Checked ? "true" : "false");
                /*增加初始化标识*/
                string flag = "";
                // Reads product_flag for branch "000"; any result other than "1", "2" or "3", such
                // as "" or "4", is saved as "1".
                flag = GCommonBll.GetSysParm("000", "product_flag", "1").Trim();
                if (flag != "1"
                    && flag != "2"
                    && flag != "3")
                {
                    flag = "1";
                }
                SIRegEditor.SetRegistryKey(AppInfo.RegPath, "Flag", flag);
            }
            catch (Exception ex)
            {
                EVMETOR.Renbenor.Common.MsgBox.Show("保存失败，错误信息：\r\n" + ex.Message);
                return;
            }

            EVMETOR.Renbenor.Common.MsgBox.Show("保存成功！");

            this._isRegisterSuccess = true;
            // The form closes with the flag already true, so a caller reading IsRegisterSuccess
            // after closing sees the saved state.
            this.Close();
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            this._isRegisterSuccess = false;
            this.Close();
        }

        private void btnConn_Click(object sender, EventArgs e)
        {
            // The button is disabled while the test runs to block repeated clicks, and re-enabled
            // afterwards whether or not the test passed.
            this.btnConn.Enabled = false;

            if (this.TestConn())
            {
                EVMETOR.Renbenor.Common.MsgBox.Show("连接成功！");
                this.btnOK.Enabled = false;
                this.txtBranch.Focus();
                this.btnOK.Enabled = true;
            }

            this.btnConn.Enabled = true;
        }
        #endregion

        #region 其他

        /// <summary>
        /// 测试连接是否成功
        /// </summary>
        /// <returns></returns>
        private bool TestConn()
        {
            // Fields are checked in order; the first empty one gets a message and focus, and the
            // method returns false. Values are trimmed, so a password of only spaces counts as
            // empty.
            string ServerName = this.txtServer.Text.Trim();
            string ServerPort = this.txtPort.Text.Trim();
            string DbName = this.txtDbName.Text.Trim();
            string DbPass = this.txtPass.Text.Trim();

            bool isSuccess = false;

            if (ServerName == string.Empty)
            {
                MsgBox.Show("请输入服务器地址！");
                this.txtServer.Focus();
                return false;
            }

            if (ServerPort == string.Empty)
            {
                MsgBox.Show("请输入服务器端口！");
                this.txtPort.Focus();
                return false;
            }

            if (DbName == string.Empty)
            {
                MsgBox.Show("请输入数据库名称！");
                this.txtDbName.Focus();
                return false;
            }

            if (DbPass == string.Empty)
            {
                MsgBox.Show("请输入数据库密码！");
                this.txtPass.Focus();
                return false;
            }

            //测试数据库链接
            try
            {
                // An exception is shown with its message and yields false; a plain false result
                // from TestConnect shows no message here.
                isSuccess = DBHelper.TestConnect(ServerName, ServerPort, DbName, AppInfo.DbLoginID, DbPass, AppInfo.AppCode);
            }
            catch (Exception ex)
            {
                EVMETOR.Renbenor.Common.MsgBox.Show("连接失败，错误信息:\r\n" + ex.Message);
                return false;
            }

            return isSuccess;
        }

        /// <summary>
        /// 窗口加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmRegister_Load(object sender, EventArgs e)
        {
            // The password is not prefilled here, so it keeps the default set in the constructor.
            if (SIRegEditor.CheckRegistryPath(AppInfo.RegPath))
            {
                this.txtServer.Text = AppInfo.ServerName;
                this.txtDbName.Text = AppInfo.DbName;
                this.txtPort.Text = AppInfo.ServerPort;
                this.txtBranch.Text = AppInfo.BranchNo;
            }

            this.btnPrevious.Enabled = false;
            this.btnNext.Enabled = true;
            this.btnOK.Enabled = false;
            this.btnConn.Enabled = true;

            // Clearing and then re-adding the first page leaves only the server settings tab
            // visible.
            this.tabMain.TabPages.Clear();
            this.tabMain.TabPages.Add(this.tabPageFirstServer);

            this.txtBranch.Focus();
        }

        private void btnPassDefaut_Click(object sender, EventArgs e)
        {
            this.txtPass.Text = AppInfo.DbDefaultLoginPwd;
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            this.btnPrevious.Enabled = false;
            this.btnNext.Enabled = true;
            this.btnOK.Enabled = false;
            this.btnConn.Enabled = true;

            this.tabMain.TabPages.Clear();
            this.tabMain.TabPages.Add(this.tabPageFirstServer);

            this.txtBranch.Focus();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Next shows only the mode page, enables OK and disables Connect; Previous restores
            // the opposite state.
            this.btnPrevious.Enabled = true;
            this.btnNext.Enabled = false;
            this.btnOK.Enabled = true;
            this.btnConn.Enabled = false;

            this.tabMain.TabPages.Clear();
            this.tabMain.TabPages.Add(this.tabPageTransferSecond);
            this.btnOK.Focus();
        }
        #endregion
    }
}
