/*
 * A full-screen login form with an on-screen keypad. The digit, backspace and clear keys act on
 * the focused text box through simulated keystrokes. The confirm, exit and business-sheet keys
 * each first check the entered id and password against the operator service. OnLoad wires
 * Enter-key navigation and queues an attempt to auto-login from a stored encrypted setting.
 * DoLogin logs in to the POS API, records the operator in shared config and a singleton, and opens
 * either the main form or the business sheet; when that returns, it logs out, clears both boxes
 * and shows this form again.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVMETOR.AutoOrder.Forms;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.SaoMaClientCallBack;
using EVMETOR.Middleware.Services;
using EVMETOR.Win;
using EVMETOR.Win.Controls;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Client.Common;
using EVMETOR.Core.Utils;
using EVMETOR.Core;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.AutoOrder.Properties;

namespace EVMETOR.AutoOrder
{
    public partial class FrmScreenSaver_old : FrmBase
    {
        ISysParameterService _sysParameterService;

        public string LoginAction { get; set; }

        public FrmScreenSaver_old()
        {
            InitializeComponent();
            // Starts the red tip label empty so nothing shows under the logo.
            lblTips.Text = "";
        }

        protected override void OnLoad(EventArgs ea)
        {
            base.OnLoad(ea);

            // DoubleBuffered is a protected member of Control, so reflection with NonPublic is the
            // only way to switch it on for tlpAll from outside its class.
            tlpAll.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tlpAll, true, null);

            _sysParameterService = ServiceProxy.Create<ISysParameterService>();

            ShowInTaskbar = false;

            // Runs before SetBounds; it only shrinks and recentres pnlLogin on screens smaller
            // than 1024x768, and otherwise just moves focus to the password box.
            ResetLocation();

            SetBounds(0, 0, Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);

            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            // Enter in the id box moves to the password box, and Enter there behaves exactly like
            // pressing the login key.
            txtLoginId.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Return)
                {
                    txtLoginPwd.Focus();
                }
            };

            txtLoginPwd.KeyDown += (s, e) =>
                {
                    if (e.KeyCode == Keys.Return)
                    {
                        Button_Click(btnConfirm, EventArgs.Empty);
                    }
                };

            // BeginInvoke defers this block until OnLoad has returned and the message loop runs
            // it, so the form exists before DoLogin hides it or a message box appears.
            BeginInvoke(new MethodInvoker(() =>
            {
                Logger.AutoOrderLog("【Login #001】");

                string autoLoginInfo = ClientConfig.Current.GetSetting("AutoLoginInfo");
                if (!string.IsNullOrWhiteSpace(autoLoginInfo))
                {
                    Logger.AutoOrderLog("【Login #002】");
                    // The setting decrypts to "id;password", the same format DoLogin saves after a
                    // successful main-screen login.
                    string iss = SIEncrypt.PriradexDecrypt(autoLoginInfo);
                    Logger.AutoOrderLog("【Login #003】");
                    string[] arr = iss.Split(';');

                    // Exactly two parts, both non-blank, trigger the auto-login. Two parts with
                    // one blank fall through silently to manual entry, while any other count shows
                    // the invalid-info message.
                    if (arr != null && arr.Length == 2)
                    {
                        if (!string.IsNullOrWhiteSpace(arr[0]) && !string.IsNullOrWhiteSpace(arr[1]))
                        {
                            txtLoginId.Text = arr[0];
                            txtLoginPwd.Text = arr[1];
                            var oper = VerifyOperator();
                            if (oper == null)
                            {
                                // VerifyOperator has already shown why it failed, so the form is
                                // just left for manual entry.
                                return;
                            }

                            Logger.AutoOrderLog("【Login #004】自动登录！");

                            // Blocks until the main form closes and DoLogin has shown this form
                            // again, so the trailing Focus call is skipped.
                            DoLogin(oper, "1");
                            return;
                        }
                    }
                    else
                    {
                        Logger.AutoOrderLog("【Login #005】自动登录操作员信息失效，请手动登录！");
                        MessageBoxEX.Show("自动登录：操作员信息失效，请手动登录！");
                    }
                }
                txtLoginId.Focus();
            }));
        }

        private void Button_Click(object sender, EventArgs e)
        {
            var btn = sender as ButtonForPos;
            if (btn == null)
            {
                return;
            }

            // Dispatch is by control Name, so renaming a button in the designer silently stops it
            // from working.
            switch (btn.Name)
            {
                case "btnClear":
                    // Clear empties only the box that currently has focus; if neither box is
                    // focused, nothing changes.
                    if (txtLoginId.Focused && !txtLoginId.ReadOnly)
                    {
                        txtLoginId.Text = string.Empty;
                    }
                    if (txtLoginPwd.Focused)
                    {
                        txtLoginPwd.Text = string.Empty;
                    }
                    break;
                case "btnBackspace":
                    // SendKeys delivers the keystroke to whichever control has focus, so backspace
                    // and the digit keys edit the active text box.
                    SendKeys.Send("{BACKSPACE}");
                    break;
                case "btnConfirm":
                    var oper = VerifyOperator();
                    if (oper == null)
                    {
                        return;
                    }
                    DoLogin(oper, "1");
                    break;
                case "btnExit":
                    var oper4 = VerifyOperator();
                    if (oper4 == null)
                    {
                        return;
                    }
                    // Exiting requires valid operator credentials; Environment.Exit ends the
                    // process at once with code 0.
                    Environment.Exit(0);
                    break;
                case "btnBunessSheet":
                    var oper1 = VerifyOperator();
                    if (oper1 == null)
                    {
                        return;
                    }
                    // Action "2" opens the business sheet and, unlike "1", does not save the
                    // credentials for auto-login.
                    DoLogin(oper1, "2");
                    break;
                case "btn0":
                case "btn1":
                case "btn2":
                case "btn3":
                case "btn4":
                case "btn5":
                case "btn6":
                case "btn7":
                case "btn8":
                case "btn9":
                    // 伪输入
                    SendKeys.Send(btn.Name.Replace("btn", string.Empty));
                    break;
            }
        }

        /// <summary>
        /// 操作员验证
        /// </summary>
        /// <returns></returns>
        private OperatorModel VerifyOperator()
        {
            // Trimming means a whitespace-only entry counts as empty, and the trimmed values are
            // what the service receives.
            if (txtLoginId.Text.Trim() == string.Empty)
            {
                MessageBoxEX.Show("请输入用户名！");
                txtLoginId.Focus();
                return null;
            }
            if (txtLoginPwd.Text.Trim() == string.Empty)
            {
                MessageBoxEX.Show("请输入密码！");
                txtLoginPwd.Focus();
                return null;
            }

            string msg = string.Empty;
            // msg receives the service's failure reason by ref; if it stays empty, a generic
            // failure text is shown instead.
            OperatorModel oper = ServiceProxy.Create<IOperatorService>().ValidOperatorLogin(txtLoginId.Text.Trim(), txtLoginPwd.Text.Trim(), ref msg);
            if (oper == null)
            {
                MessageBoxEX.Show(string.IsNullOrEmpty(msg) ? "验证失败！" : msg);
                return null;
            }

            return oper;
        }

        private void DoLogin(OperatorModel oper, string loginAction)
        {
            // If the POS API login fails, nothing is changed and the form stays visible.
            if (!AutoAppContext.ApiPosLogin(oper.VchOperID))
            {
                return;
            }

            Hide();

            // Reuses the existing client user object if there is one, otherwise creates it,
            // stamping branch, POS number and operator either way.
            if (ClientConfig.Current.CurrentClientUser != null)
            {
                ClientConfig.Current.CurrentClientUser.BranchNo = ClientConfig.Current.BranchNo;
                ClientConfig.Current.CurrentClientUser.PosNo = ClientConfig.Current.PosNo;
                ClientConfig.Current.CurrentClientUser.OperId = oper.VchOperID;
                ClientConfig.Current.CurrentClientUser.DoBusinessType = "Pos";
            }
            else
            {
                ClientConfig.Current.CurrentClientUser = new UserClientModel()
                {
                    BranchNo = ClientConfig.Current.BranchNo,
                    PosNo = ClientConfig.Current.PosNo,
                    OperId = oper.VchOperID,
                    DoBusinessType = "Pos",
                };
            }

            // Publishes the logged-in operator so other code can read it through the singleton.
            Singleton<OperatorModel>.Instance = oper;

            AutoOrderConfig.Current.OperId = oper.VchOperID;
            AutoOrderConfig.Current.Operator = oper.VchOperator;

            // The credentials are saved before ShowDialog, so they persist for the next auto-login
            // even if the main form throws.
            if (loginAction == "1")
            {
                try
                {
                    // 记录密码
                    string jh = txtLoginId.Text.Trim();
                    string mm = txtLoginPwd.Text.Trim();
                    string result = SIEncrypt.PriradexEncrypt(string.Format("{0};{1}", jh, mm));

                    ClientConfig.Current.SaveSetting("AutoLoginInfo", result);

                    FrmMain main = new FrmMain();
                    main.ShowDialog();
                }
                catch (Exception ex)
                {
                    // Exceptions from the main form are logged and shown, and execution continues
                    // to the logout below.
                    Logger.AutoOrderLog("主界面出现异常：" + ex.ToString());
                    MessageBoxEX.Show("主界面出现异常：" + ex.Message);
                }
            }
            else if (loginAction == "2")
            {
                if (AutoAppContext.ShowBunessSheet != null)
                {
                    AutoAppContext.ShowBunessSheet();
                }
            }

            // Runs for both actions once the chosen view call returns, pairing with the
            // ApiPosLogin at the top.
            AutoAppContext.ApiPosLogout(oper.VchOperID);

            txtLoginId.Text = "";
            txtLoginPwd.Text = "";

            Show();

            txtLoginId.Focus();
            BringToFront();
        }

        /// <summary>
        /// Checks the credentials and opens the business sheet directly, without a POS API login.
        /// The boxes are cleared only when a ShowBunessSheet handler is set.
        /// </summary>
        private void OpernBunessFrm()
        {
            string msg = string.Empty;

            if (ServiceProxy.Create<IOperatorService>().ValidOperatorLogin(txtLoginId.Text.Trim(), txtLoginPwd.Text.Trim(), ref msg) != null)
            {
                if (AutoAppContext.ShowBunessSheet != null)
                {
                    AutoAppContext.ShowBunessSheet();
                    txtLoginId.Focus();
                    txtLoginId.Text = "";
                    txtLoginPwd.Text = "";
                }
            }
            else
            {
                MessageBoxEX.Show(string.IsNullOrEmpty(msg) ? "验证失败!" : msg);
            }
        }

        private void ResetLocation()
        {
            // The size test uses the full screen bounds, but centring uses the working area. On an
            // 800x600 screen with a 40-pixel taskbar, the panel lands at ((800-800)/2,
            // (560-600)/2) = (0, -20).
            if (Screen.PrimaryScreen.Bounds.Width < 1024 || Screen.PrimaryScreen.Bounds.Height < 768)
            {
                pnlLogin.Size = new Size(800, 600);
                pnlLogin.Location = new Point((Screen.PrimaryScreen.WorkingArea.Width - pnlLogin.Width) / 2,
                                              (Screen.PrimaryScreen.WorkingArea.Height - pnlLogin.Height) / 2);
            }

            // This focus is overridden by the deferred block in OnLoad, which moves focus to the
            // id box unless auto-login succeeds.
            txtLoginPwd.Select();
            txtLoginPwd.Focus();
        }

        private void tim_Tick(object sender, EventArgs e)
        {

        }
    }
}
