/*
 * Full-screen operator login: an operator ID and password are typed with the keyboard or with the
 * on-screen keypad, and every keypad button goes through Button_Click, which dispatches on the
 * button's Name. Confirm, business sheet, exit and settings each first call VerifyOperator, which
 * returns null after showing its own message when the input is rejected. DoLogin then registers
 * the operator, fills the shared client configuration and hides this form. It runs either the
 * modal main form or the business-sheet callback, logs the operator out and shows this form again
 * with empty fields. On load, a deferred block tries an automatic login from the encrypted
 * "AutoLoginInfo" setting, which DoLogin writes after each successful "1" login.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Client.Common;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Win;
using EVMETOR.Win.Controls;
using System.Drawing;
using EVMETOR.Middleware.SaoMaClientCallBack;
using EVMETOR.Core.Utils;
using EVMETOR.Core;

namespace EVMETOR.AutoOrder
{
    public partial class FrmScreenSaver : FrmBase
    {
        private ISysParameterService _sysParameterService;

        protected override void OnLoad(EventArgs ea)
        {
            base.OnLoad(ea);

            // InitControl also runs from the Resize handler, so the positions it computes are
            // recomputed when the SetBounds and maximize below change the form's size.
            InitControl();

            // DoubleBuffered is a protected property of Control, so it is set through reflection
            // with NonPublic binding flags on the panel that holds every visible control.
            this.plMain.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(this.plMain, true, null);
            _sysParameterService = ServiceProxy.Create<ISysParameterService>();

            ShowInTaskbar = false;
            ResetLocation();
            // Sizes the form to the primary screen's working area, which leaves out the taskbar.
            this.SetBounds(0, 0, Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            // 绑定回车事件
            txtLoginId.KeyDown += (s, e) => { if (e.KeyCode == Keys.Return) txtLoginPwd.Focus(); };
            // Enter in the password box behaves like pressing the confirm button, so it takes the
            // same verify-then-DoLogin path.
            txtLoginPwd.KeyDown += (s, e) => { if (e.KeyCode == Keys.Return) Button_Click(btnConfirm, EventArgs.Empty); };

            // 实现自动登录
            this.BeginInvoke(new MethodInvoker(() => 
            {
                // BeginInvoke queues this block, so it runs after OnLoad returns and the form
                // exists, and the message boxes and the modal main form it may open have a loaded
                // parent.
                Logger.AutoOrderLog("【Login #001】");
                var loginInfo = ClientConfig.Current.GetSetting("AutoLoginInfo");
                if (!string.IsNullOrWhiteSpace(loginInfo))
                {
                    Logger.AutoOrderLog("【Login #002】");
                    loginInfo = SIEncrypt.PriradexDecrypt(loginInfo);
                    Logger.AutoOrderLog("【Login #003】");
                    // The decrypted value must have the "id;password" shape that DoLogin saves;
                    // "1001;abc" splits into "1001" and "abc". Any other number of ';'-separated
                    // parts shows the invalid-info message.
                    var lis = loginInfo.Split(';');
                    if (lis != null && lis.Length == 2)
                    {
                        // With two parts where one is blank, neither branch runs and control falls
                        // through to focusing the ID box.
                        if (!string.IsNullOrWhiteSpace(lis[0]) && !string.IsNullOrWhiteSpace(lis[1]))
                        {
                            txtLoginId.Text = lis[0];
                            txtLoginPwd.Text = lis[1];

                            //验证操作员
                            var oper = VerifyOperator();
                            if (oper == null)
                            {
                                return;
                            }
                            Logger.AutoOrderLog("【Login #004】自动登录！");
                            // DoLogin returns only after the session ends and has already
                            // refocused the form, so the final focus call is skipped.
                            DoLogin(oper, "1");
                            return;
                        }
                    }
                    else 
                    {
                        Logger.AutoOrderLog("【Login #005】自动登录操作员信息失效，请手动登录！");
                        Forms.MessageBoxEX.Show("自动登录：操作员信息失效，请手动登录！");
                    }
                }
                txtLoginId.Focus();
            }));
        }

        public string LoginAction { get; set; }
        public FrmScreenSaver()
        {
            InitializeComponent();
            lblTips.Text = "";
        }

        private void Button_Click(object sender, EventArgs e)
        {
            var btn = sender as ButtonForPos;
            if (btn == null)
            {
                return;
            }

            // Dispatch uses the control's Name string, so a button renamed in the designer drops
            // out of this switch without error.
            switch (btn.Name)
            {
                case "btnClear":
                    // Only the box that currently has focus is emptied, and the ID box is left
                    // alone when it is read-only. With neither box focused, nothing changes.
                    if (txtLoginId.Focused && txtLoginId.ReadOnly == false)
                    {
                        txtLoginId.Text = string.Empty;
                    }
                    if (txtLoginPwd.Focused)
                    {
                        txtLoginPwd.Text = string.Empty;
                    }
                    break;
                case "btnBackspace":
                    // SendKeys delivers the keystroke to whichever control has keyboard focus, so
                    // backspace and the digits edit the focused text box.
                    SendKeys.Send("{BACKSPACE}");
                    break;
                case "btnConfirm":
                    {
                        //验证操作员
                        var oper = VerifyOperator();
                        if (oper == null)
                        {
                            return;
                        }

                        //跳转MainForm
                        DoLogin(oper, "1");
                    }
                    break;
                case "btnExit":
                    //验证操作员
                    if (VerifyOperator() == null)
                    {
                        return;
                    }

                    // Exit also demands a valid operator, then ends the process with code 0.
                    Environment.Exit(0);
                    break;
                case "btnBunessSheet":
                    //验证操作员
                    var oper2 = VerifyOperator();
                    if (oper2 == null)
                    {
                        return;
                    }

                    // Action "2" runs the business-sheet callback instead of opening the main
                    // form.
                    DoLogin(oper2, "2");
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
                    // The digit comes from the name: "btn7" with "btn" removed sends "7".
                    SendKeys.Send(btn.Name.Replace("btn", string.Empty));
                    break;
            }
        }

        /// <summary>
        /// 验证操作员
        /// </summary>
        /// <returns></returns>
        private OperatorModel VerifyOperator()
        {
            //判断用户名是否为空
            if (txtLoginId.Text.Trim() == string.Empty)
            {
                Forms.MessageBoxEX.Show("请输入用户名！");
                txtLoginId.Focus();
                return null;
            }
            //判断密码是否为空
            if (txtLoginPwd.Text.Trim() == string.Empty)
            {
                Forms.MessageBoxEX.Show("请输入密码！");
                txtLoginPwd.Focus();
                return null;
            }
            // The service fills msg by ref with its reason on failure; an empty msg falls back to
            // the generic failure text. Both fields are trimmed, so surrounding spaces in a
            // password are dropped.
            string msg = string.Empty;
            OperatorModel operatorInfo = ServiceProxy.Create<IOperatorService>().ValidOperatorLogin(txtLoginId.Text.Trim(), txtLoginPwd.Text.Trim(), ref msg);
            if (operatorInfo == null)
            {
                Forms.MessageBoxEX.Show(string.IsNullOrEmpty(msg) ? "验证失败！" : msg);
                return null;
            }
            return operatorInfo;
        }


        private void DoLogin(OperatorModel oper, string loginAction)
        {
            // When the POS login call returns false, DoLogin stops before hiding the form or
            // touching shared state, and the typed fields stay filled.
            if(!AutoAppContext.ApiPosLogin((oper.VchOperID)))
            {
                return;
            }

            Hide();

            //赋值全局变量
            if (ClientConfig.Current.CurrentClientUser != null)
            {
                // An existing user object is updated in place; otherwise a new one is created with
                // the same four values.
                ClientConfig.Current.CurrentClientUser.BranchNo = ClientConfig.Current.BranchNo;
                ClientConfig.Current.CurrentClientUser.PosNo = ClientConfig.Current.PosNo;
                ClientConfig.Current.CurrentClientUser.OperId = oper.VchOperID;
                ClientConfig.Current.CurrentClientUser.DoBusinessType = "Pos"; //标识为Pos的操作请求
            }
            else
            {
                ClientConfig.Current.CurrentClientUser = new UserClientModel()
                {
                    BranchNo = ClientConfig.Current.BranchNo,
                    PosNo = ClientConfig.Current.PosNo,
                    OperId = oper.VchOperID,
                    DoBusinessType = "Pos"  //标识为Pos的操作请求
                };
            }

            // The singleton and AutoOrderConfig carry the operator's ID and name for code that
            // runs after login.
            Singleton<OperatorModel>.Instance = oper;
            AutoOrderConfig.Current.OperId = oper.VchOperID;
            AutoOrderConfig.Current.Operator = oper.VchOperator;

            //打开操作界面
            if (loginAction == "1")
            {
                try
                {
                    
                    //保存当前登录用户信息
                    var u = txtLoginId.Text.Trim();
                    var p = txtLoginPwd.Text.Trim();
                    // Credentials are saved only for action "1" and only after the POS login has
                    // succeeded. This is the value the OnLoad block decrypts and splits at ';'.
                    string loginInfo = SIEncrypt.PriradexEncrypt(string.Format("{0};{1}", u, p));
                    ClientConfig.Current.SaveSetting("AutoLoginInfo", loginInfo);

                    using (FrmMain frm = new FrmMain())
                    {
                        // ShowDialog blocks until the main form closes, so logout, clearing and
                        // reshowing happen only after the session ends.
                        frm.ShowDialog();
                        // The shared overlay _f is shown owned by this form; it is released first so
                        // that disposing the form does not dispose the overlay the next login reuses.
                        if (ClientConfig.Current._f != null) ClientConfig.Current._f.Owner = null;
                    }
                }
                catch (Exception ex)
                {
                    // A failure while saving the setting or running the main form is logged and
                    // shown, but logout and reshowing below still run.
                    Logger.AutoOrderLog("主界面出现异常：" + ex.ToString());
                    EVMETOR.AutoOrder.Forms.MessageBoxEX.Show("主界面出现异常：" + ex.Message);
                }
            }
            else if (loginAction == "2")
            {
                if (AutoAppContext.ShowBunessSheet != null) AutoAppContext.ShowBunessSheet();
            }
            // Logout runs for both actions and after an exception, but not when ApiPosLogin failed
            // at the top.
            AutoAppContext.ApiPosLogout(oper.VchOperID);
            //清空用户名密码，以便重用。
            txtLoginId.Text = "";
            txtLoginPwd.Text = "";

            Show();
            txtLoginId.Focus();
            this.BringToFront();
        }

        private void OpernBunessFrm()
        {
            string msg = string.Empty;
            // Unlike the keypad path, this checks neither field for emptiness first, does no POS
            // login or logout, and changes no shared configuration.
            OperatorModel operatorInfo = ServiceProxy.Create<IOperatorService>().ValidOperatorLogin(txtLoginId.Text.Trim(), txtLoginPwd.Text.Trim(), ref msg);
            if (operatorInfo != null)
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
                Forms.MessageBoxEX.Show(string.IsNullOrEmpty(msg) ? "验证失败!" : msg);
            }
        }

        private void ResetLocation()
        {
            // Only moves focus to the password box; no control is repositioned.
            txtLoginPwd.Select();
            txtLoginPwd.Focus();
        }

        private void tim_Tick(object sender, EventArgs e)
        {
        }




        private void InitControl()
        {
            this.BackColor = Gfunc.DefaultBackColor; ;
            this.WindowState = FormWindowState.Maximized;
            int screenWidth = Gfunc.GetScreenWidth();
            int screenHeight = Gfunc.GetAutoScreenHeight();

            Gfunc.SetControlRoundRectRgn(this.pnlLogin, 10);

            plProductPrc.Left = 50;
            plProductPrc.Top = 50;
            // Centers the login panel 30 px below the middle: with a 768-high screen and the
            // 512-high panel, the top is 384 - 256 + 30 = 158. With a 1024-wide screen, the left
            // is 512 - 244 = 268.
            pnlLogin.Top = screenHeight / 2 - pnlLogin.Height / 2 + 30;
            pnlLogin.Left = screenWidth / 2 - pnlLogin.Width / 2;
            lblJalvinoCompany.Font = Gfunc.GetBoldFont(11, 9);
            lblJalvinoCompany.ForeColor = Color.GhostWhite;
            lblJalvinoCompany.Top = screenHeight - lblJalvinoCompany.Height - 10;
            lblJalvinoCompany.Left = screenWidth / 2 - lblJalvinoCompany.Width / 2;
            // Puts each character on its own line so the caption fits the tall confirm button,
            // which spans two table rows.
            btnConfirm.MyText = "确\n\n定";
            // Places the tips label 115 px left of the panel and 20 px above it. With the panel at
            // (268,158) and a label height of 43, that gives (153,95).
            lblTips.Location = new Point(pnlLogin.Location.X - 115, pnlLogin.Location.Y - lblTips.Height - 20);
        }

        private void plUser_Paint(object sender, PaintEventArgs e)
        {
            // Only the bottom edge gets a width, 1 px in light gray; the other three sides are
            // width 0, so the box shows an underline.
            ControlPaint.DrawBorder(e.Graphics, plUser.ClientRectangle,
             Color.White, 0, ButtonBorderStyle.Solid,
             Color.White, 0, ButtonBorderStyle.Solid,
             Color.White, 0, ButtonBorderStyle.Solid,
             Color.FromArgb(210, 201, 201), 1, ButtonBorderStyle.Solid);
        }

        private void plPassWord_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, plPassWord.ClientRectangle,
            Color.White, 0, ButtonBorderStyle.Solid,
            Color.White, 0, ButtonBorderStyle.Solid,
            Color.White, 0, ButtonBorderStyle.Solid,
            Color.FromArgb(210, 201, 201), 1, ButtonBorderStyle.Solid);
        }

        private void FrmScreenSaver_Resize(object sender, EventArgs e)
        {
            // Reruns the whole layout on every resize, which also sets the window state back to
            // maximized.
            InitControl();
        }

        /// <summary>
        /// 进入设置界面
        /// </summary>
        private void lblSetting_Click(object sender, EventArgs e)
        {
            if (VerifyOperator() == null)
            {
                return;
            }

            Logger.AutoOrderLog("【Auto FrmScreenSaver ClickSetting #001】FrmSettingForAuto 打开设置界面！");
            // Settings need a valid operator but no login. The shared _f form is shown owned by
            // this form, and the settings dialog opens modally over it with _f as its _pForm.
            var frm = new Forms.FrmSettingForAuto();
            ClientConfig.Current._f.Show(this.FindForm());
            frm._pForm = ClientConfig.Current._f; // 当前主界面
            frm.ShowDialog(ClientConfig.Current._f); // 设置界面
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Handling F1 in ProcessCmdKey works whatever child has focus; returning true stops
            // the key from being processed further.
            if (keyData == Keys.F1)
            {
                lblSetting_Click(null, null);
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
