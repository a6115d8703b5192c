/*
 * Edits the database connection settings. The boxes are filled from AppInfo, then the Test button
 * checks the entered values against a live connection. OK runs the same check and then writes
 * server, port, database name and encrypted password to the registry key at AppInfo.RegPath.
 * IsSuccess becomes true only after all four writes succeed, and the form then closes.
 */
using System;
using FrmPopup = EVMETOR.FOOD.Client.FormBase.FrmPopup;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;

namespace EVMETOR.FOOD.Client
{
    public partial class FrmChangeDb : FrmPopup
    {
        /// <summary>
        /// Stays false on cancel, failed validation, failed connection or failed save, so the
        /// caller can tell whether new settings were stored.
        /// </summary>
        private bool _isSuccess = false;
        /// <summary>
        /// 是否成功返回
        /// </summary>
        public bool IsSuccess
        {
            get
            {
                return _isSuccess;
            }
        }

        public FrmChangeDb()
        {
            InitializeComponent();
            GetDBInfo();
        }

        /// <summary>
        /// 获取数据库信息
        /// </summary>
        private void GetDBInfo()
        {
            txtServer.Text  = EVMETOR.FOOD.Common.AppInfo.ServerName;
            txtPort.Text    = EVMETOR.FOOD.Common.AppInfo.ServerPort;
            txtPass.Text    = EVMETOR.FOOD.Common.AppInfo.DbLoginPwd;
            txtDbName.Text  = EVMETOR.FOOD.Common.AppInfo.DbName;
        }

        #region 按钮事件

        /// <summary>
        /// 测试连接
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            // Disabled while the synchronous test runs, then re-enabled whether the test passed or
            // failed.
            this.btnTest.Enabled = false;

            if (this.TestConn())
            {
                MsgBox.Show("连接成功！");
                this.btnOK.Enabled = true;
                this.btnOK.Focus();
            }

            this.btnTest.Enabled = true;
        }

        /// <summary>
        /// 确认
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Checks the current box contents again, so edits made after a test are verified.
            // TestConn shows its own messages, so this returns silently.
            if (!this.TestConn())
            {
                return;
            }

            // Trimmed the same way as in TestConn, so the saved values are exactly the tested
            // ones.
            string svrName    = this.txtServer.Text.Trim();
            string svrPort    = this.txtPort.Text.Trim();
            string dbName     = this.txtDbName.Text.Trim();
            string dbPass     = this.txtPass.Text.Trim();

            try
            {
                // The writes run in order. If a later one throws, the earlier keys stay written,
                // the form stays open and _isSuccess stays false.
                EVMETOR.Renbenor.Util.SIRegEditor.SetRegistryKey(EVMETOR.FOOD.Common.AppInfo.RegPath, "ServerName", svrName);
                EVMETOR.Renbenor.Util.SIRegEditor.SetRegistryKey(EVMETOR.FOOD.Common.AppInfo.RegPath, "ServerPort", svrPort);
                EVMETOR.Renbenor.Util.SIRegEditor.SetRegistryKey(EVMETOR.FOOD.Common.AppInfo.RegPath, "DataBase", dbName);
                // Only the password passes through GetDBEncryptStr; the other three values are
                // stored as typed.
                EVMETOR.Renbenor.Util.SIRegEditor.SetRegistryKey(EVMETOR.FOOD.Common.AppInfo.RegPath, "LogPass", EVMETOR.FOOD.Common.AppInfo.GetDBEncryptStr(dbPass));
            }
            catch (Exception ee)
            {
                MsgBox.Show("保存失败，错误信息：\r\n" + ee.Message);
                return;
            }

            MsgBox.Show("保存成功！");
            _isSuccess = true;
            this.Close();
        }

        #endregion

        /// <summary>
        /// 取基础密码
        /// </summary>
        private void btnPassDefaut_Click(object sender, EventArgs e)
        {
            // Only fills the box; nothing is stored until OK succeeds.
            txtPass.Text = EVMETOR.FOOD.Common.AppInfo.DbDefaultLoginPwd;
        }


        /// <summary>
        /// 测试数据库连接
        /// </summary>
        private bool TestConn()
        {
            // Fields are checked in order: server, port, name, password. Only the first empty one
            // gets a message and focus. For example, if both server and port are blank, only the
            // server prompt appears.
            string svrName    = this.txtServer.Text.Trim();
            string svrPort    = this.txtPort.Text.Trim();
            string dbName     = this.txtDbName.Text.Trim();
            string dbPass     = this.txtPass.Text.Trim();

            bool isSuccess = false;

            if (svrName == string.Empty)
            {
                MsgBox.Show("请输入服务器地址！");
                txtServer.Focus();
                return false;
            }
            if (svrPort == string.Empty)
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
            if (dbPass == string.Empty)
            {
                MsgBox.Show("请输入数据库密码！");
                txtPass.Focus();
                return false;
            }
            try
            {
                // The login name always comes from AppInfo.DbLoginID and cannot be edited on this
                // form. A false result without an exception returns false with no message from
                // this method.
                isSuccess = EVMETOR.FOOD.Common.AppInfo.TestConnection(svrName, svrPort, dbName, EVMETOR.FOOD.Common.AppInfo.DbLoginID, dbPass, EVMETOR.FOOD.Common.AppInfo.AppCode);
            }
            catch (Exception ex)
            {
                MsgBox.Show("连接失败，错误信息:\r\n" + ex.Message);

                return false;
            }

            return isSuccess;
        }


    }
}
