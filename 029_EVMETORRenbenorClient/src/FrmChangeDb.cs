/*
 * Dialog for editing the remote database connection settings. The constructor fills the boxes from
 * AppInfo. Test validates the inputs and calls DBHelper.TestConnect, and OK repeats that test
 * before writing server, port, database name and the encrypted password to the registry under
 * AppInfo.RegPath. IsSuccess becomes true only after all four writes succeed, so the caller reads
 * it after the dialog closes to learn whether the settings changed.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL;

namespace EVMETOR.Renbenor.Client
{
    /// <summary>
    /// 更改数据库连接选项
    /// </summary>
    [CLSCompliant(false)]
    public partial class FrmChangeDb : FrmPopup
    {
        private bool _isSuccess = false;

        public bool IsSuccess
        {
            get { return _isSuccess; }
        }

        public FrmChangeDb()
        {
            // The controls must exist before GetDBInfo runs, and its stored values replace the
            // designer's default texts.
            this.InitializeComponent();
            this.GetDBInfo();
        }



        private void GetDBInfo()
        {
            this.txtServer.Text = AppInfo.ServerName;
            this.txtPort.Text = AppInfo.ServerPort;
            this.txtPass.Text = AppInfo.DbLoginPwd; ;
            this.txtDbName.Text = AppInfo.DbName;
        }

        private void btnTest_Click(object sender, System.EventArgs e)
        {
            // The button is disabled while the test runs and enabled again afterwards, whatever
            // the result.
            this.btnTest.Enabled = false;
            if (this.TestConn())
            {
                MsgBox.Show("连接成功！");
                this.btnOK.Enabled = true;
                this.btnOK.Focus();
            }
            this.btnTest.Enabled = true;
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Saving runs the full check again, so edits made after a successful test are never
            // stored untested.
            if (!this.TestConn())
                return;

            string server = this.txtServer.Text.Trim();
            string port = this.txtPort.Text.Trim();
            string db = this.txtDbName.Text.Trim();
            string pass = this.txtPass.Text.Trim();

            try
            {
                SIRegEditor.SetRegistryKey(AppInfo.RegPath, "ServerName", server);
                SIRegEditor.SetRegistryKey(AppInfo.RegPath, "ServerPort", port);
                SIRegEditor.SetRegistryKey(AppInfo.RegPath, "DataBase", db);
                // Only the password goes through AppInfo.GetDBEncryptStr; the other three values
                // are stored as typed, after trimming.
                SIRegEditor.SetRegistryKey(AppInfo.RegPath, "LogPass", AppInfo.GetDBEncryptStr(pass));
            }
            catch (Exception ex)
            {
                MsgBox.Show("保存失败，错误信息：\r\n" + ex.Message);
                return;
            }
            MsgBox.Show("保存成功！");
            this._isSuccess = true;
            this.Close();
        }

        private void btnPassDefaut_Click(object sender, EventArgs e)
        {
            // This only fills the box; nothing is saved until OK succeeds.
            this.txtPass.Text = AppInfo.DbDefaultLoginPwd;
        }

        private bool TestConn()
        {
            // Inputs are checked in form order and the first empty one gets focus; the login id
            // always comes from AppInfo.DbLoginID. An exception shows its message and gives false,
            // while a plain false from TestConnect shows nothing here.
            string server = this.txtServer.Text.Trim();
            string port = this.txtPort.Text.Trim();
            string db = this.txtDbName.Text.Trim();
            string pass = this.txtPass.Text.Trim();

            bool ret = false;

            if (server == string.Empty)
            {
                MsgBox.Show("请输入服务器地址！");
                this.txtServer.Focus();
                return false;
            }

            if (port == string.Empty)
            {
                MsgBox.Show("请输入服务器端口！");
                this.txtPort.Focus();
                return false;
            }

            if (db == string.Empty)
            {
                MsgBox.Show("请输入数据库名称！");
                this.txtDbName.Focus();
                return false;
            }
            if (pass == string.Empty)
            {
                MsgBox.Show("请输入数据库密码！");
                this.txtPass.Focus();
                return false;
            }
            try
            {
                ret = DBHelper.TestConnect(server, port, db, AppInfo.DbLoginID, pass, AppInfo.AppCode);
            }
            catch (Exception ex)
            {
                MsgBox.Show("连接失败，错误信息:\r\n" + ex.Message);
                return false;
            }
            return ret;
        }

    }
}
