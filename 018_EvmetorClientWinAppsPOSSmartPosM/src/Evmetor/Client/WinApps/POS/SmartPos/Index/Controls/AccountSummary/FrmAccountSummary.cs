/*
 * Shows a popup with the logged-in operator and tenant details, and routes its buttons to
 * password, account, renewal and exit actions. OnLoad fills the labels from SysEnvironment after
 * the base load, so login data must exist before the popup is shown. All buttons share one click
 * handler that dispatches on the control's Name. Password and account open dialogs through the
 * host FrmIndex, renewal opens a web login page in the browser, and exit ends the process after
 * confirmation.
 */
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Login;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Index.Controls.AccountSummary
{
    public partial class FrmAccountSummary : Microsoft.WinControls.Base.FlatPopupBase
    {
        public FrmAccountSummary()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Host form that shows child dialogs. It must be set before the password or account case
        /// runs, or the ShowFlatDialog call fails.
        /// </summary>
        public FrmIndex FrmIndex { get; set; }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFace();
        }
        void buttons_click(object sender, EventArgs e)
        {
            Form fm = null;
            // Dispatch uses the designer Name strings, so renaming a control without updating
            // these cases makes its click do nothing.
            switch ((sender as Control).Name)
            {
                case "btnPassword":
                    fm = new FrmPassword();
                    break;
                case "btnAccount":
                    fm = new FrmSetAccount();
                    break;
                case "btnRecharge":
                    Recharge();
                    break;
                case "btnExit":
                    ExitSystem();
                    break;
            }
            // Only the dialog cases set fm; renewal and exit act directly and leave it null.
            if (fm != null)
            {
                FrmIndex.ShowFlatDialog(fm);
            }
        }
        void InitFace()
        {
            lblAccount.Text = SysEnvironment.LoginData.OperatorData.BranchName;
            lblOperCode.Text = SysEnvironment.LoginData.OperatorData.UserCode + " " + SysEnvironment.LoginData.OperatorData.UserName;
            lblTenantCode.Text = SysEnvironment.LoginData.OperatorData.TenantCode;
            lblVaildDate.Text = SysEnvironment.TenantData.ValidDate;
            // Both are hidden here, so only renewal and exit can be clicked in this popup.
            btnPassword.Visible = false;
            btnAccount.Visible = false;
        }
        private void Recharge()
        {
            try
            {
                LoginProxy login = new LoginProxy();
                string loginType = "";
                string tenantCode = "";
                string loginName = "";
                string loginPass = "";
                // The stored operator password goes through SysTool.Decode and then
                // CloudUtil.Encrypt before it is placed in the URL.
                string password = CloudUtil.Encrypt(SysTool.Decode(SysEnvironment.LoginData.OperatorData.Password));
                login.GetLastLoginData(ref loginType, ref tenantCode, ref loginName, ref loginPass);
                string returnUrl = SysConfig.WebApiHost + "CloudService/Payment";
                string url = string.Empty;

                // Login type "0" uses the UserAccount and Password keys with no tenant code. Any
                // other value adds TenantCode and uses the UserAccountN and PasswordN keys.
                // IsPayFor is true in both cases.
                if (loginType == "0")
                {
                    url = string.Format("{0}Account/Login?LoginType={1}&&UserAccount={2}&&Password={3}&&IsPayFor={4}&&PKV={5}&&returnUrl={6}", SysConfig.WebLoginHost, loginType, loginPass, password, true, CloudUtil.PKV(), returnUrl);
                }
                else
                {
                    url = string.Format("{0}Account/Login?LoginType={1}&&TenantCode={2}&&UserAccountN={3}&&PasswordN={4}&&IsPayFor={5}&&PKV={6}&&returnUrl={7}", SysConfig.WebLoginHost, loginType, tenantCode, loginName, password, true, CloudUtil.PKV(), returnUrl);
                }
                System.Diagnostics.Process.Start(url);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // Process.Start throws Win32Exception when no program is registered for the URL,
                // so the user is told to open the login host by hand.
                SysUIAssistor.ShowPrompt(string.Format("由于您的计算机未指定默认浏览器！\r\n请运行IE浏览器访问网址：{0}", SysConfig.WebLoginHost));
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowPrompt(ex.Message);
            }
        }
        /// <summary>
        /// 退出系统
        /// </summary>
        private void ExitSystem()
        {
            if (SysUIAssistor.ShowConfirm("是否退出？") == DialogResult.OK)
            {

                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog("退出系统[" + SysConfig.Version + "]", SmartLog.GLogEnum.Operation);
                // Exit and ExitThread close the forms and the message loop. Kill then ends the
                // process even if other threads would keep it running.
                System.Windows.Forms.Application.Exit();
                System.Windows.Forms.Application.ExitThread();
                Process p = Process.GetCurrentProcess();
                p.Kill();
            }
        }
    }
}
