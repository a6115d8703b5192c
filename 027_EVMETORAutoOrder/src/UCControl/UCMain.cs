/*
 * A user control for the start screen that shows a dine-in button, a take-out button and a close
 * picture box. When it loads, it can swap the designer background for a logo image file named in
 * the auto settings, then places or hides the buttons according to the MainType given to the
 * constructor. It also starts a background loop that reloads the dish series, dish and spec caches
 * in AutoOrderConfig.Current every five minutes, under a lock shared by all instances. Clicks are
 * not handled here but passed to ClickFuncAction with a ClickArgs value; if that delegate is null,
 * it is rebound from the hosting FrmMain first.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Win.Controls;

namespace EVMETOR.AutoOrder.UCControl
{
    /// <summary>
    /// 自助点餐,初始界面
    /// </summary>
    public partial class UCMain : UserControl
    {
        /// <summary>
        /// The extra extended style bit 0x02000000 is added only when the OS major version is 6 or
        /// higher; older systems get the base parameters unchanged.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                if (System.Environment.OSVersion.Version.Major >= 6)
                {
                    CreateParams cp = base.CreateParams;
                    cp.ExStyle |= 0x02000000;
                    return cp;
                }
                return base.CreateParams;
            }
        }  // 加上这段防止闪烁
        /// <summary>
        /// Both service proxies are created when the field is initialized, before the constructor
        /// body runs, and are later called from the background refresh loop rather than the UI
        /// thread.
        /// </summary>
        private IClsService _clsService = ServiceProxy.Create<IClsService>();

        private IDishService _dishService = ServiceProxy.Create<IDishService>();

        /// <summary>
        /// 对 UCMain 类的新实例进行初始化。
        /// </summary>
        /// <param name="type"></param>
        public UCMain(MainType type)
        {
            // _MainType must be set before the Load event, because ReloadBtnLocation reads it
            // there to choose the button layout.
            this._MainType = type;
            InitializeComponent();

            // 加上这段防止闪烁
            DoubleBuffered = true;
            // These styles, together with DoubleBuffered, make painting go through an off-screen
            // buffer, with all painting done in WM_PAINT.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
        }

        /// <summary>
        /// Runs once per Load event: it sets the optional custom background, lays out the buttons
        /// for the current Size, then starts the cache refresh loop.
        /// </summary>
        private void UCMain_Load(object sender, EventArgs e)
        {
            // If the setting is empty or the file is missing, the designer background stays in
            // place and btnClose keeps no image.
            if (!string.IsNullOrEmpty(AutoAppContext._autoSetting.LogoPic2) && File.Exists(AutoAppContext._autoSetting.LogoPic2))
            {
                try
                {
                    byte flag;
                    // FileShare.Read lets other readers keep the logo file open at the same time.
                    using (FileStream fs = new FileStream(AutoAppContext._autoSetting.LogoPic2, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        using (BinaryReader br = new BinaryReader(fs))
                        {
                            try
                            {
                                flag = br.ReadByte();
                                string ss1 = flag.ToString();
                                flag = br.ReadByte();
                                string sss = ss1 + flag.ToString();
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine(ex.Message);
                            }
                            // The two ReadByte calls moved the stream forward, so it is rewound to
                            // let Bitmap decode the image from its first byte.
                            fs.Position = 0;

                            // The decoded image is drawn into a new bitmap so the background no
                            // longer depends on fs, which is closed when these using blocks end.
                            using (Bitmap image = new Bitmap(fs))
                            {
                                Bitmap bitmap = new Bitmap(image.Width, image.Height);
                                // Giving the copy the same DPI as the source keeps
                                // DrawImage(image, Point.Empty) at a 1:1 pixel size instead of
                                // rescaling it.
                                bitmap.SetResolution(image.HorizontalResolution, image.VerticalResolution);

                                using (Graphics g = Graphics.FromImage(bitmap))
                                {
                                    // Clearing to Transparent keeps the logo's transparent areas
                                    // transparent over the control's own transparent BackColor.
                                    g.Clear(Color.Transparent);
                                    g.CompositingQuality = CompositingQuality.HighQuality;
                                    g.SmoothingMode = SmoothingMode.HighQuality;
                                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                                    g.DrawImage(image, Point.Empty);
                                }

                                this.BackgroundImage = bitmap;
                                // The exit image is shown only when the custom logo loads; the
                                // catch below restores the built-in background and removes the
                                // close image.
                                btnClose.BackgroundImage = Properties.Resources.exit;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // 【以文件未找到异常，默认为新后台包含Logo1图片】
                    this.BackgroundImage = Properties.Resources.evmetor_scr_mainv_new;
                    btnClose.BackgroundImage = null;
                }
            }
            // Layout is computed after the background is chosen and uses the control's Size at
            // load time.
            ReloadBtnLocation();
            // The loop has no exit condition, so it refreshes right away and then every 300000 ms
            // (5 minutes) for the life of the process. Each Load event starts another loop, and
            // _refreshlock keeps their refreshes from overlapping.
            Task.Factory.StartNew(() =>
            {
                Logger.AutoOrderLog("【UCMainRefreshCache #001】UCMainRefreshCache: begin");
                while (true)
                {
                    UCMainRefreshCache();
                    System.Threading.Thread.Sleep(300000);
                }
            });
        }

        /// <summary>
        /// MainType 类型
        /// </summary>
        public MainType _MainType;

        /// <summary>
        /// 定义获得对象回调函数
        /// </summary>
        public ClickDelegate ClickFuncAction;

        /// <summary>
        /// Re-entrancy guard for btn_Click; it is set before the callback runs and cleared in
        /// finally.
        /// </summary>
        private bool _isDoingClickOrderDish;

        /// <summary>
        /// This lock is static, so refreshes from every UCMain instance and every loop run one at a
        /// time.
        /// </summary>
        private static object _refreshlock = new object();
        /// <summary>
        /// Main刷新缓存
        /// </summary>
        public void UCMainRefreshCache()
        {
            try
            {
                // The three caches are replaced one after another. If a later call throws, the
                // earlier assignments stay, so for example the series can be new while the dishes
                // are still old.
                lock (_refreshlock)
                {
                    Logger.AutoOrderLog("【UCMainRefreshCache #002】UCMainRefreshCache");
                    AutoOrderConfig.Current.AllDishSeries = _clsService.GetDishSeries();
                    AutoOrderConfig.Current.AllDishes = _dishService.GetAllDishes(false, true);
                    AutoOrderConfig.Current.AllSpecsDishes = _dishService.GetAllDishesAndSpecs(true);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed so the refresh loop keeps running and
                // tries again in five minutes.
                Logger.ErrorLog("【UCMainRefreshCache #003】UCMainRefreshCache发生异常！", ex);
            }
        }

        /// <summary>
        /// 重新计算按钮位置
        /// </summary>
        private void ReloadBtnLocation()
        {
            // Each position is a fraction of the control's size, cast to int, which truncates. For
            // example, with the designer size 1070x1496 and MainType.All, btnTable lands at (171,
            // 418) from 171.2 and 418.88, and btnTakeOut at (540, 478).
            Logger.AutoOrderLog("【####】UCMain--ReloadBtnLocation--_MainType:" + this._MainType.ToString());

            //获取当前机器屏幕分辨率
            Size fenBian = this.Size;
            double left = fenBian.Width * 0.9;
            double top = fenBian.Height * 0.945;            //获得要绘制的位置(分辨率比例)
            // OnlyMember hides both buttons. The default branch uses the All positions but does
            // not touch Visible, so the buttons keep whatever visibility they already had.
            switch (this._MainType)
            {
                //全部都在
                case MainType.All:
                    left = fenBian.Width * 0.160;
                    top = fenBian.Height * 0.280;
                    this.btnTable.Location = new Point((int)left, (int)top);
                    this.btnTable.Visible = true;
                    left = fenBian.Width * 0.505;
                    top = fenBian.Height * 0.320;
                    this.btnTakeOut.Location = new Point((int)left, (int)top);
                    this.btnTakeOut.Visible = true;
                    break;
                //只有点餐
                case MainType.OnlyDish:
                    // Example at 1070x1496: btnTable gets (160, 991) and btnTakeOut gets (160,
                    // 1186), close to the designer positions.
                    left = fenBian.Width * 0.15;
                    top = fenBian.Height * 0.663;
                    this.btnTable.Location = new Point((int)left, (int)top);
                    this.btnTable.Visible = true;
                    left = fenBian.Width * 0.15;
                    top = fenBian.Height * 0.793;
                    this.btnTakeOut.Location = new Point((int)left, (int)top);
                    this.btnTakeOut.Visible = true;
                    break;
                //只有会员
                case MainType.OnlyMember:
                    this.btnTable.Visible = false;
                    this.btnTakeOut.Visible = false;
                    break;
                //台桌，会员
                case MainType.OnlyTableAndMember:
                    left = fenBian.Width * 0.4;
                    top = fenBian.Height * 0.335;
                    this.btnTable.Location = new Point((int)left, (int)top);
                    this.btnTable.Visible = true;
                    this.btnTakeOut.Visible = false;
                    break;
                //外带,会员
                case MainType.OnlyTakeOutAndMember:
                    this.btnTable.Visible = false;
                    left = fenBian.Width * 0.320;
                    top = fenBian.Height * 0.360;
                    this.btnTakeOut.Location = new Point((int)left, (int)top);
                    this.btnTakeOut.Visible = true;
                    break;
                //只有台桌
                case MainType.OnlyTable:
                    left = fenBian.Width * 0.36;
                    top = fenBian.Height * 0.440;
                    this.btnTable.Location = new Point((int)left, (int)top);
                    this.btnTable.Visible = true;
                    this.btnTakeOut.Visible = false;
                    break;
                //只有外带
                case MainType.OnlyTakeOut:
                    this.btnTable.Visible = false;
                    left = fenBian.Width * 0.377;
                    top = fenBian.Height * 0.461;
                    this.btnTakeOut.Location = new Point((int)left, (int)top);
                    this.btnTakeOut.Visible = true;
                    break;
                //还是全部
                default:
                    left = fenBian.Width * 0.160;
                    top = fenBian.Height * 0.280;
                    this.btnTable.Location = new Point((int)left, (int)top);
                    left = fenBian.Width * 0.505;
                    top = fenBian.Height * 0.320;
                    this.btnTakeOut.Location = new Point((int)left, (int)top);
                    break;
            }
        }

        /// <summary>
        /// 按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Click(object sender, System.EventArgs e)
        {
            Logger.AutoOrderLog("【UCMain #200】btn_Click！");
            // Only ButtonForPos senders are handled; any other sender is logged and ignored.
            if (!(sender is ButtonForPos btn))
            {
                Logger.AutoOrderLog("【UCMain #201】");
                return;
            }
            // The callback is bound lazily. If it is still null after rebinding, the click is
            // dropped.
            if (ClickFuncAction == null)
            {
                Logger.AutoOrderLog("【UCMain #202-02】ClickFuncAction为空！");
                ReBindClickFunction();
                if (ClickFuncAction == null)
                {
                    Logger.AutoOrderLog("【UCMain #202-03】ClickFuncAction 依然为空，无法点餐！！！");
                    return;
                }

            }
            try
            {

                // A click that arrives while the previous callback is still running is rejected.
                if (_isDoingClickOrderDish)
                {
                    Logger.AutoOrderLog("【UCMain #203】防止重复点击处理！");
                    return;
                }
                else
                {
                    _isDoingClickOrderDish = true;
                }
                // The action is chosen by the control's Name, ignoring case. A button with any
                // other name does nothing.
                if (btn.Name.Equals("btnTakeOut", StringComparison.CurrentCultureIgnoreCase))
                {
                    ClickFuncAction(ClickArgs.TakeOut, null);
                }
                else if (btn.Name.Equals("btnTable", StringComparison.CurrentCultureIgnoreCase))
                {
                    ClickFuncAction(ClickArgs.Table, null);
                }
            }
            catch (Exception ex)
            {
                Logger.AutoOrderLog("【UCMain #204】btn_Click发生异常！");
                Logger.ErrorLog(string.Format("【UCMain #204】{0}:点击时发生异常！", btn.Name), ex);
            }
            finally
            {
                // Because the flag is reset even after an exception, the guard blocks a click only
                // while ClickFuncAction is still on the call stack.
                _isDoingClickOrderDish = false;
            }
        }

        /// <summary>
        /// Sends ClickArgs.Close through the same lazy binding as btn_Click, but without the
        /// re-entrancy guard or exception handling.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (ClickFuncAction == null)
            {
                ReBindClickFunction();
                if (ClickFuncAction == null)
                {
                    return;
                }
            }
            ClickFuncAction(ClickArgs.Close, null);
        }

        /// <summary>
        /// FindForm returns the top-level form. If the control is not hosted in a FrmMain yet,
        /// nothing is bound and ClickFuncAction stays null.
        /// </summary>
        private void ReBindClickFunction()
        {
            try
            {
                // The pattern match fails both when there is no form and when the form is of
                // another type.
                if (this.FindForm() is FrmMain main)
                {
                    Logger.AutoOrderLog("【UCMain #111-01】ReBindClickFunction 重新绑定UCMain.ClickFuncAction！");
                    ClickFuncAction = new ClickDelegate(main.MainClickFuncAction);
                    if (ClickFuncAction == null)
                    {
                        Logger.AutoOrderLog("【UCMain #111-02】ReBindClickFunction ClickFuncAction 依然为空，无法点餐或退出！！！");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.AutoOrderLog("【UCMain #111-03】ReBindClickFunction 发生异常！");
                Logger.ErrorLog("UCMain.ReBindClickFunction 发生异常！", ex);
            }
        }
    }
}
