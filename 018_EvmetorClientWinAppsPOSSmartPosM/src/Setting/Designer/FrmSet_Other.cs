/*
 * Edits the POS "other" settings held by an OtherSettingProxy. OnLoad calls InitData, which copies
 * every proxy value into the designer's controls and builds the quick-pay list. The save and
 * clear-lock buttons share btnBack_click, which routes by control name to Save or CleanLock. Save
 * writes the controls back into the proxy, checks the random first-bill range, persists through
 * the proxy, then raises the cache refresh flag and tells _frmIndex when the start module changed.
 * The card-number range controls are kept ordered by the ValueChanged and Leave helpers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Lock;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment;
using Microsoft.WinControls.Default.CheckBoxList;
using WCT3.PBWebBrowser;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer
{
    using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Common;

    public partial class FrmSet_Other : FrmSetBase
    {
        public FrmSet_Other()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 其他系统设置代理
        /// </summary>
        private OtherSettingProxy _otherSettingProxy = new OtherSettingProxy(String.Empty);
        /// <summary>
        /// Assigned by the caller. Save calls ChangeItemData on it whenever the start module code
        /// changes, so it must be set before such a save.
        /// </summary>
        public FrmIndex _frmIndex;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // InitData runs after base.OnLoad, so the controls are filled from the proxy each time
            // the form loads, overwriting the designer defaults.
            this.InitData();
        }

        private void tabsHeader_itemClick(object sender, EventArgs e)
        {
        }

        private void btnBack_click(object sender, EventArgs e)
        {
            // Nothing happens when the sender does not cast to Button.
            Button btn = sender as Button;
            if (btn == null)
            {
                return;
            }
            // Routing depends on each control's Name string, so renaming a button in the designer
            // silently stops its action.
            switch (btn.Name)
            {
                case "btnSave":
                    Save();
                    break;
                case "btnConfirm":
                    WctConfirm();
                    break;
                case "btn_cleanLock"://删除所有锁
                    CleanLock();
                    break;
                default:
                    break;
            }
        }

        private void tabControl1_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Paints the tab strip by hand. It stretches a white image 20 pixels past the control,
            // then fills each tab rectangle pale yellow if selected and white otherwise, and draws
            // its caption vertically centred and left-aligned.
            Rectangle r = tabControl1.ClientRectangle;

            // The 10x10 image is only a colour source; DrawImage below scales it to cover the
            // whole control.
            Image tabRenbenorImg = GetPrintPicture(10, 10, Color.White);

            //居中切换Tab文字
            StringFormat f = new StringFormat();
            f.LineAlignment = StringAlignment.Center;
            f.Alignment = StringAlignment.Near;

            SolidBrush titleBackBrush = new SolidBrush(Color.White);//normal tab 背景
            SolidBrush titleForeBrush = new SolidBrush(Color.Black);//tab文字颜色
            Font font = this.tabControl1.Font;//tab文字字体


            Pen pen = new Pen(Color.FromArgb(200, 200, 200), 1f);
            //focus tab 背景
            SolidBrush focusColor = new SolidBrush(Color.FromArgb(255, 252, 225));

            //背景颜色
            e.Graphics.DrawImage(tabRenbenorImg, 0, 0, (tabControl1.Width + 20), (tabControl1.Height + 20));
            // Every brush, format and image created above is disposed after this loop, because
            // this runs on every repaint.
            for (int i = 0; i < tabControl1.TabPages.Count; i++)
            {
                Rectangle tabimg = tabControl1.GetTabRect(i);

                if (tabControl1.SelectedIndex == i)
                {
                    e.Graphics.FillRectangle(focusColor, tabimg);
                }
                else
                {
                    e.Graphics.FillRectangle(titleBackBrush, tabimg);
                }
                e.Graphics.DrawString(tabControl1.TabPages[i].Text, font, titleForeBrush, tabimg, f);
            }
            tabRenbenorImg.Dispose();
            f.Dispose();
            titleBackBrush.Dispose();
            titleForeBrush.Dispose();
            pen.Dispose();
            focusColor.Dispose();
        }

        #region 同步操作数值
        private void ValueChanged(object sender, EventArgs e)
        {
            // Only the two card-number boxes are handled; any other sender name falls through.
            // Their KeyUp events bind to the KeyEventArgs overload further down, so clamping runs
            // only when ValueChanged fires.
            switch ((sender as Control).Name)
            {
                case "nudMinCardNo":
                    this.nudMinCardNoValueChanged();
                    break;
                case "nudMaxCardNo":
                    this.nudMaxCardNoValueChanged();
                    break;
            }
        }
        private void LeaveControl(object sender, EventArgs e)
        {
            switch ((sender as Control).Name)
            {
                case "nudMinCardNo":
                    this.nudMinCardNoLeave();
                    break;
                case "nudMaxCardNo":
                    this.nudMaxCardNoLeave();
                    break;
            }
        }
        #endregion

        private void clbQuickPay_itemCheck(object sender, EventArgs e)
        {
            // Keeps at most three quick-pay items checked. An uncheck is always allowed, and a
            // check is undone if the total after it exceeds three. Example: three checked, a
            // fourth is checked, the count is 4 > 3, so it is reverted.
            int maxCount = 3;
            var chk = sender as CheckBoxEx;
            if (chk.CheckState == CheckState.Unchecked)
            {
                return;
            }

            if (clbQuickPay.GetCheckedItems<PayModeData>().Count > maxCount)
            {
                chk.CheckState = CheckState.Unchecked;
            }
        }

        private void Save()
        {
            try
            {
                //自动牌号
                _otherSettingProxy.AutoCardNoData.IsAutoCardNoEnabled = swbtnAutoCardNo.Checked;
                // The decimal Value is cast to int for the proxy fields.
                _otherSettingProxy.AutoCardNoData.MaxCardNo = (int)nudMaxCardNo.Value;
                _otherSettingProxy.AutoCardNoData.MinCardNo = (int)nudMinCardNo.Value;
                _otherSettingProxy.AutoCardNoData.AutoCardResetTime = dtpAutoCardResetTime.Value;
                //结算自动关闭窗口
                _otherSettingProxy.ClosePay.IsClosePayViewEnabled = swbtnClosePay.Checked;
                _otherSettingProxy.ClosePay.ClosePayTime = (int)nudClosePayTime.Value;
                //结账牌号输入提示
                _otherSettingProxy.CardNoTip.CardNoTip = swbtnCardNoTip.Checked;
                //自动清桌设置
                _otherSettingProxy.AutoClearDesk = ckClearDesk.Checked;
                //菜品标点显示
                _otherSettingProxy.ItemSignShow = checkIconItem1.Checked;
                //快餐点菜自动算营销
                _otherSettingProxy.SelfRegu = selfregu.Checked;
                //三码合一
                _otherSettingProxy.CodePayOpen = CodePayIcon.Checked;
                //全屏设置
                _otherSettingProxy.IsFullScreen = swbtnIsFullScreen.Checked;
                //当天第一单随机生成
                _otherSettingProxy.DateBiilNo.IsOpen = checkIconDateBillNo.Checked;
                // DateBiilnumeric2 is the lower bound and DateBiilnumeric1 the upper bound,
                // matching their left and right positions in the layout.
                int minNum = (int)this.DateBiilnumeric2.Value;
                int maxNum = (int)this.DateBiilnumeric1.Value;
                //判断随机数设置是否有误
                if (minNum > maxNum || minNum < 1 || maxNum < 1 || maxNum > 999)
                {
                    // Rejects the save when min > max, either bound is below 1, or max is above
                    // 999. Example: min 5, max 3 fails; max 1000 also fails, although the control
                    // accepts up to 10000. Fields already copied into the proxy stay in memory,
                    // but nothing is persisted.
                    SysUIAssistor.ShowPromptWithOffset(@"保存失败！", @"第一单号随机数最大不能小于最小数，且不小于1,最大不超过999", 30, null, true);
                    return;
                }

                _otherSettingProxy.DateBiilNo.MinNum = (int)this.DateBiilnumeric2.Value;
                _otherSettingProxy.DateBiilNo.MaxNum = (int)this.DateBiilnumeric1.Value;
                //点菜菜品显示
                _otherSettingProxy.dishWidth = ((int)dishWidth.Value) > 300 ? 300 : ((int)dishWidth.Value);
                _otherSettingProxy.dishHeight = (int)dishHeight.Value > 300 ? 300 : (int)dishHeight.Value;
                _otherSettingProxy.dishFont = (int)dishFont.Value > 20 ? 20 : (int)dishFont.Value;
                int size = 0;
                // Maps the size presets to codes: rb4→4, rb1→1, rb2→2, rb3→3, anything else→0.
                // InitData's switch reverses this mapping, so both must change together.
                if (rb4.Checked)//其它
                {
                    size = 4;
                }
                else if (rb1.Checked)//1024
                {
                    size = 1;
                }
                else if (rb2.Checked)//1366
                {
                    size = 2;
                }
                else if (rb3.Checked)//1440
                {
                    size = 3;
                }
                else//默认
                {
                    size = 0;
                }
                _otherSettingProxy.rbSelect = size;
                

                //设置项目开启
                _otherSettingProxy.ShowScan = ckShowScan.Checked;
                _otherSettingProxy.ShowScanTime = (int)nudShowScanTime.Value;
                _otherSettingProxy.Lockable = swlock.Checked;
                _otherSettingProxy.Lockable = swlock.Checked;

                // The old code is captured before it is overwritten, so the start-module change
                // can be detected after saving.
                string startMode = _otherSettingProxy.StartModuleCode;
                // rbtAll gives "saleDefault". Otherwise rbtFast gives "saleFast", and any other
                // state gives "saleDesk". InitData reads these same three strings.
                _otherSettingProxy.StartModuleCode =rbtAll.Checked?"saleDefault": rbtFast.Checked ? "saleFast" : "saleDesk";

                var datas = this.clbQuickPay.GetCheckedItems<PayModeData>();
                // Stored as the checked pay mode codes joined with '|', or an empty string when
                // none are checked. InitData splits on the same separator.
                _otherSettingProxy.QuickPay = datas != null && datas.Count > 0
                                            ? string.Join("|", datas.Select(c => { return c.PayModeCode; }))
                                            : string.Empty;
                if (_otherSettingProxy.Save())
                {
                    // Sets the flag only after a successful Save, so a failed save leaves cached
                    // parameters untouched.
                    LocalDALCacheData.Instance.IsReFreshparm = true;
                    //基础参数中修改系统启动模式，更新开机菜单
                    if (startMode != _otherSettingProxy.StartModuleCode)
                    {
                        // The start menu is rebuilt only when the mode actually differs from the
                        // value loaded.
                        _frmIndex.ChangeItemData();
                    }
                    SysUIAssistor.ShowPromptWithOffset(@"保存成功！", "", 30, null, false);
                }
                else
                {
                    SysUIAssistor.ShowPromptWithOffset(@"保存失败！", "", 30, null, false);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the proxy's Save, is shown as a failure prompt
                // with its message.
                SysUIAssistor.ShowPrompt(@"保存失败！", ex.Message);
            }

        }

        #region [微餐厅订单确认]

        //微餐厅订单确认
        private void WctConfirm()
        {
            try
            {
                var boup = new BootUp();
                // Fills the static Content fields from the login operator and SysConfig, with an
                // empty table number. This must happen before boup.Open so the opened view sees
                // them.
                Content.shopid = SysEnvironment.LoginData.OperatorData.TenantId.ToString();
                Content.branchno = SysEnvironment.LoginData.OperatorData.BranchId.ToString();
                Content.tableno = string.Empty;
                Content.empno = SysEnvironment.LoginData.OperatorData.UserCode.ToString();

                Content.baseUrl = SysConfig.WctbaseUrl;
                Content.websocketurl = SysConfig.Wctwebsocketurl;

                boup.Open();
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowPrompt("微餐厅订单确认异常！", ex.Message);
            }
        }
        #endregion

        private void CleanLock()
        {
            try
            {
                // Both Yes and OK count as confirmation; any other result leaves the locks in
                // place.
                DialogResult d = SysUIAssistor.ShowYesNo("清除所有桌位锁", "确认清除？");
                if (d == DialogResult.Yes || d == DialogResult.OK)
                {
                    TableLockProxy proxy = new TableLockProxy();
                    // The proxy is created per call; exceptions from it are reported through the
                    // prompt below.
                    proxy.CleanLocked(); //清除锁定
                }
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowPrompt("清除桌位锁异常！", ex.Message);
            }
        }

        #region 初始化数据
        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            //自动牌号设置是否生效
            swbtnAutoCardNo.Checked = _otherSettingProxy.AutoCardNoData.IsAutoCardNoEnabled;
            //自动牌号范围最大值
            this.nudMaxCardNo.Value = _otherSettingProxy.AutoCardNoData.MaxCardNo;
            //自动牌号范围最小值
            this.nudMinCardNo.Value = _otherSettingProxy.AutoCardNoData.MinCardNo;
            //自动牌号重置时间
            this.dtpAutoCardResetTime.Value = _otherSettingProxy.AutoCardNoData.AutoCardResetTime;
            //结账牌号输入提示
            swbtnCardNoTip.Checked = _otherSettingProxy.CardNoTip.CardNoTip;
            //结算自动关闭是否开启
            swbtnClosePay.Checked = _otherSettingProxy.ClosePay.IsClosePayViewEnabled;
            //结算自动关闭停留时间
            this.nudClosePayTime.Value = _otherSettingProxy.ClosePay.ClosePayTime > 10 ? 10 : _otherSettingProxy.ClosePay.ClosePayTime;
            //自动清桌开关
            this.ckClearDesk.Checked = _otherSettingProxy.AutoClearDesk;
            //菜品标点显示
            this.checkIconItem1.Checked = _otherSettingProxy.ItemSignShow;
            //快餐点菜自动算营销
            this.selfregu.Checked = _otherSettingProxy.SelfRegu;
            //开启三码合一
            this.CodePayIcon.Checked = _otherSettingProxy.CodePayOpen;
            //配置全屏
            this.swbtnIsFullScreen.Checked = _otherSettingProxy.IsFullScreen;
            //当天第一单随机生成
            this.checkIconDateBillNo.Checked = _otherSettingProxy.DateBiilNo.IsOpen;
            // NumericUpDown throws if Value is set outside Minimum..Maximum, so stored values must
            // fit each control's range: 0–10000 here, 40–300 for the dish size boxes, and 0–20 for
            // the font. The throw happens during OnLoad.
            this.DateBiilnumeric2.Value = _otherSettingProxy.DateBiilNo.MinNum;
            this.DateBiilnumeric1.Value = _otherSettingProxy.DateBiilNo.MaxNum;
           
            //确认订单是否显示
            this.ckShowScan.Checked = _otherSettingProxy.ShowScan;
            //确认订单是否停留时间
            this.nudShowScanTime.Value = _otherSettingProxy.ShowScanTime;
            //零售锁锁开启
            this.swlock.Checked= _otherSettingProxy.Lockable;
            //点菜菜品显示大小
            this.dishWidth.Value = _otherSettingProxy.dishWidth;
            this.dishHeight.Value = _otherSettingProxy.dishHeight;
            this.dishFont.Value = _otherSettingProxy.dishFont;
            // Setting Checked in code does not raise the radio buttons' Click, so the saved dish
            // sizes are not replaced by rbClick's presets.
            int rbSelect=_otherSettingProxy.rbSelect;
            // A code outside 0–4 leaves the designer default, rbdefault, checked.
            switch (rbSelect)
            {
                case 0:
                    this.rbdefault.Checked = true;
                    break;
                case 1:
                    this.rb1.Checked = true;
                    break;
                case 2:
                    this.rb2.Checked = true;
                    break;
                case 3:
                    this.rb3.Checked = true;
                    break;
                case 4:
                    this.rb4.Checked=true;
                    break;
            }

            //启动项目
            var startCode = _otherSettingProxy.StartModuleCode;
            // An unknown or missing code falls back to the all-modes option.
            switch (startCode)
            {
                case "saleDefault":
                    this.rbtAll.Checked = true;
                    break;
                case "saleFast":
                    this.rbtFast.Checked = true;
                    break;
                case "saleDesk":
                    this.rbtDesk.Checked = true;
                    break;
                default:
                    this.rbtAll.Checked = true;
                    break;
            }
            //快捷支付
            clbQuickPay.DataSource = PaymentTool.GetPayModeList().Where(f => !new string[] {"ODD", "COU", "SYT"}.Contains(f.PayModeCode)).ToList();
            clbQuickPay.Create();
            // Splitting an empty string gives one empty element, which matches no pay code, so
            // nothing is checked.
            var cache = _otherSettingProxy.QuickPay.Split('|');
            for (int i = 0; i < clbQuickPay.Items.Count; i++)
            {
                var data = clbQuickPay.Items[i].Data as PayModeData;
                // Only the displayed text of the cash item changes; its PayModeCode is still what
                // gets saved.
                if (data.PayModeCode== "CAS")
                {
                    clbQuickPay.Items[i].Text= "现金满付";
                }
                // Each item's checked state is set from whether its code appears in the saved
                // list.
                if (cache.Contains(data.PayModeCode))
                {
                    clbQuickPay.SetStauts(i, true, true);
                }
                else
                {
                    clbQuickPay.SetStauts(i, false, true);
                }
            }
        }
        #endregion

        #region 同步操作数值
        private void nudMinCardNoValueChanged()
        {
            // Keeps the minimum within 0..10000 and never above the maximum. Example: max 100, min
            // entered as 150, so min becomes 100. Assigning Value here fires ValueChanged again,
            // and that second pass finds nothing to correct.
            if ((int)this.nudMinCardNo.Value < 0)
            {
                this.nudMinCardNo.Value = 0;
            }
            if ((int)this.nudMinCardNo.Value > 10000)
            {
                this.nudMinCardNo.Value = 10000;
            }
            if ((int)this.nudMinCardNo.Value > (int)this.nudMaxCardNo.Value)
            {
                this.nudMinCardNo.Value = this.nudMaxCardNo.Value;
            }
        }
        private void nudMaxCardNoValueChanged()
        {
            // Mirror of the minimum rule, but it raises the maximum instead. Example: min 50, max
            // entered as 20, so max becomes 50.
            if ((int)this.nudMaxCardNo.Value < 0)
            {
                this.nudMaxCardNo.Value = 0;
            }
            if ((int)this.nudMaxCardNo.Value > 10000)
            {
                this.nudMaxCardNo.Value = 10000;
            }
            if ((int)this.nudMinCardNo.Value > (int)this.nudMaxCardNo.Value)
            {
                this.nudMaxCardNo.Value = this.nudMinCardNo.Value;
            }
        }
        private void nudMinCardNoLeave()
        {
            // If the user clears the text box, the text is restored from the last committed Value
            // when focus leaves, so the box never appears empty.
            if (string.IsNullOrEmpty(this.nudMinCardNo.Text))
            {
                this.nudMinCardNo.Text = this.nudMinCardNo.Value.ToString();
            }
        }
        private void nudMaxCardNoLeave()
        {
            if (string.IsNullOrEmpty(this.nudMaxCardNo.Text))
            {
                this.nudMaxCardNo.Text = this.nudMaxCardNo.Value.ToString();
            }
        }
        #endregion
        private void quickPayCheck(EventArgs e)
        {
            // Works on ItemCheckEventArgs, which arrive before the new state is applied. That is
            // why it uses >=: with three already checked, the fourth request has NewValue reset to
            // Unchecked.
            int maxCount = 3;
            var ce = e as ItemCheckEventArgs;
            if (ce.NewValue == CheckState.Unchecked)
            {
                return;
            }
            if (clbQuickPay.GetCheckedItems<PayModeData>().Count >= maxCount)
            {
                ce.NewValue = CheckState.Unchecked;
            }
        }
        #region
        /// <summary>
        /// 返回Image的纯背景
        /// </summary>
        /// <param name="picWidth"></param>
        /// <param name="picHeight"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        public static Image GetPrintPicture(int picWidth, int picHeight, Color color)
        {
            // Returns a new bitmap of the given size filled with the colour; the caller owns it
            // and must dispose it, as tabControl1_DrawItem does.
            Bitmap returnImg = new Bitmap(picWidth, picHeight);
            Graphics g = Graphics.FromImage(returnImg);
            Brush brush = new SolidBrush(color);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            Rectangle gbRectangle = new Rectangle(0, 0, returnImg.Width, returnImg.Height);
            g.FillRectangle(brush, gbRectangle);
            g.DrawImage(returnImg, gbRectangle, 0, 0, returnImg.Width, returnImg.Height, GraphicsUnit.Pixel);
            g.Dispose();
            brush.Dispose();
            //返回一个背景Image
            return returnImg;
        }
        #endregion
        /// <summary>
        /// Target of the card-number boxes' KeyUp events; it does nothing.
        /// </summary>
        private void ValueChanged(object sender, KeyEventArgs e)
        {
            
        }

        private void label17_Click(object sender, EventArgs e)
        {

        }

        private void rbtDesk_Click(object sender, EventArgs e)
        {
            // Because rbtAll, rbtFast and rbtDesk share panel2, the standard auto-check also
            // clears rbtAll when either of these is clicked.
            rbtDesk.Checked = true;
            this.rbtFast.Checked = false;
        }

        private void rbtFast_Click(object sender, EventArgs e)
        {
            rbtDesk.Checked = false;
            this.rbtFast.Checked = true;
        }

        private void rbClick(object sender, EventArgs e)
        {
            // Applies preset dish sizes: rb1 gives height 80, width 100, font 8; rb2 gives 90, 90,
            // 9; rb3 gives 100, 100, 9. rbdefault and rb4 both fall to 120, 120, 10. Every preset
            // lies within the controls' ranges.
            var child = sender as RadioButton;
            switch (child.Name)
            {
                case "rb1":
                    this.dishHeight.Value = 80;
                    this.dishWidth.Value = 100;
                    this.dishFont.Value = 8;
                    break;
                case "rb2":
                    this.dishHeight.Value = 90;
                    this.dishWidth.Value = 90;
                    this.dishFont.Value = 9;
                    break;
                case "rb3":
                    this.dishHeight.Value = 100;
                    this.dishWidth.Value = 100;
                    this.dishFont.Value = 9;
                    break;
                default:
                    this.dishHeight.Value = 120;
                    this.dishWidth.Value = 120;
                    this.dishFont.Value = 10;
                    break;
            }
        }
    }
}
