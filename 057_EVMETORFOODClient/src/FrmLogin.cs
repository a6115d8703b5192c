/*
 * Runs a full-screen login form with an on-screen keypad. The constructor lifts the login panel
 * out of the background panel onto the form, and Load chooses a layout from the form's width.
 * Keyboard keys and keypad images all lead to three actions: log in, exit, or open settings.
 * LoginProcess validates the typed code and password and reads the operator row through
 * SYSOperatorBll. It applies status and branch rules, fills the static GOper fields, records the
 * login, then opens Pos.FrmBackground or FrmMenu modally depending on GVar.TradeType. LoginSetting
 * repeats only the credential checks before opening the settings form.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Data;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client
{
    public partial class FrmLogin : Form
    {
        public FrmLogin()
        {
            InitializeComponent();

            // The designer places plLogin inside plBack; clearing plBack and adding plLogin to the
            // form makes both panels children of the form, so RestLocation can centre each one
            // independently against the form's size.
            plBack.Controls.Clear();
            this.Controls.Add(plLogin);
            // The designer text on lbType is replaced at runtime by AppInfo.LastName.
            lbType.Text = AppInfo.LastName;
            // plBack goes behind plLogin so the login panel, now a sibling, is drawn on top of the
            // background image.
            plBack.SendToBack();
            // The form is sized to the primary screen's working area here, before Load, so
            // RestLocation later reads this size when it picks the 800 or 1024 layout.
            this.SetBounds(0, 0, Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
            // Double buffering with full painting in WM_PAINT and redraw on resize reduces flicker
            // when the layered background images repaint.
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);//双缓冲设置
        }

        #region 窗体事件
        private void FrmLogin_Load(object sender, EventArgs e)
        {
            // Layout is decided on Load rather than in the constructor; by then the bounds set in
            // the constructor are in place.
            RestLocation();
        }

        private void FrmLogin_KeyDown(object sender, KeyEventArgs e)
        {
            // The designer sets KeyPreview, so these keys reach the form even while a text box has
            // focus.
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    LogoutProcess();
                    break;
                case Keys.Return:
                    // Enter in the user box only moves to the password box; Enter anywhere else
                    // tries to log in. For example, type "1234", press Enter, type the password,
                    // and press Enter again to run LoginProcess.
                    if (txtUser.Focused)
                    {
                        txtPwd.Focus();
                        return;
                    }
                    this.LoginProcess();
                    break;
                case Keys.F1:
                    // F1 opens settings whether or not the plF1 image is visible, since this key
                    // path has no TradeType check.
                    this.LoginSetting();
                    break;
            }
        }
        #endregion

        #region 控件事件
        /// <summary>
        /// 取得焦点时选中所有文本
        /// </summary>
        private void txtUser_Enter(object sender, EventArgs e)
        {
            // Selecting all text on focus means the next keypad digit or keystroke replaces the
            // old code instead of being appended, within the 4-character MaxLength.
            txtUser.SelectAll();
        }

        private void txtPwd_Enter(object sender, EventArgs e)
        {
            // Same as the user box, so re-entering the password box replaces the previous
            // password.
            txtPwd.SelectAll();
        }

        private void picNum_Click(object sender, EventArgs e)
        {
            // Every keypad image shares this handler; the Tag set in the designer decides the
            // action. A PictureBox cannot take focus, so clicking one leaves focus on whichever
            // text box had it.
            var pic = sender as PictureBox;
            if (pic == null) return;
            var tag = SIString.TryStr(pic.Tag).Trim();
            // Images whose Tag is missing or blank are ignored.
            if (tag == string.Empty) return;
            switch (tag.ToLower())
            {
                case "0":
                case "1":
                case "2":
                case "3":
                case "4":
                case "5":
                case "6":
                case "7":
                case "8":
                case "9":
                    // SendKeys delivers the digit as a keystroke to the focused text box, so
                    // MaxLength (4 for the user code, 10 for the password) still limits what is
                    // typed.
                    SendKeys.Send(tag.ToLower());
                    break;
                case "back":
                    // "{BACKSPACE}" is SendKeys syntax for one backspace keystroke in the focused
                    // box.
                    SendKeys.Send("{BACKSPACE}");
                    break;
                case "reset":
                    // Reset clears only the box that has focus; if neither text box is focused,
                    // the click does nothing.
                    if (txtUser.Focused) txtUser.Text = string.Empty;
                    if (txtPwd.Focused) txtPwd.Text = string.Empty;
                    break;
                case "login":
                    LoginProcess();
                    break;
                case "exist":
                    // The "exist" image closes the form, the same as pressing Escape.
                    LogoutProcess();
                    break;
            }
        }

        private void plF1_Click(object sender, EventArgs e)
        {
            // plF1 is shown only when GVar.TradeType is "5" (see RestLocation); clicking it does
            // the same as F1.
            this.LoginSetting();
        }
        #endregion

        #region 处理方法
        /// <summary>
        /// 登录验证处理
        /// </summary>
        private void LoginProcess()
        {
            // The length is checked before trimming, so spaces count. MaxLength already blocks
            // more than 4 characters, so this rejects shorter codes.
            if (txtUser.Text.Length != 4)
            {
                MsgBox.Show("请正确输入4位用户编码！");
                txtUser.Text = "";
                txtUser.Focus();
                return;
            }
            // Four characters taking more than four bytes in the system ANSI encoding means at
            // least one is multi-byte; on a double-byte code page, "12３4" with a full-width digit
            // gives 5 bytes and is rejected.
            if (System.Text.Encoding.Default.GetByteCount(txtUser.Text) > 4)
            {
                MsgBox.Show("用户编码不包括汉字或全角!");
                txtUser.Text = "";
                txtUser.Focus();
                return;
            }
            // Only emptiness is checked here; the value is trimmed below, so a password typed as
            // spaces passes this test and is compared as an empty string.
            if (txtPwd.Text.Length == 0)
            {
                MsgBox.Show("请输入用户密码!");
                txtPwd.Focus();
                return;
            }
            string oper = txtUser.Text.Trim();
            string pwd = txtPwd.Text.Trim();
            try
            {
                var operBll = new SYSOperatorBll();
                // Only the first returned row is used; no row means the code is unknown, and the
                // user box is cleared.
                DataTable dt = operBll.GetOperInfo(oper);
                if (dt.Rows.Count <= 0)
                {
                    MsgBox.Show("对不起，您输入的用户[" + oper + "]不存在,请重新输入!");
                    txtUser.Text = string.Empty;
                    txtUser.Focus();
                    return;
                }
                DataRow dr = dt.Rows[0];
                // The stored oper_pw value is decrypted with SIEncrypt and compared to the trimmed
                // input with an exact, case-sensitive string comparison; a mismatch clears only
                // the password box.
                if (SIEncrypt.Decrypt(SIString.TryStr(dr["oper_pw"]).Trim()) != pwd)
                {
                    MsgBox.Show("对不起，您输入的密码不正确,请重新输入!");
                    txtPwd.Text = string.Empty;
                    txtPwd.Focus();
                    return;
                }

                #region
                // Another login is blocked only when all four hold: the code is not "1001", system
                // parameter single_login is "1", the row's cashier_status is "登录", and
                // IsCashierProIdExist returns true. Short-circuiting means the parameter and
                // process-ID lookups run only for other codes.
                if (oper != "1001" &&
                    GCommonBll.GetSysParm("single_login") == "1" &&
                    SIString.TryStr(dr["cashier_status"]).Trim().Equals("登录") &&
                    operBll.IsCashierProIdExist(oper))
                {
                    MsgBox.Show("对不起，您输入的用户[" + oper + "]已登录!");
                    txtUser.Focus();
                    return;
                }
                if (oper == "1001")
                {
                    // Code "1001" skips the status and branch checks and gets fixed GOper values.
                    // Its PriceRight is six characters and is not padded to ten as in the other
                    // branch.
                    GOper.IsAreaOper = false;
                    GOper.CashierFlag = true;
                    GOper.PriceRight = "111111";
                    GOper.DataGrantType = "0";
                    GOper.ItemClsDataGrant = "";
                    GOper.ItemBrandDataGrant = "";
                    GOper.FuncGrantData = null;
                }
                else
                {
                    // Every other operator must have oper_status exactly "正常" after trimming, or
                    // login stops before any GOper field is set.
                    if (!SIString.TryStr(dr["oper_status"]).Trim().Equals("正常"))
                    {
                        MsgBox.Show("对不起，您输入的用户[" + oper + "]处于停用状态,请重新输入!");
                        txtUser.Focus();
                        return;
                    }

                    // area_manager "1" means the row's group_id must cover the current
                    // GVar.BranchNo through CheckBranch; otherwise the row's own branch_no is
                    // compared directly.
                    GOper.IsAreaOper = SIString.TryStr(dr["area_manager"]).Trim() == "1";
                    if (GOper.IsAreaOper)
                    {
                        if (!operBll.CheckBranch(SIString.TryStr(dr["group_id"]).Trim(), GVar.BranchNo))
                        {
                            MsgBox.Show("对不起，您输入的用户[" + oper + "]所属区域不包含分店[" + GVar.BranchNo + "],请重新输入!");
                            txtUser.Focus();
                            return;
                        }
                    }
                    else
                    {
                        // branch_no "全部" or a value equal to GVar.BranchNo passes without further
                        // checks.
                        if (SIString.TryStr(dr["branch_no"]).Trim() != "全部" && SIString.TryStr(dr["branch_no"]).Trim() != GVar.BranchNo)
                        {
                            // The exception allows branch_no "000" when GVar.TradeType is "5" and
                            // the current branch number starts with "000". The Substring call runs
                            // only after the first two tests hold and needs GVar.BranchNo to have
                            // at least three characters.
                            if (SIString.TryStr(dr["branch_no"]).Trim() == "000" && GVar.TradeType == "5" && GVar.BranchNo.Substring(0, 3) == "000")
                            {
                                //可以登陆当前配送中心
                            }
                            else
                            {
                                MsgBox.Show("对不起，您输入的用户[" + oper + "]所属机构不是本店[" + GVar.BranchNo + "],请重新输入!");
                                txtUser.Focus();
                                return;
                            }

                        }
                    }
                    // charge "1" sets CashierFlag, which the GVar.TradeType "5" check below reads.
                    GOper.CashierFlag = SIString.TryStr(dr["charge"]).Trim() == "1";
                    GOper.RightDiscountRate = SIString.TryDec(dr["limit_discount"]);
                    GOper.PriceRight = SIString.TryStr(dr["price_grant"]);
                    // Values up to ten characters are right-padded with '0', so "1101" becomes
                    // "1101000000"; a ten-character value is unchanged, and longer values are kept
                    // as they are.
                    if (GOper.PriceRight.Length <= 10)
                    {
                        GOper.PriceRight = GOper.PriceRight.PadRight(10, '0');
                    }
                    // TryStr receives "0" as its fallback argument. Only grant_type "1" loads
                    // brand grants and clears class grants; any other value loads class grants
                    // through GetDataGrant(oper, "0") and clears brand grants.
                    GOper.DataGrantType = SIString.TryStr(dr["grant_type"], "0").Trim();
                    if (GOper.DataGrantType == "1")
                    {
                        GOper.ItemClsDataGrant = "";
                        GOper.ItemBrandDataGrant = operBll.GetDataGrant(oper, "1");
                    }
                    else
                    {
                        GOper.ItemClsDataGrant = operBll.GetDataGrant(oper, "0");
                        GOper.ItemBrandDataGrant = "";
                    }
                    GOper.FuncGrantData = operBll.GetMenuData(oper);
                }

                // With GVar.TradeType "5", a non-cashier other than "1001" is stopped here. This
                // happens after the GOper permission fields above are assigned but before OperId
                // is set and before any login is recorded.
                if (GVar.TradeType == "5" && !GOper.CashierFlag && oper != "1001")
                {
                    MsgBox.Show("当前用户[" + oper + "]不为收银员！");
                    return;
                }
                // OperId and OperName are written only after every check passes. The three updates
                // that follow record the login; the single-login check above reads cashier_status
                // and IsCashierProIdExist on later attempts.
                GOper.OperId = oper;
                GOper.OperName = SIString.TryStr(dr["oper_name"]).Trim();
                operBll.UpdateCashierStatus(GOper.OperId, true);
                operBll.SetCashierProID(GOper.OperId);
                operBll.UpdateLastTime(GOper.OperId);

                #endregion
            }
            catch (Exception e)
            {
                throw e;
            }

            // The form to open depends only on GVar.TradeType: "5" opens Pos.FrmBackground, and
            // any other value opens FrmMenu.
            if (GVar.TradeType == "5")
            {
                if (!GOper.CashierFlag && GOper.OperId != "1001")
                {
                    MsgBox.Show("当前用户[" + GOper.OperId + "]不为收银员！");
                    return;
                }

                #region 登陆收银系统
                // The login form hides while Pos.FrmBackground runs modally with the same
                // TradeType. When that dialog closes, the form is shown again for another login,
                // and its title stays changed.
                Visible = false;
                Text = "销售系统";
                new Pos.FrmBackground(GOper.OperId)
                {
                    TradeType = GVar.TradeType
                }.ShowDialog();
                Visible = true;
                #endregion
            }
            else
            {
                #region 登陆管理系统

                // For other trade types, FrmMenu runs modally and the login form closes when the
                // menu returns, unlike the "5" path, which returns to this form.
                Visible = false;
                var frmMenu = new FrmMenu();
                frmMenu.ShowDialog();
                Close();
                #endregion
            }
        }

        /// <summary>
        /// 退出系统
        /// </summary>
        private void LogoutProcess()
        {
            // Used by both Escape and the "exist" keypad image.
            this.Close();
        }

        //系统设置
        private void LoginSetting()
        {
            // These three input checks match LoginProcess. A wrong password here does not clear
            // the password box, and this method has no try/catch around the lookup.
            if (txtUser.Text.Length != 4)
            {
                MsgBox.Show("请正确输入4位用户编码！");
                txtUser.Text = "";
                txtUser.Focus();
                return;
            }
            if (System.Text.Encoding.Default.GetByteCount(txtUser.Text) > 4)
            {
                MsgBox.Show("用户编码不包括汉字或全角!");
                txtUser.Text = "";
                txtUser.Focus();
                return;
            }
            if (txtPwd.Text.Length == 0)
            {
                MsgBox.Show("请输入用户密码!");
                txtPwd.Focus();
                return;
            }

            string oper = txtUser.Text.Trim();
            string pwd = txtPwd.Text.Trim();
            var operBll = new SYSOperatorBll();
            // Unlike LoginProcess, this method does not check status, branch or single login and
            // does not set GOper.OperId; a correct code and password are enough to open settings.
            DataTable dt = operBll.GetOperInfo(oper);
            if (dt.Rows.Count <= 0)
            {
                MsgBox.Show("对不起，您输入的用户[" + oper + "]不存在,请重新输入!");
                txtUser.Text = string.Empty;
                txtUser.Focus();
                return;
            }
            DataRow dr = dt.Rows[0];
            if (SIEncrypt.Decrypt(SIString.TryStr(dr["oper_pw"]).Trim()) != pwd)
            {
                MsgBox.Show("对不起，您输入的密码不正确,请重新输入!");
                txtPwd.Focus();
                return;
            }

            // FuncGrantData is set the same way as in LoginProcess: null for "1001", and menu data
            // from GetMenuData for any other code.
            if (oper == "1001")
            {
                GOper.FuncGrantData = null;
            }
            else
            {
                GOper.FuncGrantData = operBll.GetMenuData(oper);
            }
            var frmsetting = new Modules.FrmSettings();
            // The settings form is modal, so control returns to the login form when it closes.
            frmsetting.ShowDialog();
        }

        #endregion

        //重新设置坐标位置
        private void RestLocation()
        {
            System.Drawing.Size currentLocation = this.Size;
            // Widths above 800 centre both panels on the form. For a 1366×768 form, plBack goes to
            // ((1366−1600)/2, (768−900)/2) = (−117, −66) and plLogin to ((1366−1024)/2, 0) = (171,
            // 0).
            if (currentLocation.Width > 800)
            {
                plBack.Location = new System.Drawing.Point((this.Width - plBack.Size.Width) / 2, (this.Height - plBack.Size.Height) / 2);
                plLogin.Size = new System.Drawing.Size(1024, 768);
                plLogin.Location = new System.Drawing.Point((this.Width - plLogin.Size.Width) / 2, (this.Height - plLogin.Size.Height) / 2);
                // Only a width of exactly 1024 gets the 1024 adjustments; widths 801–1023 and
                // above 1024 keep the designer coordinates inside the centred 1024×768 panel.
                if (this.Size.Width == 1024)
                {
                    this.InitializeComponentFor1024();
                }
            }
            else
            {
                // Widths of 800 or less skip centring; InitializeComponentFor800 sets absolute
                // positions instead.
                this.InitializeComponentFor800();
            }
            // plF1 is shown only for GVar.TradeType "5", matching the trade type that opens
            // Pos.FrmBackground.
            if (GVar.TradeType == "5")
            {
                plF1.Visible = true;
            }
            else
            {
                plF1.Visible = false;
            }
        }

        //适合800分辨率的坐标设置
        private void InitializeComponentFor800()
        {
            // lbType is moved relative to its current position (−68, −18), so each call shifts it
            // again; all other controls here get absolute values.
            lbType.Font = new System.Drawing.Font("幼圆", 18F, System.Drawing.FontStyle.Bold);
            this.lbType.Location = new System.Drawing.Point(lbType.Location.X - 68, lbType.Location.Y - 18);
            //
            // plBack
            //
            this.plBack.Location = new System.Drawing.Point(12, 12);
            // plBack returns to its designer place and size and is not centred in this layout.
            this.plBack.Margin = new System.Windows.Forms.Padding(0);
            this.plBack.Size = new System.Drawing.Size(1600, 900);
            this.plBack.TabIndex = 2;
            //
            // plLogin
            //
            this.plLogin.Location = new System.Drawing.Point(0, 0);
            this.plLogin.Margin = new System.Windows.Forms.Padding(0);
            this.plLogin.Name = "plLogin";
            // plLogin fills the top-left 800×600 area of the form.
            this.plLogin.Size = new System.Drawing.Size(800, 600);
            this.plLogin.TabIndex = 1;
            // All three product branches assign the same login800 image.
            if (AppInfo.ProductFlag == ProductType.AreaED)
            {
                this.plLogin.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources.login800;
            }
            else if (AppInfo.ProductFlag == ProductType.Supermarket)
            {
                this.plLogin.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources.login800;
            }
            else
            {
                this.plLogin.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources.login800;
            }
            //
            // plF1
            //
            this.plF1.Name = "plF1";
            // plF1 becomes larger (170×95) and moves to fit the 800×600 background.
            this.plF1.Size = new System.Drawing.Size(170, 95);
            this.plF1.TabIndex = 35;
            this.plF1.Location = new System.Drawing.Point(550, 486);
            this.plF1.Margin = new System.Windows.Forms.Padding(0);
            //
            // txtPwd
            //
            this.txtPwd.BorderStyle = System.Windows.Forms.BorderStyle.None;
            // The text boxes shrink to font size 14 and 160×22. The MaxLength values of 10 and 4
            // match the designer, and LoginProcess's exact-length check depends on them.
            this.txtPwd.Font = new System.Drawing.Font("宋体", 14F);
            this.txtPwd.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtPwd.Location = new System.Drawing.Point(247, 247);
            this.txtPwd.Margin = new System.Windows.Forms.Padding(0);
            this.txtPwd.MaxLength = 10;
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.Size = new System.Drawing.Size(160, 22);
            this.txtPwd.TabIndex = 29;
            this.txtPwd.UseSystemPasswordChar = true;
            //
            // txtUser
            //
            this.txtUser.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtUser.Font = new System.Drawing.Font("宋体", 14F);
            this.txtUser.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtUser.Location = new System.Drawing.Point(247, 197);
            this.txtUser.Margin = new System.Windows.Forms.Padding(0);
            this.txtUser.MaxLength = 4;
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(160, 22);
            this.txtUser.TabIndex = 28;
            //
            // picNum0
            //
            this.picNum0.BackColor = System.Drawing.Color.Transparent;
            // The keypad becomes a grid of 76×54 cells in columns x = 441, 518, 595 and rows y =
            // 179, 236, 293, 348. Digits 7-8-9 are on top, and back, 0 and reset are on the
            // bottom. Only properties are reassigned, so the designer's Click handlers stay
            // attached.
            this.picNum0.Location = new System.Drawing.Point(518, 348);
            this.picNum0.Margin = new System.Windows.Forms.Padding(0);
            this.picNum0.Name = "picNum0";
            this.picNum0.Size = new System.Drawing.Size(76, 54);
            this.picNum0.TabIndex = 23;
            this.picNum0.TabStop = false;
            this.picNum0.Tag = "0";
            //
            // picNumReset
            //
            this.picNumReset.BackColor = System.Drawing.Color.Transparent;
            this.picNumReset.Location = new System.Drawing.Point(595, 348);
            this.picNumReset.Margin = new System.Windows.Forms.Padding(0);
            this.picNumReset.Name = "picNumReset";
            this.picNumReset.Size = new System.Drawing.Size(76, 54);
            this.picNumReset.TabIndex = 24;
            this.picNumReset.TabStop = false;
            this.picNumReset.Tag = "reset";
            //
            // picNumBack
            //
            this.picNumBack.BackColor = System.Drawing.Color.Transparent;
            this.picNumBack.Location = new System.Drawing.Point(441, 348);
            this.picNumBack.Margin = new System.Windows.Forms.Padding(0);
            this.picNumBack.Name = "picNumBack";
            this.picNumBack.Size = new System.Drawing.Size(76, 54);
            this.picNumBack.TabIndex = 22;
            this.picNumBack.TabStop = false;
            this.picNumBack.Tag = "back";
            //
            // picNum7
            //
            this.picNum7.BackColor = System.Drawing.Color.Transparent;
            this.picNum7.Location = new System.Drawing.Point(441, 179);
            this.picNum7.Margin = new System.Windows.Forms.Padding(0);
            this.picNum7.Name = "picNum7";
            this.picNum7.Size = new System.Drawing.Size(76, 54);
            this.picNum7.TabIndex = 15;
            this.picNum7.TabStop = false;
            this.picNum7.Tag = "7";
            //
            // picNum5
            //
            this.picNum5.BackColor = System.Drawing.Color.Transparent;
            this.picNum5.Location = new System.Drawing.Point(518, 236);
            this.picNum5.Margin = new System.Windows.Forms.Padding(0);
            this.picNum5.Name = "picNum5";
            this.picNum5.Size = new System.Drawing.Size(76, 54);
            this.picNum5.TabIndex = 26;
            this.picNum5.TabStop = false;
            this.picNum5.Tag = "5";
            //
            // picNum3
            //
            this.picNum3.BackColor = System.Drawing.Color.Transparent;
            this.picNum3.Location = new System.Drawing.Point(595, 293);
            this.picNum3.Margin = new System.Windows.Forms.Padding(0);
            this.picNum3.Name = "picNum3";
            this.picNum3.Size = new System.Drawing.Size(76, 54);
            this.picNum3.TabIndex = 21;
            this.picNum3.TabStop = false;
            this.picNum3.Tag = "3";
            //
            // picNum8
            //
            this.picNum8.BackColor = System.Drawing.Color.Transparent;
            this.picNum8.Location = new System.Drawing.Point(518, 179);
            this.picNum8.Margin = new System.Windows.Forms.Padding(0);
            this.picNum8.Name = "picNum8";
            this.picNum8.Size = new System.Drawing.Size(76, 54);
            this.picNum8.TabIndex = 16;
            this.picNum8.TabStop = false;
            this.picNum8.Tag = "8";
            //
            // picNum6
            //
            this.picNum6.BackColor = System.Drawing.Color.Transparent;
            this.picNum6.Location = new System.Drawing.Point(595, 236);
            this.picNum6.Margin = new System.Windows.Forms.Padding(0);
            this.picNum6.Name = "picNum6";
            this.picNum6.Size = new System.Drawing.Size(76, 54);
            this.picNum6.TabIndex = 25;
            this.picNum6.TabStop = false;
            this.picNum6.Tag = "6";
            //
            // picNum2
            //
            this.picNum2.BackColor = System.Drawing.Color.Transparent;
            this.picNum2.Location = new System.Drawing.Point(518, 293);
            this.picNum2.Margin = new System.Windows.Forms.Padding(0);
            this.picNum2.Name = "picNum2";
            this.picNum2.Size = new System.Drawing.Size(76, 54);
            this.picNum2.TabIndex = 20;
            this.picNum2.TabStop = false;
            this.picNum2.Tag = "2";
            //
            // picNum9
            //
            this.picNum9.BackColor = System.Drawing.Color.Transparent;
            this.picNum9.Location = new System.Drawing.Point(595, 179);
            this.picNum9.Margin = new System.Windows.Forms.Padding(0);
            this.picNum9.Name = "picNum9";
            this.picNum9.Size = new System.Drawing.Size(76, 54);
            this.picNum9.TabIndex = 17;
            this.picNum9.TabStop = false;
            this.picNum9.Tag = "9";
            //
            // picNumExist
            //
            this.picNumExist.BackColor = System.Drawing.Color.Transparent;
            // The exit and login images are 85×51, to the left of the keypad and level with its
            // bottom row.
            this.picNumExist.Location = new System.Drawing.Point(333, 350);
            this.picNumExist.Margin = new System.Windows.Forms.Padding(0);
            this.picNumExist.Name = "picNumExist";
            this.picNumExist.Size = new System.Drawing.Size(85, 51);
            this.picNumExist.TabIndex = 33;
            this.picNumExist.TabStop = false;
            this.picNumExist.Tag = "exist";
            //
            // picNum1
            //
            this.picNum1.BackColor = System.Drawing.Color.Transparent;
            this.picNum1.Location = new System.Drawing.Point(441, 293);
            this.picNum1.Margin = new System.Windows.Forms.Padding(0);
            this.picNum1.Name = "picNum1";
            this.picNum1.Size = new System.Drawing.Size(76, 54);
            this.picNum1.TabIndex = 19;
            this.picNum1.TabStop = false;
            this.picNum1.Tag = "1";
            //
            // picNum4
            //
            this.picNum4.BackColor = System.Drawing.Color.Transparent;
            this.picNum4.Location = new System.Drawing.Point(441, 236);
            this.picNum4.Margin = new System.Windows.Forms.Padding(0);
            this.picNum4.Name = "picNum4";
            this.picNum4.Size = new System.Drawing.Size(76, 54);
            this.picNum4.TabIndex = 18;
            this.picNum4.TabStop = false;
            this.picNum4.Tag = "4";
            //
            // picNumLogin
            //
            this.picNumLogin.BackColor = System.Drawing.Color.Transparent;
            this.picNumLogin.Location = new System.Drawing.Point(243, 350);
            this.picNumLogin.Margin = new System.Windows.Forms.Padding(0);
            this.picNumLogin.Name = "picNumLogin";
            this.picNumLogin.Size = new System.Drawing.Size(85, 51);
            this.picNumLogin.TabIndex = 32;
            this.picNumLogin.TabStop = false;
            this.picNumLogin.Tag = "login";
        }

        //适合1024分辨率的坐标设置
        private void InitializeComponentFor1024()
        {
            // This layout is used only when the form is exactly 1024 wide. The text boxes get the
            // smaller font and size while keeping nearly the designer positions (the password box
            // moves from y 313 to 315).
            this.txtPwd.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPwd.Font = new System.Drawing.Font("宋体", 14F);
            this.txtPwd.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtPwd.Location = new System.Drawing.Point(316, 315);
            this.txtPwd.Margin = new System.Windows.Forms.Padding(0);
            this.txtPwd.MaxLength = 10;
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.Size = new System.Drawing.Size(160, 22);
            this.txtPwd.TabIndex = 29;
            this.txtPwd.UseSystemPasswordChar = true;
            //
            // txtUser
            //
            this.txtUser.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtUser.Font = new System.Drawing.Font("宋体", 14F);
            this.txtUser.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtUser.Location = new System.Drawing.Point(316, 252);
            this.txtUser.Margin = new System.Windows.Forms.Padding(0);
            this.txtUser.MaxLength = 4;
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(160, 22);
            this.txtUser.TabIndex = 28;
            //
            // picNum0
            //
            this.picNum0.BackColor = System.Drawing.Color.Transparent;
            // Keypad cells become 90×63 on columns near x = 567, 667, 765, slightly smaller than
            // the designer's 93×65.
            this.picNum0.Location = new System.Drawing.Point(667, 448);
            this.picNum0.Margin = new System.Windows.Forms.Padding(0);
            this.picNum0.Name = "picNum0";
            this.picNum0.Size = new System.Drawing.Size(90, 63);
            this.picNum0.TabIndex = 23;
            this.picNum0.TabStop = false;
            this.picNum0.Tag = "0";
            //
            // picNumReset
            //
            this.picNumReset.BackColor = System.Drawing.Color.Transparent;
            this.picNumReset.Location = new System.Drawing.Point(764, 448);
            this.picNumReset.Margin = new System.Windows.Forms.Padding(0);
            this.picNumReset.Name = "picNumReset";
            this.picNumReset.Size = new System.Drawing.Size(90, 63);
            this.picNumReset.TabIndex = 24;
            this.picNumReset.TabStop = false;
            this.picNumReset.Tag = "reset";
            //
            // picNumBack
            //
            this.picNumBack.BackColor = System.Drawing.Color.Transparent;
            this.picNumBack.Location = new System.Drawing.Point(566, 448);
            this.picNumBack.Margin = new System.Windows.Forms.Padding(0);
            this.picNumBack.Name = "picNumBack";
            this.picNumBack.Size = new System.Drawing.Size(90, 63);
            this.picNumBack.TabIndex = 22;
            this.picNumBack.TabStop = false;
            this.picNumBack.Tag = "back";
            //
            // picNum7
            //
            this.picNum7.BackColor = System.Drawing.Color.Transparent;
            this.picNum7.Location = new System.Drawing.Point(567, 231);
            this.picNum7.Margin = new System.Windows.Forms.Padding(0);
            this.picNum7.Name = "picNum7";
            this.picNum7.Size = new System.Drawing.Size(90, 63);
            this.picNum7.TabIndex = 15;
            this.picNum7.TabStop = false;
            this.picNum7.Tag = "7";
            //
            // picNum5
            //
            this.picNum5.BackColor = System.Drawing.Color.Transparent;
            this.picNum5.Location = new System.Drawing.Point(667, 303);
            this.picNum5.Margin = new System.Windows.Forms.Padding(0);
            this.picNum5.Name = "picNum5";
            this.picNum5.Size = new System.Drawing.Size(90, 63);
            this.picNum5.TabIndex = 26;
            this.picNum5.TabStop = false;
            this.picNum5.Tag = "5";
            //
            // picNum3
            //
            this.picNum3.BackColor = System.Drawing.Color.Transparent;
            this.picNum3.Location = new System.Drawing.Point(765, 376);
            this.picNum3.Margin = new System.Windows.Forms.Padding(0);
            this.picNum3.Name = "picNum3";
            this.picNum3.Size = new System.Drawing.Size(90, 63);
            this.picNum3.TabIndex = 21;
            this.picNum3.TabStop = false;
            this.picNum3.Tag = "3";
            //
            // picNum8
            //
            this.picNum8.BackColor = System.Drawing.Color.Transparent;
            this.picNum8.Location = new System.Drawing.Point(667, 231);
            this.picNum8.Margin = new System.Windows.Forms.Padding(0);
            this.picNum8.Name = "picNum8";
            this.picNum8.Size = new System.Drawing.Size(90, 63);
            this.picNum8.TabIndex = 16;
            this.picNum8.TabStop = false;
            this.picNum8.Tag = "8";
            //
            // picNum6
            //
            this.picNum6.BackColor = System.Drawing.Color.Transparent;
            this.picNum6.Location = new System.Drawing.Point(765, 303);
            this.picNum6.Margin = new System.Windows.Forms.Padding(0);
            this.picNum6.Name = "picNum6";
            this.picNum6.Size = new System.Drawing.Size(90, 63);
            this.picNum6.TabIndex = 25;
            this.picNum6.TabStop = false;
            this.picNum6.Tag = "6";
            //
            // picNum2
            //
            this.picNum2.BackColor = System.Drawing.Color.Transparent;
            this.picNum2.Location = new System.Drawing.Point(667, 376);
            this.picNum2.Margin = new System.Windows.Forms.Padding(0);
            this.picNum2.Name = "picNum2";
            this.picNum2.Size = new System.Drawing.Size(90, 63);
            this.picNum2.TabIndex = 20;
            this.picNum2.TabStop = false;
            this.picNum2.Tag = "2";
            //
            // picNum9
            //
            this.picNum9.BackColor = System.Drawing.Color.Transparent;
            this.picNum9.Location = new System.Drawing.Point(765, 231);
            this.picNum9.Margin = new System.Windows.Forms.Padding(0);
            this.picNum9.Name = "picNum9";
            this.picNum9.Size = new System.Drawing.Size(90, 63);
            this.picNum9.TabIndex = 17;
            this.picNum9.TabStop = false;
            this.picNum9.Tag = "9";
            //
            // picNumExist
            //
            this.picNumExist.BackColor = System.Drawing.Color.Transparent;
            this.picNumExist.Location = new System.Drawing.Point(429, 447);
            this.picNumExist.Margin = new System.Windows.Forms.Padding(0);
            this.picNumExist.Name = "picNumExist";
            this.picNumExist.Size = new System.Drawing.Size(99, 65);
            this.picNumExist.TabIndex = 33;
            this.picNumExist.TabStop = false;
            this.picNumExist.Tag = "exist";
            //
            // picNum1
            //
            this.picNum1.BackColor = System.Drawing.Color.Transparent;
            this.picNum1.Location = new System.Drawing.Point(567, 376);
            this.picNum1.Margin = new System.Windows.Forms.Padding(0);
            this.picNum1.Name = "picNum1";
            this.picNum1.Size = new System.Drawing.Size(90, 63);
            this.picNum1.TabIndex = 19;
            this.picNum1.TabStop = false;
            this.picNum1.Tag = "1";
            //
            // picNum4
            //
            this.picNum4.BackColor = System.Drawing.Color.Transparent;
            this.picNum4.Location = new System.Drawing.Point(567, 303);
            this.picNum4.Margin = new System.Windows.Forms.Padding(0);
            this.picNum4.Name = "picNum4";
            this.picNum4.Size = new System.Drawing.Size(90, 63);
            this.picNum4.TabIndex = 18;
            this.picNum4.TabStop = false;
            this.picNum4.Tag = "4";
            //
            // picNumLogin
            //
            this.picNumLogin.BackColor = System.Drawing.Color.Transparent;
            // The login image becomes 99×66 and the exit image 99×65.
            this.picNumLogin.Location = new System.Drawing.Point(314, 447);
            this.picNumLogin.Margin = new System.Windows.Forms.Padding(0);
            this.picNumLogin.Name = "picNumLogin";
            this.picNumLogin.Size = new System.Drawing.Size(99, 66);
            this.picNumLogin.TabIndex = 32;
            this.picNumLogin.TabStop = false;
            this.picNumLogin.Tag = "login";
            // A working area 600 pixels tall or less switches to the 800×600 artwork inside the
            // 1024 width. For example, x = (1024 − 800) / 2 = 112 centres the panel horizontally,
            // and plBack is hidden.
            if (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height <= 600)
            {
                this.plBack.Visible = false;
                this.plLogin.Location = new System.Drawing.Point(112, 0);
                this.plLogin.Size = new System.Drawing.Size(800, 600);
                this.plLogin.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources.login800;
                // lbType gets the same relative shift and font as in InitializeComponentFor800.
                lbType.Font = new System.Drawing.Font("幼圆", 18F, System.Drawing.FontStyle.Bold);
                this.lbType.Location = new System.Drawing.Point(lbType.Location.X - 68, lbType.Location.Y - 18);
                this.plF1.Location = new System.Drawing.Point(550, 486);
                // Positions copy the 800 layout's grid, but sizes are not reassigned, so the
                // keypad images keep the 90×63 set above.
                this.picNumBack.Location = new System.Drawing.Point(441, 348);
                this.picNum0.Location = new System.Drawing.Point(518, 348);
                this.picNumReset.Location = new System.Drawing.Point(595, 348);
                this.picNum1.Location = new System.Drawing.Point(441, 293);
                this.picNum2.Location = new System.Drawing.Point(518, 293);
                this.picNum3.Location = new System.Drawing.Point(595, 293);
                this.picNum4.Location = new System.Drawing.Point(441, 236);
                this.picNum5.Location = new System.Drawing.Point(518, 236);
                this.picNum6.Location = new System.Drawing.Point(595, 236);
                this.picNum7.Location = new System.Drawing.Point(441, 179);
                this.picNum8.Location = new System.Drawing.Point(518, 179);
                this.picNum9.Location = new System.Drawing.Point(595, 179);
                // The text boxes move to the 800-layout coordinates and keep the 160×22 size set
                // at the top of this method.
                this.txtUser.Location = new System.Drawing.Point(247, 197);
                this.txtPwd.Location = new System.Drawing.Point(247, 247);
                this.picNumExist.Location = new System.Drawing.Point(333, 350);
                this.picNumLogin.Location = new System.Drawing.Point(243, 350);
            }
        }
    }
}
