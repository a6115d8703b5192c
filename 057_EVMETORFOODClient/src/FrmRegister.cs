/*
 * Collects SQL Server connection settings and a branch code, then saves them to the registry. Both
 * the Connect button and the OK button first call TestConn, which checks that no field is blank
 * and then tries the connection. OK then loads the branch through BDBranchInfoBll and rejects it
 * if it fails any check. Only if every check passes are the settings written under
 * AppInfo.RegPath. IsRegisterSuccess tells the caller whether that save finished.
 */
using System;
using FrmPopup = EVMETOR.FOOD.Client.FormBase.FrmPopup;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Windows.Forms;
using System.IO;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Client;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.FOOD.Client
{
    public partial class FrmRegister : FrmPopup
    {
        /// <summary>
        /// Set to true only after all registry keys are written. The Exit button resets it to
        /// false.
        /// </summary>
        private bool _isRegisterSuccess = false;
        public bool IsRegisterSuccess
        {
            get { return _isRegisterSuccess; }
        }

        public FrmRegister()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it writes into txtPass. The password box
            // therefore starts out holding AppInfo.DbDefaultLoginPwd.
            btnPassDefaut_Click(null, null);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The connection is tested again here, even though OK is only enabled after a
            // successful Connect. This means fields edited after that test are still checked.
            if (!TestConn())
            {
                return;
            }

            string serverName = this.txtServer.Text.Trim();
            string serverPort = this.txtPort.Text.Trim();
            string dbName = this.txtDbName.Text.Trim();
            string branchNo = this.txtBranch.Text.Trim();
            string dbPwd = this.txtPass.Text.Trim();

            // The length is checked after trimming, so "12345" and "1234567" are rejected while "
            // 123456 " passes.
            if (branchNo.Length != 6)
            {
                MsgBox.Show("分店/仓库编码必须为6位，请重新输入！");
                txtBranch.Focus();
                return;
            }

            // AppInfo gets the entered connection settings before BDBranchInfoBll is created and
            // queried for the branch.
            AppInfo.SetSqlConn(serverName, serverPort, dbName, AppInfo.DbLoginID, dbPwd, AppInfo.AppCode);
            BDBranchInfoBll ibll = new BDBranchInfoBll();
            t_bd_branch_info info = ibll.GetEntityByBranchNo(branchNo);
            if (info == null)
            {
                MsgBox.Show("分店/仓库编码[" + branchNo + "]不存在，请重新输入！");
                txtBranch.SelectAll();
                txtBranch.Focus();
                return;
            }
            // A branch is rejected when trade_type is "6" or status is "1". Each case shows its
            // own message and selects the branch box for re-entry.
            if (info.trade_type == "6")
            {
                MsgBox.Show("分店/仓库[" + branchNo + "]为代管店，不允许初始化！");
                txtBranch.SelectAll();
                txtBranch.Focus();
                return;
            }
            if (info.status == "1")
            {
                MsgBox.Show("分店/仓库[" + branchNo + "]已经冻结，不允许初始化！");
                txtBranch.SelectAll();
                txtBranch.Focus();
                return;
            }


            try
            {
                // The password is stored as the result of AppInfo.GetDBEncryptStr, not as the
                // typed text. If any write throws, the catch below shows the error and leaves
                // IsRegisterSuccess false.
                SIRegEditor.SetRegistryKey(AppInfo.RegPath, "BranchNo", branchNo);
                SIRegEditor.SetRegistryKey(AppInfo.RegPath, "BranchType", info.trade_type);
                SIRegEditor.SetRegistryKey(AppInfo.RegPath, "ServerName", serverName);
                SIRegEditor.SetRegistryKey(AppInfo.RegPath, "ServerPort", serverPort);
                SIRegEditor.SetRegistryKey(AppInfo.RegPath, "DataBase", dbName);
                SIRegEditor.SetRegistryKey(AppInfo.RegPath, "LogPass", AppInfo.GetDBEncryptStr(dbPwd));
                SIRegEditor.SetRegistryKey(AppInfo.RegPath, "Path", Application.StartupPath);
                SIRegEditor.SetRegistryKey(AppInfo.RegPath, "Version", "3.0");

                // Flag is "2" if either ProductType.ini.ini or ProductType.ini exists beside the
                // executable, and "1" otherwise.
                if (File.Exists(Application.StartupPath + "\\ProductType.ini.ini") ||
                    File.Exists(Application.StartupPath + "\\ProductType.ini"))
                {
                    SIRegEditor.SetRegistryKey(AppInfo.RegPath, "Flag", "2");
                }
                else
                {
                    SIRegEditor.SetRegistryKey(AppInfo.RegPath, "Flag", "1");
                }
            }
            catch (Exception ex)
            {
                MsgBox.Show("保存失败，错误信息：\r\n" + ex.Message);
                return;
            }

            MsgBox.Show("保存成功！");
            _isRegisterSuccess = true;
            this.Close();

        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            _isRegisterSuccess = false;
            this.Close();
        }

        private void btnConn_Click(object sender, EventArgs e)
        {
            // The button is disabled while the test runs and re-enabled afterwards, whatever the
            // outcome. Only a successful test enables OK.
            this.btnConn.Enabled = false;
            if (TestConn())
            {
                MsgBox.Show("连接成功！");
                btnOK.Enabled = true;
                txtBranch.Focus();
            }
            this.btnConn.Enabled = true;
        }

        /// <summary>
        /// Returns false after showing a message and focusing the first blank field, checked in the
        /// order server, port, database name, password. An exception from AppInfo.TestConnection is
        /// shown and returns false. A plain false from that call is returned without any message
        /// from this method.
        /// </summary>
        private bool TestConn()
        {
            string serverName = this.txtServer.Text.Trim();
            string serverPort = this.txtPort.Text.Trim();
            string dbName = this.txtDbName.Text.Trim();
            string dbPwd = this.txtPass.Text.Trim();
            bool connSucceed = false;
  
            if (serverName == string.Empty)
            {
                MsgBox.Show("请输入服务器地址！");
                txtServer.Focus();
                return false;
            }
            if (serverPort == string.Empty)
            {
                MsgBox.Show("请输入服务器端口！");
                txtPort.Focus();
                return false;
            }
            if (dbName == string.Empty)
            {
                MsgBox.Show("请输入数据库名称！");
                txtDbName.Focus();
                return false;
            }
            if (dbPwd == string.Empty)
            {
                MsgBox.Show("请输入数据库密码！");
                txtPass.Focus();
                return false;
            }
            try
            {
                connSucceed = AppInfo.TestConnection(serverName, serverPort, dbName, AppInfo.DbLoginID, dbPwd, AppInfo.AppCode);
            }
            catch (Exception ex)
            {
                MsgBox.Show("连接失败，错误信息:\r\n"+ex.Message);
                return false;
            }
            return connSucceed;
 
        }

        
        private void FrmRegister_Load(object sender, EventArgs e)
        {
            // Fills the fields from AppInfo only when the registry path already exists. The
            // password is not refilled, so the default set in the constructor stays.
            if (SIRegEditor.CheckRegistryPath(AppInfo.RegPath))
            {
                this.txtServer.Text = AppInfo.ServerName;
                this.txtDbName.Text = AppInfo.DbName;
                this.txtPort.Text = AppInfo.ServerPort;
                this.txtBranch.Text = AppInfo.BranchNo;
            }
   
        }

        private void btnPassDefaut_Click(object sender, EventArgs e)
        {
            this.txtPass.Text = AppInfo.DbDefaultLoginPwd;
        }

    }
}
