/*
 * Runs the dish-ordering screen of a self-service ordering client. The constructor wires up
 * service proxies, class buttons and selection slots. The Load handler builds the draft order on a
 * background task, reads layout and payment options, and then loads dish classes. LoadDish filters
 * AllDishes by series, hot list or type, pages the result, and passes one page to the tile
 * builders, keeping the page state in _SeriesDishes, _DishPageSize, _DishPageIndex and
 * _DishPageCount. RefreshDishWarnInfo recomputes remaining-sale counts per dish and spec, then
 * repaints only the tiles whose count changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using EVMETOR.AutoOrder.FaceRecognitionServices;
using EVMETOR.Client.Common;
using EVMETOR.Core;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Sys.SysSettingModel;
using System.IO;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Middleware.Services.Vip;
using EVMETOR.Client.Common.SetModels; 
using EVMETOR.AutoOrder.Forms;
namespace EVMETOR.AutoOrder.UCControl
{
    public partial class UCOrderDish : UserControl
    {
        /// <summary>
        /// 订单类型（1：堂食；2：外带）
        /// </summary>
        public string _OrderType = "1";

        private UCMemberPay _ucMemberPay;
        /// <summary>
        /// Created when the field is initialised rather than in the constructor; LoadDish uses it
        /// to fetch the hot-dish list.
        /// </summary>
        private IDishService _dishService = ServiceProxy.Create<IDishService>();
        /// <summary>
        /// Set in Load from HidePara.ini or from a 2x2 layout setting. When true, LoadDish fixes
        /// the page size at 4 and builds tiles with CreateSelfDesignDishButton instead of
        /// CreateDishButton.
        /// </summary>
        private bool _IsSelfDefineLayoutOpen;
        /// <summary>
        /// This default instance only supplies LocalSettingName; the constructor replaces it with
        /// the stored setting through an "as" cast, so the field can end up null, which Load checks
        /// before most uses.
        /// </summary>
        private AutoSetting _autoSetting = new AutoSetting();
        public ClickDelegate ClickFuncAction;
        /// <summary>
        /// Lines of the order being built; Load hands this list to the draft table's OrderDishes
        /// and computes that table's Cost from it.
        /// </summary>
        public List<OrderDishModel> _ListCurrentOrderDish { get; set; }
        public Form _parentForm;
        /// <summary>
        /// Full dish catalogue; LoadDish and RefreshDishWarnInfo both read from it.
        /// </summary>
        public IList<DishModel> AllDishes { get; private set; }
        /// <summary>
        /// The filtered dish list that LoadDish pages through; it stays in place between calls so
        /// that a call with no series can redraw a different page.
        /// </summary>
        public IList<DishModel> _SeriesDishes { get; private set; }
        private IList<DishSeriesModel> _AllDishSeries;
        private OperatorModel _oper;

        private IVipMember _vipMember;
        private Button _SelfDefinePageUpDownBtn;
        private Button _NextDishBtn;
        private int _DishPageIndex;
        private int _ClassPageIndex;
        private Button _CurrentClass;
        private IDishSuitService _dishSuitService;
        private ISysParameterService _parameterService;
        private IPromotionService _promotionService;
        private GeneralSettingModel _generalSetting;
        private CashierSettingModel _cashSetting;
        private MobilePaySettingModel _mobliePaySetting;
        private IDishWarnService _dishWarnService;
        private OrderDishSettingModel _orderSetting;
        private ISpecialDishService _specialDishService;
        public IDishPresentService _dishPresentService;
        public IList<DishPresentModel> _dishGivePresentRules;
        private IDishMemoService _dishMemoService;
        private IDishSpecService _dishSpecService;
        private IDishPromotionMasterService _proService;
        private IOrderMasterService _orderMasterService;
        private IPayModeService _payModeService;
        private Button _NextSelectDishBtn;
        private int _SelectDishPageIndex;
        private bool _isDoingBack;
        private bool _IsPay;
        private bool _isDoingPay;
        private IVipServerParameterService _iServerParameter;
        private BackgroundWorker _backgroundWorker;
        private TradeStatusEnum _CurrentTradeStatus;
        private bool _IsBreakQuery;
        private PayModeModel _zfbPayWay;
        private PayModeModel _zalreNoWay;
        private PayModeModel _wxPayWay;
        private global::GalriNex.ZalreNoInfo zalrenoInfo;

        private bool isLoad = true;
        private string _tableNo = "Q000";
        private int _person = 1;
        private string _tableName = "Q000";
        /// <summary>
        /// Replaced by alipay_dis_mode when Load finds a mobile pay setting.
        /// </summary>
        private string _Setting_Ali_YH_Mode = "0";
        private bool isThreeInOne = true;
        /// <summary>
        /// Starting size only; Load and LoadDish overwrite it with rows times columns, minus one
        /// cell when a next-page button is needed.
        /// </summary>
        private int _DishPageSize = 20;
        private int _DishPageCount = 1;
        private int _ClassPageSize = 12;
        private int _ClassPageCount = 1;
        private int _SelectDishPageSize = 8;
        private int _SelectDishPageCount = 1;
        private int _PayMode = 1;
        private bool _isZalreNo = true;
        private bool _isAliPay = true;
        private bool _isWXPay = true;
        private string strCardID = "";
        private string strErr = "";
        private string _BarCode = string.Empty;
        private string _FaceCode = string.Empty;
        private string payflag = "0";
        private decimal _dCurAmt = 0.00m;
        private OrderMasterModel _currentOrder = new OrderMasterModel();
        private CheckoutMasterModel _checkout = new CheckoutMasterModel();
        private List<PayModeModel> _allPayMode = new List<PayModeModel>();

        /// <summary>
        /// Win32 call that fills dwTime with the tick count of the last keyboard or mouse input;
        /// cbSize must hold the struct size before the call.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetLastInputInfo")]
        private static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);

        [StructLayout(LayoutKind.Sequential)]
        private struct LASTINPUTINFO
        {
            public int cbSize;
            public uint dwTime;
        }

        /// <summary>
        /// Hides the text caret of the window with the given handle.
        /// </summary>
        [DllImport("user32", EntryPoint = "HideCaret")]
        private static extern bool HideCaret(IntPtr hWnd);


        /// <summary>
        /// Takes the order type ("1" dine-in, "2" takeaway) and hides every class button, dish tile
        /// and selection slot until data is loaded; any other type value leaves the order-type
        /// label with its designer text.
        /// </summary>
        public UCOrderDish(string type)
        {
            InitializeComponent();
            // The member service is bound to the configured server address, while the other
            // proxies use the default endpoint.
            _vipMember = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
            _dishWarnService = ServiceProxy.Create<IDishWarnService>();
            _promotionService = ServiceProxy.Create<IPromotionService>();
            _specialDishService = ServiceProxy.Create<ISpecialDishService>();
            _proService = ServiceProxy.Create<IDishPromotionMasterService>();
            _dishSuitService = ServiceProxy.Create<IDishSuitService>();
            _orderMasterService = ServiceProxy.Create<IOrderMasterService>();
            _dishMemoService = ServiceProxy.Create<IDishMemoService>();
            _dishSpecService = ServiceProxy.Create<IDishSpecService>();
            panelPayShow.Visible = false;
            this.txtBarCode.GotFocus += new EventHandler(this.txtBarCode_GotFocus);
            _OrderType = type;
            _ListCurrentOrderDish = new List<OrderDishModel>();
            if (_OrderType == "1")
            {
                this.lbOrderType.Text = "我的订单-堂食";
            }
            else if (_OrderType == "2")
            {
                this.lbOrderType.Text = "我的订单-外带";
            }

            // Class buttons start blank and hidden, and every one of them gets the same click,
            // hover, leave and paint handlers plus a bold 14pt font.
            tlpDishClass.Controls.OfType<Button>().ToList().ForEach(x =>
            {
                x.Text = "";
                x.Visible = false;

                x.Click += new EventHandler(btnClass_Click);
                x.MouseHover += new EventHandler(btnClass_MouseHover);
                x.MouseLeave += new EventHandler(btnClass_MouseLeave);
                x.Paint += btnClass_Paint;
                x.Font = new Font("微软雅黑", 14F, FontStyle.Bold);
            });
            this.panelNextClass.Visible = false;
            tlpDish.Controls.OfType<UCDishItem>().ToList().ForEach(x =>
            {
                x.Visible = false;
            });
            // Every selection slot reports clicks through SelectDishClickFuncAction.
            tlpSelect.Controls.OfType<UCDishSelect>().ToList().ForEach(x =>
            {
                x.ClickFuncAction += new ClickDelegate(SelectDishClickFuncAction);
                x.Visible = false;
            });
            ucDishSelect8.ClickFuncAction += new ClickDelegate(SelectDishClickFuncAction);

            // Shows the app-wide countdown length in parentheses next to the timer.
            lbTimer.Text = "("+ AutoAppContext._autoSetting.TimeSpan.ToString() +")";
            // Replaces the default setting with the stored local one; the result can be null if
            // the stored object is not an AutoSetting.
            this._autoSetting = ClientConfig.Current.GetLocalSetting(this._autoSetting.LocalSettingName) as AutoSetting;
        }

        #region 订单类型显示
        /// <summary>
        /// Sets the label again from _OrderType, which is public and can change after construction,
        /// then refreshes sell-out counts so the tiles match current stock.
        /// </summary>
        public void UCOrderDishTabSelected()
        {
            if (this._OrderType == "1")
            {
                this.lbOrderType.Text = "我的订单-堂食";
            }
            else if (this._OrderType == "2")
            {
                this.lbOrderType.Text = "我的订单-外带";
            }
            Logger.AutoOrderLog("【进入点餐界面 #002】：UCOrderDish_Paint---" + lbOrderType.Text);
            RefreshDishWarnInfo();
        }

        /// <summary>
        /// 点餐切换订单类型时刷新估清信息
        /// </summary>
        private void RefreshDishWarnInfo()
        {
            // Exceptions are logged to both the error log and the ordering log and are not
            // rethrown, so a failed refresh leaves the tiles as they were.
            try
            {
                // Passing null fetches warning records for all dishes, not for one list.
                var t = _dishWarnService.GetDishWarnForDishes(null); 
                // With no records or no dishes, the counts are not recomputed, but the tile pass
                // below still runs.
                if (t != null && AllDishes != null && AllDishes.Count > 0)
                {
                    foreach (var dish in AllDishes)
                    {
                        // The previous count is kept so that the tile pass can skip dishes whose
                        // count did not change.
                        dish.OldSaleWarnNumber = dish.SaleWarnNumber;
                        string spec = "";
                        // A dish with exactly one spec is matched on that spec; dishes with zero
                        // or several specs are matched on an empty spec first.
                        if (dish.DishSpecs.Count == 1)
                        {
                            spec = dish.DishSpecs[0].VchSpec;
                        }
                        var w = t.FirstOrDefault(x => x.ChDishno.Trim() == dish.ChDishno.Trim() && x.VchSpec == spec);
                        if (w != null)
                        {
                            // Example: NumWarn 10 and NumSale 7 give 3 remaining; NumSale 10 or
                            // more gives -1 (sold out); a dish with no record gets 0.
                            if (w.NumSale >= w.NumWarn) dish.SaleWarnNumber = -1;
                            else dish.SaleWarnNumber = w.NumWarn - w.NumSale;
                        }
                        else
                        {
                            dish.SaleWarnNumber = 0;
                        }
                        // For multi-spec dishes each spec gets its own count, and the dish-level
                        // value from the match above is overwritten.
                        if (dish.DishSpecs.Count > 1)
                        {
                            var count = 0;
                            foreach (var spec2 in dish.DishSpecs)
                            {
                                spec = spec2.VchSpec;
                                var w2 = t.FirstOrDefault(x => x.ChDishno.Trim() == dish.ChDishno.Trim() && x.VchSpec == spec);
                                if (w2 != null)
                                {
                                    if (w2.NumSale >= w2.NumWarn)
                                    {
                                        spec2.SaleWarnNumber = -1;
                                        count++;
                                    }
                                    else spec2.SaleWarnNumber = w2.NumWarn - w2.NumSale;
                                }
                                else
                                {
                                    spec2.SaleWarnNumber = 0;
                                }
                            }
                            // The dish shows -1 only when every spec is sold out; for example, 2
                            // of 3 specs sold out gives count 2, not 3, so the dish gets 0.
                            if (count == dish.DishSpecs.Count)
                                dish.SaleWarnNumber = -1;
                            else
                                dish.SaleWarnNumber = 0;
                        }
                    }
                }

                
                // Layout is suspended so that the tile updates below do not each trigger a
                // relayout.
                tlpDish.SuspendLayout();
                tlpDish.Controls.OfType<UCDishItem>().ToList().ForEach(x =>
                {
                    var dish = x.CurrentDish;
                    if (dish != null)
                    {
                        // Tiles are matched to catalogue dishes by the combined
                        // dish-number-and-spec key.
                        var d = AllDishes.FirstOrDefault(item => item.dishNoAndSpec == dish.dishNoAndSpec);
                        if (d != null && d.SaleWarnNumber != d.OldSaleWarnNumber)
                        {
                            // Invalidate(true) also repaints child controls, and Update paints at
                            // once instead of waiting for the message loop.
                            x.RefreshDishWarnInfo(d.SaleWarnNumber);
                            x.Invalidate(true);
                            x.Update();
                        }
                    }
                });
                tlpDish.ResumeLayout();
            }
            catch (Exception ex)
            {
                Logger.ErrorLog("[自助大屏 #101]RefreshDishWarnInfo:刷新估清信息时发生异常！",ex);
                Logger.AutoOrderLog(string.Format("[自助大屏 #101]RefreshDishWarnInfo:刷新估清信息时发生异常！消息：{0}",ex.Message)); 
            } 
        }
        #endregion

        /// <summary>
        /// The ordering settings and the draft order are built on a worker task, while the layout,
        /// payment options and class list are set up on the UI thread without waiting for that
        /// task.
        /// </summary>
        private void UCDish_Load(object sender, EventArgs e)
        {
            Logger.AutoOrderLog("【进入点餐界面 #001】：UCDish_Load"); 
            // Fields filled inside this task (_generalSetting, _orderSetting, _allPayMode,
            // _currentOrder, _checkout) keep their previous values until it finishes.
            Task.Factory.StartNew(() =>
            {
                _parameterService = ServiceProxy.Create<ISysParameterService>();
                _generalSetting = _parameterService.GetGeneralSetting(ClientConfig.Current.PosNo);
                _orderSetting = _parameterService.GetOrderdishesSetting(ClientConfig.Current.PosNo);
                _cashSetting = CashierSettingModel.GetCashierSetting(ClientConfig.Current.PosNo);
                _dishPresentService = ServiceProxy.Create<IDishPresentService>();
                _dishGivePresentRules = _dishPresentService.GetUsefulGivePresentRules();
                _payModeService = ServiceProxy.Create<IPayModeService>();
                _allPayMode = _payModeService.GetAllPayMode().ToList();
                //创建订单
                _oper = Singleton<OperatorModel>.Instance;
                // The draft order and checkout record both take the operator ID from the shared
                // OperatorModel singleton.
                _currentOrder = new OrderMasterModel()
                {
                    OperDate = DateTime.Now,
                    OperID = _oper.VchOperID
                };
                _checkout = new CheckoutMasterModel()
                {
                    OperID = _oper.VchOperID,
                    DtOperdate = DateTime.Now,
                    Discount = 0,
                    Present = 0,
                    PayDiscount = 0,
                    State = "Y",
                    Computer = AutoOrderConfig.Current.ComputerName,
                    PosNo = ClientConfig.Current.PosNo,
                    Gift = 0,
                    Giftflag = "N",
                    Upflag = "N",
                    DtDate = ClientConfig.Current.CurrentSettime
                };
                // The draft holds one table, Q000, with one person.
                _currentOrder.Tables.Add(new OrderTableModel()
                {
                    TableNo = "Q000",
                    Person = 1,
                    TableName = "Q000",
                    OperID = _oper.VchOperID,
                    DtOperdate = DateTime.Now,
                    Upflag = "N",
                    State = "1",
                    OrderDishes = this._ListCurrentOrderDish,
                    Cost = _ListCurrentOrderDish.Sum(o => (o.NumNum - o.NumBack) * o.NumPrice + o.NumPriceAdd),
                });
            }).ContinueWith(tk => Logger.ErrorLog("UCDish_Load:加载点餐设置时发生异常！", tk.Exception), TaskContinuationOptions.OnlyOnFaulted);
            // Unlike the settings above, this is read synchronously on the UI thread.
            _mobliePaySetting = MobilePaySettingModel.GetMobilePaySetting(ClientConfig.Current.ServerAddress, ClientConfig.Current.PosNo);
            if (_mobliePaySetting != null)
            {
                _Setting_Ali_YH_Mode = _mobliePaySetting.alipay_dis_mode;
            }
            string xml = Application.StartupPath + "\\Data\\HidePara.ini";
            string strSelfDefineLayout = "false";
            // A missing ini file is created with the flag set to "false", so the flag stays false
            // on a first run.
            if (!File.Exists(Application.StartupPath + "\\Data\\HidePara.ini"))
            {
                IniFileHelper.SetLocalSysParam("para", "IsSelfDefineLayout", "false", xml);
            }
            else
            {
                strSelfDefineLayout = IniFileHelper.GetLocalSysParam("para", "IsSelfDefineLayout", "false", xml);
            }
            this._IsSelfDefineLayoutOpen = false;
            // The ini comparison ignores case, so "True" and "TRUE" also turn the layout on.
            if (strSelfDefineLayout.ToLower().Equals("true"))
            {
                this._IsSelfDefineLayoutOpen = true;
            }
            // A 2x2 grid setting turns on the self-defined layout whatever the ini says.
            if (this._autoSetting != null && this._autoSetting.LayoutRowCnt == 2 && this._autoSetting.LayoutColumnCnt == 2)
            {
                this._IsSelfDefineLayoutOpen = true;
            }
            if (this._IsSelfDefineLayoutOpen) { this.SelfDefineDishlayout(); }
            else
            {
                // With no stored setting, the designer grid and the default page size of 20 stay
                // in place.
                if (_autoSetting != null)
                {
                    this._DishPageSize = _autoSetting.LayoutRowCnt * _autoSetting.LayoutColumnCnt;
                    this.LoadDishlayoutSetting();
                }
            }
            // Collects each enabled payment option so that the scan-pay button can tell whether
            // exactly one is on.
            List<string> btnList = new List<string>();
            if (this._autoSetting != null && this._autoSetting.IsOpenZfbPay)
            {
                btnList.Add("支付宝");
            }
            if (this._autoSetting != null && this._autoSetting.IsOpenWxPay)
            {
                btnList.Add("微信");
            }
            if (this._autoSetting != null && this._autoSetting.IsOpenVipPay)
            {
                btnList.Add("微会员");
            }
            if (this._autoSetting != null && this._autoSetting.IsOpenCardPay)
            {
                btnList.Add("实体卡会员");
            }
            string faceRecongtionStr = _autoSetting != null ? _autoSetting.WinFaceDeviceName : null;
            // Face payment is offered only when PayType is 0 and a device name other than "无" is
            // set; otherwise the face context is set to "无".
            if (this._autoSetting != null && this._autoSetting.PayType == 0 && !string.IsNullOrWhiteSpace(faceRecongtionStr) && !faceRecongtionStr.Equals("无"))
            {
                FaceContextServices.Current.WinDeviceType = faceRecongtionStr;
                if (faceRecongtionStr == "微信")
                {
                    btnList.Add("微信刷脸");
                }
                else if (faceRecongtionStr == "支付宝")
                {
                    btnList.Add("支付宝刷脸");
                }
                else if (faceRecongtionStr == "微信+支付宝")
                {
                    btnList.Add("微信刷脸");
                    btnList.Add("支付宝刷脸");
                }
            }
            else
            {
                FaceContextServices.Current.WinDeviceType = "无";
            }

            // Only a single enabled option gives the button a specific tag; for example, WeChat
            // alone gives 2, but WeChat together with WeChat face payment gives two entries and so
            // 0.
            if (btnList.Count == 1)
            {
                switch (btnList[0])
                {
                    case "支付宝":
                        btnScanPay.Tag = 1;
                        break;
                    case "支付宝刷脸":
                        btnScanPay.Tag = 10;
                        break;
                    case "微信":
                        btnScanPay.Tag = 2;
                        break;
                    case "微信刷脸":
                        btnScanPay.Tag = 20;
                        break;
                    case "微会员":
                        btnScanPay.Tag = 3;
                        break;
                    case "实体卡会员":
                        btnScanPay.Tag = 4;
                        break;
                    default:
                        btnScanPay.Tag = 0;
                        break;
                }
            }
            else
            {
                btnScanPay.Tag = 0;
            }

            //如果物理IC读卡器启用，则初始化读卡，以获取卡号，并自动去查找对应的会员
            if (this._autoSetting != null)
            {
                if (_autoSetting.IsOpenCardPay)
                {
                    InitReadICCard();
                }
            }

            this.isLoad = true;
            // The back timer starts only after the layout and payment options are set.
            this.timerBack.Enabled = true;

            // Classes are loaded after the grid exists, because LoadDish fills tiles into tlpDish.
            LoadDishClass();
            txtBarCode.Focus();
        }

        /// <summary>
        /// 根据配置设置菜品网格布局大小
        /// </summary>
        private void LoadDishlayoutSetting()
        {
            int rowCnt = this._autoSetting.LayoutRowCnt;
            int colCnt = this._autoSetting.LayoutColumnCnt;

            tlpDish.RowCount = rowCnt;
            tlpDish.ColumnCount = colCnt;

            this.tlpDish.RowStyles.Clear();

            float rowHeightPercent = 100F / rowCnt;
            for (int i = 0; i < rowCnt; i++)
            {
                this.tlpDish.RowStyles.Add(new RowStyle(SizeType.Percent, rowHeightPercent));
            }

            tlpDish.ColumnStyles.Clear();

            float colWigthPercent = 100F / colCnt;

            for (int i = 0; i < colCnt; i++)
            {
                tlpDish.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, colWigthPercent));
            }

            // Old tiles are removed before new ones are created, so tiles from the previous layout
            // do not stay in the grid.
            tlpDish.Controls.Clear();
            var tabIndex = 0;

            for (var i = 0; i < tlpDish.RowCount; i++)
            {
                // TabIndex goes up once per row, so all tiles in one row share the same TabIndex.
                ++tabIndex;
                for (int j = 0; j < tlpDish.ColumnCount; j++)
                {
                    UCDishItem dishItem = new UCDishItem() { TabIndex = tabIndex, Visible = false };
                    dishItem.Dock = DockStyle.Fill;
                    // Add takes the column first, then the row.
                    tlpDish.Controls.Add(dishItem, j, i);
                }
            }
        }

        /// <summary>
        /// A non-empty seriesno rebuilds _SeriesDishes and resets paging to page 0; an empty one
        /// keeps the current list and draws the page at _DishPageIndex, which is how paging works.
        /// </summary>
        internal void LoadDish(string seriesno = "")
        {
            // An empty catalogue leaves the grid untouched.
            if (AllDishes.Count <= 0)
            {
                return;
            }
            if (!string.IsNullOrEmpty(seriesno))
            {
                // The value "9999" selects the hot-dish list of up to 20 dish numbers instead of a
                // series filter.
                if (seriesno == "9999")
                { 
                    var l = _dishService.GetHotDish(20);
                    if (l == null || l.Count == 0)
                    {
                        _SeriesDishes = new List<DishModel>();
                    }
                    else
                    {
                        _SeriesDishes = new List<DishModel>();
                        foreach (var d in l)
                        {
                            // Hot dish numbers are matched against the catalogue after trimming;
                            // numbers with no match are dropped, and the order of the hot list is
                            // kept.
                            var t = AllDishes.ToList().Find(x => d.Trim() == x.ChDishno.Trim()); 
                            if (t != null)
                                _SeriesDishes.Add(t);
                        }
                    }
                }
                else
                {
                    // DishPosition 1 filters by type number; 0 and any other value filter by
                    // series number.
                    if (_autoSetting.DishPosition == 0) _SeriesDishes = AllDishes.Where(x => x.ChSeriesno.Trim() == seriesno.Trim()).ToList();
                    else if (_autoSetting.DishPosition == 1) _SeriesDishes = AllDishes.Where(x => x.ChTypeno.Trim() == seriesno.Trim()).ToList();
                    else _SeriesDishes = AllDishes.Where(x => x.ChSeriesno.Trim() == seriesno.Trim()).ToList();
                }
                _DishPageSize = _autoSetting.LayoutRowCnt * _autoSetting.LayoutColumnCnt;
                if (this._IsSelfDefineLayoutOpen) { _DishPageSize = 4; }
                this._DishPageCount = 1;
                this._DishPageIndex = 0;
                var totalPage = _SeriesDishes.Count;
                // When the dishes overflow one page, the grid layout gives up one cell for the
                // next-page button, while the self-defined layout keeps all 4.
                if (totalPage > _DishPageSize)
                {
                    //去除切换菜品的按钮
                    if (!this._IsSelfDefineLayoutOpen)
                    { this._DishPageSize -= 1; }
                    // Example: a 3x4 grid with 30 dishes uses 11 per page, and 30/11 is 2 with
                    // remainder 8, so there are 3 pages; the self-defined layout with 10 dishes
                    // gives 3 pages of 4.
                    this._DishPageCount = totalPage % _DishPageSize == 0 ? totalPage / _DishPageSize : totalPage / _DishPageSize + 1;
                }
                else
                {
                    this._DishPageCount = 1;
                }
            }
            // An empty list hides every tile and returns; if tlpDish has no controls, the code
            // falls through and draws an empty page.
            if (this._SeriesDishes == null || _SeriesDishes.Count == 0)
            {
                if (tlpDish.Controls.Count > 0)
                {
                    tlpDish.Controls.OfType<Control>().ToList().ForEach(x =>
                    {
                        x.Visible = false;
                    });
                    return;
                }
            }
            // An index past the last page goes back to the first page, so paging wraps around.
            if (this._DishPageIndex >= this._DishPageCount)
            {
                this._DishPageIndex = 0;
            }

            // Takes the slice for the current page; for example, page 1 with size 11 gives items
            // 11 to 21.
            var dishes = this._SeriesDishes.Skip(this._DishPageIndex * this._DishPageSize).Take(this._DishPageSize).ToList();
            if (this._IsSelfDefineLayoutOpen)
            {
                this.CreateSelfDesignDishButton(dishes, this._DishPageCount);
            }
            else
            {
                this.CreateDishButton(dishes, this._DishPageIndex, this._DishPageCount);
            }
        }


    }
}
