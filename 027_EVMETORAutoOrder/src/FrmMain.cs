/*
 * A borderless, portrait-sized ordering form that swaps two user controls inside a tab control
 * whose tabs are shrunk out of sight, so only code changes pages through SelectedTab. Clicks
 * raised by the main control and the dish control come back through delegates, are moved onto the
 * UI thread, and decide which page shows. When double-screen mode is on, advert images listed in
 * the settings are loaded into memory and cycled in the title picture box by the timer. Key
 * handling covers F1 for the settings dialog, Escape for going back or closing, and refocusing the
 * barcode box. An optional background task logs CPU and memory use every ten seconds.
 */
using EVMETOR.AutoOrder.UCControl;
using EVMETOR.Client.Common;
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Win;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Linq;
using System.IO;
using System.Drawing;
using System.Diagnostics;
using EVMETOR.AutoOrder.Forms;

namespace EVMETOR.AutoOrder
{
    public partial class FrmMain : FrmBase
    {
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams paras = base.CreateParams;
                // The flag is ORed into the base ExStyle so the extended styles the base class
                // already sets are kept; composited painting draws the whole window off screen,
                // which limits flicker.
                paras.ExStyle |= 0x02000000;        // Turn on WS_EX_COMPOSITED
                return paras;
            }
        }
        /// <summary>
        /// Both controls are created once, on first use, and then reused for every later page
        /// switch.
        /// </summary>
        private UCMain _ucMain = null;
        private UCOrderDish _ucDish = null;

        /// <summary>
        /// Decoded advert bitmaps owned by this form; RefreshPic disposes the old set when it loads
        /// a new one, except an image that is still on screen.
        /// </summary>
        List<Image> _picImage = new List<Image>();
        /// <summary>
        /// Raw '&amp;'-separated paths from the settings, including any that did not exist or
        /// failed to load.
        /// </summary>
        List<String> _PicList = new List<string>();
        /// <summary>
        /// Index of the next image the timer will show; timer1_Tick wraps it to 0 once it reaches
        /// the image count.
        /// </summary>
        private int _currentIndex = 0;

        #region ****************主体加载事件

        public FrmMain()
        {
            InitializeComponent();

            DoubleBuffered = true;
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);

            // This runs after InitializeComponent, so the 1080 x 1920 outer size replaces the 1070
            // x 1092 client size set by the designer.
            this.Size = new Size(new Point(1080, 1920));
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            // The main page is loaded before the adverts so the form shows its menu even if
            // loading images fails.
            ReLoadMain(MainType.OnlyDish);

            if (AutoAppContext._autoSetting.EnableDoubleScreen)
            {
                RefreshPic();
                // The first advert replaces the banner right away; with none loaded the banner
                // from the designer stays.
                if (_picImage.Count > 0)
                {
                    picTitle.Image = _picImage[0];
                }
                // Cycling only makes sense with two or more images. MaxTimeForDoScreen is in
                // seconds, so 5 becomes a 5000 ms interval; a Forms Timer rejects an interval
                // below 1.
                if (_picImage.Count > 1)
                {
                    timer1.Interval = AutoAppContext._autoSetting.MaxTimeForDoScreen * 1000;
                    timer1.Enabled = true;
                }
                else
                {
                    this.timer1.Enabled = false;
                }
            }
            else
            {
                this.timer1.Enabled = false;
            }

            #region 监控cpu、内存使用情况
            if (ClientConfig.Current.AutoOrderComputerUseInfoMonitor)
            {
                // The outer try catches failures while creating the counters, such as a missing
                // performance category; each loop has its own try, so an exception inside a loop
                // ends that loop and is logged.
                try
                {
                    #region 系统
                    PerformanceCounter cpuCounter = new PerformanceCounter("Processor", "% Processor Time", "_Total");
                    PerformanceCounter ramCounter = new PerformanceCounter("Memory", "Available MBytes");
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            while (true)
                            {
                                // Rate counters such as % Processor Time return 0 on their first
                                // read, so one read primes the counter and the read after the
                                // ten-second sleep gives the average over that span.
                                cpuCounter.NextValue();
                                System.Threading.Thread.Sleep(10000);
                                float cpuUsage = cpuCounter.NextValue();
                                string cpuText = String.Format("{0:f2} %", cpuUsage);
                                float ram = ramCounter.NextValue();
                                // Available MBytes is already in megabytes, so no conversion is
                                // applied here.
                                string ramText = String.Format("{0} MB", ram);
                                Logger.ComputerUseInfoLog(string.Format("【监控 #001】系统----CPU、内存：CPU:{0}; RAM:{1}", cpuText, ramText));
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.ErrorLog("【监控cpu、内存使用情况 #001】系统：发生异常！", ex);
                        }
                    });
                    #endregion

                    #region 当前进程
                    // The process instance name is taken from the running process so the counters
                    // follow this program.
                    string curProcessName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
                    PerformanceCounter cuProcessCpuCounter = new PerformanceCounter("Process", "% Processor Time", curProcessName);
                    PerformanceCounter cuProcessRamCounter = new PerformanceCounter("Process", "Working Set", curProcessName);
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            while (true)
                            {
                                cuProcessCpuCounter.NextValue();
                                System.Threading.Thread.Sleep(10000);
                                float processCpuUsage = cuProcessCpuCounter.NextValue();
                                string cpuText = String.Format("{0:f2} %", processCpuUsage);
                                float ram = cuProcessRamCounter.NextValue();
                                // Working Set is in bytes, so dividing twice by 1024 gives
                                // megabytes: 104857600 bytes logs as 100 MB.
                                string ramText = String.Format("{0} MB", ram / 1024 / 1024);
                                Logger.ComputerUseInfoLog(string.Format("【监控 #002】{2}----监控CPU、内存：CPU:{0}; RAM:{1}", cpuText, ramText, curProcessName));
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.ErrorLog("【监控cpu、内存使用情况 #002】当前进程SISS.CLIENT发生异常！", ex);
                        }
                    });
                    #endregion
                }
                catch (Exception ex)
                {
                    Logger.ErrorLog("【监控cpu、内存使用情况 #003】发生异常！", ex);
                }
            }
            #endregion
        }

        private void FrmMain_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds the advert set from the settings and frees the previous bitmaps. Missing files
        /// are skipped silently and files that fail to decode are logged, so the new count can be
        /// lower than the number of paths.
        /// </summary>
        private void RefreshPic()
        {
            // A copy of the old list is kept because the field list is cleared next, and the old
            // images are disposed only at the end.
            var oldImages = _picImage.ToList();
            _picImage.Clear();
            _PicList.Clear();
            var str = AutoAppContext._autoSetting.AdvertPictureFileName ?? "";
            // Empty entries are dropped, so "a.jpg&&b.png" gives two paths and an empty or null
            // setting gives none.
            var pList = str.Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries);
            if (pList != null && pList.Length > 0)
            {
                _PicList = pList.ToList();
                if (_PicList != null && _PicList.Count > 0)
                {
                    for (int i = 0; i < _PicList.Count; i++)
                    {
                        var item = _PicList[i];
                        if (File.Exists(item))
                        {
                            try
                            {
                                // The stream is closed once the using block ends, so each image is
                                // copied into a new Bitmap that no longer needs the file, and the
                                // file is not held open.
                                using (FileStream fany = new FileStream(item, FileMode.Open, FileAccess.Read))
                                using (Image loaded = Image.FromStream(fany))
                                {
                                    _picImage.Add(new Bitmap(loaded));
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.ErrorLog("加载广告图片发生异常！" + item, ex);
                            }
                        }
                    }
                }
            }
            else
            {
                // With no paths at all the default banner is shown instead of an old advert.
                picTitle.Image = Properties.Resources.evmetor_banner;
            }
            foreach (var old in oldImages)
            {
                // The image currently on screen must not be disposed while displayed: it is
                // swapped for the first new image, or, if nothing new loaded, left in place and
                // not disposed.
                if (old == picTitle.Image)
                {
                    if (_picImage.Count > 0)
                    {
                        picTitle.Image = _picImage[0];
                    }
                    else
                    {
                        continue;
                    }
                }
                old.Dispose();
            }
        }

        /// <summary>
        /// The type is only used when the control is first created; later calls reuse the same
        /// instance and only rebind its click delegate, which replaces rather than adds to the old
        /// handler.
        /// </summary>
        private void ReLoadMain(MainType type)
        {
            if (_ucMain == null)
            {
                _ucMain = new UCMain(type);
            }
            _ucMain.ClickFuncAction = new ClickDelegate(MainClickFuncAction);
            panelMain.AutoScroll = true;
            LoadMainUC(_ucMain);
        }

        #endregion

        #region 主体事件操作
        /// <summary>
        /// Calls from another thread are posted to the UI thread with BeginInvoke and run again
        /// there, so the caller returns before the click is handled. Login and ChooseHotel are
        /// accepted but do nothing.
        /// </summary>
        public void MainClickFuncAction(ClickArgs args, object obj)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)(() =>
                {
                    MainClickFuncAction(args, obj);
                }));
                return;
            }

            switch (args)
            {
                case ClickArgs.Login:
                    break;
                case ClickArgs.Close:
                    MainClickClose();
                    break;
                case ClickArgs.ChooseHotel:
                    break;
                case ClickArgs.Table:
                    ClickTable();
                    break;
                case ClickArgs.TakeOut:
                    ClickTakeOut();
                    break;
                case ClickArgs.Recharge:
                    ClickRecharge();
                    break;
                case ClickArgs.Query:
                    ClickQuery();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Only Close is handled for the dish control; it goes back to the main page by the same
        /// UI-thread posting as MainClickFuncAction.
        /// </summary>
        public void OrderDishClickFuncAction(ClickArgs args, object obj)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)(() =>
                {
                    OrderDishClickFuncAction(args, obj);
                }));
                return;
            }

            switch (args)
            {
                case ClickArgs.Close:
                    OrderDishClickClose();
                    break;
                default:
                    break;
            }
        }

        private void OrderDishClickClose()
        {
            LoadMainUC(_ucMain);
        }

        /// <summary>
        /// 关闭界面
        /// </summary>
        private void MainClickClose()
        {
            this.Close();
        }

        /// <summary>
        /// orderType is "1" for table orders and "2" for takeout. The control keeps the orderType
        /// it was first built with for its constructor, so _OrderType is set on every call to pass
        /// the current one.
        /// </summary>
        private void LoadDishUC(string orderType)
        {
            try
            {
                Logger.AutoOrderLog(string.Format("加载点菜界面：LoadDishUC[orderType--{0}]", orderType));
                System.GC.Collect();
                if (_ucDish == null)
                {
                    _ucDish = new UCOrderDish(orderType);
                }
                pnlDish.AutoScroll = true;
                // The panel is only rebuilt when the control is absent; Controls.Clear removes
                // other controls from the panel without disposing them.
                if (!pnlDish.Controls.Contains(_ucDish))
                {

                    pnlDish.Controls.Clear();
                    pnlDish.Controls.Add(_ucDish);
                    if (EVMETOR.Client.Common.ClientConfig.Current.AutoOrderShowScroll)
                    {
                        // In scroll mode the control is made taller than the panel so the panel's
                        // AutoScroll shows a scroll bar; otherwise it fills the panel exactly.
                        _ucDish.Size = new System.Drawing.Size(1068, 1490);
                    }
                    else
                    {
                        _ucDish.Size = pnlDish.Size;
                    }

                }
                _ucDish._OrderType = orderType;
                _ucDish.ClickFuncAction = new ClickDelegate(OrderDishClickFuncAction);

                // The tab is switched before UCOrderDishTabSelected so the control is visible when
                // it prepares itself. Any exception is logged and swallowed, leaving the current
                // page in place if it happens before this line.
                tabAll.SelectedTab = tpOrderDish;

                _ucDish.UCOrderDishTabSelected();
            }
            catch (Exception e)
            {
                EVMETOR.Middleware.Logger.ErrorLog("加载点菜界面LoadDishUC发生异常！", e);
            }

        }
        /// <summary>
        /// 桌台
        /// </summary>
        private void ClickTable()
        {
            LoadDishUC("1");
        }
        /// <summary>
        /// 外卖
        /// </summary>
        private void ClickTakeOut()
        {
            LoadDishUC("2");
        }

        private void LoadMainUC(UCMain uc)
        {
            try
            {
                Logger.AutoOrderLog(String.Format("【Auto FrmMain #004】加载点菜界面：LoadMainUC"));
                System.GC.Collect();
                if (!panelMain.Controls.Contains(uc))
                {

                    Logger.AutoOrderLog(String.Format("【Auto FrmMain #005】加载点菜界面：LoadMainUC"));
                    panelMain.Controls.Clear();
                    panelMain.Controls.Add(uc);
                    if (EVMETOR.Client.Common.ClientConfig.Current.AutoOrderShowScroll)
                    {
                        uc.Size = new System.Drawing.Size(1068, 1490);
                    }
                    else
                    {
                        uc.Size = panelMain.Size;
                    }
                }
                // The main page is shown and its cache refreshed on every call, even when the
                // control was already in the panel.
                tabAll.SelectedTab = tpMain;
                uc.UCMainRefreshCache();

                // Pending window messages are pumped so the switched page paints before the click
                // handler returns.
                Application.DoEvents();
            }
            catch (Exception e)
            {
                Logger.AutoOrderLog(String.Format("【Auto FrmMain #007】加载点菜界面：LoadMainUC发生异常"));
                Logger.ErrorLog(String.Format("【Auto FrmMain #008】加载主界面LoadMainUC发生异常！"), e);
            }
        }
        /// <summary>
        /// 充值
        /// </summary>
        private void ClickRecharge()
        {
            Forms.MessageBoxEX.Show("功能正在开发中......");
        }
        /// <summary>
        /// 查询
        /// </summary>
        private void ClickQuery()
        {
            Forms.MessageBoxEX.Show("功能正在开发中......");
        }
        #endregion

        #region 自助功能键

        /// <summary>
        /// Returning true marks a key as handled so it is not passed on; the default branch falls
        /// through to the base handler so normal keys still reach controls.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.F1:
                    Logger.AutoOrderLog("【Auto FrmMain F1 #001】FrmSettingForAuto 打开设置界面！");
                    FrmSettingForAuto FrmSetting = new FrmSettingForAuto();
                    // The settings dialog is owned by the shared form from ClientConfig, which is
                    // shown first with this form as its owner.
                    ClientConfig.Current._f.Show(this.FindForm());
                    FrmSetting._pForm = ClientConfig.Current._f;
                    FrmSetting.ShowDialog(ClientConfig.Current._f);
                    Focus();
                    // A Yes result means settings were saved, so the local AutoSetting is read
                    // again and the advert timer and images follow the new values.
                    if (FrmSetting.DialogResult == System.Windows.Forms.DialogResult.Yes)
                    {
                        //被改变
                        if (this.tabAll.SelectedTab != this.tpMain)
                        {
                            Logger.AutoOrderLog("【Auto FrmMain F1 #002】FrmSettingForAuto 设置界面操作完成，重新ReLoadMain");
                            ReLoadMain(MainType.OnlyDish);
                        }
                        AutoAppContext._autoSetting = ClientConfig.Current.GetLocalSetting("AutoSetting") as EVMETOR.Client.Common.SetModels.AutoSetting;
                        if (AutoAppContext._autoSetting.EnableDoubleScreen)
                        {
                            RefreshPic();
                            timer1.Interval = AutoAppContext._autoSetting.MaxTimeForDoScreen * 1000;
                            timer1.Enabled = true;
                        }
                        else
                        {
                            timer1.Enabled = false;
                            picTitle.Image = Properties.Resources.evmetor_banner;
                        }
                        RefreshPic();
                    }
                    FrmSetting.Dispose();
                    return true;
                case Keys.Escape:
                    // Escape steps back from the dish page to the main page, and closes the form
                    // only from the main page.
                    if (this.tabAll.SelectedTab == this.tpOrderDish)
                    {
                        this.tabAll.SelectedTab = this.tpMain;
                    }
                    else
                    {
                        MainClickClose();
                    }


                    return true;

                default:
                    if (_ucDish != null)
                    {
                        // When the hidden ini option paraThreeInOne is exactly "true" and the dish
                        // page is showing, focus is moved back to the barcode box whenever it has
                        // lost it, so typed input lands there.
                        if (!_ucDish.getBarCodeFocus())
                        {
                            if (EVMETOR.Core.Utils.IniFileHelper.GetLocalSysParam("para", "paraThreeInOne", "false", Application.StartupPath + "\\Data\\HidePara.ini") == "true")
                            {
                                if (this.tabAll.SelectedTab == this.tpOrderDish)
                                {
                                    _ucDish.focusBarCode();
                                }
                            }
                        }
                    }
                    break;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion


        /// <summary>
        /// 轮播广告
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is stopped while the image changes and restarted afterwards. The index
            // check comes before the read so a list that shrank after RefreshPic cannot go out of
            // range: with 3 images and _currentIndex 3, the index resets to 0 and image 0 is
            // shown.
            this.timer1.Enabled = false;
            if (_picImage != null && _picImage.Count > 0)
            {
                if (_currentIndex >= _picImage.Count)
                {
                    _currentIndex = 0;
                }
                picTitle.Image = _picImage[_currentIndex];
                _currentIndex++;
            }
            this.timer1.Enabled = true;
        }

        private void picExit_Click(object sender, EventArgs e)
        {
            // Same rule as the Escape key: leave the dish page first, close only from the main
            // page.
            if (this.tabAll.SelectedTab == this.tpOrderDish)
            {
                this.tabAll.SelectedTab = this.tpMain;
            }
            else
            {
                MainClickClose();
            }
        }
    }
}
