/*
 * Code-behind for the main POS sales form, with four parts: the form's public state, its
 * construction, its keyboard and mouse input, and its lifecycle from load to close. The
 * constructor sets the product-specific header images and then runs the init steps in a fixed
 * order; InitEventLoad wires the form events so that Load, KeyDown and FormClosing drive the rest.
 * Keystrokes either build up the shared _inputText buffer or are mapped through GParam.FunKeys to
 * a function record passed to CallKeyFunc, and most business actions go to _operBll. Background
 * work (a keep-alive thread, the scale worker and a message-check timer) starts in Load and is
 * stopped in FormClosing. The idle timer uses GSale.IsMailMsg, which the message-check timer sets,
 * to flash a notice and to open the screen-lock form after inactivity.
 */
using SISKeyCode = EVMETOR.UnionPay.VELTEVIKString;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Device.Balance;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Client.POS.Bll.Promote;
using System.IO;
using EVMETOR.Renbenor.Client.Properties;
using EVMETOR.Renbenor.Util;
using System.Threading;
using System.Diagnostics;

namespace EVMETOR.Renbenor.Client.POS
{
    public partial class FrmMain : Form
    {
        #region Property

        /// <summary>
        /// Get-only, so callers can read and change the bound sale rows but cannot replace the
        /// binding source itself.
        /// </summary>
        public BindingSource BindingSaleFlow
        {
            get { return _bindingSaleFlow; }
        }

        public List<t_rm_saleflow> ListSaleFlow
        {
            get { return _listSaleFlow; }
        }

        public bool VipSaleState
        {
            get { return _vipSaleState; }
        }

        public t_rm_vip_info VipInfo
        {
            get { return _vipInfo; }
        }
        
        /// <summary>
        /// Stays true until FrmMain_Load has finished its setup; it is cleared just before the
        /// transfer process is started.
        /// </summary>
        public bool isFirstLoad = true;
        /// <summary>
        /// Both first-time flags start true and have public setters, so outside code can reset
        /// them.
        /// </summary>
        private bool _vipIsFirst = true;
        public bool VipIsFirst
        {
            get { return _vipIsFirst; }
            set { _vipIsFirst = value; }
        }

        private bool _saleManFirst = true;
        public bool SaleManFirst
        {
            get { return _saleManFirst; }
            set { _saleManFirst = value; }
        }

        /// <summary>
        /// Created empty at construction, so RetInfo does not return null before any return data is
        /// loaded.
        /// </summary>
        private t_rm_ret_info _retInfo = new t_rm_ret_info();
        public t_rm_ret_info RetInfo
        {
            get { return _retInfo; }
        }

        public decimal SacAmt
        {
            get { return _sacAmt; }
            set { _sacAmt = value; }
        }

        /// <summary>
        /// Also created eagerly, so OrderInfo starts as an empty order record rather than null.
        /// </summary>
        private t_rm_order_info _orderInfo = new t_rm_order_info();
        public t_rm_order_info OrderInfo
        {
            get { return _orderInfo; }
        }

        /// <summary>
        /// Plain auto-properties with no validation; they start null until assigned.
        /// </summary>
        public string PadOrderFlowNo
        {
            get;
            set;
        }

        /// <summary>
        /// 客户姓名
        /// </summary>
        public string WddCusName
        {
            get;
            set;
        }

        /// <summary>
        /// 客户电话
        /// </summary>
        public string WddCusTel
        {
            get;
            set;
        }

        /// <summary>
        /// 客户地址
        /// </summary>
        public string WddCusAddr
        {
            get;
            set;
        }

        /// <summary>
        /// 客户微信支付(微信公众号支付和线下扫码支付)
        /// true为客户微信支付，false为存兑微信支付
        /// </summary>
        public bool PaiedByWx
        {
            get;
            set;
        }

        public t_rm_salespe_info CustInfo
        {
            get { return _custInfo; }
        }

        public PosOpState PosState
        {
            get { return _posState; }
        }

        /// <summary>
        /// The sale way starts as PosSaleWay.auto and has no public setter here.
        /// </summary>
        private PosSaleWay _curSaleWay = PosSaleWay.auto;
        public PosSaleWay CurSaleWay
        {
            get { return _curSaleWay; }
        }

        public List<string> ListUpdateRetQty
        {
            get;
            set;
        }
        public PosFormState FrmState
        {
            get { return _frmState; }
        }

        /// <summary>
        /// Shared input buffer: the key handler appends typed characters and Backspace removes the
        /// last one, F2 overwrites it with the last sold item number, and the idle timer pauses
        /// while it holds non-blank text.
        /// </summary>
        private string _inputText = "";
        public string InputText
        {
            get { return _inputText; }
            set { _inputText = value; }
        }

        public decimal Weight
        {
            get { return _weight; }
        }

        public bool IsItemCancel
        {
            get { return _isItemCancel; }
            set { _isItemCancel = value; }
        }
        /// <summary>
        /// Quantity used when an item is entered without an explicit count; starts at one.
        /// </summary>
        private decimal _defaultItemQnty = 1.00m;
        public decimal DefaultItemQnty
        {
            get { return _defaultItemQnty; }
            set { _defaultItemQnty = value; }
        }
        public bool IsStopPrint
        {
            get { return _isStopPrint; }
            set { _isStopPrint = value; }
        }

        private SystemParmBll _sysbll = new SystemParmBll();
        private t_rm_last_sheet _lastSheetInfo = new t_rm_last_sheet();
        public t_rm_last_sheet LastSheetInfo
        {
            get { return _lastSheetInfo; }
        }
        /// <summary>
        /// Starts as an empty string rather than null, and only a getter is exposed.
        /// </summary>
        private string _totalAmt = "";
        public string TotalAmt
        {
            get { return _totalAmt; }
        }

        /// <summary>
        /// Starts as string.Empty, so PreMsgType can be compared without a null check.
        /// </summary>
        private string _preMsgType = string.Empty;
        public string PreMsgType
        {
            get { return _preMsgType; }
        }

        #endregion
        /// <summary>
        /// Public list that starts empty; lstOrderInfo below is private to the form.
        /// </summary>
        public List<string> lstPRTDescription = new List<string>();
        List<string> lstOrderInfo = new List<string>();
        #region 原有构造方法

        #region 系统颜色

        //框架颜色
        private Color _frmBackColor = Color.FromArgb(105, 55, 10);

        //表格显示
        private Color _gridBackColor = Color.White;
        private Color _gridHeadColor = Color.FromArgb(255, 238, 195);
        private Font _gridHeadFont = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
        private Color _gridSelectRowColor = Color.FromArgb(255, 238, 195);
        private Color _gridLineColor = Color.FromArgb(105, 55, 10);
        private Font _gridFont = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
        private Font _gridNameFont = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));

        //文本框显示
        private Color _lineColor = Color.Silver;
        private int _inputDisplayMax = 13;

        #region 表格行的数量和大小

        private int _rowCount = 10;

        private Size _rowSize = new Size(50, 55);

        #endregion

        #endregion

        /// <summary>
        /// Builds the designer controls first, then picks the header and logo artwork and the
        /// lock-number label position from AppInfo.ProductFlag before any data is set up.
        /// </summary>
        public FrmMain()
        {
            InitializeComponent();

            // Two flag values get their own title image and label position; every other value uses
            // the default title image and keeps the designer layout.
            if (AppInfo.ProductFlag == ProductType.XYT)
            {
                plTop.BackgroundImage = Resources.sale_top_title_xyt;
                picLogo.BackgroundImage = Resources.xyt;
                lbLockNo.Location = new Point(370, 18);
            }
            else if (AppInfo.ProductFlag == ProductType.XMB)
            {
                plTop.BackgroundImage = Resources.sale_top_title_xmb;
                lbLockNo.Location = new Point(400, 18);
            }
            else
            {
                plTop.BackgroundImage = Resources.sale_top_title;
            }
            // ThisOpened is set before the init steps run, and FormClosing sets it back to false.
            ThisOpened = true;
            // Event wiring comes first, so the handlers are attached before the screen, touch
            // panel, grid rows and data are built and before the double-screen form is set up.
            InitEventLoad();
            InitScreen();
            InitTouchScreen();
            ResetRowSize();
            InitData();

            InitDouble();
        }

        #region 商品导航

        /// <summary>
        /// 触屏程序
        /// </summary>
        internal TouchScreenBll _touchScreenBll = new TouchScreenBll();

        private ItemKeyBll _itemKeyBll = new ItemKeyBll();

        private Font _myButtonFont = new Font("微软雅黑", 15f, FontStyle.Regular);
        private Size _myButtonSize = new Size(80, 80);
        private Size _myPredictButtonSize = new Size(85, 79);
        private Size _myClsButtonSize = new Size(70, 70);
        private Size _mySmallClsButtonSize = new Size(80, 80);
        private Color _itemBeginColor = Color.FromArgb(255, 238, 195);
        private Color _itemEndColor = Color.FromArgb(255, 238, 195);
        private Color _itemFontColor = Color.FromArgb(105, 55, 10);
        private Color _clsColor = Color.FromArgb(255, 217, 90);
        private int _spaceItemLen = 5;
        private int _spacePredictItemLen = 4;
        private float _itemSaleWidth = 400;
        private float _keyBoardWidth = 365;
        private float _comFuncWidth = 78;
        private Font _otherFuncFont = new Font("微软雅黑", 12f, FontStyle.Bold);

        #endregion
        public int tHeight = 55;




        #endregion

        #region 事件原代码

        #region 窗体事件

        /// <summary>
        /// Attaches the form-level and grid event handlers, then hooks mouse clicks on the whole
        /// control tree; it always returns true.
        /// </summary>
        public bool InitEventLoad()
        {
            Load += FrmMain_Load;
            Activated += FrmMain_Activated;
            Deactivate += FrmMain_Deactivate;
            FormClosing += FrmMain_FormClosing;
            KeyDown += FrmMain_KeyDown;
            Shown += FrmMain_Shown;
            GvSaleFlow.RowsAdded += GvSaleFlow_RowsAdded;
            GvSaleFlow.RowPostPaint += GvSaleFlow_RowPostPaint;
            GvSaleFlow.Paint += GvSaleFlow_Paint;

            // Starting from the form itself puts the click handler on the form and, recursively,
            // on its child controls.
            SetControl(this);
            return true;
        }

        /// <summary>
        /// TopMost is cleared once the form is first shown, so other windows and dialogs can appear
        /// above it afterwards.
        /// </summary>
        private void FrmMain_Shown(object sender, EventArgs e)
        {
            TopMost = false;
        }

        /// <summary>
        /// Recursive walk that attaches c_MouseClick to the given control and its descendants. A
        /// ButtonForPos child is not hooked, and neither are its children, so clicks on POS buttons
        /// do not reach this handler.
        /// </summary>
        private void SetControl(Control father)
        {
            father.MouseClick += c_MouseClick;
            if (father.Controls.Count > 0)
            {
                foreach (Control c in father.Controls)
                {
                    if (!(c is ButtonForPos))
                    {
                        SetControl(c);
                    }
                }
            }
        }

        /// <summary>
        /// 鼠标点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void c_MouseClick(object sender, MouseEventArgs e)
        {
            // Any click on a hooked control resets the transient input state through ResetData.
            ResetData();
        }


        /// <summary>
        /// 按键按下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void FrmMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Any exception thrown by a key action is caught at the bottom and passed to GError as
            // a client exception.
            try
            {
                //集成键盘时，按键不屏蔽，其他时 abc键盘打开时，键盘输入事件 不触发
                if (PanelAbcKey != null)
                {
                    // When the on-screen ABC keyboard panel is visible and has focus, keystrokes
                    // go to that control and are ignored here. The null check keeps this working
                    // when the panel was never created.
                    if (PanelAbcKey.Visible && this.ActiveControl.Name.Equals("UCAbcKeyBoard"))
                    {
                        return;
                    }
                }
                // ResetData runs for every key that gets past the ABC keyboard check, before the
                // key is dispatched.
                ResetData();

                switch (e.KeyCode)
                {
                    case Keys.Home:
                        {
                            WindowState = FormWindowState.Minimized;
                        }
                        break;
                    case Keys.Escape:
                        {
                            // Escape closes the form only in the Init state, and only after
                            // ExitCheckHungBill approves. Close then still passes through
                            // FrmMain_FormClosing and its own checks.
                            if (_posState == PosOpState.Init)
                            {
                                if (_operBll.ExitCheckHungBill())
                                {
                                    Close();
                                }
                            }
                        }
                        break;
                    case Keys.F1:
                        {
                            FrmHelpInfo frm = new FrmHelpInfo();
                            frm.ShowDialog();
                        }
                        break;
                    case Keys.F2:
                        {
                            // F2 repeats the last sold item: it works only in the Init state and
                            // copies the item_no of the last row into the input buffer before
                            // calling FunKeyPLU(false).
                            if (_posState != PosOpState.Init)
                            {
                                return;
                            }
                            if (_bindingSaleFlow.Count > 0)
                            {
                                this._inputText = (_bindingSaleFlow[_bindingSaleFlow.Count - 1] as t_rm_saleflow).item_no;
                                _operBll.FunKeyPLU(false);
                            }
                            else
                            {
                                ShowMessage("当前销售列表无数据！不能复制！");
                            }
                        }
                        break;
                    case Keys.F3:
                        {
                            _operBll.FunForStopPrint();
                        }
                        break;
                    case Keys.F4:
                        {
                            _operBll.QureyForVip(_vipInfo);
                        }
                        break;
                    case Keys.F5:
                        {
                            _operBll.QureyForItem();
                        }
                        break;
                    case Keys.F6:
                        {
                            _operBll.QureyForBill();
                        }
                        break;
                    case Keys.F7:
                        {
                            // The stock, password, setup and account keys (F7 to F11) call
                            // CheckDbConnect before the _operBll action; the query keys F4 to F6
                            // do not.
                            CheckDbConnect();
                            _operBll.QureyForStock(true);
                        }
                        break;
                    case Keys.F8:
                        {
                            CheckDbConnect();
                            _operBll.QureyForStock(false);
                        }
                        break;
                    case Keys.F9:
                        {
                            CheckDbConnect();
                            _operBll.FunForOperPwd();
                        }
                        break;
                    case Keys.F10:
                        {
                            CheckDbConnect();
                            _operBll.FunForSysSetup();
                        }
                        break;
                    case Keys.F11:
                        {
                            CheckDbConnect();
                            _operBll.FunForAccount();
                        }
                        break;
                    case Keys.F12:
                        {
                            // The null check stops a second lock screen from opening while one is
                            // shown. After the modal dialog returns, the idle counter is reset and
                            // the reference is cleared so the screen can be opened again.
                            if (_frmScreen == null)
                            {
                                _frmScreen = new FrmScreen(GSale.CashierNo);
                                _frmScreen.ShowDialog(this);
                                _intIdle = 0;
                                _frmScreen = null;
                            }
                        }
                        break;
                    case Keys.Back:
                        {
                            // Backspace removes one character from the input buffer and refreshes
                            // the cursor text; nothing happens when the buffer is already empty.
                            if (_inputText.Length > 0)
                            {
                                _inputText = _inputText.Substring(0, _inputText.Length - 1);
                                SetCursorText();
                                // The "characters typed" message is shown only when the last
                                // character has just been removed, so it reads zero.
                                if (_inputText.Length == 0)
                                {
                                    ShowMessage(string.Format("已键入{0}字符.", _inputText.Length.ToString()));
                                }
                            }
                        }
                        break;
                    case Keys.Return:
                        {
                            //默认回车调用PLU功能，
                            if (GParam.FunKeys.ContainsKey("enter"))
                            {
                                CallKeyFunc(GParam.FunKeys["enter"]);
                            }
                            else
                            {
                                t_rm_function fp = new t_rm_function();
                                fp.pos_key = "Enter";
                                fp.func_id = "plu";
                                CallKeyFunc(fp);
                            }
                        }
                        break;
                    // The paging and arrow keys are listed so they do not fall into the default
                    // branch; they do nothing here.
                    case Keys.PageUp: //向前翻页
                        break;
                    case Keys.PageDown: //向后翻页
                        break;
                    case Keys.Left: //数量-1
                        break;
                    case Keys.Up: //上一个输入
                        break;
                    case Keys.Right: //数量+1
                        break;
                    case Keys.Down: //下一个输入
                        break;
                    default:
                        {
                            // ParseKeyCode turns the key and Shift state into the string used as
                            // the key of GParam.FunKeys. An empty result matches none of the
                            // branches below.
                            string curKey = SISKeyCode.ParseKeyCode(e.Shift, e.KeyCode);
                            if (GParam.FunKeys.ContainsKey(curKey))
                            {
                                ShowMessage("按下了按键[" + curKey + "]");
                                // A "." bound as a function key only shows a warning and returns,
                                // so the mapped function is never called for it.
                                if (curKey.Equals("."))
                                {
                                    ShowMessage("小数点\".\"不允许允当功能键，请更改POS功能键设置。");
                                }
                                if (curKey.Equals("."))
                                {
                                    ShowMessage("小数点\".\"不允许允当功能键，请更改POS功能键设置。");
                                    return;
                                }
                                // In item-cancel mode, a function key other than num, plu, zbm or
                                // bul pressed with an empty input buffer ends cancel mode and
                                // clears the input instead of running that function. With input
                                // present, or with one of those four keys, the function runs as
                                // usual.
                                if (_isItemCancel)
                                {
                                    string funcID = GParam.FunKeys[curKey].func_id.ToLower();

                                    if (funcID != "num" && funcID != "plu" && funcID != "zbm" && funcID != "bul" &&
                                        _inputText == "")
                                    {
                                        _isItemCancel = false;
                                        ShowMessage("退出商品取消状态");
                                        ClearInput();
                                        return;
                                    }
                                }
                                CallKeyFunc(GParam.FunKeys[curKey]);
                            }
                            else if (curKey.Length == 1)
                            {
                                //捷利达扫描器合并特殊处理
                                if (_sysbll.GetParamValue("IsUseKLD_Scanner", "000") == "1")
                                {

                                    SetCursorText();
                                    ShowMessage(string.Format("已键入{0}字符.", (_inputText.Length + 1).ToString()));

                                }
                                else
                                {
                                    this._inputText += curKey;
                                    SetCursorText();
                                    ShowMessage(string.Format("已键入{0}字符.", _inputText.Length.ToString()));
                                }
                            }
                            else if (curKey != "")
                            {
                                ShowMessage(string.Format("功能键[{0}]未定义！", curKey));
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors are routed through GError instead of propagating out of the WinForms key
                // event.
                GError.ThrowException(ExceptionType.Client, ex);
            }
        }

        /// <summary>
        /// 窗体关闭时窗体检查
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused while any sale row is bound, whatever started the close.
            if (_bindingSaleFlow.Count > 0)
            {
                ShowMessage("只能在正常销售状态下且无商品销售时，才退出收银状态！");
                e.Cancel = true;
                return;
            }
            // Answering No keeps the form open. Yes runs the whole shutdown sequence below.
            if (MsgBox.ShowYesNo("您确定要退出前台收银系统吗？") == DialogResult.No)
            {
                e.Cancel = true;
            }
            else
            {
                // The sale list and the temporary saved data are cleared, with
                // DeleteModel.OperSysQuit as the reason, before the devices and threads are
                // stopped.
                _bindingSaleFlow.Clear();

                LostSaveBll bll = new LostSaveBll();
                bll.DeleteTempData(EVMETOR.Renbenor.Model.Pos.Model.DeleteModel.OperSysQuit);

                // With a weight display active, IsExit asks the scale worker to stop, and the loop
                // spins until IsFinish is set. Only then are the weight and error handlers
                // detached, so neither fires after shutdown begins.
                if (BalanceFatory.IsDisplayWgt)
                {
                    BalanceFatory.IsExit = true;
                    while (true)
                    {
                        if (BalanceFatory.IsFinish) break;
                    }
                    BalanceFatory.OnWgtChange -= BalanceFatory_OnWgtChange;
                    BalanceFatory.OnError -= BalanceFatory_OnError;
                }
                // Marks the form closed and stops idle counting, so the lock screen cannot open
                // during shutdown.
                ThisOpened = false;

                _intIdle = 0;
                _timerIdle.Enabled = false;

                #region 发送激活

                // The keep-alive thread loops forever, so it is aborted here. Any exception from
                // Abort is swallowed so the close can finish.
                if (_sendActivePackThread != null)
                {
                    try
                    {
                        _sendActivePackThread.Abort();
                    }
                    catch (Exception)
                    {


                    }

                }

                #endregion
                // The secondary display form, if one was created, is closed together with this
                // form, and the cashier's exit is written to the local operation log.
                if (frmdouble != null)
                {
                    frmdouble.Close();
                }
                GLog.WriteLocalOperLog(string.Format("{0}退出POS", GSale.CashierNo));
            }
        }

        protected void FrmMain_Activated(object sender, EventArgs e)
        {

        }

        protected void FrmMain_Deactivate(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        protected void FrmMain_Load(object sender, EventArgs e)
        {

            // Copies two global parameters into PromotionHelper before anything that might price
            // items runs.
            PromotionHelper.IsItemQLocal = GParam.IsItemQLocal;
            PromotionHelper.IsShowColorSize = GParam.IsShowColorSize;
            UpdateLastOperDate();

            // The load time is recorded in _Time.
            _Time = DateTime.Now;
            // With ranking numbers enabled, the extra label is shown and the expense button is
            // relabelled and retagged "rno", so it triggers that function instead.
            if (EVMETOR.Renbenor.Common.Global.GParam.IsPosRankingNo)
            {
                label2.Visible = true;
                btnSaleForExp.MyText = "牌号";
                btnSaleForExp.Tag = "rno";
            }

            ResetOtherFunc();
            ResetSaleCursor();

            // Centres btnWddNum horizontally over btnSaleForWdd, one pixel below its top edge. For
            // example, a button at X=100 that is 80 wide with a 20-wide badge gives X = 100 + (80
            // - 20) / 2 = 130.
            btnWddNum.Location = new Point(btnSaleForWdd.Location.X + (btnSaleForWdd.Size.Width - btnWddNum.Size.Width) / 2, btnSaleForWdd.Location.Y + 1);

            WddBll bll = new WddBll();
            displayWddNum(bll);
            // The keep-alive thread is started only when GParam enables it, and its reference is
            // kept so FormClosing can abort it.
            if (EVMETOR.Renbenor.Common.Global.GParam.IsSendActivePack)
            {
                _sendActivePackThread = new Thread(SendActivePackMethod);
                _sendActivePackThread.Start();
            }
            // If a saved unfinished payment exists, the total/payment step is resumed at once.
            // Only when there is none, and the server is reachable, is a pending stored-value
            // payment looked for.
            if (new LostSaveBll().IsExistPay())
            {
                _operBll.FunKeyTot(true);
            }
            else if (GConn.IsConnectServer)
            {
                try
                {
                    // A pending stored-value payment for the current flow number is reversed. Its
                    // amount is multiplied by 10000 before encryption (12.5 becomes 125000), and a
                    // failure is only logged, so load goes on.
                    var id = GFunc.GetFlowNo();
                    decimal backAmt = 0;
                    string orderNo = string.Empty;
                    VipBll vbll = new VipBll();

                    if (vbll.IsExistStorPay(id, ref backAmt, ref orderNo))
                    {
                        string sacAmt = SIEncrypt.Encrypt((backAmt * 10000).ToString());
                        vbll.ReBackStorPay(id, sacAmt, orderNo);
                    }
                }
                catch (Exception ex)
                {
                    GLog.WriteErrorLog(ex.Message);
                }
            }

            #region 电子称

            // The weight and money labels follow BalanceFatory.IsDisplayWgt. When it is true, the
            // handlers are attached before the worker starts so that no reading is missed.
            lblWeight.Visible = BalanceFatory.IsDisplayWgt;
            lblMoney.Visible = BalanceFatory.IsDisplayWgt;
            if (BalanceFatory.IsDisplayWgt)
            {
                btnSaleForNum.MyText = "数量(重量)";
                lblWeight.Text = "重量：0.00";
                BalanceFatory.OnWgtChange += BalanceFatory_OnWgtChange;
                BalanceFatory.OnError += BalanceFatory_OnError;
                // The scale worker runs as a background thread, so it cannot keep the process
                // alive by itself; FormClosing also stops it through IsExit.
                Thread thread = new Thread(BalanceFatory.DoWork);
                thread.IsBackground = true;
                thread.Start();
            }

            #endregion
            // The first-load flag is cleared before the transfer program is started, which is the
            // last step of load.
            isFirstLoad = false;
            StartTransferProcess();
        }

        /// <summary>
        /// 启动销售管理程序
        /// </summary>
        private void StartTransferProcess()
        {
            // Starts the transfer program only when AppInfo enables it and its executable is in
            // the startup folder. Any error is swallowed so load is not affected.
            if (AppInfo.IsTranferSale)
            {
                try
                {
                    if (File.Exists(System.Windows.Forms.Application.StartupPath + "//DataTransfer.Renbenor9.exe"))
                    {
                        bool createNew;
                        // A named mutex tests whether the transfer program already holds that
                        // name: if createNew is false, another holder exists and no second
                        // instance is started. The mutex is closed in both branches and is not
                        // kept.
                        System.Threading.Mutex mutex = new System.Threading.Mutex(true, "DataTransfer.Renbenor9", out createNew);
                        if (!createNew)//存在则跳过
                        {
                            mutex.Close();
                            return;
                        }
                        else
                        {
                            mutex.Close();
                            ProcessStartInfo start = new ProcessStartInfo();
                            start.FileName = "DataTransfer.Renbenor9.exe";
                            start.WorkingDirectory = Application.StartupPath + "\\";
                            // FileName is relative, and WorkingDirectory is set to the startup
                            // folder.
                            Process.Start(start);
                        }
                    }
                }
                catch
                {

                }
            }
        }

        private void _TmCheckNewMsg_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // IsMailMsg is true only when the server is reachable and reports new mail for
                // this branch; a disconnected server or any exception sets it to false.
                if (GConn.IsConnectServer)
                {
                    GSale.IsMailMsg = Sysmsg.CheckNewMailMsg(GSale.BranchNo);//验证消息
                }
                else
                {
                    GSale.IsMailMsg = false;
                }
            }
            catch
            {
                GSale.IsMailMsg = false;
            }
        }

        #region 发送激活

        /// <summary>
        /// Keep-alive loop with no exit condition. While the server is flagged as connected it
        /// calls GConn.DbConnect and ignores errors, then sleeps for the configured interval.
        /// </summary>
        private void SendActivePackMethod()
        {
            while (true)
            {
                if (GConn.IsConnectServer)
                {
                    try
                    {
                        GConn.DbConnect();
                    }
                    catch (Exception)
                    {


                    }
                }
                // One minute is the starting value, but TryParse overwrites it in every case.
                int sleepTime = 1000 * 60;

                // The interval is in minutes and is converted to milliseconds through its string
                // form: 2 gives "120000", so 120000 ms. If the string is not a whole number,
                // TryParse yields 0, and the branch below falls back to one minute.
                int.TryParse((GParam.SendActivePackInterval * 1000d * 60d).ToString(), out sleepTime);

                if (sleepTime > 0)
                {
                    Thread.Sleep(sleepTime);
                }
                else
                {
                    Thread.Sleep(1000 * 60);
                }
            }
        }

        #endregion

        #region 闲置检查

        /// <summary>
        /// Idle-timer tick: it blinks the input cursor, advances the idle counters, animates the
        /// mail notice, opens the lock screen after GParam.ScreenTime ticks of inactivity, and
        /// updates the clock.
        /// </summary>
        protected void _timerIdle_Tick(object sender, EventArgs e)
        {
            // While the input buffer holds non-blank text, the whole tick is skipped: the cursor
            // stops blinking, idle time stops counting, and the clock label is not updated.
            if ((InputText??"").Trim().Length > 0)
            {
                return;
            }
            //光标
            lbCursor.Visible = !lbCursor.Visible;

            //休眠控制
            _intIdle++;
            // Each tick also adds one to _intTimes.
            _intTimes++;

            //闪烁消息提示
            if (GSale.IsMailMsg)
            {
                lblMsg.Visible = true;
                // The notice moves across the header in 20 steps: the remainder of _intIdle / 20
                // sets X. With a 1000-wide header and _intIdle = 45, the remainder is 5, so X =
                // 250.
                int flag = 0;
                Math.DivRem(_intIdle, 20, out flag);
                lblMsg.Location = new Point(flag * plTop.Width / 20, lblMsg.Location.Y);
                // The notice is red on ticks where _intIdle is divisible by 3, and black
                // otherwise.
                Math.DivRem(_intIdle, 3, out flag);
                if (flag == 0)
                {
                    lblMsg.ForeColor = Color.Red;
                }
                else
                {
                    lblMsg.ForeColor = Color.Black;
                }
            }
            else
            {
                lblMsg.Visible = false;
            }

            // A ScreenTime of 0 turns auto-lock off. Otherwise the lock opens once the idle count
            // exceeds it, except in the ShowSale state, where the count is reset instead.
            if ((GParam.ScreenTime != 0) && GParam.ScreenTime < _intIdle)
            {
                if (_posState == PosOpState.ShowSale)
                {
                    _intIdle = 0;
                }
                else if (_frmScreen == null)
                {
                    _frmScreen = new FrmScreen(GSale.CashierNo);
                    _frmScreen.ShowDialog(this);
                    _intIdle = 0;
                    _frmScreen = null;
                }
            }
            // The clock label is refreshed only on ticks that are not skipped by the input check.
            lbTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        #endregion

        #endregion

        #endregion

        #region 业务变量

        //系统消息业务
        private SysMsgBll Sysmsg = new SysMsgBll();
        #endregion

        #region 公共事务

        //订单管理
        OrderBll _orderBll = new OrderBll();

        /// <summary>
        /// Read-write flag with no logic of its own; it reads and writes _isReRead directly.
        /// </summary>
        public bool IsReRead
        {
            get { return _isReRead; }
            set { _isReRead = value; }
        }
        #endregion
    }
}
