/*
 * Drives the point-of-sale payment screen, where the cashier picks payment ways and enters amounts
 * until the sale total is covered. Each constructor first puts the main form into its
 * in-transaction state and fixes the amount due. It then builds the five-column payment grid,
 * loads or creates the list of t_rm_payflow rows, binds that list, refreshes the screen and shows
 * the first payment way. The same row list is used by the grid binding, the cell formatter and the
 * temporary store in LostSaveBll, so the grid columns must exist before the list is bound. When
 * the form is shown it may ask for a payment remark, then jump straight into a points,
 * stored-value or small-payment member flow, depending on global flags and the member's state.
 */
using FrmPayRemark = EVMETOR.FOOD.Client.Pos.FrmPayRemark;
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using LabelEx = EVMETOR.Win.Controls.LabelEx;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;


//=======================================================================
//  功能		：付款选择界面
//=======================================================================
namespace EVMETOR.Renbenor.Client.POS
{
    public partial class FrmPay : EVMETOR.Renbenor.Client.POS.FrmBase.FrmPos
    {
        //当前币种类型：RMB
        public const string COIN_RMB = "RMB";
        //会员帐户
        private t_rm_vip_acclist _acclist;

        public t_rm_vip_acclist RalvibexList
        {
            get { return _acclist; }
            set { _acclist = value; }
        }

        //付款开始时间
        private DateTime? _Time;

        //付款流水
        private List<t_rm_payflow> _listPayFlow;

        /// <summary>
        /// Result code handed back to the caller through RetType; once _isSaleOver is set, any
        /// mouse click on the form resets it to 0.
        /// </summary>
        private int _retType;

        public List<t_rm_payflow> ListPayFlow
        {
            get { return _listPayFlow; }
            set { _listPayFlow = value; }
        }

        /// <summary>
        /// Colours and font shared by the cell styles of all five grid columns and by the grid
        /// background, so one change here restyles the whole payment list.
        /// </summary>
        private Color _gridBackColor = Color.FromArgb(254, 247, 203);
        private Color _gridSelectRowColor = Color.FromArgb(255, 236, 139);
        private Color _gridLineColor = Color.Purple;
        private Font _gridFont = new Font("Arial", 11, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));

        /// <summary>
        /// _lostSaveBll keeps a temporary copy of the payment rows so an interrupted payment can be
        /// restored when the form is opened with bOnLoading true; _payBll supplies payment-way
        /// settings such as the SHP row used for coupon lines.
        /// </summary>
        private LostSaveBll _lostSaveBll = new LostSaveBll();
        private PayBll _payBll = new PayBll();
        private SystemParmBll _sysbll = new SystemParmBll();

        public int RetType
        {
            get { return _retType; }
            set { _retType = value; }
        }

        private FrmMain _frmMain;

        private decimal _currentRate;
        /// <summary>
        /// Remaining amount to collect; the input box is prefilled with its absolute value, so a
        /// negative balance still shows as a positive figure.
        /// </summary>
        private decimal _balancePayAmt;
        private string _retMsg = string.Empty;
        private decimal _totalAmt;

        //服务工作状态
        private bool _isWorking = true;

        private bool _isPay;

        /// <summary>
        /// 是否已付款
        /// </summary>
        public bool IsPay
        {
            get { return _isPay; }
            set { _isPay = value; }
        }

        /// <summary>
        /// 付款总额
        /// </summary>
        public decimal TotalAmt { get { return _totalAmt; } }

        private bool _isSaleOver;
        /// <summary>
        /// Set by the reservation constructor when the reserved sale amount is above zero, which is
        /// also when most payment buttons are disabled.
        /// </summary>
        private bool _isGZH;

        /// <summary>
        /// 预订销售返回信息
        /// </summary>
        private t_rm_salespe_info _salespe_info;
        /// <summary>
        /// 原销售小票的销售员给的促销员
        /// </summary>
        private t_rm_salespe_info _order_salespe_info;
        /// <summary>
        /// Read-only view of the promoter info; nothing in this form assigns the backing field, so
        /// it stays null unless set elsewhere in the class.
        /// </summary>
        public t_rm_salespe_info order_salespe_info
        {
            get { return this._order_salespe_info; }
        }
        /// <summary>
        /// 挂账返回促销员信息
        /// </summary>
        private t_rm_salespe_info _gz_salespe_info;

        /// <summary>
        /// 挂账返回促销员信息
        /// </summary>
        public t_rm_salespe_info gz_salespe_info
        {
            get { return this._gz_salespe_info; }
        }


        /// <summary>
        /// 会员存储功能返回所有的会员列表
        /// </summary>
        public List<t_rm_tend_vip_info> RetListTend { get; set; }
        public t_rm_vip_info RetVipInfo { get; set; }
        public string ScanText { get; set; }
        public string PayRemark { get; set; }

        /// <summary>
        /// Public data slots filled and read by the caller; this form does not populate them
        /// itself.
        /// </summary>
        public DataTable _dtSavPayList { get; set; }
        /// <summary>
        /// 需要将会员打展期的会员列表送上去更新
        /// </summary>
        public List<t_rm_vip_info> _lstSavVips { get; set; }

        /// <summary>
        /// 后台线程
        /// </summary>
        private Thread _backGroundThread;

        private decimal _sacFlowId;
        private decimal _sacReAmt;
        private bool showMsgFlag;

        public decimal SacFlowId
        {
            get { return _sacFlowId; }
        }

        public decimal SacReAmt
        {
            get { return _sacReAmt; }
        }

        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a pool thread, which is why its handler marshals
        /// Close back to the UI thread; the 300 ms interval and the handler are wired in Load.
        /// </summary>
        private System.Timers.Timer _tmScan = new System.Timers.Timer();
        public DataTable dtTGQ = new DataTable();

        #region 控件
        private System.ComponentModel.IContainer components;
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
        private TextBox txtPayInput;
        private PanelEx plPayListTilte;
        private DataGridView GvPayFlow;
        private BindingSource _bindingPayFlow;
        private TableLayoutPanelEx tblPayWay;
        private ButtonForPos btnFuncEsc;
        private ButtonForPos buttonForPos10;
        private ButtonForPos buttonForPos9;
        private ButtonForPos buttonForPos8;
        private ButtonForPos buttonForPos7;
        private ButtonForPos buttonForPos5;
        private ButtonForPos buttonForPos4;
        private ButtonForPos buttonForPos2;
        private ButtonForPos buttonForPos1;
        private LabelEx labelEx4;
        private LabelEx labelEx3;
        private LabelEx labelEx2;
        private LabelEx labelEx1;
        private PanelEx plMsg;
        private LabelEx lbMsg;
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
        private ButtonForPos btnNum7;
        private TableLayoutPanelEx tableLayoutPanelEx1;
        private ButtonForPos buttonForPos3;
        private ButtonForPos buttonForPos6;
        private ButtonForPos buttonForPos11;
        private ButtonForPos buttonForPos12;
        #endregion

        /// <summary>
        /// Runs the designer setup and then hooks the click handler onto every control, so both
        /// parameterised constructors inherit the hook through : this().
        /// </summary>
        public FrmPay()
        {
            InitializeComponent();
            SetControl(this);
        }
        #region 设置鼠标绑定事件
        /// <summary>
        /// 设置控件的事件
        /// </summary>
        /// <param name="father"></param>
        private void SetControl(Control father)
        {
            // The handler is attached to the control itself before its children are visited, so
            // every nested control down to the leaves gets exactly one subscription per call;
            // calling SetControl twice on the same tree would fire c_MouseClick twice per click.
            father.MouseClick += new MouseEventHandler(c_MouseClick);
            if (father.Controls.Count > 0)
            {
                foreach (Control item in father.Controls)
                {
                    SetControl(item);
                }
            }
        }
        private void c_MouseClick(object sender, MouseEventArgs e)
        {
            if (_isSaleOver)
                _retType = 0;
        }
        #endregion


        /// <summary>
        /// 初始化按鍵
        /// </summary>
        private void ResetFuncKey2()
        {
            EVMETOR.Renbenor.Model.t_rm_function func;
            // The loop casts every child of tblPayWay to ButtonForPos, so that panel must hold
            // only ButtonForPos controls or the cast throws.
            foreach (ButtonForPos item in this.tblPayWay.Controls)
            {
                if (item != null && item.Tag != null)
                {
                    func = GetKeyFunc2(item.Tag.ToString());
                    if (func != null)
                    {
                        // A button whose Tag matches a function id gets a line break plus the
                        // bound key as its upper text; buttons with no Tag or no match keep their
                        // current text.
                        item.MyUpText = "\r\n" + func.pos_key;
                    }
                }
            }
        }


        /// <summary>
        /// Linear search of GParam.FunKeys2 that returns the first entry whose func_id, trimmed and
        /// lower-cased, equals funcName lower-cased, or null when none does; funcName itself is not
        /// trimmed, so a func_id of " RMB" matches "rmb" but a funcName of "RMB " matches nothing.
        /// </summary>
        public t_rm_function GetKeyFunc2(string funcName)
        {
            foreach (KeyValuePair<string, t_rm_function> item in GParam.FunKeys2)
            {
                if (SIString.TryStr(item.Value.func_id).Trim().ToLower() == funcName.ToLower())
                {
                    return item.Value;
                }
            }
            return null;
        }
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="frm">frmMain</param>
        public FrmPay(FrmMain frmMain, bool bOnLoading)
            : this()
        {
            _frmMain = frmMain;
            // The order below matters: the balance needs the total, the grid columns must exist
            // before InitPayData binds the list, and the refresh and first-payment-way display
            // need the bound data.
            _frmMain.SetPosState(PosOpState.Iching);//收银机显示“正在交易“

            //得到总付款金额
            GetTotalAmt();
            
            //计算剩余付款金额
            CalcBalancePayAmt();

            //初始化付款流水DataGridView
            InitPayDataGirdView();

            //初始化付款流水
            InitPayData(bOnLoading);

            //刷新付款界面
            RefreshPayScreen();

            //显示第一个付款方式的按钮
            FirstPayWay();

            //在进入付款界面的时候屏蔽一些事情
            DisableControlOnLoad();
        }
        /// <summary>
        /// 构造函数2
        /// </summary>
        /// <param name="frmMain"></param>
        /// <param name="salespe_info">预订销售返回销售员信息</param>
        public FrmPay(FrmMain frmMain, t_rm_salespe_info salespe_info)
            : this()
        {
            this._salespe_info = salespe_info;//预订销售返回的销售员信息
            _frmMain = frmMain;
            _frmMain.SetPosState(PosOpState.Iching);//收银机显示“正在交易“
            ////当预订销售段是只允许预付款的情况下，并且预计款不为零时将相关按键都设置成不可用的状态
            _totalAmt = SIString.TryDec(_salespe_info.sale_amt);
            // salespe_info must not be null, and when sale_amt is positive its pay_way must not be
            // null either, since both are dereferenced here.
            if (_salespe_info.sale_amt > 0)
            {
                // buttonForPos4 stays usable only when the reservation's pay way is GZ, compared
                // without regard to case; buttonForPos3 and buttonForPos5 to buttonForPos11 are
                // disabled whenever the amount is positive.
                if (salespe_info.pay_way.ToUpper() != "GZ")
                {
                    this.buttonForPos4.Enabled = false;
                }
                /*新增的挂账按钮改为挂账方式，与原挂账按钮屏蔽。*/
                this.buttonForPos3.Enabled = false;

                this.buttonForPos5.Enabled = false;
                this.buttonForPos6.Enabled = false;
                this.buttonForPos7.Enabled = false;
                this.buttonForPos8.Enabled = false;
                this.buttonForPos9.Enabled = false;
                this.buttonForPos10.Enabled = false;
                this.buttonForPos11.Enabled = false;// 储值卡不能预购 
                this._isGZH = true;
            }

            //计算剩余付款金额
            CalcBalancePayAmt();

            //初始化付款流水DataGridView
            InitPayDataGirdView();

            //初始化付款流水
            InitPayData(false);

            //刷新付款界面
            RefreshPayScreen();

            //显示第一个付款方式的按钮
            FirstPayWay();

        }
        #endregion

        private void FrmPay_Activated(object sender, EventArgs e)
        {
            // Focusing and selecting the prefilled amount lets the cashier type a new figure
            // straight over it each time the form is activated.
            txtPayInput.Focus();
            txtPayInput.SelectAll();
        }

        #region 窗体Load，Show, Close
        private void FrmPay_Load(object sender, EventArgs e)
        {
            // Marks the payment start time and clears the remark and scan text. Load runs after
            // the constructor, so payment rows built there were created before PayRemark was
            // cleared here.
            _Time = DateTime.Now;
            PayRemark = string.Empty;
            ScanText = string.Empty;
            // Subscribed in Load, which runs once per form instance, so the timer has a single
            // Elapsed handler.
            _tmScan.Elapsed += new System.Timers.ElapsedEventHandler(_tmScan_Elapsed);
            _tmScan.Interval = 300;
            // Centres the balance panel inside the form.
            tblPanelBalance.Left = (this.Width - tblPanelBalance.Width) / 2;
            tblPanelBalance.Top = (this.Height - tblPanelBalance.Height) / 2;

            this.ResetFuncKey2(); //初始化按键

            //线程不然在登陆的时候已经终止
            if (_backGroundThread != null)
            {
                ThreadState state = _backGroundThread.ThreadState;
                // Any background thread still referenced is aborted and dropped before payment
                // starts, so it cannot keep running while this form is open.
                _backGroundThread.Abort();
                _backGroundThread = null;
            }
        }

        private void _tmScan_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Stopping first makes the timer act as a one-shot, so the form is closed only once
            // even though System.Timers.Timer would otherwise keep firing.
            _tmScan.Stop();
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate { this.Close(); }));
            }
            else
                this.Close();
        }

        private void FrmPay_Shown(object sender, EventArgs e)
        {
            // The remark dialog is modal, so the automatic member flows below start only after the
            // cashier has closed it.
            if (Global.GParam.PayRemark)
            {
                FrmPayRemark frmR = new FrmPayRemark();
                frmR.ShowDialog();
                this.PayRemark = frmR.PayRemark;
            }
            // IsDisplayStore is reset on every show and turned on again when either automatic
            // member display or automatic stored-value payment is enabled.
            Global.GVip.IsDisplayStore = false;
            if ((Global.GVip.IsAutoDisplayVip || Global.GVip.IsAutoStorPay))
            {
                Global.GVip.IsDisplayStore = true;
            }
            /// 遇到积分使用自动展示付款方式
            /// 
            if (GVip.IsAutoVipJfPay && _frmMain.VipSaleState &&
                GConn.IsConnectServer &&
                _frmMain.VipInfo.sale_amt <= _frmMain.VipInfo.now_ralvibex_num
                && _frmMain.VipInfo.now_ralvibex_num > 0 && _frmMain.VipInfo.ralvibex_amt > 0
                )
            {
                PayWayForScore();
                return;
            }
            // Stored-value payment runs only for a member with saving_flag "1" during a SAV sale.
            if (GVip.IsAutoStorPay && _frmMain.VipSaleState && GConn.IsConnectServer &&
                _frmMain.VipInfo != null && _frmMain.VipInfo.saving_flag == "1" && _frmMain.CurSaleWay == PosSaleWay.SAV)
            {
                PayWayForSAV();
                return;
            }
            // Small payment is the fallback for a connected member sale whose card_id is set and
            // whose saving_flag is "0"; it does not return, but it is the last step anyway.
            if (GConn.IsConnectServer && EVMETOR.Renbenor.Common.Global.GParam.IsVipSmallPay && _frmMain.VipSaleState &&
                _frmMain.VipInfo != null && !string.IsNullOrEmpty(_frmMain.VipInfo.card_id) &&
                _frmMain.VipInfo.saving_flag == "0")
            {
                IsVipSamllPay(_frmMain.VipInfo);
            }
        }


        #endregion
        #region 初始化界面的数据相关
        /// <summary>
        /// 初始化付款流水
        /// </summary>
        private bool InitPayData(bool bOnLoading)
        {
            // When the form is opened while loading, the saved temporary rows are restored; if
            // none come back, or when not loading, a new list is started.
            if (bOnLoading)
            {
                _listPayFlow = _lostSaveBll.GetTempPayRow();
            }

            // From either constructor _listPayFlow is still null here unless the store returned
            // rows, so a false argument always leads to a new list.
            if (_listPayFlow == null)
            {
                _listPayFlow = new List<t_rm_payflow>();
                // A new list is seeded with coupon rows and saved at once, so the recovery copy
                // exists before the cashier adds any payment.
                GetContainsCouponList(_listPayFlow);
                _lostSaveBll.SaveTempPayRow(_listPayFlow);
            }

            _bindingPayFlow.DataSource = _listPayFlow;
            GvPayFlow.DataSource = _bindingPayFlow;

            // Shows the remaining balance to two places, for example a balance of -12.5 shows as
            // "12.50"; the method always returns true.
            txtPayInput.Text = Math.Abs(_balancePayAmt).ToString("0.00");
            return true;
        }

        /// <summary>
        /// 得到包含SHP商品
        /// </summary>
        /// <param name="lst">提货付款流水</param>
        private void GetContainsCouponList(List<t_rm_payflow> lst)
        {
            // The SHP payment-way settings must exist whenever any sale line carries a CertNo,
            // because payInfo fields are read for every such line.
            t_bd_payment_info payInfo = _payBll.GetPayWayInfo("SHP");
            // Only sale lines with a non-empty CertNo produce payment rows, one row per line, so
            // an empty result adds nothing.
            List<t_rm_saleflow> lstsaleFlow = _frmMain.ListSaleFlow.Where(item => !string.IsNullOrEmpty(item.CertNo)).ToList();
            if (lstsaleFlow.Count > 0)
            {
                

                lstsaleFlow.ForEach(item =>
                {

                    t_rm_payflow row = new t_rm_payflow();

                    row.remark = PayRemark;
                    row.pay_way = payInfo.pay_way;
                    row.pay_name = payInfo.pay_name;
                    row.coin_no = payInfo.pay_way;
                    row.coin_rate = payInfo.rate;

                    // The "A" written here is always overwritten a few lines below by the current
                    // sale way.
                    row.sell_way = "A";

                    // Each coupon row records the full sale total as sale_amount but only its own
                    // line's sale_money as both the paid and the converted amount.
                    row.sale_amount = _totalAmt;
                    row.pay_amount = item.sale_money;
                    row.convert_amt = item.sale_money;
                    // The sale-way enum is converted to a character through its numeric value, and
                    // that character becomes the row's sell_way.
                    row.sell_way = Convert.ToChar(_frmMain.CurSaleWay).ToString();
                    row.card_no = SIString.TryStr(item.CertNo).Trim();
                    // Member card fields are filled only during a member sale; otherwise they are
                    // empty strings.
                    row.card_id = _frmMain.VipSaleState ? SIString.TryStr(_frmMain.VipInfo.card_id).Trim() : string.Empty;
                    row.vip_no = _frmMain.VipSaleState ? SIString.TryStr(_frmMain.VipInfo.card_no).Trim() : string.Empty;
                    row.oper_id = Global.GSale.CashierNo;
                    row.oper_date = DateTime.Now;
                    row.voucher_no = SIString.TryStr(_frmMain.RetInfo.ReturnSrcFlowNo).Trim();
                    row.memo = SIString.TryStr(payInfo.PayMemo).Trim();
                    row.jf_flag = SIString.TryStr(payInfo.jf_flag).Trim();
                    row.vip_name = payInfo.VipName;
                    row.remain_amt = payInfo.remain_amt;

                    // Numbering continues from rows already in the list, so two coupon lines added
                    // to an empty list get flow_id 1 and 2.
                    row.flow_id = lst.Count + 1;
                    row.Change_name = row.pay_name;
                    // A blank salesman id falls back to "9999".
                    row.sale_man = SIString.TryStr(GSale.SaleMan.sale_id).Trim() != string.Empty ? SIString.TryStr(GSale.SaleMan.sale_id).Trim() : "9999";

                    lst.Add(row);
                });
            }
        }

        /// <summary>
        /// 初始化付款数据表格
        /// </summary>
        private bool InitPayDataGirdView()
        {
            // Columns are built by hand rather than generated from t_rm_payflow, so only these
            // five properties appear in the grid.
            DataGridViewCellStyle style = null;

            Font font = _gridFont;

            //设置每一列
            DataGridViewTextBoxColumn col1 = new DataGridViewTextBoxColumn();
            col1.HeaderText = "行号";
            col1.Name = "flow_id";
            col1.DataPropertyName = "flow_id";
            col1.ReadOnly = true;
            col1.SortMode = DataGridViewColumnSortMode.NotSortable;
            col1.Width = 50;
            col1.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style.BackColor = _gridBackColor;
            style.ForeColor = this.ForeColor;
            style.SelectionBackColor = _gridSelectRowColor;
            style.SelectionForeColor = this.ForeColor;
            style.Font = font;
            col1.DefaultCellStyle = style;

            DataGridViewTextBoxColumn col2 = new DataGridViewTextBoxColumn();
            col2.HeaderText = "付款方式";
            col2.Name = "pay_name";
            col2.DataPropertyName = "pay_name";
            col2.ReadOnly = true;
            col2.SortMode = DataGridViewColumnSortMode.NotSortable;
            // The payment-name, rate and amount columns take 40 %, 10 % and 25 % of the width left
            // after the 50-pixel row-number column, truncated to whole pixels.
            col2.Width = (int)((GvPayFlow.Width - col1.Width) * 0.4M);
            col2.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style.BackColor = _gridBackColor;
            style.ForeColor = this.ForeColor;
            style.SelectionBackColor = _gridSelectRowColor;
            style.SelectionForeColor = this.ForeColor;
            style.Font = font;
            col2.DefaultCellStyle = style;

            DataGridViewTextBoxColumn col3 = new DataGridViewTextBoxColumn();
            col3.HeaderText = "汇率";
            col3.Name = "coin_rate";
            col3.DataPropertyName = "coin_rate";
            col3.ReadOnly = true;
            col3.SortMode = DataGridViewColumnSortMode.NotSortable;
            col3.Width = (int)((GvPayFlow.Width - col1.Width) * 0.1M);
            col3.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleRight;
            style.BackColor = _gridBackColor;
            style.ForeColor = this.ForeColor;
            style.SelectionBackColor = _gridSelectRowColor;
            style.SelectionForeColor = this.ForeColor;
            style.Format = "N2";
            style.Font = font;
            col3.DefaultCellStyle = style;

            DataGridViewTextBoxColumn col4 = new DataGridViewTextBoxColumn();
            col4.HeaderText = "付款金额";
            col4.Name = "pay_amount";
            col4.DataPropertyName = "pay_amount";
            col4.ReadOnly = true;
            col4.SortMode = DataGridViewColumnSortMode.NotSortable;
            col4.Width = (int)((GvPayFlow.Width - col1.Width) * 0.25M);
            col4.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleRight;
            style.BackColor = _gridBackColor;
            style.ForeColor = this.ForeColor;
            style.SelectionBackColor = _gridSelectRowColor;
            style.SelectionForeColor = this.ForeColor;
            style.Format = "0.00";
            style.Font = font;
            col4.DefaultCellStyle = style;

            DataGridViewTextBoxColumn col5 = new DataGridViewTextBoxColumn();
            col5.HeaderText = "折算金额";
            col5.Name = "convert_amt";
            col5.DataPropertyName = "convert_amt";
            col5.ReadOnly = true;
            col5.SortMode = DataGridViewColumnSortMode.NotSortable;
            // The last column takes whatever width is left, so rounding never leaves a gap; with a
            // grid 650 wide, 600 remains, giving 240, 60 and 150, and this column gets 650 − 50 −
            // 240 − 60 − 150 = 150.
            col5.Width = GvPayFlow.Width - col1.Width - col2.Width - col3.Width - col4.Width;
            col5.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleRight;
            style.BackColor = _gridBackColor;
            style.ForeColor = this.ForeColor;
            style.SelectionBackColor = _gridSelectRowColor;
            style.SelectionForeColor = this.ForeColor;
            style.Format = "0.00";
            style.Font = font;
            col5.DefaultCellStyle = style;

            //设置表格列头的样式
            GvPayFlow.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
            DataGridViewCellStyle s = new DataGridViewCellStyle();
            s.Alignment = DataGridViewContentAlignment.MiddleCenter;
            s.Padding = new Padding(0, 4, 0, 4);
            s.Font = font;
            GvPayFlow.ColumnHeadersDefaultCellStyle = s;

            GvPayFlow.RowHeadersVisible = false;
            GvPayFlow.Columns.AddRange(new DataGridViewColumn[] { col1, col2, col3, col4, col5 });
            GvPayFlow.ScrollBars = ScrollBars.Vertical;
            // Turning off auto-generation before InitPayData sets the DataSource stops the binding
            // from adding a column for every other public property of t_rm_payflow.
            GvPayFlow.AutoGenerateColumns = false;
            GvPayFlow.BackgroundColor = _gridBackColor;
            GvPayFlow.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GvPayFlow.Enabled = true;
            GvPayFlow.CellBorderStyle = DataGridViewCellBorderStyle.None;

            return true;
        }
        #endregion

        #region Grid 事件
        private void GvPayFlow_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Every paint part except Focus is listed, so the focus rectangle is never drawn
            // around the current cell.
            e.PaintParts = DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.ContentBackground | DataGridViewPaintParts.ContentForeground | DataGridViewPaintParts.ErrorIcon | DataGridViewPaintParts.SelectionBackground;
        }

        private void GvPayFlow_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (GvPayFlow.Columns[e.ColumnIndex].Name == "pay_amount" ||
                GvPayFlow.Columns[e.ColumnIndex].Name == "convert_amt")
            {
                // During a return sale the amounts are left to the column's own format; otherwise
                // rows with sell_way "D" are rewritten as two-decimal text.
                if (_frmMain.CurSaleWay != PosSaleWay.RET)
                {
                    // Rows are looked up in _listPayFlow by grid row index, which works because
                    // the grid is bound to this list and every column is unsortable.
                    t_rm_payflow flow = _listPayFlow[e.RowIndex];
                    if (flow.sell_way.Equals("D"))
                    {
                        // For an SHC row in the "D" case the converted amount is always shown as
                        // 0.00, whatever the stored value.
                        if (flow.pay_way == "SHC" && GvPayFlow.Columns[e.ColumnIndex].Name == "convert_amt")
                        {
                            e.Value = "0.00";
                        }
                        else
                        {
                            e.Value = SIString.TryDec(e.Value).ToString("0.00");
                        }
                        e.FormattingApplied = true;
                    }
                }
            }

            if (GvPayFlow.Columns[e.ColumnIndex].Name.ToLower() == "convert_amt")
            {
                // DisplayedRowCount(true) counts partly visible rows too, so this branch applies
                // only once some rows are hidden and the vertical scroll bar appears. Three
                // trailing spaces then keep the right-aligned amounts clear of the bar, and this
                // step runs after the first block, so it also pads the values that block set.
                if (GvPayFlow.DisplayedRowCount(true) < GvPayFlow.Rows.Count)
                {
                    e.Value = SIString.TryDec(e.Value).ToString("0.00") + "   ";
                    e.FormattingApplied = true;
                }
            }
        }

        void plPayListTilte_Paint(object sender, PaintEventArgs e)
        {
            // Brushes, pen, font and format are created on every paint and disposed at the end of
            // the handler.
            SolidBrush ie = new SolidBrush(Color.FromArgb(105, 55, 10));

            SolidBrush freshColor = new SolidBrush(Color.FromArgb(255, 236, 139));
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            Color color = Color.Silver;
            Pen pen = new Pen(color);
            Font font = new Font("微软雅黑", 13, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            // Draws a 29-pixel header band over the list, two pixels narrower than the balance
            // panel, with silver lines above and below.
            Rectangle r = new Rectangle(0, 0, tblPanelBalance.Width - 2, 29);
            e.Graphics.FillRectangle(freshColor, r);
            e.Graphics.DrawLine(pen, 0, 0, r.Width, 0);
            List<PaintModel> ltm = new List<PaintModel>();
            // The captions use the same proportions as the grid columns: a fixed 50 for the row
            // number, then 40 %, 10 %, 25 % and 25 %. The grid's last column instead takes the
            // remainder, so the two can differ by a few pixels.
            ltm.Add(new PaintModel()
            {
                Text = "序号",
                Value = 50,
                Font = font,
                FontBrush = ie,
                IsTop = false,
                IsPecent = false,
                SF = sf
            });
            ltm.Add(new PaintModel()
            {
                Text = "付款方式",
                Value = 0.4F,
                Font = font,
                FontBrush = ie,
                IsTop = false,
                IsPecent = true,
                SF = sf
            });
            ltm.Add(new PaintModel()
            {
                Text = "汇率",
                Value = 0.10F,
                Font = font,
                FontBrush = ie,
                IsTop = false,
                IsPecent = true,
                SF = sf
            });
            ltm.Add(new PaintModel()
            {
                Text = "付款金额",
                Value = 0.25F,
                Font = font,
                FontBrush = ie,
                IsTop = false,
                IsPecent = true,
                SF = sf
            });
            ltm.Add(new PaintModel()
            {
                Text = "折算金额",
                Value = 0.25F,
                Font = font,
                FontBrush = ie,
                IsTop = false,
                IsPecent = true,
                SF = sf
            });
            // Captions are drawn only when a main form is attached; a form made with the default
            // constructor has _frmMain null and shows just the band and lines.
            if (_frmMain != null)
            {
                PaintFunc.RePaint(e.Graphics, r, ltm);
            }
            e.Graphics.DrawLine(pen, 0, r.Height - 1, r.Width, r.Height - 1);
            pen.Dispose();
            font.Dispose();
            sf.Dispose();
            freshColor.Dispose();
            ie.Dispose();
        }
        #endregion
        #region 后台线程相关
        bool _tmScanRun = false;
        #endregion
        #region 关闭窗体相关
        bool _bClosed = false;//如果用户使用alt+F4关闭窗体

        #endregion

    }
}
