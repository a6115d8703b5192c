/*
 * Hosts the main point-of-sale window: a top banner and a left menu whose item clicks load module
 * forms as borderless, non-top-level children of the icc panel, where only one is visible at a
 * time. Startup runs from OnLoad through InitFace, which builds the banners, loads the default
 * menu item and then starts data sync, the optional second screen, the polling timers and the
 * login and print callbacks. A master till subscribes to RabbitMQ push and RPC events and polls
 * Ele takeaway messages. A secondary till instead pings the master every five seconds and offers
 * to exit if it is unreachable. Push handlers, timers and dialogs share curentForm and flags in
 * LocalDALCacheData to decide when the visible form is refreshed.
 */
using EasyConfig;
using Microsoft.Common;
using Microsoft.WinControls;
using Microsoft.WinControls.Base;
using Newtonsoft.Json.Linq;
using RabbitQMClient;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.PrintDriver.Enum;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.Controls.Left;
using Evmetor.Client.WinApps.POS.SmartPos.Index.Controls.Left;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Push;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPos.Modules;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Designer.FrmRpt_InSale;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.DoubleScreen;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.SellOff.Index;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DataExchange;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Login;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Mobile;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest.OrderClient;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.DoubleScreen;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.SyncSale;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SQLite;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using MenuItem = Evmetor.Client.WinApps.POS.SmartPos.Index.Controls.Left.MenuItem;

namespace Evmetor.Client.WinApps.POS.SmartPos
{
    public partial class FrmIndex : Modules.FrmBaseChild
    {
        /// <summary>
        /// Created in InitFace, so it is null until then; OpenCashBox and OnActivated read it
        /// without guarding.
        /// </summary>
        private Evmetor.Client.WinApps.POS.SmartPos.Controls.Left.TopBanner topBanner;

        /// <summary>
        /// Rebuilt by ChangeItemData, so outside code should re-read this field rather than keep a
        /// reference to an older banner.
        /// </summary>
        public Evmetor.Client.WinApps.POS.SmartPos.Index.Controls.Left.MenuBanner menuBanner;

        /// <summary>
        /// The form LoadForm made visible most recently; refresh calls from pushes, timers and data
        /// exchange are sent to it.
        /// </summary>
        private Form curentForm;

        /// <summary>
        /// Shared settings proxy used for the quick-dish flag and for how long notice messages stay
        /// on screen.
        /// </summary>
        private OtherSettingProxy m_otherSettingProxy = new OtherSettingProxy("NULL");

        private SQLiteSyncSaleProxy m_sQLiteSyncSaleProxy = new SQLiteSyncSaleProxy();

        /// <summary>
        /// Supplies LocalServerPort, the port used both for the master ping URL and for the log
        /// server settings.
        /// </summary>
        private readonly SyncSaleProxy m_syncSaleProxy = new SyncSaleProxy();

        private EasyConfig.Model.Config m_config = EasyConfigCy.Instance.Config;

        /// <summary>
        /// Set while a failed master ping is waiting for the retry or exit answer, so that ticks
        /// fired while the modal dialog pumps messages return at once instead of stacking more
        /// dialogs.
        /// </summary>
        private bool m_stoptimerConnectServer;

        private System.Windows.Forms.Timer m_timerEleOrderMessage;

        /// <summary>
        /// Failure count for Ele polling; the timer is stopped once the post-incremented value
        /// passes 10.
        /// </summary>
        protected int m_getEleOrderMessageError;

        private System.Windows.Forms.Timer m_timerMobileOrderMessage;

        /// <summary>
        /// Failure count for mobile-order polling, checked against 5 with a post-increment.
        /// </summary>
        protected int m_getMobileOrderMessageError;

        private System.Windows.Forms.Timer m_timerrefrsh;

        /// <summary>
        /// True while an Ele poll is running; GetEleOrderMessage returns early while it is set, so
        /// polls never overlap.
        /// </summary>
        protected bool m_getEleOrderMessageFlag;

        public Action<string> AsyncShowMessageToLoginFormDelegate;

        /// <summary>
        /// Set only while ShowFlatDialog has a dialog open, so OnActivated can bring that dialog
        /// back above this form.
        /// </summary>
        public Form CurrentDialog
        {
            get;
            set;
        }

        /// <summary>
        /// Adds one fixed extended window-style bit to the base parameters each time the window
        /// handle is created.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                createParams.ExStyle |= 33554432;
                return createParams;
            }
        }

        /// <summary>
        /// Unless the full-screen setting is on, MaximizedBounds is limited to the working area, so
        /// maximizing leaves the taskbar visible. The form then registers itself in three static
        /// caches, where other modules look up the main and mask form.
        /// </summary>
        public FrmIndex()
        {
            InitializeComponent();
            OtherSettingProxy otherSettingProxy = new OtherSettingProxy("IsFullScreen");
            if (!otherSettingProxy.IsFullScreen)
            {
                base.MaximizedBounds = Screen.PrimaryScreen.WorkingArea;
            }
            SysEnvironment.MaskForm = this;
            SysUICache.IndexForm = this;
            ModuleCache.IndexForm = this;
        }

        /// <summary>
        /// The start module code is stored before InitFace so that the menu can choose its default
        /// item from it. On screens wider than 1024 the form takes the full working width and the
        /// full screen height before base.OnLoad, so Load handlers already see the final size.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            
            SysEnvironment.InitStartModuleCode = new OtherSettingProxy("StartModuleCode").StartModuleCode;
            if(Screen.PrimaryScreen.WorkingArea.Width>1024)
            {
                this.Width = Screen.PrimaryScreen.WorkingArea.Width;//全屏的宽度
                this.Height = Screen.PrimaryScreen.Bounds.Height;
                this.StartPosition = FormStartPosition.CenterScreen;
            }
            base.OnLoad(e);
            // InitFace runs after base.OnLoad, which means the banners and child forms are built
            // only once the form's size and position are settled.
            this.InitFace();
            SysEnvironment.RecordSpentTime("OnLoad完成");
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            base.BringToFront();
        }

        /// <summary>
        /// Re-activation brings any open flat dialog back to the front and sizes the banners to
        /// their areas again. The account label has the form "[tenant]branch", so splitting on ']'
        /// turns "[T01]Main" into "[T01" and "Main". The label is rewritten only when "Main" no
        /// longer matches the logged-in branch name.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            if (this.CurrentDialog != null)
            {
                this.CurrentDialog.BringToFront();
            }
            this.topBanner.Width = this.areaTop.Width;
            this.menuBanner.Height = this.areaLeft.Height;
            if (this.topBanner != null)
            {
                string[] array = this.topBanner.fldAccount.lblAccount.Text.Split(new char[]
				{
					']'
				});
                // A label with no ']' gives one element, so text becomes empty and the label is
                // always rewritten.
                string text = (array.Length > 1) ? array[1] : "";
                if (!text.Equals(SysEnvironment.LoginData.OperatorData.BranchName))
                {
                    this.topBanner.fldAccount.lblAccount.Text = "[" + SysEnvironment.LoginData.OperatorData.TenantCode + "]" + SysEnvironment.LoginData.OperatorData.BranchName;
                }
            }
        }

        /// <summary>
        /// Receives both real menu clicks and the default-item load from InitFace; the sender must
        /// be a MenuItem, or LoadForm returns without doing anything.
        /// </summary>
        private void menuItem_click(object sender, EventArgs e)//menu 点击事件
        {
            string name = (sender as UserControl).Name;
            LoadForm(sender as MenuItem);
        }

        /// <summary>
        /// Applies only when the visible module is the default sale form; any other module is
        /// ignored.
        /// </summary>
        public void SwitchWeightBox()
        {
            if (this.curentForm == null)
            {
                return;
            }
            Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.FrmMain frmMain = this.curentForm as Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.FrmMain;
            if (frmMain != null)
            {
                frmMain.SwitchWeightInfoBox();
            }
        }

        /// <summary>
        /// Sends the view toggle to whichever of the two supported main forms is visible; the sale
        /// form is tried first, and other modules are ignored.
        /// </summary>
        public void SwitchChooseListView()
        {
            if (this.curentForm == null)
            {
                return;
            }
            Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.FrmMain frmMain = this.curentForm as Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.FrmMain;
            if (frmMain != null)
            {
                frmMain.SwitchView();
                return;
            }
            Evmetor.Client.WinApps.POS.SmartPos.Modules.SellOff.Index.FrmMain frmMain2 = this.curentForm as Evmetor.Client.WinApps.POS.SmartPos.Modules.SellOff.Index.FrmMain;
            if (frmMain2 != null)
            {
                frmMain2.SwitchView();
            }
        }

        private void RefershChild(string _action, object _param = null)
        {
        }

        /// <summary>
        /// The form is stored as CurrentInputForm before the toggle, so the custom keyboard sends
        /// its keys to the module that is visible now.
        /// </summary>
        public void SwitchKeyboard()
        {
            FrmBaseChild currentForm = this.GetCurrentForm();
            if (currentForm != null)
            {
                SysUICache.CurrentInputForm = currentForm;
                currentForm.SwitchCustomKeyboard();
            }
        }

        /// <summary>
        /// Only the master till may exchange data; other tills just show a prompt. Because
        /// Control.Invoke is synchronous, each worker step blocks until its modal dialog closes.
        /// The upload dialog therefore finishes before the download dialog opens, and both are done
        /// before images are downloaded and data is uploaded on the background continuation.
        /// </summary>
        public void ShowDataExchange()
        {
            if (!new SQLiteSyncSaleProxy().IsMasterPos)
            {
                SysUIAssistor.ShowPrompt(string.Format("请在主收银中进行数据上传下传", new object[0]), "", 0, 0, 0, null, false);
                return;
            }
            Task.Factory.StartNew(delegate
            {
                base.Invoke(new Action(delegate
                {
                    SysUIAssistor.ShowMaskFlatDialog(new FrmUploadOrders(), false, null, true);
                }));
            }).ContinueWith(delegate (Task t)
            {
                base.Invoke(new Action(delegate
                {
                    FrmDown frmDown = new FrmDown(this.curentForm, true);
                    // When the download finishes, the callback reloads data in the form that was
                    // visible at that moment.
                    frmDown.DownLoadDataCallBack += new FrmDown.DownLoadData(this.FormDataRefresh);
                    SysUIAssistor.ShowMaskFlatDialog(frmDown, false, null, true);
                }));
            }).ContinueWith(delegate (Task t)
            {
                DataExchangeProxy dataExchangeProxy = new DataExchangeProxy();
                dataExchangeProxy.DownLoadImg();
                dataExchangeProxy.UploadData(true);
            });
        }

        public void OpenCashBox()
        {
            this.topBanner.actionPanel.OpenCashBox();
        }

        /// <summary>
        /// CurrentDialog is set only while the mask dialog is open, so OnActivated can raise it if
        /// the main window is reactivated during that time.
        /// </summary>
        public DialogResult ShowFlatDialog(Form _form)
        {
            this.CurrentDialog = _form;
            DialogResult result = Microsoft.WinControls.Common.UIAssistor.ShowMaskDialog(this, _form, Microsoft.WinControls.Base.PanelDockStyle.Top);
            this.CurrentDialog = null;
            return result;
        }

        /// <summary>
        /// Shows the error in a message box and also writes it to the error log, both with the
        /// "FrmIndex:" prefix.
        /// </summary>
        public void ShowSytemError(string _errMsg)
        {
            MessageBox.Show("FrmIndex:" + _errMsg, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            GLog.Instance.WriteLog(string.Format("FrmIndex:[{0}]", _errMsg), GLogEnum.Error);
        }

        /// <summary>
        /// Returns the first visible FrmBaseChild among the hosted forms. Since LoadForm hides
        /// every other child, at most one should qualify. The foreach casts each control to Form,
        /// so icc must hold only forms.
        /// </summary>
        public FrmBaseChild GetCurrentForm()
        {
            foreach (Form form in this.icc.Controls)
            {
                if (form.Visible && form is FrmBaseChild)
                {
                    return form as FrmBaseChild;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first non-empty close tip from any hosted FrmBase, visible or hidden, so a
        /// module that is hidden but busy can still stop the close. Returns null when no module
        /// objects.
        /// </summary>
        public override string GetCloseTip()
        {
            foreach (Control control in this.icc.Controls)
            {
                FrmBase frmBase = control as FrmBase;
                if (frmBase != null)
                {
                    string closeTip = frmBase.GetCloseTip();
                    if (!string.IsNullOrEmpty(closeTip))
                    {
                        return closeTip;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The null checks are needed because a resize can fire while InitializeComponent sets the
        /// size, which is before InitFace creates the banners.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (this.topBanner != null)
            {
                this.topBanner.Width = this.areaTop.Width;
            }
            if (this.menuBanner != null)
            {
                this.menuBanner.Height = this.areaLeft.Height;
            }
        }

        /// <summary>
        /// The order matters: the banners must exist before the default menu item is loaded,
        /// because LoadForm and later handlers use them. The default item is loaded before sync,
        /// timers and push handlers start, so refreshes always find a current form. Uploading runs
        /// on the UI thread here; the image download runs on a worker.
        /// </summary>
        private void InitFace()
        {
            TopBanner topBanner = this.topBanner = new TopBanner(this);
            topBanner.Dock = DockStyle.Left;
            this.areaTop.Controls.Add(topBanner);
            topBanner.BringToFront();
            MenuBanner menuBanner = this.menuBanner = new MenuBanner(this);
            menuBanner.Dock = DockStyle.Top;
            menuBanner.BackColor = Color.Transparent;
            menuBanner.CustomClick = new EventHandler(this.menuItem_click);
            this.areaLeft.Controls.Add(menuBanner);
            // Loads the banner's default item as if it had been clicked, so the first module
            // appears without any user action.
            this.menuItem_click(this.menuBanner.DefultItem, null);
            this.WindowState = FormWindowState.Maximized;
            this.StartDataSync();
            this.StartDoubleScreen();
            this.StartTimer();
            this.SetDelegate();
            this.ValidTS();
            UploadData();
            DownLoadImg();
        }

        /// <summary>
        /// Builds a new menu banner to show changed menu data, then restores the previously
        /// selected item as both the highlighted item and m_lastItem, so the selection survives the
        /// rebuild.
        /// </summary>
        public void ChangeItemData()
        {
            MenuItem menuItem = this.menuBanner.m_lastItem as MenuItem;
            this.areaLeft.Controls.Remove(this.menuBanner);
            MenuBanner menuBanner = this.menuBanner = new MenuBanner(this);
            menuBanner.Dock = DockStyle.Fill;
            menuBanner.BackColor = Color.Transparent;
            menuBanner.CustomClick = new EventHandler(this.menuItem_click);
            this.areaLeft.Controls.Add(menuBanner);
            this.menuBanner.SetStatus(menuItem);
            this.menuBanner.m_lastItem = menuItem;
        }

        /// <summary>
        /// An open form whose full type name equals StartClass is reused; otherwise one is created
        /// from AssemblyName in the application folder, and flag records that it is new. The chosen
        /// form is docked into icc, and all others are hidden so only it is visible. A new form
        /// gets its own first-load refresh (Mainrefresh or ReloadData), while a reused one reloads
        /// its data. Any exception is shown as a prompt instead of being passed on.
        /// </summary>
        public void LoadForm(MenuItem _menuItem)//左侧menu item 点击事件
        {
            if (_menuItem == null)
            {
                return;
            }
            try
            {
                bool flag = false;
                Form form = this.GetChildForm(_menuItem.MenuItemData.StartClass);
                if (form == null)
                {
                    form = (Assemble.CreateInstance(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _menuItem.MenuItemData.AssemblyName), _menuItem.MenuItemData.StartClass) as Form);
                    flag = true;
                }
                // Resets keyboard input to this form until the new module takes focus.
                SysUICache.CurrentInputForm = this;
                if (form == null)
                {
                    SysUIAssistor.ShowPrompt("系统提示", "系统配置错误!\r\n请联系开发人员！", 0, 0, 0, null, false);
                    return;
                }
                // Keeps the first form loaded from the menu item named "saledefault" (any letter
                // case) as the global sale form; later loads do not replace it.
                if (SysEnvironment.saleForm == null && _menuItem.Name.ToLower()== "saledefault")
                    SysEnvironment.saleForm = form;
                // A form must stop being top-level before it can be added as a child control of
                // the panel.
                form.TopLevel = false;
                form.FormBorderStyle = FormBorderStyle.None;
                form.StartPosition = FormStartPosition.Manual;
                form.Dock = DockStyle.Fill;
                this.icc.Controls.Add(form);
                form.Visible = true;
                form.BringToFront();
                // Hides every other hosted module, which keeps GetCurrentForm's visible-form
                // lookup unambiguous.
                foreach (Form form2 in this.icc.Controls)
                {
                    if (form2 != form)
                    {
                        form2.Visible = false;
                    }
                }
                this.curentForm = form;
                form.Focus();
                // The single & evaluates both sides; with bool operands the result is the same as
                // &&.
                if ((this.curentForm is Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.FrmMain & flag))
                {
                    (this.curentForm as Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.FrmMain).Mainrefresh();
                }
                if ((this.curentForm is Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.FrmMain & flag))
                {
                    (this.curentForm as Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.FrmMain).Mainrefresh();
                }
                else if ((this.curentForm is Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.FrmMain && !flag))
                {
                    (this.curentForm as Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.FrmMain).InitSellOffData();
                }
                if ((this.curentForm is Evmetor.Client.WinApps.POS.SmartPos.Modules.SellOff.Index.FrmMain & flag))
                {
                    (this.curentForm as Evmetor.Client.WinApps.POS.SmartPos.Modules.SellOff.Index.FrmMain).Mainrefresh();
                }
                else if ((this.curentForm is Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Designer.FrmRpt_InSale.FrmMain && flag))
                {
                    (this.curentForm as Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Designer.FrmRpt_InSale.FrmMain).ReloadData();
                }
                else if (this.curentForm is Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.FrmMain && !flag)
                {
                    Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.FrmMain frmMain = this.curentForm as Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.FrmMain;
                    // A quick-dish value of 1 means the dish layout changed, so the choose list is
                    // rebuilt once and the flag is set back to 0. A reused sale form then reloads
                    // sell-off data and refreshes its list with an empty filter.
                    if (m_otherSettingProxy.GetdishQuick() == 1)
                    {
                        frmMain.IsInit = false;
                        frmMain.chooseView.chooseList.ResetView();
                        m_otherSettingProxy.SetdishQuickParamete(0);
                    }                    
                    frmMain.chooseView.chooseList.InitSellOffData();
                    frmMain.chooseView.chooseList.RefreshData(true, "");
                }
                // Every reused module also gets the general ReloadData; this assumes the hosted
                // form derives from FrmBase.
                if (!flag)
                {
                    (this.curentForm as FrmBase).ReloadData();
                }
                // Placeholder {0} is "主界面", {1} the menu item name and {2} the start class, even
                // though they are listed in a different order.
                GLog.Instance.WriteLog(string.Format("点击[{1}]页面[{2}]:{0}", "主界面", _menuItem.Name, _menuItem.MenuItemData.StartClass), GLogEnum.ClickLog);
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowPrompt("系统提示", "系统错误，请联系开发人员！\r\n" + ex.Message, 0, 0, 0, null, false);
            }
        }

        /// <summary>
        /// Matches on the full type name, so StartClass must be namespace-qualified. If it is not,
        /// LoadForm never finds the open form and creates a new one on every click.
        /// </summary>
        public Form GetChildForm(string _className)
        {
            foreach (object control in this.icc.Controls)
            {
                if (control.GetType().FullName == _className)
                {
                    return control as Form;
                }
            }
            return null;
        }

        /// <summary>
        /// Uploads with false on the UI thread during startup, unlike ShowDataExchange, which
        /// uploads with true after its dialogs.
        /// </summary>
        private void UploadData()
        {
            new DataExchangeProxy().UploadData(false);
        }

        private void DownLoadImg()
        {
            Task.Factory.StartNew(delegate
            {
                new DataExchangeProxy().DownLoadImg();
            });
        }

        private void UploadLogs()
        {
            Task.Factory.StartNew(delegate
            {
                new DataExchangeProxy().UploadLogs();
            });
        }

        /// <summary>
        /// The RefleshUI hook is set before Init so that sync callbacks made during initialisation
        /// find it. Init returns error text, and any non-empty text is shown as a prompt but does
        /// not stop startup.
        /// </summary>
        private void StartDataSync()
        {
            DataSyncProxy.RefleshUI = delegate
            {
                this.RefershChild("TableBill_Sync", null);
            };
            string text = DataSyncProxy.Init(false);
            if (!string.IsNullOrEmpty(text))
            {
                SysUIAssistor.ShowPrompt("主副收银初始化失败！", text, 0, 0, 0, null, false);
            }
            // Only the master till subscribes to push and RPC events. Each handler is appended
            // with Delegate.Combine, so calling this more than once would run it several times per
            // message. The message loops then run on worker tasks so they do not block the UI.
            if (this.m_sQLiteSyncSaleProxy.IsMasterPos)
            {
                RabbitMQHelper.CompleteEvent = (EventHandler<RabbitClientArgs>)Delegate.Combine(RabbitMQHelper.CompleteEvent, new EventHandler<RabbitClientArgs>(this.FreshPushUI));
                Task.Factory.StartNew(delegate
                {
                    RabbitMQHelper.HandlePushMsg();
                });
                RabbitRpcMQHelper.CompleteEvent = (EventHandler<RpcRabbitClientArgs>)Delegate.Combine(RabbitRpcMQHelper.CompleteEvent, new EventHandler<RpcRabbitClientArgs>(this.ShowTip));
                Task.Factory.StartNew(delegate
                {
                    RabbitRpcMQHelper.HandlePushMsg();
                });
            }
        }

        /// <summary>
        /// The second-screen form goes to the first monitor that is not the one showing the main
        /// form. With a single monitor, screen2 stays that same monitor and the customer form opens
        /// over the main window. Focus is then given back to the main form.
        /// </summary>
        private void StartDoubleScreen()
        {
            if (new DoubleScreenProxy().Enable)
            {
                FrmSecondScreen.Frm = new FrmSecondScreen();
                // Checkout amounts are passed to the customer display through this static hook,
                // which other code calls with two decimals.
                DoubleScreenProxy.CheckOutFunc = new Action<decimal, decimal>(FrmSecondScreen.Frm.CheckOut);
                Screen screen = Screen.FromControl(SysEnvironment.MaskForm);
                Screen screen2 = screen;
                foreach (Screen screen3 in Screen.AllScreens)
                {
                    if (!screen.Equals(screen3))
                    {
                        screen2 = screen3;
                        break;
                    }
                }
                FrmSecondScreen.Frm.Location = new System.Drawing.Point(screen2.Bounds.Location.X, screen2.Bounds.Location.Y);
                FrmSecondScreen.Frm.Show();
                SysEnvironment.MaskForm.Focus();
            }
        }

        /// <summary>
        /// On a master till the Ele poll runs every 6 s when Ele is enabled. The config can turn it
        /// off with any EleOrderTimer value other than "1"; a missing config keeps it on. A
        /// secondary till instead pings the master every 5 s through TimerConnectServer_Tick. Every
        /// till runs the 3 s parameter-refresh timer.
        /// </summary>
        private void StartTimer()
        {
            if (this.m_sQLiteSyncSaleProxy.IsMasterPos)
            {
                bool flag = true;
                if (EleHelper.Enable)
                {
                    if (this.m_config != null && this.m_config.environmentConfig != null)
                    {
                        flag = (this.m_config.environmentConfig.EleOrderTimer == "1");
                    }
                    if (flag)
                    {
                        this.m_timerEleOrderMessage = new System.Windows.Forms.Timer();
                        this.m_timerEleOrderMessage.Interval = 6000;
                        this.m_timerEleOrderMessage.Tick += new EventHandler(this.TimerEleOrderMessage_Tick);
                        this.m_timerEleOrderMessage.Enabled = true;
                        this.m_timerEleOrderMessage.Start();
                    }
                }
            }
            else
            {
                this.m_timerMobileOrderMessage = new System.Windows.Forms.Timer();
                this.m_timerMobileOrderMessage.Interval = 5000;
                this.m_timerMobileOrderMessage.Tick += new EventHandler(this.TimerConnectServer_Tick);
                this.m_timerMobileOrderMessage.Enabled = true;
                this.m_timerMobileOrderMessage.Start();
            }
            this.m_timerrefrsh = new System.Windows.Forms.Timer();
            this.m_timerrefrsh.Interval = 3000;
            this.m_timerrefrsh.Tick += new EventHandler(this.TimerRefresh_Tick);
            this.m_timerrefrsh.Enabled = true;
            this.m_timerrefrsh.Start();
        }

        /// <summary>
        /// Days left are ValidDate minus today's date. Below 0 the account has expired, at exactly
        /// 0 it expires today, and from above 0 up to 7 a countdown is shown. For example, a
        /// ValidDate three days ahead at midnight gives 3 and the "3 days" warning. A time-of-day
        /// part makes TotalDays fractional, and that fraction shows up in the message.
        /// </summary>
        private void ValidTS()
        {
            TimeSpan timeSpan = Convert.ToDateTime(SysEnvironment.TenantData.ValidDate) - DateTime.Now.Date;
            if (timeSpan.TotalDays < 0.0)
            {
                SysUIAssistor.ShowPrompt("尊敬的商户您好！您的账号已到期，请联系我公司或软件销售商为您开通！", "", 0, 0, 0, null, false);
            }
            else
            {
                if (timeSpan.TotalDays == 0.0)
                {
                    SysUIAssistor.ShowPrompt("尊敬的商户您好！您的账号今天到期，请您及时续费以免影响正常使用。如已续费，请勿理会！", "", 0, 0, 0, null, false);
                }
                else if (timeSpan.TotalDays > 0.0 && timeSpan.TotalDays<=7)
                {
                    SysUIAssistor.ShowPrompt(string.Format("尊敬的商户您好！您的账号{0}天后即将到期，请您及时续费以免影响正常使用。如已续费，请勿理会！", timeSpan.TotalDays), "", 0, 0, 0, null, false);
                }
            }
        }

        /// <summary>
        /// Starts the login listener and routes its error messages to ShowListeningMsg. A failed
        /// kitchen print asks whether to reprint, naming network printers by name and other
        /// printers by IP, and only an OK answer means retry.
        /// </summary>
        private void SetDelegate()
        {
            LoginSerListenProxy.StartListening();
            SmartPosPro.LoginTool.LogError = new Func<string, bool>(this.ShowListeningMsg);
            KitchenPrintProxy.ReTryPrintTask = ((KitPrintModel pm) => SysUIAssistor.ShowConfirm(string.Format("打印机[{0}]异常，是否重新打印当前厨打单？", (pm.Param.PrinterType == PrinterTypeEnum.Netrworkprinter) ? pm.Param.PrinterName : pm.Param.Ip), 0, 0, null) == DialogResult.OK);
        }

        private void AsyncShowMessageToLoginForm(string msg)
        {
        }

        /// <summary>
        /// Handles RabbitMQ push messages. Table-bill and stock changes refresh the visible form,
        /// and added orders raise the auto-receive count. Operator edits or deletions prompt for
        /// the password again, and a revoked device position exits the process. Candao takeaway
        /// orders set a pending flag and show a notice. Any exception is rethrown as a new
        /// Exception carrying the method name and the original message.
        /// </summary>
        private void FreshPushUI(object sender, RabbitClientArgs e)
        {
            try
            {
                if (e != null && e.Data != null)
                {
                    if (!string.IsNullOrEmpty(e.Data))
                    {
                        PushDataType pushDataType = (PushDataType)e.PushDataType;
                        // The generic JObject payload is enough for the common Operation and Data
                        // fields; takeaway messages are read again below with their own type.
                        PushEntity<JObject> pushEntity = Newtonsoft.Json.JsonConvert.DeserializeObject<PushEntity<JObject>>(e.Data);
                        switch (pushDataType)
                        {
                            case PushDataType.TableBillSyncMsg:
                            case PushDataType.DishStockMsg:
                            case PushDataType.TableBillMessageChange:
                                this.FormDataRefresh(this.curentForm);
                                return;
                            case PushDataType.OrderDerMessage:
                            case PushDataType.WxOrderDerMessage:
                                if (pushEntity.Operation == OperationType.Add)
                                {
                                    SysEnvironment.CacheData.AutoReceiveCount++;
                                    return;
                                }
                                return;
                            case PushDataType.OperatorMessage:
                                if (e.FreshUI && pushEntity != null)
                                {
                                    if (pushEntity != null && pushEntity.Operation == OperationType.Update)
                                    {
                                        DialogResult dialogResult = SysUIAssistor.ShowYesNo("操作员信息已修改，请重新登录或手动重启程序。", 0, 0, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, 0);
                                        if (dialogResult == DialogResult.Yes || dialogResult == DialogResult.OK)
                                        {
                                            // The password dialog is pre-filled with the "Code" of
                                            // the first data item, or with an empty string when
                                            // Data has no items.
                                            if (SysUIAssistor.ShowMaskFlatDialog(new FrmInputPassword((pushEntity.Data.FirstOrDefault<JObject>() == null) ? string.Empty : pushEntity.Data.FirstOrDefault<JObject>()["Code"].ToString(), false, true, null), false, null, true) != DialogResult.OK)
                                            {
                                                return;
                                            }
                                        }
                                    }
                                    if (pushEntity != null && pushEntity.Operation == OperationType.Delete)
                                    {
                                        DialogResult dialogResult2 = SysUIAssistor.ShowYesNo("操作员信息已修改，请重新登录或手动重启程序。", 0, 0, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, 0);
                                        if (dialogResult2 == DialogResult.Yes || dialogResult2 == DialogResult.OK)
                                        {
                                            if (SysUIAssistor.ShowMaskFlatDialog(new FrmInputPassword((pushEntity.Data.FirstOrDefault<JObject>() == null) ? string.Empty : pushEntity.Data.FirstOrDefault<JObject>()["Code"].ToString(), false, true, null), false, null, true) != DialogResult.OK)
                                            {
                                                return;
                                            }
                                        }
                                    }
                                }
                                break;
                            case PushDataType.OperatorPositionMessage:
                                if (e.FreshUI)
                                {
                                    SysUIAssistor.ShowNoticeMsg("本设备被解除授权进入的最后1次登录将失效。", "", 20);
                                    // The notice is shown first, then the process ends at once
                                    // without normal form shutdown.
                                    Environment.Exit(0);
                                }
                                break;
                            case PushDataType.TakeawayFlow:
                                var Param = Newtonsoft.Json.JsonConvert.DeserializeObject<PushEntity<PushTakeawayOrder>>(e.Data);
                                // First throws when Data is an empty list, and that exception ends
                                // in the wrapping catch below. A null Param or Data gives null and
                                // the message is skipped.
                                var ele = Param?.Data?.First();
                                if(ele!=null)
                                    if (ele.takeawayType==TakeawayType.Candao)
                                    {
                                        // The Candao pending flag is set for every Candao push;
                                        // the notice appears only for a new order.
                                        LocalDALCacheData.Instance.Takeaway.CandaoAllTip = true;
                                        if (ele.takeawaPushOrderType == TakeawaPushOrderType.AddOrder)
                                            SysUIAssistor.ShowNoticeMsg(string.Format("你有新的餐道美团外卖订单"), "", this.m_otherSettingProxy.GetShowScanTime());
                                    }
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("error from FrmIndex.FreshPushUI()\n" + ex.Message);
            }
        }

        /// <summary>
        /// Handles RPC results by QueryType. Show and order queries just display their text.
        /// Refresh, parameter, waiter and paid queries set IsReceivedDeskOrder so that listeners
        /// refresh desk orders. New orders and paid orders raise the auto-receive count and play a
        /// sound. Errors are shown to the user instead of being rethrown.
        /// </summary>
        private void ShowTip(object sender, RpcRabbitClientArgs e)
        {
            try
            {
                QueryType queryType = e.QueryType;
                if (queryType == QueryType.QueryShow)
                {
                    if (e.Param != null)
                    {
                        SysUIAssistor.ShowNoticeMsg(e.Param.ToString(), "", this.m_otherSettingProxy.GetShowScanTime());
                    }
                }
                else if (queryType == QueryType.QueryRefresh)
                {
                    if (e.Param != null && e.Param.ToString() == "refresh")
                    {
                        LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
                    }
                }
                else if (queryType == QueryType.QueryPara)
                {
                    // "NewOrder" and "addItem" both play the sound, but only "NewOrder" counts as
                    // a newly received order. Any other text is shown as a notice.
                    if (e.Param != null && (e.Param.ToString() == "NewOrder" || e.Param.ToString() == "addItem"))
                    {
                        GLog.Instance.WriteLog("播放提示音", GLogEnum.PUSH);
                        if (e.Param.ToString() == "NewOrder")
                            SysEnvironment.CacheData.AutoReceiveCount++;
                        SysTool.playSound(3);
                    }
                    else if (e.Param != null)
                    {
                        SysUIAssistor.ShowNoticeMsg(e.Param.ToString(), "", this.m_otherSettingProxy.GetShowScanTime());
                    }
                    LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
                }
                else if (queryType == QueryType.QueryOrder)
                {
                    if (e.Param != null)
                    {
                        SysUIAssistor.ShowNoticeMsg(e.Param.ToString(), "", this.m_otherSettingProxy.GetShowScanTime());
                    }
                }
                else if (queryType == QueryType.WaiterConfirmMsg)
                {
                    // The waiter notice is shown only for type "1" and only when scan display is
                    // enabled; the desk-order flag is set in every case.
                    var param = e.Param as WaiterConfirmRequest;
                    if (this.m_otherSettingProxy.GetShowScan()&&(e.Param != null))
                    {                        
                        if (param.type == "1")
                        {
                            SysTool.playSound(3);
                            SysUIAssistor.ShowNoticeMsg(string.Format("桌位[{0}]有新待确认订单", param.tableno), "", this.m_otherSettingProxy.GetShowScanTime());
                        }
                    }
                    LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
                }
                else if (queryType == QueryType.QueryIsPay)
                {
                    LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
                    GLog.Instance.WriteLog("播放提示音", GLogEnum.PUSH);
                    SysEnvironment.CacheData.AutoReceiveCount++;
                    // The server's voice and notice text are used when available; otherwise a
                    // default voice message is played and no notice is shown.
                    var param = e.Param as CheckOutSumParam;
                    if(param != null)
                    {
                        SysTool.playSound(3, param.VoiceMsg);
                        SysUIAssistor.ShowNoticeMsg(param.NoticeMsg, "", this.m_otherSettingProxy.GetShowScanTime());
                    }
                    else
                    SysTool.playSound(3, "扫码点餐已线上付款");
                    
                }

            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowErrorMessage("error from FrmIndex.ShowTip()\n" + ex.Message);
            }
        }

        protected void TimerEleOrderMessage_Tick(object sender, System.EventArgs e)
        {
            this.GetEleOrderMessage();
        }

        /// <summary>
        /// Each call fetches messages and then processes them through Invoke. Every item that
        /// exists and is "unconfirmed" may be auto-confirmed and raises the counters and sound;
        /// "refund" items may show a notice. The busy flag is cleared at the end of the Invoke
        /// callback, or in the catch if an exception occurs. Because of the post-increment, the
        /// timer stops on the twelfth failure, when the counter is 11 before the increment.
        /// </summary>
        public void GetEleOrderMessage()
        {
            if (this.m_getEleOrderMessageFlag)
            {
                return;
            }
            try
            {
                this.m_getEleOrderMessageFlag = true;
                TakeawayELMProxy takeawayEleService = new TakeawayELMProxy();
                Microsoft.Common.SQLResult<JObject> _res = takeawayEleService.GetMessage();
                base.Invoke(new Action(delegate
                {
                    if (string.IsNullOrEmpty(_res.ErrMessage))
                    {
                        if (_res.Data["items"] != null)
                        {
                            foreach (JToken current in _res.Data["items"])
                            {
                                if (current["status"] != null && current["isExists"] != null && (bool)current["isExists"])
                                {
                                    string status = current["status"].ToString();
                                    if (status == "unconfirmed")
                                    {
                                        if (EleHelper.AutoConfirm)
                                        {
                                            // Auto-confirm receives the same proxy that fetched
                                            // the messages.
                                            EleHelper.AutoSubmitOrder(takeawayEleService);
                                        }
                                        SysEnvironment.CacheData.AutoReceiveCount++;
                                        LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
                                        SysTool.playSound(4);
                                    }
                                    else if (status == "refund")
                                    {
                                        if (EleHelper.RefundTip)
                                        {
                                            SysUIAssistor.ShowNoticeMsg(string.Format("您有新的饿了么外卖退款消息!\n请前往【订单-饿了么-退款】界面", new object[0]), "", this.m_otherSettingProxy.GetShowScanTime());
                                            SysTool.playSound(0, "您有新的饿了么外卖退款消息");
                                        }
                                        LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
                                    }
                                    // The whole items array is logged once for every existing item
                                    // that has a status.
                                    GLog.Instance.WriteLog("饿了么获取订单刷新消息:" + _res.Data["items"].ToString(), GLogEnum.TakeawayEleLog);
                                }
                            }
                        }
                    }
                    this.m_getEleOrderMessageFlag = false;
                }));
            }
            catch (Exception ex)
            {
                this.m_getEleOrderMessageFlag = false;
                if (this.m_getEleOrderMessageError++ > 10)
                {
                    this.m_timerEleOrderMessage.Stop();
                }
                GLog.Instance.WriteLog("饿了么订单更新服务,异常:" + ex.Message, GLogEnum.TakeawayEleLog);
            }
        }

        /// <summary>
        /// Polls only when the scan display setting is on; a new settings proxy is created on every
        /// tick, so changes to the setting take effect at once.
        /// </summary>
        protected void TimerMobileOrderMessage_Tick(object sender, System.EventArgs e)
        {
            OtherSettingProxy otherSettingProxy = new OtherSettingProxy("");
            if(otherSettingProxy.ShowScan)
            GetMobileOrderMessage();
        }

        /// <summary>
        /// Polls only while the RabbitMQ client is neither locked nor initialised and the network
        /// is up. Both returned errors and exceptions raise one shared counter, and once the
        /// post-increment passes 5 a timer is stopped and the error is logged.
        /// </summary>
        public void GetMobileOrderMessage()
        {
            try
            {
                MobileProxy mobileProxy = new MobileProxy();
                if (RabbitClient.Islock == false && RabbitClient.IsInitSuc == false && SysEnvironment.IsBreakNetwork == false)
				{
                    Microsoft.Common.SQLResult<JObject> sQLResult = mobileProxy.RefreshOnlineMobileOrder();
                    if (!string.IsNullOrEmpty(sQLResult.ErrMessage))
                    {
                        if (this.m_getMobileOrderMessageError++ > 5)
                        {
                            this.m_timerEleOrderMessage.Stop();
                            GLog.Instance.WriteLog("扫码点餐订单更新服务,异常:" + sQLResult.ErrMessage, GLogEnum.ClickLog);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (this.m_getMobileOrderMessageError++ > 5)
                {
                    this.m_timerEleOrderMessage.Stop();
                    GLog.Instance.WriteLog("扫码点餐订单更新服务,异常:" + ex.Message, GLogEnum.ClickLog);
                }
            }
        }

        /// <summary>
        /// A secondary till's heartbeat to the master. The response body is ignored, since success
        /// only means the master answered. Log server details are filled in only on the first
        /// success. A pending download refresh is then applied to the visible form and its flag
        /// cleared.
        /// </summary>
        protected void TimerConnectServer_Tick(object sender, System.EventArgs e)
        {
            try
            {
                if (this.m_stoptimerConnectServer)
                {
                    return;
                }
                using (WebClient webClient = new WebClient())
                {
                    webClient.Encoding = Encoding.UTF8;
                    // Placeholder {0} is the master IP and {4} the local server port, while {1} to
                    // {3} are the tenant, branch and client codes.
                    webClient.Headers.Add("Content-Type", "application/json");
                    // 定时刷新连接
                    string url = string.Format("http://{0}:{4}/cy/ConnectServer?" +
                        "TenantCode={1}&" +
                        "BranchCode={2}&" +
                        "ClientCode={3}", m_sQLiteSyncSaleProxy.RemoteServerIp.Trim(), SysEnvironment.LoginData.OperatorData.TenantCode, SysEnvironment.LoginData.OperatorData.BranchCode, SysEnvironment.LoginData.OperatorData.ClientCode, m_syncSaleProxy.LocalServerPort);
                    string result = webClient.DownloadString(url);
                }

                if (!GLog.Instance.WebServiceLog)
                {
                    GLog.Instance.LocalIp = SysTool.GetLocalIp();
                    GLog.Instance.RemoteServerIp = m_sQLiteSyncSaleProxy.RemoteServerIp.Trim();
                    GLog.Instance.LocalServerPort = m_syncSaleProxy.LocalServerPort.ToString();
                    GLog.Instance.WebServiceLog = true;
                }
                // 检查是否需要刷新
                if(LocalDALCacheData.Instance.IsReFreshdown)
                {
                    this.FormDataRefresh(this.curentForm);
                    LocalDALCacheData.Instance.IsReFreshdown = false;
                }
                
            }
            catch (Exception ex)
            {
                // On failure the timer stops and the guard is set, and an OK answer exits the
                // program. Any other answer clears the guard and retries at once; a retry that
                // fails again asks again inside this call, before the timer restarts.
                this.m_stoptimerConnectServer = true;
                this.m_timerMobileOrderMessage.Stop();
                if (SysUIAssistor.ShowConfirmExt1("链接不上主收银,是否退出？", "", "重试", "退出") == DialogResult.OK)
                {
                    Environment.Exit(0);
                    return;
                }
                this.m_stoptimerConnectServer = false;
                TimerConnectServer_Tick(sender, e);
                this.m_timerMobileOrderMessage.Start();
            }
        }
        /// <summary>
        /// A failure leaves IsReFreshparm set, because it is cleared only after refreshParm
        /// returns, so the next 3 s tick tries again.
        /// </summary>
        protected void TimerRefresh_Tick(object sender, System.EventArgs e)
        {
            try
            {
                if (LocalDALCacheData.Instance.IsReFreshparm)
                {
                    refreshParm();
                    LocalDALCacheData.Instance.IsReFreshparm = false;
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Clears the cached system-parameter dictionary and then calls GetSysParmDictionary; its
        /// return value is not kept here.
        /// </summary>
        private void refreshParm()
        {
            if (SystemParmProxy.Npgsysparm != null)
            SystemParmProxy.Npgsysparm.Clear();
            var reParam = SystemParmProxy.GetSysParmDictionary();
        }

        /// <summary>
        /// Used as the login tool's LogError callback. For the unauthorised-device message, an OK
        /// answer opens the account site in the default browser, using a phone login URL when the
        /// last login status is "0" and a tenant-and-account URL otherwise. Either way the process
        /// then exits. For other messages, a Cancel answer also ends the process. The method
        /// returns true whenever it returns.
        /// </summary>
        private bool ShowListeningMsg(string msg)
        {
            if (msg.Contains("设备未授权,请去商户后台-门店-Pos授权中购买授权名额,并对该设备授权"))
            {
                msg += "是否立即跳转到商户后台？";
                if (SysUIAssistor.ShowYesNo(msg, 0, 0, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, 0) == DialogResult.OK)
                {
                    //跳转授权
                    string status = "";
                    string tenantCode = "";
                    string userAccount = "";
                    string phore = "";
                    string url = "";
                    // The stored password is decoded with SysTool.Decode and encrypted again with
                    // CloudUtil before it is put in the login URL.
                    string encryptWord = CloudUtil.Encrypt(SysTool.Decode(SysEnvironment.LoginData.OperatorData.Password));
                    new LoginProxy().GetLastLoginData(ref status, ref tenantCode, ref userAccount, ref phore);
                    if (status == "0")
                        url = string.Format("{0}Account/Login?LoginType={1}&&UserAccount={2}&&Password={3}&&PKV={4}", SysEnvironment.TenantData.PassportUrl, status, phore, encryptWord, CloudUtil.PKV());
                    else
                        url = string.Format("{0}Account/Login?LoginType={1}&&TenantCode={2}&&UserAccountN={3}&&PasswordN={4}&&PKV={5}", SysEnvironment.TenantData.PassportUrl, status, tenantCode, userAccount, encryptWord, CloudUtil.PKV());
                    Process.Start(url);
                
                }
                GLog.Instance.WriteLog(string.Format("设备未授权，退出系统[{0}]", SysConfig.Version), GLogEnum.Error);
                // Application.Exit, ExitThread and finally Kill run in that order, so the process
                // ends even if a form blocks closing.
                Application.Exit();
                Application.ExitThread();
                Process.GetCurrentProcess().Kill();
                return true;
            }

            // ShowPrompt blocks until the user answers; answers other than Cancel keep the
            // application running.
            if (SysUIAssistor.ShowPrompt(msg, "", 0, 0, 0, null, false) == DialogResult.Cancel)
            {
                GLog.Instance.WriteLog(string.Format("设备未授权，退出系统[{0}]", SysConfig.Version), GLogEnum.Error);
                Application.Exit();
                Application.ExitThread();
                Process.GetCurrentProcess().Kill();
            }
            return true;
        }
    }
}
