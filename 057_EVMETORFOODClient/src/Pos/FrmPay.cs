/*
 * Collects payment for a POS sale: payment rows are a list of t_rm_payflow shown in a grid, totals
 * sit in labels, and an on-screen keypad and payment-way buttons drive the input. Both full
 * constructors run the same setup in a fixed order: get the total, work out the balance, build the
 * grid columns, bind the rows, refresh the screen and select the first pay way. When the form is
 * shown it may ask for a payment remark and may charge a member's points, stored value or small
 * pay without further input. After the sale is over (_isSaleOver), every click and key press sets
 * RetType to 0. Digits then build up in ScanText and start a 300 ms timer that closes the form,
 * and any other key closes it at once.
 */
using System;
using FrmBase = EVMETOR.Win.FrmBase;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Base.Model;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.VIP;

namespace EVMETOR.FOOD.Client.Pos
{
    using SISKeyCode = EVMETOR.UnionPay.VELTEVIKString;
    using t_rm_function = EVMETOR.FOOD.Base.t_rm_function;
    /// <summary>
    ///     收款窗体
    /// </summary>
    public partial class FrmPay : FrmBase
    {
        /// <summary>
        ///     人民币
        /// </summary>
        public const string COIN_RMB = "RMB";

        /// <summary>
        ///     储值卡账户
        /// </summary>
        private t_rm_vip_acclist _acclist;

        /// <summary>
        /// Background of every grid cell style built in InitPayDataGirdView and of the grid itself.
        /// </summary>
        private readonly Color _gridBackColor = Color.FromArgb(255, 255, 220);
        /// <summary>
        /// Fill colour of the header strip drawn by plPayListTilte_Paint, which stands in for the
        /// grid's hidden header look.
        /// </summary>
        private readonly Color _gridHeadColor = Color.FromArgb(255, 236, 139);
        /// <summary>
        /// One font shared by all five grid column styles and the grid's column header style.
        /// </summary>
        private readonly Font _gridFont = new Font("Arial", 11, FontStyle.Regular, GraphicsUnit.Point, 134);
        private readonly Color _gridLineColor = Color.FromArgb(245, 140, 20);
        private readonly Color _gridSelectRowColor = Color.FromArgb(255, 236, 139);
        /// <summary>
        /// Supplies the temporarily saved payment rows that InitPayData reloads when the form opens
        /// with bOnLoading set.
        /// </summary>
        private readonly LostSaveBll _lostSaveBll = new LostSaveBll();
        private readonly PayBll _payBll = new PayBll();
        private readonly SystemParmBll _sysbll = new SystemParmBll();
        private readonly VipBll _vipBll = new VipBll();
        private readonly CertificateBll _certificatebll = new CertificateBll();
        public List<t_rm_gift_certificate> List_t_rm_gift_certificate = new List<t_rm_gift_certificate>();
        public List<t_rm_gift_item_cls> List_t_rm_gift_item_cls = new List<t_rm_gift_item_cls>();
        public List<t_rm_gift_branch> List_t_rm_gift_branch = new List<t_rm_gift_branch>();
        public List<string> List_rand_code = new List<string>();
        /// <summary>
        /// Backing field of AlipayActullyPayAmt.
        /// </summary>
        private decimal _alipayActullyPayAmt;
        /// <summary>
        /// Set by CalcBalancePayAmt. InitPayData shows its absolute value as the amount offered in
        /// the input box.
        /// </summary>
        private decimal _balancePayAmt;
        /// <summary>
        /// Thread started from FrmPay_KeyDown to run doWork once the sale is over. FrmPay_Load
        /// aborts and clears any thread still held here.
        /// </summary>
        private Thread _backGroundThread;
        /// <summary>
        ///     //是否通过快支付返回信息
        /// </summary>
        private bool isKZReturn;
        /// <summary>
        ///     //是否通过全单折扣支付的结果
        /// </summary>
        private bool _isAllPrc;
        /// <summary>
        ///     客家全单折支付的结果
        /// </summary>
        private AllPrcDisType _prcdisType;
        private decimal _currentRate;
        /// <summary>
        /// Set to true only by the salespe_info constructor, when that record's sale_amt is
        /// positive.
        /// </summary>
        private bool _isGZH;
        /// <summary>
        /// Backing field of IsPay.
        /// </summary>
        private bool _isPay;
        /// <summary>
        /// Once true, FrmPay_KeyDown and c_MouseClick switch to after-sale handling: RetType
        /// becomes 0, digits are collected as scan text and other keys close the form.
        /// </summary>
        private bool _isSaleOver;
        /// <summary>
        /// Starts true. Together with _isSaleOver and GParam.WaitTime it gates the background
        /// thread started in FrmPay_KeyDown.
        /// </summary>
        private bool _isWorking = true;
        private IKeZhiMemberSevice _keZhiService;
        private bool _keZhiPayRet;
        private List<t_rm_payflow> _listPayFlow; // 付款列表
        private string _kzTimeStr;
        /// <summary>
        /// Owner form that supplies the sale's state. Both full constructors set it. The
        /// parameterless constructor leaves it null, and plPayListTilte_Paint checks for that
        /// before painting header text.
        /// </summary>
        private FrmMain _frmMain;
        /// <summary>
        /// Sale record passed to the second constructor. Its sale_amt becomes _totalAmt.
        /// </summary>
        private t_rm_salespe_info _salespe_info;
        private t_rm_salespe_info _gz_salespe_info;
        private t_rm_salespe_info _order_salespe_info;
        private string _remark = "";
        private string _retMsg = string.Empty;
        private KzMemberPay.Model.PaymentRet _paymentRet;
        /// <summary>
        /// Backing field of RetType. After the sale is over, any click or key press resets it to 0.
        /// </summary>
        private int _retType;
        /// <summary>
        /// Set when the first scanned digit starts _tmScan, so later digits of the same scan do not
        /// restart the timer.
        /// </summary>
        private bool _tmScanRun;
        /// <summary>
        /// Amount due. The salespe_info constructor takes it from sale_amt, and the other
        /// constructor gets it from GetTotalAmt.
        /// </summary>
        private decimal _totalAmt;
        /// <summary>
        /// System.Timers timer: its Elapsed event is raised off the UI thread, so _tmScan_Elapsed
        /// has to marshal Close back to the form.
        /// </summary>
        private readonly System.Timers.Timer _tmScan = new System.Timers.Timer();
        private string kzOtherRetMark="kvip";

        private IContainer components;
        private TableLayoutPanel tblPanelBalance;
        private PanelEx plPayInfo;
        private GroupBox gbPayinput;
        private PanelEx plPayInput;
        private GroupBox gbpayinfo;
        private PanelEx plPayLeft;
        private Label lbChgAmt;
        private Label lbBTotalAmt;
        private Label lbPaedAmt;
        private Label lbRemainAmt;
        /// <summary>
        /// Amount entry box, prefilled by InitPayData. FrmPay_Activated selects its text so that
        /// typing replaces the prefilled value.
        /// </summary>
        private TextBox txtPayInput;
        private PanelEx plPayListTilte;
        /// <summary>
        /// Payment row grid. Its columns are built in code by InitPayDataGirdView, and it is bound
        /// to _listPayFlow through _bindingPayFlow.
        /// </summary>
        private DataGridView GvPayFlow;
        private BindingSource _bindingPayFlow;
        /// <summary>
        /// Holds the payment-way buttons. Each button's Tag is a function id, matched against the
        /// func_id values in GParam.FunKeys2 for shortcut labels and key handling.
        /// </summary>
        private TableLayoutPanelEx tblPayWay;
        /// <summary>
        /// Escape key handler; the only payment-way control left enabled when the sale was already
        /// paid by WeChat.
        /// </summary>
        private ButtonForPos btnFuncEsc;
        private ButtonForPos buttonForPos10;
        private ButtonForPos buttonForPos9;
        private ButtonForPos buttonForPos8;
        private ButtonForPos buttonForPos7;
        private ButtonForPos buttonForPos6;
        private ButtonForPos buttonForPos5;
        private ButtonForPos buttonForPos4;
        private ButtonForPos buttonForPos3;
        private ButtonForPos buttonForPos2;
        /// <summary>
        /// Relabelled in the constructor when GParam.EnablePayKeZhi is set.
        /// </summary>
        private ButtonForPos buttonForPos1;
        private ButtonForPos buttonForPos11;
        private LabelEx labelEx4;
        private LabelEx labelEx3;
        private LabelEx labelEx2;
        private LabelEx labelEx1;
        private PanelEx plMsg;
        private LabelEx lbMsg;
        private ButtonForPos btnNumDot;
        private ButtonForPos btnNum00;
        private ButtonForPos btnNum0;
        /// <summary>
        /// Enter key handler; the only keypad control left enabled when the sale was already paid
        /// by WeChat.
        /// </summary>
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
        private ButtonForPos btnNum7;
        /// <summary>
        /// Holds the numeric keypad buttons that the WeChat-paid case disables.
        /// </summary>
        private TableLayoutPanelEx tableLayoutPanelEx1;


        /// <summary>
        ///     构造函数
        /// </summary>
        public FrmPay()
        {
            // Designer controls must exist before buttonForPos10 is relabelled and before
            // SetControl walks the control tree.
            InitializeComponent();
            // The service object is created whatever GParam.EnablePayKeZhi says; the flag only
            // changes the button caption.
            _keZhiService = new KeZhiMemberSevice();
            if (GParam.EnablePayKeZhi)
            {
                buttonForPos10.MyText = "客至";
            }
            // Hooks the click handler on the form and every control present now. Controls added
            // later are not hooked.
            SetControl(this);
            // Starts with no whole-bill discount result.
            PrcdisType = AllPrcDisType.None;
        }

        /// <summary>
        /// Subscribes c_MouseClick on father and, depth first, on every descendant. Calling it
        /// twice on the same tree would subscribe each control twice.
        /// </summary>
        private void SetControl(Control father)
        {
            father.MouseClick += c_MouseClick;
            if (father.Controls.Count > 0)
            {
                foreach (Control item in father.Controls)
                {
                    SetControl(item);
                }
            }
        }

        /// <summary>
        /// Does nothing while a sale is in progress. After the sale is over, a click anywhere on
        /// the form only sets _retType to 0 and changes no other state.
        /// </summary>
        private void c_MouseClick(object sender, MouseEventArgs e)//父节点的点击事件
        {
            if (_isSaleOver)
            {
                _retType = 0;
            }
        }

        /// <summary>
        ///     重设功能键
        /// </summary>
        private void ResetFuncKey2()
        {
            // Writes each payment button's shortcut key under its caption. A button whose Tag
            // matches no function keeps its current text.
            t_rm_function func_id;
            // The loop variable is typed ButtonForPos, so every child of tblPayWay must be a
            // ButtonForPos or the cast throws.
            foreach (ButtonForPos btn in tblPayWay.Controls)
            {
                if (btn != null && btn.Tag != null)
                {
                    // Looks up the function whose func_id equals the Tag text, ignoring case.
                    func_id = GetKeyFunc2(btn.Tag.ToString());
                    if (func_id != null)
                    {
                        // A leading line break puts the key on a second line. For example, pos_key
                        // "F5" becomes "\r\nF5" in MyUpText.
                        btn.MyUpText = "\r\n" + func_id.pos_key;
                    }
                }
            }
        }

        /// <summary>
        ///     获得功能键事件
        /// </summary>
        /// <param name="funcName"></param>
        /// <returns></returns>
        public t_rm_function GetKeyFunc2(string funcName)
        {
            // Linear scan over the dictionary values rather than a key lookup, because the
            // dictionary is keyed by shortcut key, not by function id. func_id is trimmed and
            // lower-cased, but funcName is only lower-cased, so padding in funcName prevents a
            // match.
            foreach (KeyValuePair<string, t_rm_function> item in GParam.FunKeys2)
            {
                if (SIString.TryStr(item.Value.func_id).Trim().ToLower() == funcName.ToLower())
                {
                    // Returns the first match in the dictionary's enumeration order. It returns
                    // null when nothing matches.
                    return item.Value;
                }
            }
            return null;
        }

        /// <summary>
        ///     构造函数
        /// </summary>
        public FrmPay(FrmMain frmMain, bool bOnLoading)
            : this()
        {
            // Must be set first, because GetTotalAmt and the later steps read the sale from the
            // main form.
            _frmMain = frmMain;

            // The order matters: the balance needs the total, the grid columns must exist before
            // InitPayData binds rows with AutoGenerateColumns off, and InitPayData fills the input
            // box from the balance before the screen refresh.
            GetTotalAmt();
            CalcBalancePayAmt();
            InitPayDataGirdView();
            InitPayData(bOnLoading);
            RefreshPayScreen();
            FirstPayWay();

            // A sale already paid by WeChat only needs confirming or leaving. Every payment button
            // except Escape and every keypad key except Enter is disabled, and the input box is
            // disabled too.
            if (_frmMain.PaiedByWx)
            {
                foreach (Control item in tblPayWay.Controls)
                {
                    if (item.Name != "btnFuncEsc")
                    {
                        item.Enabled = false;
                    }
                }
                txtPayInput.Enabled = false;
                foreach (Control item in tableLayoutPanelEx1.Controls)
                {
                    if (item.Name != "btnNumEnter")
                    {
                        item.Enabled = false;
                    }
                }
                // Shown as fully paid: nothing remains, and the paid label copies the total
                // label's text.
                lbRemainAmt.Text = "0.00";
                lbPaedAmt.Text = lbBTotalAmt.Text;
            }
        }
        /// <summary>
        ///     构造函数
        /// </summary>
        public FrmPay(FrmMain frmMain, t_rm_salespe_info salespe_info)
            : this()
        {
            // Builds the form for an existing sale record instead of the main form's current sale.
            _salespe_info = salespe_info;
            _frmMain = frmMain;
            // Puts the main form into the Pay state before the payment screen is filled.
            _frmMain.SetPosState(PosOpState.Pay);
            // The total comes straight from the record, which is why GetTotalAmt is not called
            // here.
            _totalAmt = SIString.TryDec(_salespe_info.sale_amt);
            // A positive amount disables buttonForPos3 to buttonForPos11, leaving only
            // buttonForPos1, buttonForPos2 and Escape among the payment buttons. A zero or
            // negative amount leaves all of them enabled.
            if (_salespe_info.sale_amt > 0)
            {
                buttonForPos3.Enabled = false;
                buttonForPos4.Enabled = false;
                buttonForPos5.Enabled = false;
                buttonForPos6.Enabled = false;
                buttonForPos7.Enabled = false;
                buttonForPos8.Enabled = false;
                buttonForPos9.Enabled = false;
                buttonForPos10.Enabled = false;
                buttonForPos11.Enabled = false;
                _isGZH = true;
            }
            // Same setup order as the other constructor. InitPayData(false) starts from an empty
            // list and never reloads saved rows.
            CalcBalancePayAmt();
            InitPayDataGirdView();
            InitPayData(false);
            RefreshPayScreen();
            FirstPayWay();
        }
        /// <summary>
        ///     客至会员账户
        /// </summary>
        public t_rm_vip_acclist RalvibexList
        {
            get { return _acclist; }
            set { _acclist = value; }
        }

        /// <summary>
        ///     返回类型
        /// </summary>
        private AllPrcDisType PrcdisType
        {
            get { return _prcdisType; }
            set { _prcdisType = value; }
        }

        /// <summary>
        ///     付款方式列表
        /// </summary>
        public List<t_rm_payflow> ListPayFlow
        {
            // The setter replaces the list without rebinding _bindingPayFlow, so the grid shows
            // the new list only after the next InitPayData.
            get { return _listPayFlow; }
            set { _listPayFlow = value; }
        }

        /// <summary>
        ///     返回类型
        /// </summary>
        public int RetType
        {
            // Read by the caller after the dialog closes. Set to 0 by any click or key press once
            // the sale is over.
            get { return _retType; }
            set { _retType = value; }
        }

        /// <summary>
        ///     是否提交
        /// </summary>
        public bool IsPay
        {
            get { return _isPay; }
            set { _isPay = value; }
        }

        /// <summary>
        ///     应收合计
        /// </summary>
        public decimal TotalAmt
        {
            // Read-only; only the constructors set the value behind it.
            get { return _totalAmt; }
        }

        public t_rm_salespe_info order_salespe_info
        {
            get { return _order_salespe_info; }
        }

        public t_rm_salespe_info gz_salespe_info
        {
            get { return _gz_salespe_info; }
        }

        /// <summary>
        ///     定义优惠返回值
        /// </summary>
        /// 
        public List<t_rm_tend_vip_info> RetListTend { get; set; }
        /// <summary>
        ///     定义会员返回值
        /// </summary>
        /// 
        public t_rm_vip_info RetVipInfo { get; set; }

        /// <summary>
        ///     扫描枪数据
        /// </summary>
        public string ScanText { get; set; }

        /// <summary>
        ///     付款备注
        /// </summary>
        public string PayRemark { get; set; }


        public DataTable _dtSavPayList { get; set; }
        public List<t_rm_vip_info> _lstSavVips { get; set; }




        public decimal AlipayActullyPayAmt
        {
            get { return _alipayActullyPayAmt; }
            set { _alipayActullyPayAmt = value; }
        }

        /// <summary>
        ///     是否使用支付宝
        /// </summary>
        public bool IsUseAliPay { get; set; }


        /// <summary>
        ///     是否使用微信
        /// </summary>
        public bool IsUseWXPay { get; set; }

        /// <summary>
        ///     页面激活
        /// </summary>
        private void FrmPay_Activated(object sender, EventArgs e)
        {
            // Selecting all text means the first keystroke overwrites the prefilled balance
            // instead of appending to it.
            txtPayInput.Focus();
            txtPayInput.SelectAll();
        }

        /// <summary>
        ///     页面加载
        /// </summary>
        private void FrmPay_Load(object sender, EventArgs e)
        {
            // The remark is seeded from the first payment row only when the remark feature is on
            // and rows exist; otherwise it stays empty.
            PayRemark = string.Empty;
            if (GParam.PayRemark && _listPayFlow != null && _listPayFlow.Count > 0)
            {
                PayRemark = _listPayFlow[0].remark;
            }



            // Cleared so that scanning after the sale collects only new digits.
            ScanText = string.Empty;
            // 定时器赋值
            _tmScan.Elapsed += _tmScan_Elapsed;
            // After the first scanned digit the form closes 300 ms later, so every digit of a scan
            // has to arrive within that window to reach ScanText.
            _tmScan.Interval = 300;
            // Centres the balance panel within the form.
            tblPanelBalance.Left = (Width - tblPanelBalance.Width) / 2;
            tblPanelBalance.Top = (Height - tblPanelBalance.Height) / 2;
            if (GParam.IsPosButtonShowQuick)
            {
                // Shortcut captions are written only when the option is set.
                ResetFuncKey2();
            }
            // Any background thread still held when the form loads is aborted and released.
            if (_backGroundThread != null)
            {
                _backGroundThread.Abort();
                _backGroundThread = null;
            }
        }

        /// <summary>
        /// Runs once when the 300 ms scan window ends and closes the form.
        /// </summary>
        private void _tmScan_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Stopping first keeps the timer, which repeats by default, from raising Elapsed again
            // while Close runs.
            _tmScan.Stop();
            // Elapsed comes from a System.Timers thread, so Close is marshalled to the UI thread
            // with Invoke.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                    Close();
                }));
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        ///     显示窗体
        /// </summary>
        private void FrmPay_Shown(object sender, EventArgs e)
        {
            // The remark dialog appears only when the remark feature is on and the main form has
            // no WddSheetNo.
            if (GParam.PayRemark && string.IsNullOrEmpty(_frmMain.WddSheetNo))
            {
                var frm = new FrmPayRemark(PayRemark);
                frm.ShowDialog();
                PayRemark = frm.PayRemark;
                // The entered remark overwrites the remark on every existing payment row, not just
                // the first.
                if (_listPayFlow != null && _listPayFlow.Count > 0)
                {
                    foreach (var item in _listPayFlow)
                    {
                        item.remark = PayRemark;
                    }
                }
            }
            // Auto-charging is tried in this order: points first, then stored value, then
            // small-amount pay. At most one of them runs, and none runs for a sale already paid by
            // WeChat or while offline. Points are charged only when they cover the whole sale. For
            // example, a sale amount of 80 with now_ralvibex_num 100 is charged to points. Unlike the
            // stored-value and small-pay checks, this one does not guard against VipInfo being
            // null.
            if (!_frmMain.PaiedByWx && GVip.IsAutoVipJfPay
                && _frmMain.VipSaleState
                && GConn.IsConnectServer
                && _frmMain.VipInfo.sale_amt <= _frmMain.VipInfo.now_ralvibex_num)
            {
                PayWayForScore();
            }
            else if (!_frmMain.PaiedByWx && GVip.IsAutoStorPay
                     && _frmMain.VipSaleState
                     && GConn.IsConnectServer
                     && _frmMain.VipInfo != null
                     && _frmMain.VipInfo.saving_flag == "1"
                     && _frmMain.CurSaleWay == PosSaleWay.SavPaySale)
            {
                PayWayForSAV();
            }
            else if (!_frmMain.PaiedByWx && GConn.IsConnectServer && GParam.IsVipSmallPay
                    && _frmMain.VipSaleState && _frmMain.VipInfo != null
                    && !string.IsNullOrEmpty(_frmMain.VipInfo.card_id) && _frmMain.VipInfo.saving_flag == "0")
            {
                IsVipSamllPay(_frmMain.VipInfo);
            }


        }

        #region 事件委托

        /// <summary>
        ///     初始化付款
        /// </summary>
        /// <param name="bOnLoading"></param>
        private bool InitPayData(bool bOnLoading)
        {
            // Only the main-form constructor can pass true; it reloads payment rows saved for a
            // sale that was not finished.
            if (bOnLoading)
            {
                _listPayFlow = _lostSaveBll.GetTempPayRow();
            }
            // A null list becomes an empty one, so the binding, the grid and the row lookups in
            // GvPayFlow_CellFormatting always have a list.
            if (_listPayFlow == null)
            {
                _listPayFlow = new List<t_rm_payflow>();
            }
            // The grid is bound through _bindingPayFlow, so changes made through the BindingSource
            // reach the same list object.
            _bindingPayFlow.DataSource = _listPayFlow;
            GvPayFlow.DataSource = _bindingPayFlow;
            // The absolute value keeps the offered amount positive. For example, a balance of
            // -12.5 shows as "12.50". The method always returns true.
            txtPayInput.Text = Math.Abs(_balancePayAmt).ToString("0.00");
            return true;
        }

        /// <summary>
        ///     刷新付款界面
        /// </summary>
        /// <returns></returns>
        private bool InitPayDataGirdView()
        {
            // Builds the five read-only, unsortable, fixed-width columns. This must run exactly
            // once, before data is bound, because AddRange appends and a second call would
            // duplicate every column.
            DataGridViewCellStyle dataGridViewCellStyle = null;
            Font gridFont = _gridFont;

            var dataGridViewTextBoxColumnFlow = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumnFlow.HeaderText = "行号";
            dataGridViewTextBoxColumnFlow.Name = "flow_id";
            dataGridViewTextBoxColumnFlow.DataPropertyName = "flow_id";
            dataGridViewTextBoxColumnFlow.ReadOnly = true;
            dataGridViewTextBoxColumnFlow.SortMode = DataGridViewColumnSortMode.NotSortable;
            // The row number column is fixed at 50 px, and the other widths are shares of the
            // width that remains.
            dataGridViewTextBoxColumnFlow.Width = 50;
            dataGridViewTextBoxColumnFlow.Resizable = DataGridViewTriState.False;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle.BackColor = _gridBackColor;
            dataGridViewCellStyle.ForeColor = ForeColor;
            dataGridViewCellStyle.SelectionBackColor = _gridSelectRowColor;
            dataGridViewCellStyle.SelectionForeColor = ForeColor;
            dataGridViewCellStyle.Font = gridFont;
            dataGridViewTextBoxColumnFlow.DefaultCellStyle = dataGridViewCellStyle;

            var dataGridViewTextBoxColumnPayName = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumnPayName.HeaderText = "付款方式";
            dataGridViewTextBoxColumnPayName.Name = "pay_name";
            dataGridViewTextBoxColumnPayName.DataPropertyName = "pay_name";
            dataGridViewTextBoxColumnPayName.ReadOnly = true;
            dataGridViewTextBoxColumnPayName.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 40% of the remaining width, truncated to whole pixels. With a 650 px grid the
            // remainder is 600, so this column gets 240.
            dataGridViewTextBoxColumnPayName.Width =
                (int)((GvPayFlow.Width - dataGridViewTextBoxColumnFlow.Width) * 0.4M);
            dataGridViewTextBoxColumnPayName.Resizable = DataGridViewTriState.False;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = _gridBackColor;
            dataGridViewCellStyle.ForeColor = ForeColor;
            dataGridViewCellStyle.SelectionBackColor = _gridSelectRowColor;
            dataGridViewCellStyle.SelectionForeColor = ForeColor;
            dataGridViewCellStyle.Font = gridFont;
            dataGridViewTextBoxColumnPayName.DefaultCellStyle = dataGridViewCellStyle;

            var dataGridViewTextBoxColumnCoinRate = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumnCoinRate.HeaderText = "汇率";
            dataGridViewTextBoxColumnCoinRate.Name = "coin_rate";
            dataGridViewTextBoxColumnCoinRate.DataPropertyName = "coin_rate";
            dataGridViewTextBoxColumnCoinRate.ReadOnly = true;
            dataGridViewTextBoxColumnCoinRate.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 10% of the remainder: 60 px in the 650 px example.
            dataGridViewTextBoxColumnCoinRate.Width =
                (int)((GvPayFlow.Width - dataGridViewTextBoxColumnFlow.Width) * 0.1M);
            dataGridViewTextBoxColumnCoinRate.Resizable = DataGridViewTriState.False;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle.BackColor = _gridBackColor;
            dataGridViewCellStyle.ForeColor = ForeColor;
            dataGridViewCellStyle.SelectionBackColor = _gridSelectRowColor;
            dataGridViewCellStyle.SelectionForeColor = ForeColor;
            // The exchange rate shows with two decimals and group separators.
            dataGridViewCellStyle.Format = "N2";
            dataGridViewCellStyle.Font = gridFont;
            dataGridViewTextBoxColumnCoinRate.DefaultCellStyle = dataGridViewCellStyle;

            var dataGridViewTextBoxColumnPayAmount = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumnPayAmount.HeaderText = "付款金额";
            dataGridViewTextBoxColumnPayAmount.Name = "pay_amount";
            dataGridViewTextBoxColumnPayAmount.DataPropertyName = "pay_amount";
            dataGridViewTextBoxColumnPayAmount.ReadOnly = true;
            dataGridViewTextBoxColumnPayAmount.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 25% of the remainder: 150 px in the 650 px example.
            dataGridViewTextBoxColumnPayAmount.Width =
                (int) ((GvPayFlow.Width - dataGridViewTextBoxColumnFlow.Width)*0.25M);
            dataGridViewTextBoxColumnPayAmount.Resizable = DataGridViewTriState.False;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle.BackColor = _gridBackColor;
            dataGridViewCellStyle.ForeColor = ForeColor;
            dataGridViewCellStyle.SelectionBackColor = _gridSelectRowColor;
            dataGridViewCellStyle.SelectionForeColor = ForeColor;
            dataGridViewCellStyle.Format = "0.00";
            dataGridViewCellStyle.Font = gridFont;
            dataGridViewTextBoxColumnPayAmount.DefaultCellStyle = dataGridViewCellStyle;

            var dataGridViewconvert_amt = new DataGridViewTextBoxColumn();
            dataGridViewconvert_amt.HeaderText = "折算金额";
            dataGridViewconvert_amt.Name = "convert_amt";
            dataGridViewconvert_amt.DataPropertyName = "convert_amt";
            dataGridViewconvert_amt.ReadOnly = true;
            dataGridViewconvert_amt.SortMode = DataGridViewColumnSortMode.NotSortable;
            // Takes whatever width is left, so truncation never leaves a gap. In the 650 px
            // example this is 650 - (50+240+60+150) = 150.
            dataGridViewconvert_amt.Width =
                GvPayFlow.Width -
                (dataGridViewTextBoxColumnFlow.Width + dataGridViewTextBoxColumnPayName.Width +
                 dataGridViewTextBoxColumnCoinRate.Width + dataGridViewTextBoxColumnPayAmount.Width);
            dataGridViewconvert_amt.Resizable = DataGridViewTriState.False;
            dataGridViewCellStyle = new DataGridViewCellStyle();
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle.BackColor = _gridBackColor;
            dataGridViewCellStyle.ForeColor = ForeColor;
            dataGridViewCellStyle.SelectionBackColor = _gridSelectRowColor;
            dataGridViewCellStyle.SelectionForeColor = ForeColor;
            dataGridViewCellStyle.Format = "0.00";
            dataGridViewCellStyle.Font = gridFont;
            dataGridViewconvert_amt.DefaultCellStyle = dataGridViewCellStyle;

            GvPayFlow.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
            var dataGridViewCellStyle16 = new DataGridViewCellStyle();
            dataGridViewCellStyle16.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Vertical padding makes the header row taller than the data rows.
            dataGridViewCellStyle16.Padding = new Padding(0, 4, 0, 4);
            dataGridViewCellStyle16.Font = gridFont;
            GvPayFlow.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle16;
            GvPayFlow.RowHeadersVisible = false;

            // The order here sets the display order, and it matches the order of the header
            // captions painted in plPayListTilte_Paint.
            GvPayFlow.Columns.AddRange(new[]
            {
                dataGridViewTextBoxColumnFlow,
                dataGridViewTextBoxColumnPayName,
                dataGridViewTextBoxColumnCoinRate,
                dataGridViewTextBoxColumnPayAmount,
                dataGridViewconvert_amt
            });
            GvPayFlow.ScrollBars = ScrollBars.Vertical;
            // With auto-generation off, binding the payflow list shows only these five columns and
            // not every property of t_rm_payflow.
            GvPayFlow.AutoGenerateColumns = false;
            GvPayFlow.BackgroundColor = _gridBackColor;
            GvPayFlow.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GvPayFlow.Enabled = true;
            GvPayFlow.CellBorderStyle = DataGridViewCellBorderStyle.None;
            return true;
        }

        /// <summary>
        ///     绘制grid线外框
        /// </summary>
        private void GvPayFlow_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Paints every part except Focus, so the selected row gets no dotted focus rectangle.
            e.PaintParts = DataGridViewPaintParts.Background | DataGridViewPaintParts.Border |
                           DataGridViewPaintParts.ContentBackground | DataGridViewPaintParts.ContentForeground |
                           DataGridViewPaintParts.ErrorIcon | DataGridViewPaintParts.SelectionBackground;
        }

        /// <summary>
        ///     grid付款金额折算
        /// </summary>
        private void GvPayFlow_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Special formatting applies only to the two amount columns.
            if (GvPayFlow.Columns[e.ColumnIndex].Name == "pay_amount" ||
                GvPayFlow.Columns[e.ColumnIndex].Name == "convert_amt"
                )
            {
                // For sales that are not Alipay sales, the row is read from _listPayFlow by
                // RowIndex, which relies on grid rows following the bound list's order.
                if (_frmMain.CurSaleWay != PosSaleWay.AlipaySale)
                {
                    t_rm_payflow drp = _listPayFlow[e.RowIndex];
                    // For rows whose sell_way is "D", setting FormattingApplied skips the column's
                    // "0.00" format, so the value is shown as it is.
                    if (drp.sell_way.Equals("D"))
                    {
                        //微信退款历史小票不显示折扣金额
                        if (drp.pay_way == "SHC")
                        {
                            // For a row whose pay_way is "SHC", the converted amount is blanked to
                            // "0.00", which matches the Chinese comment above.
                            if (GvPayFlow.Columns[e.ColumnIndex].Name == "convert_amt")
                            {
                                e.Value = "0.00";
                            }
                        }
                        e.FormattingApplied = true;
                    }
                }
            }

            // When some rows are hidden, so the vertical scroll bar is showing, converted amounts
            // are padded with three spaces so the right-aligned text clears the bar. For example,
            // 12.5 becomes "12.50   ".
            if (GvPayFlow.Columns[e.ColumnIndex].Name.ToLower() == "convert_amt"
                && GvPayFlow.DisplayedRowCount(true) < GvPayFlow.Rows.Count)
            {
                e.Value = SIString.TryDec(e.Value).ToString("0.00") + "   ";
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        ///     写付款方式标题
        /// </summary>
        private void plPayListTilte_Paint(object sender, PaintEventArgs e)
        {
            // Draws the payment list header by hand: a filled strip with a top and a bottom line,
            // plus five captions.
            var penBrush = new SolidBrush(Color.FromArgb(20, 20, 20));
            var backgroundBrush = new SolidBrush(_gridHeadColor);
            // 标题文字格式
            var sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;

            Color linecolor = Color.Silver;
            var linePen = new Pen(linecolor);
            var font = new Font("宋体", 13, FontStyle.Regular, GraphicsUnit.Point, 134);
            // The strip is 29 px high and 2 px narrower than the balance panel.
            var rect1 = new Rectangle(0, 0, tblPanelBalance.Width - 2, 29);
            e.Graphics.FillRectangle(backgroundBrush, rect1);
            e.Graphics.DrawLine(linePen, 0, 0, rect1.Width, 0);

            List<PaintModel> list = new List<PaintModel>();
            // The first caption takes a fixed 50 px, matching the fixed row number column.
            list.Add(new PaintModel
            {
                Text = "序号",
                Value = 50,
                Font = font,
                FontBrush = penBrush,
                IsTop = false,
                IsPecent = false,
                SF = sf
            });

            // The remaining captions use fractions (0.4, 0.1, 0.25, 0.25) with IsPecent set,
            // mirroring the grid's column proportions.
            list.Add(new PaintModel
            {
                Text = "付款方式",
                Value = 0.4f,
                Font = font,
                FontBrush = penBrush,
                IsTop = false,
                IsPecent = true,
                SF = sf
            });

            list.Add(new PaintModel
            {
                Text = "汇率",
                Value = 0.1f,
                Font = font,
                FontBrush = penBrush,
                IsTop = false,
                IsPecent = true,
                SF = sf
            });

            list.Add(new PaintModel
            {
                Text = "付款金额",
                Value = 0.25f,
                Font = font,
                FontBrush = penBrush,
                IsTop = false,
                IsPecent = true,
                SF = sf
            });
            list.Add(new PaintModel
            {
                Text = "折算金额",
                Value = 0.25f,
                Font = font,
                FontBrush = penBrush,
                IsTop = false,
                IsPecent = true,
                SF = sf
            });
            // Captions are painted only when the form has an owner; the parameterless form gets
            // just the strip and lines.
            if (_frmMain != null)
            {
                PaintFunc.RePaint(e.Graphics, rect1, list);
            }
            e.Graphics.DrawLine(linePen, 0, rect1.Height - 1, rect1.Width, rect1.Height - 1);
            // Every GDI object is created on each paint and disposed here.
            linePen.Dispose();
            font.Dispose();
            sf.Dispose();
            backgroundBrush.Dispose();
            penBrush.Dispose();
        }

        /// <summary>
        ///     收款窗体热键
        /// </summary>
        private void FrmPay_KeyDown(object sender, KeyEventArgs e)
        {
            // Alt+F4 is marked handled, and handling then continues with the checks below.
            if (e.KeyCode == Keys.F4 && e.Modifiers == Keys.Alt)
            {
                e.Handled = true;
            }
            // After the sale is over, only digits are kept and any other key closes the form. The
            // return below keeps the normal shortcuts from running.
            if (_isSaleOver)
            {
                //若当前界面已经是成功提交数据界面，只允许用户扫描会员卡返回，其余键一律退出。
                _retType = 0;
                // The key is turned into text with the Shift state, then compared with the single
                // digits 0 to 9.
                string key = SISKeyCode.ParseKeyCode(e.Shift, e.KeyCode);
                if (key == "0" || key == "1" || (key == "2" || (key == "3" || (key == "4" || (key == "5" || key == "6"))))
                    || (key == "7" || (key == "8" || key == "9")))
                {
                    // Digits build up in ScanText for the caller to read after the form closes.
                    ScanText += key;

                    //开始计时
                    if (!_tmScanRun)
                    {
                        _tmScanRun = true;
                        // Started only by the first digit; _tmScan_Elapsed closes the form when
                        // the 300 ms window ends.
                        _tmScan.Start();
                    }
                }
                else
                {
                    Close();
                }

                return;
            }

            switch (e.KeyData)
            {
                case Keys.Escape:
                    // 退出
                    picPayNum_Click(btnFuncEsc, e);
                    break;
                case Keys.Enter:
                    // 确定
                    picPayNum_Click(btnNumEnter, e);
                    break;
                case Keys.Tab:
                    txtPayInput.Focus();
                    break;
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    // Paging and arrow keys are deliberately swallowed here.
                    break;
                default:
                    //现金、银联卡类功能键
                    string key = SISKeyCode.ParseKeyCode(e.Shift, e.KeyCode);
                    // With Caps Lock on the key text is upper-cased, so the lookup in FunKeys2
                    // uses the same case as the letter that was typed.
                    if (Control.IsKeyLocked(Keys.Capital)) key = key.ToUpper();

                    // Function keys are looked up only when the sale was not paid by WeChat.
                    // Otherwise every key falls to the else branch below.
                    if (!_frmMain.PaiedByWx && GParam.FunKeys2.ContainsKey(key))
                    {
                        // A mapping for "." is refused with a message, and no function is run.
                        if (key.Equals("."))
                        {
                            MsgBox.Show("小数点\".\"不允许允当功能键，请更改POS功能键设置。");
                            return;
                        }
                        // 按下的功能键存在
                        //检查Button是否可用
                        t_rm_function func_id = GParam.FunKeys2[key];
                        // A shortcut does nothing when its button is disabled, so keys obey the
                        // same enable state the constructors set. Every control here must be a
                        // ButtonForPos with a Tag, because the as cast and Tag.ToString are used
                        // unchecked.
                        foreach (Control item in tblPayWay.Controls)
                        {
                            var btn = item as ButtonForPos;
                            if (btn.Tag.ToString() == func_id.func_id)
                            {
                                if (!btn.Enabled)
                                {
                                    return;
                                }
                            }
                        }

                        // Runs the mapped function, just as pressing its button would.
                        CallKeyFunc(func_id);
                    }
                    else
                    {
                        // Unmapped single characters, such as digits typed into the amount box,
                        // pass silently. Longer key names such as "F9" report that the key is not
                        // defined.
                        if ((key.Length != 1) && (key != ""))
                        {
                            MsgBox.Show(string.Format("功能键[{0}]未定义！", key));
                        }
                    }
                    break;
            }

            // Reached only when this key press itself ended the sale, because an earlier over
            // state returns above. A negative GParam.WaitTime means doWork never starts.
            if (_isSaleOver && _isWorking && GParam.WaitTime >= 0)
            {
                _backGroundThread = new Thread(doWork);
                _backGroundThread.Start();
            }
        }

        #endregion
    }
}
