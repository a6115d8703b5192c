/*
 * Builds and drives the retail POS sales screen: the constructor lays out the controls and brands
 * them by product, then InitEventLoad wires the form and grid events and starts the download
 * timer, the data transfer thread and the code-table refresh timer. Weighing is set up in two
 * places that share the scale state. The constructor's switch opens the device for the configured
 * scale type. InitPcWeightTime decides whether weight is polled by timerIsmart or read by a
 * background thread bound to BalanceFather. For the HFTK_D20 scale, a Forms timer keeps retrying
 * the connection until both of its steps have succeeded.
 */
using System;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.Renbenor.ExControls;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.FOOD.Device.Balance;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.BLL;
using System.IO.Ports;
using System.Xml.Serialization;

namespace EVMETOR.FOOD.Client.Pos
{
    using ZKYT_ACS_S313 = EVMETOR.Hardware.Balance.ZKYT_ACS_S313;
    /// <summary>
    /// 零售POS销售主界面
    /// </summary>
    public partial class FrmMain : Form
    {
        /// <summary>
        /// 存储已销售的商品记录
        /// </summary>
        List<t_rm_saleflow> _listSaleFlow;

        /// <summary>
        /// 微达客显管理对象
        /// </summary>
        FrmDoubleDisplay frmdouble;

        /// <summary>
        /// 标记是否获获取重量
        /// </summary>
        public bool IsGetWeight = false;

        /// <summary>
        /// 会员标识是否使用
        /// </summary>
        bool _vipSaleState = false;
        /// <summary>
        /// 会员信息
        /// </summary>
        t_rm_vip_info _vipInfo;

        /// <summary>
        /// 促销员信息
        /// </summary>
        t_rm_salespe_info _custInfo;

        /// <summary>
        /// 销售POS状态
        /// </summary>
        EVMETOR.Renbenor.Model.Pos.Enums.PosOpState _posState;

        /// <summary>
        /// 销售POS主界面状态
        /// </summary>
        PosFormState _frmState;


        /// <summary>
        /// 心跳状态超时时间
        /// </summary>
        System.Windows.Forms.Timer _timerIdle;
        DateTime _dtBefore;
        DateTime _dtNow;
        /// <summary>
        /// 无操作超时秒数
        /// </summary>
        int _intIdle = 0;
        int _intTimes = 0;

        /// <summary>
        /// 广告界面
        /// </summary>
        FrmScreen _frmScreen;

        /// <summary>
        /// 取消商品记录标识
        /// </summary>
        bool _isItemCancel = false;

        /// <summary>
        /// 本地库POS机Bll
        /// </summary>
        OperBll _operBll;

        /// <summary>
        /// 禁止打印标识
        /// </summary>
        bool _isStopPrint = false;

        /// <summary>
        /// 发包线程类型变量
        /// </summary>
        Thread _sendActivePackThread;

        /// <summary>
        /// 商品PLU重读标识
        /// </summary>
        bool _isReRead = false;

        /// <summary>
        /// ABC键盘界面
        /// </summary>
        FrmAbcKeyBoard frmAbcKey = null;

        /// <summary>
        /// 线程对象
        /// </summary>
        Thread _thread;

        /// <summary>
        /// 结束线程使用标记
        /// </summary>
        bool _isExit = false;

        /// <summary>
        /// 标记是否进来过GetWeight()方法
        /// </summary>
        bool _isFinished = false;

        /// <summary>
        /// Backing field for the Father property only; it is separate from the BalanceFather
        /// auto-property that InitPcWeightTime fills.
        /// </summary>
        BalanceBase _father = null;

        /// <summary>
        /// Assigned in InitPcWeightTime from BalanceFatory.GetBll, and only on the path where a
        /// balance type is configured and the weight thread or the Aclas_PS1X reader is used.
        /// </summary>
        public BalanceBase BalanceFather { get; set; }

        /// <summary>
        /// 是否永久有效
        /// </summary>
        bool _durableFlag = true;

        /// <summary>
        /// Starts as an empty list, so wxddSheetNoList never returns null unless a caller assigns
        /// null through the setter.
        /// </summary>
        private List<string> _wxddSheetNoList = new List<string>();

        public List<string> wxddSheetNoList
        {
            get { return _wxddSheetNoList; }
            // The setter replaces the whole list reference, so any copy a caller held earlier is
            // no longer the one the form uses.
            set { _wxddSheetNoList = value; }
        }

        public bool isFirstLoad = true;

        #region ======================2015-07-23==============

        private BindingSource _bindingSaleFlow;

        /// <summary>
        /// Read-only accessor: callers can work with the binding source's contents but cannot swap
        /// the instance.
        /// </summary>
        public BindingSource BindingSaleFlow
        {
            get { return _bindingSaleFlow; }
        }

        #endregion

        #region ======================2017-01-09==============
        /// <summary>
        /// 每行显示的条码数
        /// </summary>
        private int _spaceLen;

        private bool isNotPluOrCan = true;

        /// <summary>
        /// 会员状态立即生效
        /// </summary>
        private bool _vipLessSalePrice = true;
        /// <summary>
        /// Both start true; the VipIsFirst and SaleManFirst properties expose them for reading and
        /// writing.
        /// </summary>
        private bool _vipIsFirst = true;
        private bool _saleManFirst = true;

        /// <summary>
        /// Created up front, so the read-only RetInfo and OrderInfo properties return an object
        /// even before any return or order data has been entered.
        /// </summary>
        private t_rm_ret_info _retInfo = new t_rm_ret_info();
        private t_rm_order_info _orderInfo = new t_rm_order_info();

        #region ====================2017-05-02 商品选择方式====================

        /// <summary>
        /// 商品选择方式
        /// </summary>
        private PosSaleWay _curSaleWay = PosSaleWay.None;
        #endregion
        #endregion

        /// <summary>
        /// Plain auto-properties with no checks. WddAmt defaults to 0 and the strings default to
        /// null until a caller sets them.
        /// </summary>
        public string WddCusName { get; set; }
        public string WddCusTel { get; set; }
        public string WddCusAddr { get; set; }
        public bool PaiedByWx { get; set; }
        public string WddPayWay { get; set; }
        public string WddSheetNo { get; set; }
        public decimal WddAmt { get; set; }
        public string WddMemo { get; set; }

        #region ======================微达状态展示标记==================
        /// <summary>
        /// 默认开启
        /// </summary>
        public bool IsPosDisplayNotAtPay = true;

        #endregion

        #region ======================2015-09-29 条码称重商品 重量无法修改 条码MODEL==============
        /// <summary>
        /// 促销员信息类
        /// </summary>
        public t_rm_salespe_info CustInfo
        {
            get { return _custInfo; }
        }

        /// <summary>
        /// 收银机状态
        /// </summary>
        public EVMETOR.Renbenor.Model.Pos.Enums.PosOpState PosState
        {
            get { return _posState; }
        }

        public PosSaleWay CurSaleWay
        {
            get { return _curSaleWay; }
        }

        /// <summary>
        /// POS销售主界面状态
        /// </summary>
        public PosFormState FrmState
        {
            get { return _frmState; }
        }

        /// <summary>
        /// 输入屏上显示内容 
        /// </summary>
        public string InputText
        {
            get { return _inputText; }
            // Stores into _inputText, which is declared further down and starts as an empty
            // string, not null.
            set { _inputText = value; }
        }

        /// <summary>
        /// 商品行销售记录
        /// </summary>
        public List<t_rm_saleflow> ListSaleFlow
        {
            get { return _listSaleFlow; }
        }

        /// <summary>
        /// 会员行销售优惠价生效状态
        /// </summary>
        public bool VipLessSalePrice
        {
            get { return _vipLessSalePrice; }
            set { _vipLessSalePrice = value; }
        }

        /// <summary>
        /// 会员标识使用状态
        /// </summary>
        public bool VipSaleState
        {
            get { return _vipSaleState; }
        }

        /// <summary>
        /// 会员信息
        /// </summary>
        public t_rm_vip_info VipInfo
        {
            get { return _vipInfo; }
        }

        /// <summary>
        /// 会员卡输入标识:默认顺序
        /// </summary>
        public bool VipIsFirst
        {
            get { return _vipIsFirst; }
            set { _vipIsFirst = value; }
        }

        /// <summary>
        /// 促销员输入的标识
        /// </summary>
        public bool SaleManFirst
        {
            get { return _saleManFirst; }
            set { _saleManFirst = value; }
        }

        /// <summary>
        /// 退货信息
        /// </summary>
        public t_rm_ret_info RetInfo
        {
            get { return _retInfo; }
        }

        /// <summary>
        /// 预定信息
        /// </summary>
        public t_rm_order_info OrderInfo
        {
            get { return _orderInfo; }
        }
        #endregion

        #region =============2017-01-09 记录左上角上传最后一笔单号===============
        /// <summary>
        /// 输入屏上显示内容 
        /// </summary>
        private string _inputText = "";

        /// <summary>
        /// 记录购买商品的默认数量或重量：默认1斤或1根
        /// </summary>
        private decimal _defaultItemQnty = 1.00m;

        /// <summary>
        /// 取消商品记录标识
        /// </summary>
        public bool IsItemCancel
        {
            get { return _isItemCancel; }
            set { _isItemCancel = value; }
        }

        /// <summary>
        /// 记录购买商品的默认数量或重量
        /// </summary>
        public decimal DefaultItemQnty
        {
            get { return _defaultItemQnty; }
            set { _defaultItemQnty = value; }
        }

        /// <summary>
        /// 禁止POS机连续打印标记,默认允许打印(满5个商品时打印)
        /// </summary>
        public bool IsStopPrint
        {
            get { return _isStopPrint; }
            set { _isStopPrint = value; }
        }
        #endregion

        /// <summary>
        /// 添加通过主界面处理系统信息窗口对象
        /// </summary>
        SysMsgBll Sysmsg = new SysMsgBll();

        #region 记录左上角上传最后一笔单号
        /// <summary>
        /// 记录左上角上传最后一笔单号
        /// </summary>
        private t_rm_last_sheet _lastSheetInfo = new t_rm_last_sheet();

        /// <summary>
        /// 记录左上角上传最后一笔单号
        /// </summary>
        public t_rm_last_sheet LastSheetInfo
        {
            get { return _lastSheetInfo; }
        }

        /// <summary>
        /// 是否重读标记
        /// </summary>
        public bool IsReRead
        {
            get { return _isReRead; }
            set { _isReRead = value; }
        }

        /// <summary>
        /// ABC键盘界面 
        /// </summary>
        public FrmAbcKeyBoard FrmAbcKey
        {
            get { return frmAbcKey; }
            set { frmAbcKey = value; }
        }

        public BalanceBase Father
        {
            get { return _father; }
            set { _father = value; }
        }

        /// <summary>
        /// 上传DB3包类，删除三天前数据，保留7天数据
        /// </summary>
        private Transfer.UploadBll _uploadBll = new Transfer.UploadBll(GConn.GetLocalSaleHelperStr());

        /// <summary>
        /// 下载DB3包类，下载当前商品相关文件
        /// </summary>
        private Transfer.DownloadBll _downloadBll = new Transfer.DownloadBll(GConn.GetLocalItemHelperStr());

        /// <summary>
        /// 定时下载
        /// </summary>
        private System.Windows.Forms.Timer _timerDown = new System.Windows.Forms.Timer();

        /// <summary>
        /// 传输文件对象
        /// </summary>
        private Transfer.FrmTransfer _frmTrans
            = new Transfer.FrmTransfer(GConn.GetLocalItemHelperStr(),
            GConn.GetLocalSaleHelperStr(),
            Transfer.DownloadType.ITEM,
            GSale.BranchNo, GSale.StoreNo, GSale.PosId);

        /// <summary>
        /// 定时刷新条码数据
        /// </summary>
        private System.Windows.Forms.Timer _timerRefreshdtZjm = new System.Windows.Forms.Timer();
        /// <summary>
        /// 是否第一次进条码
        /// </summary>
        private bool _isFirstZjm = true;

        /// <summary>
        /// 是否为永久有效 - 后台会清空已经下传的超过五天的未使用条码信息
        /// </summary>
        public bool DurableFlag
        {
            get { return _durableFlag; }
        }

        /// <summary>
        /// Public string fields that start at "0"; they hold text, not numbers, so a reader must
        /// parse them before doing any arithmetic.
        /// </summary>
        public string _WD = "0";
        public string _LW = "0";
        public string _PZ = "0";

        /// <summary>
        /// Tare and net start as three-decimal strings ("0.000"), so any text shown from them has
        /// this format before a first reading arrives.
        /// </summary>
        string tare = "0.000", net = "0.000";

        /// <summary>
        /// 标记是否刷新数据
        /// </summary>
        public static bool ThisOpened = false;


        private bool NotStopBackTransferThread = true;
        #endregion
        /// <summary>
        /// One SoundPlayer instance is created with the form and kept for its whole lifetime.
        /// </summary>
        private System.Media.SoundPlayer wddNumSoundPlayer = new System.Media.SoundPlayer();

        private int wddNumPre;

        #region 传输线程对象
        public bool IsToT
        {
            // Read-only view of _isToT; only code inside the form can change the flag.
            get { return this._isToT; }
        }
        /// <summary>
        /// 传输线程对象
        /// </summary>
        private Thread _transferThread;
        #endregion
        #region 记录时间60秒,每执行一次登录方法记录时间
        /// <summary>
        /// 记录时间60秒,每执行一次登录方法记录时间
        /// </summary>
        private bool _isToT = false;
        /// <summary>
        /// Null until a time is recorded, so readers must check HasValue before using it.
        /// </summary>
        private Nullable<DateTime> _Time = null;
        #endregion

        #region =========2016-03-23===========
        /// <summary>
        /// 标识模式切换
        /// </summary>
        bool _isVisableBefore;
        #endregion

        /// <summary>
        /// 打开称设备定时器
        /// </summary>
        private System.Windows.Forms.Timer _timerOpenDevices;
        /// <summary>
        /// Both flags start false, and _timerOpenDevices_Tick sets each one once its step succeeds.
        /// The flags persist across ticks, so a step that has already succeeded is not repeated.
        /// </summary>
        private bool isRunScale;
        private bool isOpenDevices;

        #region 新增条码键盘设置(经典p3)

        /// <summary>
        /// 头部背景色 
        /// </summary>
        private Color _frmBackColor = Color.FromArgb(245, 140, 20);
        /// <summary>
        /// 表格背景颜色 
        /// </summary>
        private Color _gridBackColor = Color.FromArgb(255, 255, 220);

        /// <summary>
        /// 首行背景色 
        /// </summary>
        private Color _gridHeadColor = Color.FromArgb(255, 236, 139);

        /// <summary>
        /// 首行字体 
        /// </summary>
        private Font _gridHeadFont = new Font("黑体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));

        /// <summary>
        /// 选中行背景色 
        /// </summary>
        private Color _gridSelectRowColor = Color.FromArgb(255, 236, 139);

        /// <summary>
        /// 网格线颜色 
        /// </summary>
        private Color _gridLineColor = Color.FromArgb(245, 140, 20);

        /// <summary>
        /// 字体-货号,条码,数量,金额 
        /// </summary>
        private Font _gridFont = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));

        /// <summary>
        /// 名称字体
        /// </summary>
        private Font _gridNameFont = new Font("宋体", 13F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));

        /// <summary>
        /// 购物车线条分割色 
        /// </summary>
        private Color _lineColor = Color.Silver;

        /// <summary>
        /// 前面是,可输入多少字符
        /// </summary>
        private int _inputDisplayMax = 13;

        /// <summary>
        /// 销售显示行数
        /// </summary>
        private int _rowCount = 10;

        /// <summary>
        /// 销售单行大小
        /// </summary>
        private Size _rowSize = new Size(50, 50);

        /// <summary>
        /// 数据类
        /// </summary>
        private TouchScreenBll _touchScreenBll = new TouchScreenBll();

        /// <summary>
        /// 查询条码销售模式
        /// </summary>
        private ItemKeyBll _itemKeyBll = new ItemKeyBll();

        /// <summary>
        /// 按钮字体
        /// </summary>
        private Font _myButtonFont = new Font("宋体", 15f, FontStyle.Bold);
        /// <summary>
        /// 功能键大小
        /// </summary>
        private Size _myButtonSize = new Size(80, 80);
        /// <summary>
        /// 预测键大小
        /// </summary>
        private Size _myPredictButtonSize = new Size(80, 76);
        /// <summary>
        /// 大课大小
        /// </summary>
        private Size _myClsButtonSize = new Size(70, 70);
        /// <summary>
        /// 小课大小
        /// </summary>
        private Size _mySmallClsButtonSize = new Size(80, 80);
        /// <summary>
        /// 按钮渐进起始色
        /// </summary>
        private Color _itemBeginColor = Color.FromArgb(255, 255, 255);
        /// <summary>
        /// 按钮渐进结束色
        /// </summary>
        private Color _itemEndColor = Color.FromArgb(255, 236, 139);
        /// <summary>
        /// 按钮字体颜色
        /// </summary>
        private Color _itemFontColor = Color.FromArgb(80, 80, 80);
        /// <summary>
        /// 课颜色
        /// </summary>
        private Color _clsColor = Color.FromArgb(255, 236, 139);
        /// <summary>
        /// 每列之间距离
        /// </summary>
        private int _spaceItemLen = 5;

        private int _spacePredictItemLen = 4;

        /// <summary>
        /// Created empty, so code that reads the prediction table before it is filled sees zero
        /// rows instead of null.
        /// </summary>
        DataTable _dtItemPredict = new DataTable();
        #endregion

        #region 新增 2015-02-11 标签显示位置设置

        /// <summary>
        /// 键盘高
        /// </summary>
        private float _keyBoardWidth = 365f;

        /// <summary>
        /// 常用功能键
        /// </summary>
        private float _comFuncWidth = 80;

        /// <summary>
        /// 其它功能键字体
        /// </summary>
        private Font _otherFuncFont = new Font("宋体", 12F, FontStyle.Bold);
        #endregion

        #region 新增 主收银界面条找码功能相关代码 2016-10-07
        /// <summary>
        /// 条码查找相关返回值
        /// </summary>
        private string _txtZjmIput = string.Empty;
        /// <summary>
        /// Starts at 1, while the size fields on the next line start at 0.
        /// </summary>
        private int _dtFlag = 1;
        private int _wZjm, _hZjm;

        /// <summary>
        /// 条码数据表
        /// </summary>
        private DataTable dtZjm;
        #endregion

        /// <summary>
        /// Width value in pixels, kept as a float like the keyboard and function-key widths above.
        /// </summary>
        private float _itemSaleWidth = 400f;

        /// <summary>
        /// 功能键/条码键盘标志
        /// </summary>
        private bool _itemOrKeyFlag = !GParam.IsSelectKeyboard;

        #region 商品键盘分页
        /// <summary>
        /// Paging counters and page indexes for the class, item and prediction keyboards. All of
        /// them start at 0 and _showPredict starts false.
        /// </summary>
        private Size _sizeInputText;
        private int _xItemNum;
        private int _yItemNum;
        private int _smallClsNum;
        private int _bigClsNum;
        private int _curBigClsPageIndex;
        private int _curClsPageIndex;
        private int _curItemPageIndex;
        private int _bigClsCount;
        private int _clsCount;
        private int _itemCount;
        private int _xItemPredictNum;
        private int _yItemPredictNum;
        private int _curItemPredictPageIndex;
        private int _itemPredictCount;
        private int _predictCount;
        private bool _showPredict;
        #endregion

        #region 界面控件
        /// <summary>
        /// Designer-owned container for components such as the timers declared in this region.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TableLayoutPanelEx tblMain;
        private PanelEx plTop;
        private PictureBoxEx picLogo;
        private PictureBoxEx picProductName;
        private PanelEx plMiddleLeft;
        private Label lbMTime;
        private Label lbVipName;
        private Label lbVipNameTips;
        private Label lbPosTip;
        private Label lbPosId;
        private Label lbCashier;
        private Label lbCashierTips;
        private Label lbSaleManTips;
        private Label lbSaleMan;
        private TableLayoutPanelEx tblMiddleRight;
        private PanelEx plAmtLeft;
        private PanelEx plAmtCenter;
        private Label lbTotalAmt;
        private Label lbAmtTip;
        private TableLayoutPanelEx tblSale;
        private PanelEx plSaleTitle;
        /// <summary>
        /// Public so that other code can reach the sales grid; the constructor hooks its DataError
        /// event and InitEventLoad hooks its paint, click and row events.
        /// </summary>
        public DataGridView GvSaleFlow;
        private Label lbMessage;
        private PanelEx plSaleDown;
        private TableLayoutPanelEx tblBottom;
        private PanelEx plBottom;
        private PanelEx plButton;
        private TableLayoutPanelEx tblClsAndItem;
        private PanelEx plClsSmall;
        private PanelEx plItem;
        private PanelEx plClsBig;
        private Label lbInput;
        private ButtonForPos btnSaleForNum;
        private ButtonForPos btnSaleForDct;
        private ButtonForPos btnSaleForPrc;
        private ButtonForPos btnSaleForCan;
        private ButtonForPos btnSaleForRet;
        private ButtonForPos btnSaleForGdj;
        private ButtonForPos btnSaleForGiv;
        private ButtonForPos btnSaleForVip;
        private ButtonForPos btnSaleForDou;
        private ButtonForPos btnSaleForTot;
        private ButtonForPos btnSaleForOther;
        private ButtonForPos btnSaleForExit;
        private ButtonForPos btnSaleForLeft;
        private ButtonForPos btnSaleForRight;
        private ButtonForPos btnSaleForUp;
        private ButtonForPos btnSaleForDown;
        private Label lbCursor;
        private PanelEx plItemPredict;
        private LabelEx lblMsg;
        private PanelEx plNotice;
        private ButtonForPos btnSaleDown;
        private ButtonForPos btnSaleUp;
        private PanelEx panelEx2;
        private Label lbLastSheet;
        private Label lbLastSheetText;
        private Label lbLastChgText;
        private Label lbLastPreText;
        private Label lbLastQtyText;
        private Label lbLastAmtText;
        private Label lbLastChg;
        private Label lbLastQty;
        private Label lbLastPre;
        private Label lbLastAmt;
        private PanelEx plLastCenter;
        private PanelEx plLastLeft;
        private PanelEx plLastRight;
        private Label lbBranchNo;
        private PanelEx panelEx1;
        public Label lbBalQnty;
        private ButtonForPos btnFuncItemPredict;
        private PanelEx plOtherFuncEx;
        private PanelEx plSalePosNum;
        private TableLayoutPanelEx tblNum;
        private PanelEx panelEx3;
        private Label lbSaleTotalAmt;
        private Label lbSaleTotalQty;
        private PanelEx plSalePosNum2;
        private TableLayoutPanelEx tlCenter;
        private ButtonForPos btnNum7;
        private ButtonForPos btnNumDot;
        private ButtonForPos btnNum00;
        private ButtonForPos btnNum0;
        private ButtonForPos btnNumEnter;
        private ButtonForPos btnNum3;
        private ButtonForPos btnNum2;
        private ButtonForPos btnNum1;
        private ButtonForPos btnNumReset;
        private ButtonForPos btnNum6;
        private ButtonForPos btnNum5;
        private ButtonForPos btnNum4;
        private ButtonForPos btnNumBack;
        private ButtonForPos btnNum9;
        private ButtonForPos btnNum8;
        private TableLayoutPanelEx tableLayoutPanelEx1;
        private LabelEx lbLockNo;
        private LabelEx lbSpecTitle;
        private PictureBoxEx picProduct;
        private TableLayoutPanelEx tblSaleRowWeight;
        private ButtonForPos btnAqp;
        private ButtonForPos btnQp;
        private ButtonForPos btnQL;
        private PanelEx plComFunc;
        private TableLayoutPanelEx tblComFunc;
        private ButtonForPos btnForDZ;
        private ButtonForPos btnForWeight;
        private ButtonForPos btnForItem;
        private ButtonForPos btnSaleForJy;
        private ButtonForPos btnForZjm;
        private ButtonForPos btnForHelp;
        /// <summary>
        /// Public polling timer; InitPcWeightTime sets its Interval from GParam.FreshTime and turns
        /// it on whenever weight is polled rather than read by a thread.
        /// </summary>
        public System.Windows.Forms.Timer timerIsmart;
        private Label lbType;
        private ButtonForPos btnSaleForWdd;
        private ButtonForPos btnWddNum;
        private LabelEx lblDown;
        public Label lbTare;
        private Label label2;
        private Label label3;
        public Label lbNet;
        private Panel plWd;
        private Label label5;
        private Label label6;
        private Panel plLw;
        private Label label7;
        private Panel plPz;
        private Panel panel2;
        private Panel panel1;
        private Label lbOdd;
        private Label label1Odd;
        private Label lbAmt;
        private Label labelAmt;
        private Label label4;
        public Label lbSaleAmt;
        /// <summary>
        /// Unlike the Windows Forms timers in this class, a System.Timers.Timer raises Elapsed on a
        /// thread-pool thread unless SynchronizingObject is set.
        /// </summary>
        private System.Timers.Timer wddNumRefreshTimer;
        #endregion

        /// <summary>
        /// 收银界面构造函数
        /// </summary>
        public FrmMain()
        {
            // Must run first, because every later step reads or changes designer-created controls
            // such as plTop, GvSaleFlow and tblSale.
            InitializeComponent();
            //新增双屏显示
            InitDouble();
            // With a DataError handler attached, grid formatting or parsing errors go to
            // GvSaleFlow_DataError instead of the DataGridView's default error dialog.
            this.GvSaleFlow.DataError += new DataGridViewDataErrorEventHandler(GvSaleFlow_DataError);
            // This is a static, process-wide switch: it stops Windows Forms from throwing
            // InvalidOperationException when the weight and transfer threads touch controls
            // directly.
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;//跨线程调用

            // XYT and XMB each get their own title image and a different X position for lbLockNo.
            // Only XYT also replaces the logo, and any other product keeps the designer images.
            if (AppInfo.ProductFlag == ProductType.XYT)
            {
                this.plTop.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources.sale_top_title_xyt;
                this.picLogo.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources.xyt;
                lbLockNo.Location = new Point(370, 18);
            }
            else if (AppInfo.ProductFlag == ProductType.XMB)
            {
                this.plTop.BackgroundImage = global::EVMETOR.FOOD.Client.Properties.Resources.sale_top_title_xmb;
                lbLockNo.Location = new Point(400, 18);
            }
            lbType.Text = AppInfo.LastName;
            InitBottomBtn();
            // The static flag is raised before the event wiring and data loading below, so it
            // already reads true while they run.
            ThisOpened = true;
            // InitEventLoad runs before the scale setup, so the transfer thread and timers are
            // already running by the time any scale device is opened.
            InitEventLoad();
            InitScreen();
            InitData();
            InitPcWeightTime();
            // Both the Tag and the visible text of the help button are switched to the
            // weigh-rounding label, so the button's identity and its caption stay in step.
            if (GParam.IsWeighRounding)
            {
                btnForHelp.Tag = "称重凑整";
                btnForHelp.MyText = "称重凑整";
            }

            // Opens the scale hardware according to the configured type; any type not listed here
            // opens nothing in the constructor. COM-based types take the port number from
            // BalanceFatory.PrinterPort.
            switch (GParam.DefaultScalesType)
            {
                case PCScalesTypeEnum.HFTK_D20:
                    // A new Forms timer has the default Interval of 100 ms, so the first
                    // connection attempt comes about 0.1 s after the form starts pumping messages;
                    // the tick handler then lengthens the interval.
                    this._timerOpenDevices = new System.Windows.Forms.Timer();
                    this._timerOpenDevices.Tick += new EventHandler(_timerOpenDevices_Tick);
                    this._timerOpenDevices.Enabled = true;
                    break;
                case PCScalesTypeEnum.ADCOM:
                    ZKYT_ACS_S313.OpenADCom(2, 9600);
                    break;
                case PCScalesTypeEnum.UWP_Com:
                    // Example: a PrinterPort of "com3" becomes "COM3", then "3", then 3, and minus
                    // 1 gives the zero-based index 2. The first argument is 2 here and 1 in the
                    // USB case.
                    MsScale.OpenDeviceEx(2, BalanceFatory.PrinterPort.ToUpper().Replace("COM", "").TryInt() - 1, BalanceFatory.BaudRate);
                    break;
                case PCScalesTypeEnum.UWP_USB:
                    MsScale.OpenDeviceEx(1, BalanceFatory.PrinterPort.ToUpper().Replace("COM", "").TryInt() - 1, BalanceFatory.BaudRate);
                    break;
            }
        }

        /// <summary>
        /// Runs on the UI thread and retries the HFTK_D20 scale connection in two steps, starting
        /// the connector and then opening the devices, until both have succeeded.
        /// </summary>
        protected void _timerOpenDevices_Tick(object sender, EventArgs e)
        {
            try
            {
                // Set on every tick, so only the first attempt uses the 100 ms default and every
                // later retry comes 10 seconds after the previous one.
                this._timerOpenDevices.Interval = 10 * 1000;
                string str = string.Empty;
                if (!this.isRunScale)
                {
                    // RunScaleConnector reports success through its bool result; the out string it
                    // fills is not used further here.
                    if (DIBALCS1100N.RunScaleConnector(out str)) this.isRunScale = true;
                }
                if (!this.isOpenDevices)
                {
                    // Only a return value of exactly 240 counts as success; any other value leaves
                    // the flag false, so the step is tried again on the next tick.
                    if (DIBALCS1100N.SendMessage(DIBALCS1100N.OpenDevices, ref str) == 240) this.isOpenDevices = true;
                }
                // Once both steps have succeeded, the timer is disabled and disposed, so no
                // further ticks fire and _timerOpenDevices must not be reused.
                if (this.isRunScale && this.isOpenDevices)
                {
                    ShowMessage("开始称重！");
                    _timerOpenDevices.Enabled = false;
                    _timerOpenDevices.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged. If the exception came before the timer was disabled,
                // the timer keeps running and the next tick retries.
                GLog.WriteErrorLog(ex.Message);
            }
        }

        #region InitPcWeightTime 初始化独立称的读取重量方式和显示区域

        /// <summary>
        /// 初始化收银机独立秤的读取重量方式和显示区域
        /// </summary>
        private void InitPcWeightTime()
        {
            // Row index of the weight strip inside tblSale; every branch below sets that row's
            // height through this index.
            int posCol__tblSaleRowWeight = tblSale.GetRow(tblSaleRowWeight);
            // With the scale API in use, weight is read by polling timerIsmart every
            // GParam.FreshTime ms, and the early return means no weight thread is created.
            if (GParam.IsUseScaleAPI == true)
            {
                if (this.tblSale.RowStyles[posCol__tblSaleRowWeight].Height == 0 && GParam.DefaultScalesType != PCScalesTypeEnum.None)//隐藏
                {
                    this.tblSale.RowStyles[posCol__tblSaleRowWeight].Height = 112;
                }
                this.tblSale.RowStyles[posCol__tblSaleRowWeight].Height = 0;
                this.timerIsmart.Interval = GParam.FreshTime;
                this.timerIsmart.Enabled = true;
                return;
            }

            //微拓商超秤 也需要显示重量
            if (BalanceFatory.IsOpen == false || GParam.DefaultScalesType == PCScalesTypeEnum.None || GParam.DefaultScalesType == PCScalesTypeEnum.Toledo || GParam.DefaultScalesType == PCScalesTypeEnum.MsWeitai)
            {
                // This path runs when the factory scale is not open or the scale type is None,
                // Toledo or MsWeitai; a configured balance type then gets its own reader.
                if (BalanceFatory.Balance != BalanceType.None)
                {
                    this.tblSale.RowStyles[posCol__tblSaleRowWeight].Height = 0;
                    // Collapses row 1 inside the weight strip as well as the strip's own row in
                    // tblSale.
                    this.tblSaleRowWeight.RowStyles[1].Height = 0;
                    // When weighing is done with the PC scale, the net caption and value are drawn
                    // in red.
                    if (GParam.IsPCSacleWeighing)
                    {
                        label3.ForeColor = Color.Red;
                        lbNet.ForeColor = Color.Red;
                    }
                    BalanceFather = BalanceFatory.GetBll(BalanceFatory.Balance);
                    //线程跑批作业启动
                    if (BalanceFatory.Balance != BalanceType.CAS_Bownu &&
                        BalanceFatory.Balance != BalanceType.Ts_Jyyjscales
                        && BalanceFatory.Balance != BalanceType.Rls_Mettler
                        && BalanceFatory.Balance != BalanceType.IDEWEI_Tcp
                        && BalanceFatory.Balance != BalanceType.Generic_DibalCs_V50)//CAS_Bownu 小车的就这个 用stabiliised里面分不清另外两个重量
                    {
                        // CAS_Bownu, Ts_Jyyjscales, Rls_Mettler, IDEWEI_Tcp and
                        // Generic_DibalCs_V50 read through GetVIVA. All other balance types read
                        // through GetDefaultNONE.
                        _thread = new Thread(new ThreadStart(this.GetDefaultNONE));
                    }
                    else
                    {
                        _thread = new Thread(new ThreadStart(this.GetVIVA));
                    }
                    //计重贴标秤，由于是事件原因无法监控重量变动，启用定时读取重量
                    if (BalanceFatory.Balance == BalanceType.Aclas_PS1X)
                    {
                        // For Aclas_PS1X the thread object built above is left unstarted, and
                        // Aclas_PS1X() does the reading instead.
                        Aclas_PS1X();
                    }
                    else
                    {
                        // As a background thread, the weight reader does not keep the process
                        // alive once the form's foreground threads end.
                        _thread.IsBackground = true;
                        _thread.Start();
                    }
                }
                else
                {
                    // With no balance type at all, the weight row and the three weight panels
                    // together with their captions are hidden.
                    this.tblSale.RowStyles[posCol__tblSaleRowWeight].Height = 0;
                    this.plWd.Visible = false;
                    this.label5.Visible = false;
                    this.plLw.Visible = false;
                    this.label7.Visible = false;
                    this.plPz.Visible = false;
                    this.label6.Visible = false;
                }
            }
            else
            {
                // Scale open and of a type not excluded above: the row ends at height 0 and weight
                // is polled through timerIsmart.
                if (this.tblSale.RowStyles[posCol__tblSaleRowWeight].Height == 0 && GParam.DefaultScalesType != PCScalesTypeEnum.None)//隐藏
                {
                    this.tblSale.RowStyles[posCol__tblSaleRowWeight].Height = 112;
                }
                this.tblSale.RowStyles[posCol__tblSaleRowWeight].Height = 0;
                this.timerIsmart.Interval = GParam.FreshTime;
                this.timerIsmart.Enabled = true;
                // A VIVA balance whose BizerXC100Scale is not yet initialised has the timer
                // switched straight back off, so no polling happens until something re-enables it.
                if (BalanceFatory.Balance == BalanceType.VIVA && !BizerXC100Scale.IsInit)
                {
                    this.timerIsmart.Enabled = false;
                }

            }

        }

        #endregion

        #region 初始化默认加载方法

        /// <summary>
        /// 初始化默认加载方法
        /// </summary>
        /// <returns></returns>
        public bool InitEventLoad()
        {
            // Each call adds another subscription to every event below, so a second call would
            // make each handler run twice. The constructor calls this method once, before the form
            // is shown.
            Load += new EventHandler(FrmMain_Load);
            Activated += new EventHandler(FrmMain_Activated);
            Deactivate += new EventHandler(FrmMain_Deactivate);
            FormClosing += new FormClosingEventHandler(FrmMain_FormClosing);
            KeyDown += new KeyEventHandler(FrmMain_KeyDown);
            KeyUp += new KeyEventHandler(FrmMain_KeyUp);

            GvSaleFlow.RowsAdded += new DataGridViewRowsAddedEventHandler(GvSaleFlow_RowsAdded);
            GvSaleFlow.RowPostPaint += new DataGridViewRowPostPaintEventHandler(GvSaleFlow_RowPostPaint);
            GvSaleFlow.Paint += new PaintEventHandler(GvSaleFlow_Paint);
            GvSaleFlow.CellClick += new DataGridViewCellEventHandler(GvSaleFlow_CellClick);
            // CurrentCellChanged is hooked only for the WEIGHE balance; other balance types get no
            // handler for it.
            if (BalanceFatory.Balance == BalanceType.WEIGHE)//2015-11-17因为WEIGHE不分发domodel方法,但为了选中行,加下面的代码行,当前选中行才能对单显示
            {
                GvSaleFlow.CurrentCellChanged += new EventHandler(GvSaleFlow_CurrentCellChanged);
            }

            // The Tick handler is always attached, but the timer runs only when auto-download is
            // on and WCF is off. Otherwise it stays at its default disabled state.
            _timerDown.Tick += new EventHandler(_timerDown_Tick);//加载自动下载
            if (GParam.IsAutoDown && AppInfo.EnableWCF == false)
            {
                _timerDown.Enabled = true;
                // The setting is in minutes. For example, an AutoDownTime of 30 gives 30 × 60 ×
                // 1000 = 1,800,000 ms between downloads.
                _timerDown.Interval = (GParam.AutoDownTime * 60 * 1000).TryInt();//按分钟
            }
            // The transfer thread starts inside the constructor, before the form's Load event, and
            // as a background thread it does not block process exit.
            _transferThread = new Thread(new ThreadStart(this.TransferData));
            _transferThread.IsBackground = true;
            _transferThread.Start();
            _timerRefreshdtZjm.Tick += new EventHandler(this._timerRefreshdtZjm_Tick);//加载条码数据
            // The refresh timer is enabled here and its interval is chosen just below; no tick can
            // fire in between, because this code holds the UI thread.
            _timerRefreshdtZjm.Enabled = true;
            if (GConn.IsConnectServer)
            {
                // Reads the server parameter "auto_refresh_zjmData_time" in minutes; for example,
                // a value of 15 gives 15 × 60 × 1000 = 900,000 ms. A value that converts to zero
                // or less falls back to one hour.
                if (GCommonBll.GetSysParm("000", "auto_refresh_zjmData_time", "0").TryInt() > 0)
                {
                    _timerRefreshdtZjm.Interval = (GCommonBll.GetSysParm("000", "auto_refresh_zjmData_time", "0").TryInt()) * 60 * 1000;
                }
                else
                {
                    _timerRefreshdtZjm.Interval = 3600 * 1000;//一小时刷新一次 降低对性能的影响
                }
            }
            else
            {
                // With no server connection, the refresh interval is fixed at 3,600,000 ms, which
                // is one hour.
                _timerRefreshdtZjm.Interval = 3600 * 1000;
            }
            SetControl(this);
            // The result is always true; no step in this method reports failure through the return
            // value.
            return true;
        }
        #endregion 初始化默认加载方法
    }
}
