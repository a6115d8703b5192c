/*
 * Lets the user choose whether this till runs as the main cashier (server role) or a secondary
 * cashier (client role), and applies that choice. On load it reads the current role and IPs from a
 * SQLite sync proxy, selects the matching tab and shows the matching panel. Confirm checks the
 * entered main-cashier IP for the client role, locks the inputs, runs Save on the UI thread
 * through a worker task, then closes the form on success or shows a prompt on failure. Save writes
 * the role and server IP into the proxy and SysNpgsqlInit, and for the client role tests the
 * database connection.
 */
using System;
using System.Windows.Forms;
using Microsoft.WinControls.Default.TabHeader;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SQLite;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.Common;
using System.Threading.Tasks;
using Evmetor.Client.WinApps.POS.SmartLog;
namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Login
{
    public partial class FrmDataSynchronization : Form
    {
        /// <summary>
        /// Shared by InitializeData, which reads the role and IPs from it, and Save, which writes
        /// them back.
        /// </summary>
        private Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SQLite.SQLiteSyncSaleProxy m_sQLiteSyncSaleProxy = new SmartPosPro.Proxy.SQLite.SQLiteSyncSaleProxy();

        public FrmDataSynchronization()
        {
            InitializeComponent();
        }

        /// <summary>
        /// InitFace runs before InitializeData, so the on-screen keyboard is linked to the IP box
        /// before the box is filled.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFace();
            InitializeData();
        }

        /// <summary>
        /// The tab texts must match the item texts set in the designer; a tab with any other text
        /// leaves both panels as they are. The two panels sit almost on top of each other, so
        /// exactly one is shown at a time.
        /// </summary>
        void tabsHeader_itemClick(object sender, EventArgs e)
        {
            TabHeaderBar item = sender as TabHeaderBar;
            if (item == null) return;
            switch (item.Text)
            {
                case "主收银":
                    panel1.Visible = true;
                    panel2.Visible = false;
                    break;
                case "副收银":
                    panel1.Visible = false;
                    panel2.Visible = true;
                    break;
            }

        }

        /// <summary>
        /// Both buttons share this handler and are told apart by their Name, so renaming either
        /// control in the designer silently stops its action. Exit ends the whole application, not
        /// just this form.
        /// </summary>
        void btn_Click(object sender, EventArgs e)
        {
            Microsoft.WinControls.Default.Buttons.ButtonEx btn = sender as Microsoft.WinControls.Default.Buttons.ButtonEx;
            if (btn == null) return;
            switch (btn.Name)
            {
                case "btnEnabled":
                    Confirm();
                    break;
                case "btnExit":
                    GLog.Instance.WriteLog(string.Format(@"副收银，退出系统[{0}]", SysConfig.Version), GLogEnum.Error);
                    Application.Exit();
                    break;
            }
        }

        private void Confirm()
        {
            // Only the client role needs a remote IP; Save checks it again with VerificationData.
            if (thcSyncSaleType.CurBar.Text == "副收银")
            {
                if (!SysTool.IPCheck(txtRemoteServerIp.Text))//IP地址无效
                {
                    SysUIAssistor.ShowPromptWithOffset("主收银IP地址不正确！", "", 30, null, true);
                    txtRemoteServerIp.Focus();
                    return;
                }
            }
            bool saveResult = false;
            // The role tabs, IP box and confirm button stay disabled while the message loop below
            // runs, so a click cannot change the role or start a second save mid-way.
            thcSyncSaleType.Enabled = false;
            txtRemoteServerIp.Enabled = false;
            btnEnabled.Enabled = false;
            picBoxWaiting1.Visible = true;
            picBoxWaiting2.Visible = true;
            bool finished = false;
            // A worker task hands Save to the UI thread, where it runs while this loop pumps messages,
            // checking every 100 ms. The task sets saveResult before finished, so
            // saveResult is read only after the loop ends.
            Task.Factory.StartNew(() =>
            {
                saveResult = (bool)Invoke(new Func<bool>(Save));
                finished = true;
            });
            while (!finished)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(100);
            }
            // Inputs are re-enabled and the waiting pictures hidden whatever Save returned.
            thcSyncSaleType.Enabled = true;
            txtRemoteServerIp.Enabled = true;
            btnEnabled.Enabled = true;
            picBoxWaiting1.Visible = false;
            picBoxWaiting2.Visible = false;
            if (saveResult)
            {
                Close();
            }
            else
            {
                // Save already shows its own prompt on each of its failure paths, so this one
                // follows it; the form stays open for another try.
                SysUIAssistor.ShowPromptWithOffset("保存失败！", "", 30, null, true);
            }
        }


        #region InitFace

        /// <summary>
        /// Links the keyboard icon to the IP text box, places the keyboard relative to this form,
        /// and installs the style and key hooks.
        /// </summary>
        private void InitFace()
        {
            SysEnvironment.MaskForm = this;
            keyBoardRemoteServerIp.LinkControl = txtRemoteServerIp;
            keyBoardRemoteServerIp.LocationReferForm = this;
            keyBoardRemoteServerIp.SetKeyboardStyleHandler = new Microsoft.WinControls.Default.KeyBoard.SetKeyBoardStyleHandler(this.SetKeyBoardStyleHandler);
            keyBoardRemoteServerIp.BeforeKeyPress = new Microsoft.WinControls.Default.KeyBoard.BeforeBoardKeyPress(keyBoard_keyPress);
        }


        /// <summary>
        /// KeyPreview is on, so pressing Enter anywhere on the form runs the same Confirm as the
        /// confirm button.
        /// </summary>
        private void OnKeyDown(object sender, KeyPressEventArgs e)
        {
            //回车登录
            if (e.KeyChar == (char)13)
            {
                Confirm();
            }
        }

        public void SetKeyBoardStyleHandler(Microsoft.WinControls.Default.KeyBoard.KeyBoardIcon _keyBoardIcon, Microsoft.WinControls.Default.KeyBoard.KeyBoardBase _keyBoard)
        {
            SysUIAssistor.SetDefaultKeyboardStyle(_keyBoard as Microsoft.WinControls.Default.KeyBoard.KeyBoardDefault, true);
        }
        //返回true，表示已经处理了
        private bool keyBoard_keyPress(Microsoft.WinControls.Default.KeyBoard.KeyBoardBase _keyboard, object _key, string _keyCode)
        {
            // Every path returns false, so each key is left to the keyboard's own handling.
            bool reuturnValue = false;
            if (_keyCode == "enter")
            {
                string arg = _keyboard.LinkControl.Name;
            }
            return reuturnValue;
        }
        public bool VerificationData()
        {
            try
            {
                string[] ips = txtRemoteServerIp.Text.Split('.');
                if (ips == null || ips.Length < 4)
                {
                    SysUIAssistor.ShowPrompt("IP验证", "IP无效，请填写有效的IP地址", 0, 0, 0, null, false);
                    return false;
                }
                foreach (var item in ips)
                {
                    if (int.Parse(item) > 255)
                    {
                        throw new Exception();
                    }
                }
                return true;
            }
            catch (Exception)
            {
                SysUIAssistor.ShowPrompt("IP验证", "IP无效，请填写有效的IP地址", 0, 0, 0, null, false);
                return false;
            }
        }
        /// <summary>
        /// For the client role, the proxy and ServerIP take the new address before the connection
        /// test, so a failed test still leaves them holding it. Any exception is shown as a prompt
        /// and returns false.
        /// </summary>
        private bool Save()
        {
            try
            {
                if (thcSyncSaleType.CurBar.Text == "主收银")
                {
                    m_sQLiteSyncSaleProxy.SyncSaleType = SyncSaleType.Server;
                    SysNpgsqlInit.Instance.ServerIP = "127.0.0.1";
                }
                else 
                {
                    if (!VerificationData())
                    {
                        return false;
                    }
                    m_sQLiteSyncSaleProxy.RemoteServerIp = txtRemoteServerIp.Text;
                    SysNpgsqlInit.Instance.ServerIP = txtRemoteServerIp.Text;
                    m_sQLiteSyncSaleProxy.SyncSaleType = SyncSaleType.Client;
                    if (SysCreateDb.TestNpgsql() == false)
                    {
                        SysUIAssistor.ShowPrompt("保存失败！", string.Format(@"无法链接服务器[{0}]", SysNpgsqlInit.Instance.ServerIP), 0, 0, 0, null, false);
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowPrompt("保存失败！", ex.Message, 0, 0, 0, null, false);
                return false;
            }
        }

        #endregion

        private void InitializeData()
        {
            // Tab index 0 is the main-cashier item and index 1 the secondary item, following the
            // order in which the designer adds them; any role other than Server selects the
            // secondary tab.
            if (m_sQLiteSyncSaleProxy.SyncSaleType == SyncSaleType.Server)
            {
                panel1.Visible = true;
                panel2.Visible = false;
                thcSyncSaleType.SetCurrentItem(0, true);
            }
            else
            {
                panel1.Visible = false;
                panel2.Visible = true;
                thcSyncSaleType.SetCurrentItem(1, true);
            }
            lblServerIp.Text = m_sQLiteSyncSaleProxy.LocalIP;
            txtRemoteServerIp.Text = m_sQLiteSyncSaleProxy.RemoteServerIp;
        }
    }
}
