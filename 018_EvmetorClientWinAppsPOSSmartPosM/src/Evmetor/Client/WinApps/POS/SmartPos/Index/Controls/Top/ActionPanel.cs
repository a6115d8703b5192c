/*
 * Turns clicks on the icon labels of the top bar into window and till actions. Every label shares
 * buttons_click, which logs the click and switches on the sender's Name, so each label's Name must
 * match its case string exactly; a name with no case does nothing. Window buttons resize, minimize
 * or close the parent form. The others call the main form, the keyboard switcher, the cash box
 * proxy, the help file or a lock-screen dialog. mainForm is not set here and must be assigned
 * before the view, weight or upload buttons are clicked.
 */
using System;
using System.Windows.Forms;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using Evmetor.Client.WinApps.POS.Service.Device;
using Microsoft.WinControls;
using Microsoft.WinControls.Common;
using Evmetor.Client.WinApps.POS.SmartPos.Index;
using Evmetor.Client.WinApps.POS.SmartPos.Index.Controls.AssistDialogs;

namespace Evmetor.Client.WinApps.POS.SmartPos.Index.Controls.Top {
    /// <summary>
    /// 操作面板
    /// （系统界面右侧的按钮区域）
    /// </summary>
    public partial class ActionPanel : UserControl {
        /// <summary>
        /// TopBanner's constructor assigns this after this panel is built, so it stays null until
        /// then.
        /// </summary>
        public FrmIndex mainForm;
       
        public ActionPanel() {
            InitializeComponent();
        }

        #region 事件处理

        /// <summary>
        /// 加载数据
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            this.InitFace();
        }

        /// <summary>
        /// 响应大小改变事件
        /// </summary>
        protected override void OnSizeChanged(EventArgs e) {
            base.OnSizeChanged(e);
            this.RefreshWindwoButtons();
        }

        /// <summary>
        /// 点击按钮
        /// </summary>
        private void buttons_click(object sender, EventArgs e) {
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", this.GetType().Name, (sender as Control).Name, (sender as Control).Text), GLogEnum.Normal);
            // Dispatch goes by control Name, not by reference, so renaming a label in the designer
            // disconnects it from its action.
            switch ((sender as Control).Name) {
                case "btnSwitchWeight": { mainForm.SwitchWeightBox(); break; }
                case "btnSwitchView": { this.mainForm.SwitchChooseListView(); break; }
                case "btnKeyboard":  { ModuleCache.IndexForm.SwitchKeyboard(); break; }
                case "btnMax": {
                        // If the working area is 1024 pixels wide or narrower, the form is not
                        // resized and the toggle below is skipped, so btnMax stays visible.
                        if (Screen.PrimaryScreen.WorkingArea.Width <= 1024) break;
                        (ParentForm).Width = Screen.PrimaryScreen.WorkingArea.Width;
                        (ParentForm).Height = Screen.PrimaryScreen.WorkingArea.Height;
                        (ParentForm).Location = Screen.PrimaryScreen.WorkingArea.Location;
                        (ParentForm).StartPosition = FormStartPosition.CenterScreen;
                        // Swap to the restore button so that only one of the pair is shown.
                        this.btnMax.Visible = false;
                        this.btnRestore.Visible = true;
                      
                        break;
                    }
                case "btnRestore": {
                        // Restore always goes back to a fixed 1024 by 768 size, not to any
                        // remembered size.
                        ParentForm.Width = 1024;
                        ParentForm.Height = 768;
                        (ParentForm).WindowState = FormWindowState.Normal;
                        (ParentForm).StartPosition = FormStartPosition.CenterScreen;
                        this.btnMax.Visible = true;
                        this.btnRestore.Visible = false;
                        
                        break;
                    }
                case "btnMin": { (ParentForm).WindowState = FormWindowState.Minimized; break; }
                case "btnClose": { this.CloseWindow(); break; }
                case "btnLockScreen": { this.LockScreen(); break; }
                case "btnUpload": { this.mainForm.ShowDataExchange(); break; }
                case "btnMoneyBox": { this.OpenCashBox(); break; }
                case "btnHelp": { OpenHelpChm(); break; }
                default: break;
            }
            //刷新窗口按钮
            this.RefreshWindwoButtons();
        }

        /// <summary>
        /// 打开钱箱
        /// </summary>
        public void OpenCashBox() {
            // Operators without the cash-box grant must pass an authorization dialog, and any
            // result other than OK returns without opening the box.
            if (!SysEnvironment.LoginData.OperatorData.GrantOption.OpenCashBox) {
                if (SysUIAssistor.ShowMaskFlatDialog(new FrmGaveAuthority(SmartPosPro.LocalMode.BizCom.PosOperatorGrant.OpenCashBox, 0), false, null, true) != DialogResult.OK) return;
            }
            SQLResult<bool> result = new CashBoxProxy().OpenCashBox();
            // Only the error message is checked and shown; the boolean result value is not read.
            if (!string.IsNullOrEmpty(result.ErrMessage)) SysUIAssistor.ShowPrompt("开钱箱提示", result.ErrMessage);
        }

        #endregion

        #region 内部方法

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitFace() {
            this.RefreshWindwoButtons();
        }

        /// <summary>
        /// 刷新窗口按钮
        /// </summary>
        private void RefreshWindwoButtons() {
        }

        /// <summary>
        /// 锁屏
        /// </summary>
        private void LockScreen() {
            var form = new FrmLockScreen();
            UIAssistor.ShowMaskDialog(this.ParentForm, form);
            GLog.Instance.WriteLog(string.Format("锁屏"), GLogEnum.Normal);
        }

        // 关闭窗口
        private void CloseWindow() {
            // Casts the parent to FrmIndex to get the confirmation text, so this panel must sit on
            // that form type.
            string tip = ((ParentForm as FrmIndex).GetCloseTip());
            this.btnClose.Focus();
            // Nothing happens unless the operator confirms with OK.
            if(SysUIAssistor.ShowConfirmWithOffset("确定退出吗？", tip, 30)== DialogResult.OK) {

                GLog.Instance.WriteLog(string.Format("退出系统[{0}]", SysConfig.Version), GLogEnum.Normal);
                // Closes the form, ends the message loop and the application, then kills the
                // process so that it ends even if other forms or threads remain.
                ParentForm.Close();
                Application.ExitThread();
                Application.Exit();
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
        }

        /// <summary>
        /// 在线帮助
        /// </summary>
        private void OpenHelpChm() {
            // Opens the help file next to the executable, at a fixed topic page.
            Help.ShowHelp(null, Application.StartupPath.ToString() + @"\美食家餐饮Windows客户端.chm", HelpNavigator.Topic, "NoticeToUsage.html");
        }

        #endregion
    }
}
