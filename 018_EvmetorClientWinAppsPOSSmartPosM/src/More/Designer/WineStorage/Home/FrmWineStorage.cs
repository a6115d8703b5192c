/*
 * Shows a wine-storage web page in a browser control after signing in with the last saved login
 * data, and lets that page's script call back into the form to print sheets. On load, InitFace
 * hides the browser, hooks the document-ready callback and points the browser at the URL built by
 * LoginToWeb. When the page is ready, the callback either prompts the user to log in again, if the
 * title shows the login page, or strips the site menus by script and shows the browser. The back
 * button hides and closes the form.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.MiniBlink;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.WineStorage;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.WineStorage.Home
{
    public partial class FrmWineStorage : Form
    {
        private string m_openUrl;

        public FrmWineStorage()
        {
            InitializeComponent();
            CheckForIllegalCrossThreadCalls = false;
            // Setting the form as the global JS object is what lets page script reach methods
            // marked JSFunctin, such as jsPrintWineStorage.
            blinkBrowser1.GlobalObjectJs = this;

        }

        public string OpenUrl
        {
            get { return m_openUrl; }
            set { m_openUrl = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFace();
        }

        private void btnBack_click(object sender, EventArgs e)
        {
            Visible = false;
            Close();
        }

        public string LoginToWeb(string returnUrl)
        {
            // A null or empty return path gives an empty URL instead of a login address.
            if (string.IsNullOrEmpty(returnUrl))
                return string.Empty;
            LoginProxy lp = new LoginProxy();
            string loginType = "", tenantCode = "", userAccount = "", password = "";
            lp.GetLastLoginData(ref loginType, ref tenantCode, ref userAccount, ref password);
            string _url = string.Empty;
            string loginPassword = SysEnvironment.LoginData.OperatorData.Password;
            string newPassword = CloudUtil.Encrypt(SysTool.Decode(loginPassword));
            // Login type "0" sends the account with the UserAccount/Password keys and no tenant;
            // any other type adds TenantCode and uses the UserAccountN/PasswordN keys. In both
            // cases the password comes from the current operator, decoded and then re-encrypted,
            // not from the last login data.
            if (loginType == "0")
            {
                _url = string.Format("{0}Account/Login?LoginType={1}&&UserAccount={2}&&Password={3}&&PKV={4}&&returnUrl={5}", SysEnvironment.TenantData.PassportUrl,
                                  loginType, userAccount, newPassword, CloudUtil.PKV(), returnUrl);
            }
            else
            {
                _url = string.Format("{0}Account/Login?LoginType={1}&&TenantCode={2}&&UserAccountN={3}&&PasswordN={4}&&PKV={5}&&returnUrl={6}", SysEnvironment.TenantData.PassportUrl,
                                  loginType, tenantCode, userAccount, newPassword, CloudUtil.PKV(), returnUrl);
            }
            return string.Format(_url);
        }

        #region JS打印方法
        [JSFunctin]
        public void jsPrintWineStorage(string data)
        {
            PrintTemplate printTemplate = new PrintTemplate();
            try
            {
                // The page passes the sheet as a JSON string that becomes WineStorageData. A
                // non-empty ErrMessage is shown as is, while any exception, from bad JSON or from
                // printing, is logged and shown as a generic print error.
                SQLResult<string> result = printTemplate.WineStorageSheet(Newtonsoft.Json.JsonConvert.DeserializeObject<WineStorageData>(data));
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    SysUIAssistor.ShowErrorMessage(result.ErrMessage);
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog($"存/取酒单打印失败！\n{ex.Message}", GLogEnum.Error);
                SysUIAssistor.ShowErrorMessage("打印失败!");
            }
        }

        #endregion

        #region Method

        private void InitFace()
        {
            // The browser stays hidden until the ready callback confirms the page is not the login
            // page, so the menus are removed before the user sees them.
            blinkBrowser1.Hide();
            blinkBrowser1.DocumentReadyCallback += BlinkBrowser1_DocumentReadyCallback;
            blinkBrowser1.Url = LoginToWeb("WineStorageSheet");
            blinkBrowser1.Focus();
        }
        public void SetEnabled()
        {

        }

        private void BlinkBrowser1_DocumentReadyCallback()
        {
            // A title containing the login text means sign-in did not take effect, so the browser
            // is left hidden.
            if (blinkBrowser1.Title.Contains("登录"))
            {
                SysUIAssistor.ShowPrompt("登录失效, 请重新登录!");
                return;
            }
            HideElement();
            blinkBrowser1.Show();
        }

        private void HideElement()
        {
            // Hides the first sidebar and horizontal menu elements and clears the page body's top
            // padding, so only the page content fills the form.
            blinkBrowser1.InvokeJSW(@"document.getElementsByClassName('sidebar-menu')[0].style.display='none';
                                        document.getElementsByClassName('horizontal-menu')[0].style.display='none';
                                        document.getElementsByClassName('page-body')[0].style.paddingTop='0';");
        }

        #endregion
    }
}
