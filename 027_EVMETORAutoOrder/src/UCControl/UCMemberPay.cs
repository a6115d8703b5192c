/*
 * Runs a member checkout screen for a point-of-sale order: it looks the member up by MemberNo,
 * turns ListCurrentOrderDish into an order and a checkout, applies the member's dish tickets to
 * the dishes and lists the member's electronic tickets as buttons that lower the amount due. The
 * due on screen is _dueNotUseTicket minus _dCurAmt. Each checkout rebuild resets _dueNotUseTicket
 * and hand-picked dish tickets lower it, while _dCurAmt is the running sum of electronic
 * deductions that RefreshDue adds and copies into the checkout's Due. UCMemberPay_Load reads
 * MemberNo and ListCurrentOrderDish, and the ticket logic reads AllSpecsDishes and AllPayModes, so
 * the host sets them before the control loads. btnCheckout passes the member, the deduction total,
 * the checkout, the order, the pay mode and the dishes to OnSubmitPay, then closes through
 * OnExitClick.
 */
using Microsoft.WinControls.Default;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using EVMETOR.AutoOrder.Forms;
using EVMETOR.Client.Common;
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Vip;
using EVMETOR.Win.Controls;

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace EVMETOR.AutoOrder.UCControl
{
    /// <summary>
    /// 会员结账操作界面
    /// </summary>
    public partial class UCMemberPay : UserControl
    {
        #region 私有属性

        /// <summary>
        /// Member's dish tickets, loaded by CustomerNo during Load and loaded again in
        /// CalcTicketValue. InitCalcDishTicketUseInfo changes these objects in place (TicketState,
        /// Amount, Remark), and its per-dish query for usable tickets relies on those changes to
        /// skip tickets already given to an earlier dish.
        /// </summary>
        private List<VipDishTicketModel> _allVipDishTicketList;
        /// <summary>
        /// 所有菜品规格
        /// </summary>
        public IList<DishModel> AllSpecsDishes { get; set; }
        private GFormat _format = new GFormat();
        /// <summary>
        /// Running total of electronic-ticket deductions. RefreshDue adds to it and subtracts it
        /// from _dueNotUseTicket for the shown due, and btnCheckout_Click hands it to OnSubmitPay.
        /// It starts at zero and InitCheckoutInfo does not reset it.
        /// </summary>
        private decimal _dCurAmt = 0.00m;
        /// <summary>
        /// Current operator, taken from Singleton&lt;OperatorModel&gt; in the constructor.
        /// </summary>
        private OperatorModel _oper;
        /// <summary>
        /// Order built from ListCurrentOrderDish by InitSaleInfo. Checkout rebuilds work on JSON
        /// copies of it, but the Favourable "1" branch of InitCheckoutInfo writes the member's
        /// kind, rate and vip code into this object, which changes the branch taken by later
        /// rebuilds.
        /// </summary>
        private OrderMasterModel _currentOrder = new OrderMasterModel();
        /// <summary>
        /// Checkout totals shown in the labels. Each InitCheckoutInfo call replaces it, RefreshDue
        /// then overwrites its Due with the due after ticket deductions, and this object is what
        /// OnSubmitPay receives.
        /// </summary>
        private CheckoutMasterModel _checkout = new CheckoutMasterModel();
        /// <summary>
        /// Dishes holding an applied dish ticket. InitCalcDishTicketUseInfo replaces the list when
        /// any dish of ListCurrentOrderDish has a ticket, and SubTicketPay_Click appends to it.
        /// lblPaid shows the sum of their VipDishTicketYHAmount.
        /// </summary>
        private List<OrderDishModel> _hasUseTicketDishes = new List<OrderDishModel>();
        /// <summary>
        /// Pay mode whose Paymodeno is "WW", matched without regard to case. It is looked up in
        /// AllPayModes the first time a discount ticket is clicked and kept for later clicks.
        /// </summary>
        private PayModeModel _dzqPaymode;
        private IVipMember _vipMember;
        /// <summary>
        /// Cashier settings for this POS, read in InitSaleInfo. Besides feeding every checkout
        /// conversion, its data table gives the money value of one point (row with Rank_Pub "c")
        /// and the round-off amount for single-receipt tickets (row with Rank_Pub "f").
        /// </summary>
        private Middleware.Models.Sys.SysSettingModel.CashierSettingModel _cashSetting;
        private IVipMemberCalc _vipMemberCalcService;
        private IOrderMasterService _orderMasterService;
        private IPayModeService _payModeService;
        private ISpecialDishService _specialDishService;
        /// <summary>
        /// Special dishes of the branch, fetched at the start of UCMemberPay_Load.
        /// </summary>
        IList<DishSpecialModel> _allSpecialDishes;
        /// <summary>
        /// Electronic ticket last clicked in electricButton_Click. Besides driving that handler, it
        /// decides in CreateTicketDishButton whether a dish-ticket button gets a click handler.
        /// </summary>
        private VipMemberTicketModel _CurSelectedTicketModel;

        /// <summary>
        /// 当前订单
        /// </summary>
        public List<OrderDishModel> ListCurrentOrderDish { get; set; }
        public string ScanBarCode { get; set; }
        /// <summary>
        /// Member details. Only GetCardInfo sets it, and Load fills the labels and runs the
        /// calculations only when it is not null.
        /// </summary>
        public VipMemberModel InputMember { get; private set; }
        /// <summary>
        /// Base due from which electronic deductions are subtracted. InitCheckoutInfo sets it from
        /// the checkout's Due, SubTicketPay_Click lowers it by a dish's ticket saving, and
        /// RefreshDue subtracts _dCurAmt from it for the shown due.
        /// </summary>
        private decimal _dueNotUseTicket;
        private decimal _dzqYHAmount;
        /// <summary>
        /// Dish-ticket saving checked against single-receipt tickets in electricButton_Click. When
        /// it is above zero, the due less this amount must stay positive and meet the ticket's
        /// minimum.
        /// </summary>
        private decimal _dishTicketYHAmount;
        /// <summary>
        /// Electronic tickets per page. The grid places them six per row, so a full page of 21
        /// spans four rows.
        /// </summary>
        private int _pageDZSize = 21;
        /// <summary>
        /// One-based page of electronic tickets. btnTicket12_Click cycles it and passes it less one
        /// to ReLoadElecTicket.
        /// </summary>
        private int _pageDZQIndex = 1;
        private int _pageDZQCount = 1;
        /// <summary>
        /// Dish-ticket buttons per page. The grid places them eleven per row, so a full page of 22
        /// fills two rows.
        /// </summary>
        private int _pageTicketDishSize = 22;
        /// <summary>
        /// Page of dish-ticket buttons. LoadTicketDish sets it to 1, and
        /// btnTicketDishTurnPage_Click moves it and passes it unchanged to ReLoadTicketDish, which
        /// reads it as zero-based.
        /// </summary>
        private int _pageTicketDishIndex = 1;
        private int _pageTicketDishCount = 1;
        /// <summary>
        /// Card or ID number the member is looked up by. Load stops with a message when it is
        /// blank.
        /// </summary>
        public string MemberNo { get; set; }
        private IVipMemberPay _memberPayService;
        /// <summary>
        /// Electronic tickets from GetTicketList. It stays null when CalcTicketValue skipped its
        /// call, and Load then shows no ticket buttons.
        /// </summary>
        private IList<VipMemberTicketModel> _memberTicketModelList;
        /// <summary>
        /// Dishes the server matched to a dish ticket, from CalcDishTicketInfo. It is null when the
        /// server returned none; an empty list just yields no buttons.
        /// </summary>
        private List<OrderDishModel> _dishTicketDishes;
        /// <summary>
        /// 退出处理
        /// </summary>
        public Action<UCMemberPay> OnExitClick { get; set; }

        /// <summary>
        /// 结账处理，菜品，扣减券等均需要更新
        /// </summary>
        public Action<VipMemberModel, decimal, CheckoutMasterModel, OrderMasterModel, PayModeModel, List<OrderDishModel>> OnSubmitPay { get; set; }

        /// <summary>
        /// 当前会员结账方式
        /// </summary>
        public PayModeModel VipPayMode { get; set; }

        /// <summary>
        /// 所有结账方式
        /// </summary>
        public List<PayModeModel> AllPayModes { get; set; }

        /// <summary>
        /// Number of buttons placed on the current page of each grid; the load and reload methods
        /// set them.
        /// </summary>
        private int _CurPageShowDZQCnt = 0;
        private int _CurPageShowTicketDishCnt = 0;
        private int _CurPageShowUseTicketDishCnt = 0;
        /// <summary>
        /// 会员结账初始化
        /// </summary>
        public UCMemberPay()
        {
            // InitializeComponent runs first, so txtDescription exists before its inner TextBox is
            // made multiline.
            InitializeComponent();
            try
            {
                txtDescription.TextBox.Multiline = true;
                // A failure while creating a proxy is only logged. The fields left null then make
                // the calls in UCMemberPay_Load throw, and its own catch logs that.
                _memberPayService = ServiceProxy.Create<IVipMemberPay>(ClientConfig.Current.ServerAddress);
                _vipMember = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
                _specialDishService = ServiceProxy.Create<ISpecialDishService>();
                _vipMemberCalcService = ServiceProxy.Create<IVipMemberCalc>(ClientConfig.Current.ServerAddress);
                _oper = Singleton<OperatorModel>.Instance;
            }
            catch (Exception ex)
            {
                Logger.AutoOrderLog(string.Format("UCMemberPay异常：{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Order of steps: member lookup, order fetch, checkout build, dish tickets (only while Due
        /// is above zero), promotion, checkout rebuild, then electronic tickets.
        /// </summary>
        private void UCMemberPay_Load(object sender, EventArgs e)
        {
            try
            {
                _allSpecialDishes = this._specialDishService.GetAllSpecialDish(ClientConfig.Current.BranchNo);

                // A blank MemberNo only shows a message and returns. Unlike the failed lookup
                // below, the exit callback is not raised, so the screen stays open with nothing
                // loaded.
                if (string.IsNullOrWhiteSpace(MemberNo))
                {
                    MessageBoxEX.Show("扫码获取会员失败！");
                    return;
                }

                //根据会员号和代金券字符串对会员信息初始化
                GetCardInfo(MemberNo);

                // InputMember is still null here when no member was held and the lookup returned
                // null; that case goes to the else branch.
                if (InputMember != null)
                {
                    lblCardId.Text = string.Format("ID：{0}", InputMember.Cardno);
                    lblMemberName.Text = string.Format("会员名：{0}", InputMember.Member);
                    lblYE.Text = InputMember.Num_Amount.ToString();
                    lblPoint.Text = InputMember.Point.ToString();

                    //初始化折扣、赠菜、特价菜等信息
                    InitSaleInfo();
                    // Built on a copy so the order is not yet stamped with the member's kind.
                    this._checkout = ConvertOrderToSale.ConvertOrderToCheckout(this._currentOrder.ToJson().FromJson<OrderMasterModel>(), true, _cashSetting);

                    //小于0的订单不做菜品券的处理
                    if (_checkout.Due > decimal.Zero)
                    {
                        //菜品券
                        if (!string.IsNullOrWhiteSpace(InputMember.CustomerNo))
                            this._allVipDishTicketList = this._vipMemberCalcService.GetAllVipDishTicket(InputMember.CustomerNo);
                        // Dish tickets are matched on the server first, for the buttons, and then
                        // applied locally to the order's dishes, so the server sees the dishes
                        // before their ticket fields are set. Both steps need
                        // _allVipDishTicketList, which stays null for a member without CustomerNo,
                        // and then neither step does anything.
                        this._dishTicketDishes = this.CalcDishTicketInfo();
                        this.InitCalcDishTicketUseInfo();
                        if (this._dishTicketDishes != null) this.LoadTicketDish();
                    }

                    this.CaculatePromotion(this._checkout, this._currentOrder);

                    //初始化结账信息
                    InitCheckoutInfo(true);

                    //计算菜品券和电子券
                    CalcTicketValue();

                    //加载电子券
                    if (_memberTicketModelList != null && _memberTicketModelList.Count() > 0)
                    {
                        // Only the first page of electronic tickets is built here; btnTicket12
                        // pages through the rest.
                        LoadElecTicket();
                    }
                }
                else
                {
                    // On a failed lookup the exit button is clicked in code, which raises
                    // OnExitClick so the host can close this control.
                    MessageBoxEX.Show("会员详细信息获取失败！");
                    btnExit.PerformClick();
                }
            }
            catch (Exception ex)
            {
                Logger.AutoOrderLog(string.Format("UCMemberPay_Load异常：{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Applies the member's dish tickets to the order's dishes, taking dishes by SumAmount from
        /// largest down so the dearest dishes get tickets first. For each dish it tries a present
        /// ticket, then the largest allowance ticket, then a spec upgrade. It fills the dish's
        /// ticket fields and records the saving in VipDishTicketYHAmount, and the total goes to
        /// lblYHResult.
        /// </summary>
        private void InitCalcDishTicketUseInfo()
        {
            // The result label is cleared even when there are no tickets, so an earlier total is
            // not left on screen.
            lblYHResult.Text = "";
            if (this._allVipDishTicketList != null && this._allVipDishTicketList.Count > 0)
            {
                // Only dishes that GetCanUseDishTicketOrderDishes returns take part. When there
                // are none, the method ends with the label left empty.
                var dishList = ListCurrentOrderDish.GetCanUseDishTicketOrderDishes();
                if (dishList == null || dishList.Count() <= 0) return;
                var dishes = dishList.OrderByDescending(d => d.SumAmount).ToList();
                var index = 0;
                foreach (var dishItem in dishes)
                {
                    // Usable tickets are queried again for every dish because applying a ticket
                    // sets its TicketState to 已使用 on the shared object. As a result, an applied
                    // ticket serves only one dish per call, and the loop ends as soon as none
                    // remain.
                    var validTickets = this._allVipDishTicketList.Where(t => t.TicketState == TicketState.可用);
                    if (validTickets == null) break;
                    if (validTickets.Count() <= 0) break;

                    // index counts the dishes reached while tickets remain, so the block below
                    // runs once, on the first such dish. For a member whose Favourable is "2",
                    // ClearMemberDiscount3 is applied to _currentOrder and the checkout is rebuilt
                    // before any ticket is set.
                    ++index;
                    //赠送，折扣，升级
                    //一桌菜品只允许相同类型的菜品券操作e
                    if (1 == index && InputMember.MType.Favourable == "2")
                    {
                        //会员价模式下
                        this.ClearMemberDiscount3(this._currentOrder);
                        this.InitCheckoutInfo();
                    }

                    // A ticket fits a dish when its DishNoAndSpecs contains the dish's
                    // DishNoAndSpec. Dishes without a fitting ticket are skipped and keep their
                    // fields.
                    var allDishTicketOfDish = validTickets.Where(t => t.DishNoAndSpecs.Contains(dishItem.DishNoAndSpec));
                    if (allDishTicketOfDish == null || allDishTicketOfDish.Count() <= 0) continue;
                    dishItem.VipDishTicketList = allDishTicketOfDish.ToList();

                    //赠送优先
                    var presentDishTicketOfDish = dishItem.VipDishTicketList.Where(d => d.TickeType.Equals("0")).FirstOrDefault();
                    // A present ticket (TickeType "0") makes the whole dish a gift, marked with
                    // ChPresentflag Y and ChConsult E. Its saving is the dish's full SumAmount.
                    if (presentDishTicketOfDish != null)
                    {
                        dishItem.VipDishTicket = presentDishTicketOfDish;
                        dishItem.ChPresentflag = "Y";
                        dishItem.DishTicketNo = dishItem.VipDishTicket.TicketNo;
                        dishItem.DishfavNo = dishItem.VipDishTicket.DishfavNo;
                        dishItem.Ticket_int_id = dishItem.VipDishTicket.int_id;
                        dishItem.ChConsult = "E";//菜品券赠送标记

                        // This write also changes the ticket inside _allVipDishTicketList, which
                        // takes it out of the next dish's usable set.
                        dishItem.VipDishTicket.TicketState = TicketState.已使用;
                        //采取先对会员券做已折让的提示
                        dishItem.VipDishTicket.Remark = string.Format("已赠送[{0}] ", dishItem.DishNameAndSpec);
                        //赠送菜品的优惠金额为整个菜品的金额
                        dishItem.VipDishTicketYHAmount = dishItem.SumAmount;
                        continue;
                    }

                    //设置折让的金额
                    for (int i = 0; i < dishItem.VipDishTicketList.Count; i++)
                    {
                        // Tickets with byDetail Y carry a per-dish allowance, which replaces the
                        // ticket's Amount before the largest allowance is chosen below. Because
                        // the object is shared, the new Amount stays on the ticket.
                        if (dishItem.VipDishTicketList[i].byDetail == "Y")
                        {
                            // The first DishNoAndSpecsAndZRdetial entry containing the dish's
                            // DishNoAndSpec as a substring is used. The text after its first '^'
                            // is parsed as the amount, so an entry "A01^3.50" gives 3.50. Text
                            // that is not a number throws, and the catch in UCMemberPay_Load logs
                            // it and ends the load.
                            var discountList = dishItem.VipDishTicketList[i].DishNoAndSpecsAndZRdetial.FindAll((string a) => a.IndexOf(dishItem.DishNoAndSpec) != -1);
                            if (discountList != null && discountList.Count > 0)
                            {
                                dishItem.VipDishTicketList[i].Amount = Convert.ToDecimal(discountList[0].Substring(discountList[0].IndexOf('^') + 1));
                            }
                        }
                    }

                    //再考虑是否有折让优惠
                    var discountDishTicketOfDish = dishItem.VipDishTicketList.Where(d => d.TickeType.Equals("2")).OrderByDescending(p => p.Amount).FirstOrDefault();
                    // Among allowance tickets (TickeType "2"), the one with the largest Amount is
                    // used. That amount becomes the dish's NumAllowance and, after the adjustment
                    // below, its saving.
                    if (discountDishTicketOfDish != null)
                    {
                        dishItem.VipDishTicket = discountDishTicketOfDish;
                        dishItem.DishTicketNo = dishItem.VipDishTicket.TicketNo;
                        dishItem.DishfavNo = dishItem.VipDishTicket.DishfavNo;
                        dishItem.Ticket_int_id = dishItem.VipDishTicket.int_id;
                        dishItem.ChAllowanceflag = "Y";
                        dishItem.NumAllowance = dishItem.VipDishTicket.Amount;
                        dishItem.ChConsult = "G";//菜品券折扣标记
                        //折让金额为负数时的处理
                        if (dishItem.NumPrice + dishItem.NumPriceAdd < 0)
                        {
                            // When the dish's NumPrice plus NumPriceAdd is below zero, that
                            // negative sum is added to the allowance. For example, an allowance of
                            // 5 on a price of -2 with no extra becomes 3.
                            dishItem.NumAllowance = dishItem.NumAllowance + dishItem.NumPrice + dishItem.NumPriceAdd;
                        }
                        dishItem.VipDishTicket.TicketState = TicketState.已使用;
                        //采取先对会员券做已折让的提示
                        dishItem.VipDishTicket.Remark = string.Format("已折让[{0}] ", dishItem.DishNameAndSpec);

                        dishItem.VipDishTicketYHAmount = dishItem.NumAllowance;
                        continue;
                    }


                    //再考虑菜品升级优惠
                    var updateDishTicketOfDish = dishItem.VipDishTicketList.Where(d => d.TickeType.Equals("1")).FirstOrDefault();
                    // An upgrade ticket (TickeType "1") needs a non-empty AllSpecsDishes. Without
                    // it nothing is applied and the ticket stays usable.
                    if (updateDishTicketOfDish != null && this.AllSpecsDishes != null && this.AllSpecsDishes.Count > 0)
                    {
                        // The dish's specs are the AllSpecsDishes entries with the same trimmed
                        // ChDishno, sorted by NumPrice1 from lowest. The upgrade is the next
                        // dearer spec after the dish's own.
                        var dishs = this.AllSpecsDishes.Where(s => s.ChDishno.Trim().Equals(dishItem.ChDishno.Trim()));
                        if (dishs != null && dishs.Count() > 0)
                        {
                            //按照价格排序
                            var orderList = dishs.OrderBy(s => s.NumPrice1).ToList();
                            DishModel updDish = null;
                            // Specs are compared trimmed, with blank treated as empty. With specs
                            // priced 28, 38 and 48 and the dish on the 38 spec, the 48 spec is
                            // chosen; a dish already on the top spec, or on a spec not listed,
                            // gets none.
                            for (int i = 0; i < dishs.Count(); i++)
                            {
                                string spec1 = string.IsNullOrWhiteSpace(orderList[i].VchSpec) ? "" : orderList[i].VchSpec.Trim();
                                string spec2 = string.IsNullOrWhiteSpace(dishItem.VchSpec) ? "" : dishItem.VchSpec.Trim();
                                if (spec1 == spec2 && i + 1 < orderList.Count)
                                {
                                    updDish = orderList[i + 1];
                                    break;
                                }
                            }

                            // Without a dearer spec, the dish's ticket is cleared, which leaves it
                            // out of the applied dishes and keeps the upgrade ticket usable.
                            if (updDish == null)
                            {
                                dishItem.VipDishTicket = null;
                                continue;
                            }
                            dishItem.VipDishTicket = updateDishTicketOfDish;

                            dishItem.DishTicketNo = dishItem.VipDishTicket.TicketNo;
                            dishItem.DishfavNo = dishItem.VipDishTicket.DishfavNo;
                            dishItem.Ticket_int_id = dishItem.VipDishTicket.int_id;
                            // The old spec is saved in VchSpecOrg before VchSpec is switched to
                            // the upgrade, and the remark below lists both.
                            dishItem.VchSpecOrg = dishItem.VchSpec;
                            dishItem.VchSpec = updDish.VchSpec;
                            dishItem.ChConsult = "F";//菜品券升级，即菜品规格的升级
                            dishItem.VipDishTicket.TicketState = TicketState.已使用;
                            dishItem.VipDishTicket.Remark = string.Format("已升级[{0}]，旧规格[{1}]，新规格[{2}]",
                                dishItem.ChDishName, dishItem.VchSpecOrg, dishItem.VchSpec);

                            //菜品券升级优惠金额=点菜数量-退菜数量*升级价格-原价格)*折扣
                            var dishTicketYHAmount = new decimal(0);
                            // The saving is the kept quantity times the price rise, scaled by
                            // IntDiscount as a percentage. A member whose Favourable is "1" uses
                            // member prices: 2 ordered, none returned, member prices rising from
                            // 28 to 38 and IntDiscount 90 give 2 × 10 × 90 × 0.01 = 18.
                            if (this.InputMember.MType.Favourable.Equals("1"))
                            {
                                //会员价
                                dishTicketYHAmount = (dishItem.NumNum - dishItem.NumBack) * (updDish.NumMPrice1 - dishItem.NumMPrice) * dishItem.IntDiscount * 0.01m;
                            }
                            else
                            {
                                // Other members use NumPrice1 of the upgrade and NumPrice of the
                                // dish in the same formula.
                                dishTicketYHAmount = (dishItem.NumNum - dishItem.NumBack) * (updDish.NumPrice1 - dishItem.NumPrice) * dishItem.IntDiscount * 0.01m;
                            }

                            dishItem.VipDishTicketYHAmount = dishTicketYHAmount;
                        }
                    }
                }

                // Applied dishes are read back from ListCurrentOrderDish by a non-null
                // VipDishTicket. When none has one, _hasUseTicketDishes keeps its earlier content
                // and the label stays empty.
                var validDishes = ListCurrentOrderDish.Where(d => d.VipDishTicket != null);
                if (validDishes != null && validDishes.Count() > 0)
                {
                    this._hasUseTicketDishes = validDishes.ToList();
                    var totalDishTicketYH = new decimal(0);
                    this._hasUseTicketDishes.ForEach(d => totalDishTicketYH += d.VipDishTicketYHAmount);

                    lblYHResult.Text = string.Format("菜品券优惠金额合计：{0}元", totalDishTicketYH.ToString(this._format.AmountFormat));
                }

            }
        }







        /// <summary>
        /// 卡信息初始化
        /// 会员号和电子代金券文本，代金券为完整代金券文本，固定卡和身份证仅传会员号，系统内部通过会员号查询代金券
        /// </summary>
        /// <param name="memberNo">卡号/身份证</param>
        private void GetCardInfo(string memberNo)
        {
            // The member is fetched when none is held yet, or when the held one has a card number.
            // A held member with a blank Cardno is kept without a new lookup.
            if (InputMember == null || !string.IsNullOrWhiteSpace(InputMember.Cardno))
            {
                //根据会员号获取数据
                InputMember = _vipMember.GetAllInfo(memberNo, ClientConfig.Current.BranchNo);
            }

        }

        /// <summary>
        /// 初始化折扣、赠菜和特价菜信息 
        /// </summary>
        private void InitSaleInfo()
        {
            // Must run before any checkout is built, because it sets _currentOrder and
            // _cashSetting, which InitCheckoutInfo and the ticket handlers read.
            _orderMasterService = ServiceProxy.Create<IOrderMasterService>(ClientConfig.Current.ServerAddress);
            _currentOrder = ConvertOrderToSale.ConvertDishesToOrder(ListCurrentOrderDish);
            // The cashier settings are chosen by the POS number, while the special dishes and
            // point rows are chosen by branch.
            _cashSetting = Middleware.Models.Sys.SysSettingModel.CashierSettingModel.GetCashierSetting(ClientConfig.Current.PosNo);
            _payModeService = ServiceProxy.Create<IPayModeService>();
        }

        /// <summary>
        /// 初始化结账信息-电子券需重新计算
        /// </summary>
        /// <param name="jzprice">是否转为会计价，会计价殇团队订单无法转为应收价</param>
        private void InitCheckoutInfo(bool jzprice = false)
        {
            // The order is deep-copied by a JSON round trip, so changes the conversion makes land
            // on the copy, not on _currentOrder.
            var temp = this._currentOrder.ToJson().FromJson<OrderMasterModel>();

            // There are three cases. An order already stamped with a vip kind other than 金额卡 is
            // converted with its last argument true only when Favourable is "2". Otherwise, a
            // Favourable "1" member is converted with both switches on and the order is stamped.
            // Anyone else gets a plain conversion.
            if (temp != null && !string.IsNullOrWhiteSpace(temp.VchVipKind) && !"金额卡".Equals(temp.VchVipKind))
            {
                this._checkout = ConvertOrderToSale.ConvertOrderToCheckout(temp, jzprice, _cashSetting, this.InputMember.MType.Favourable == "2");
            }
            else if (this.InputMember.MType.Favourable == "1")
            {
                // 会员价折扣
                // 会员价会掩盖正常的手动折扣，手动折扣和会员价要达到100%
                this._checkout = ConvertOrderToSale.ConvertOrderToCheckout(temp, true, _cashSetting, true);

                // Stamping _currentOrder rather than the copy makes the first branch apply on
                // later rebuilds when the member's Kind is neither blank nor 金额卡.
                this._currentOrder.VchVipKind = this.InputMember.Kind;
                this._currentOrder.NumVipRate = this.InputMember.MType.Discount;
                this._currentOrder.VchVipCode = this.InputMember.MType.VipCode;
            }
            else
            {
                // 会员折扣
                this._checkout = ConvertOrderToSale.ConvertOrderToCheckout(temp, jzprice, _cashSetting);
            }

            // The labels are rewritten on every rebuild; the 优惠 label shows the discount amount.
            lblCost.Text = _checkout.Cost.ToString(_format.AmountFormat);
            lblYH.Text = _checkout.Discount.ToString(_format.AmountFormat);
            lblDue.Text = _checkout.Due.ToString(_format.AmountFormat);
            // Every rebuild resets the base due for electronic tickets, but _dCurAmt keeps its
            // total, so the next RefreshDue subtracts all earlier deductions from the new base.
            _dueNotUseTicket = _checkout.Due;

            // The checkout gets the order's XList_Code and, for vip kind "0", its vip flag after
            // the labels are already drawn.
            CaculateDiffOrder(_checkout, _currentOrder);
        }

        /// <summary>
        /// 特殊菜品值传递
        /// </summary>
        /// <param name="model"></param>
        /// <param name="order"></param>
        private void CaculateDiffOrder(CheckoutMasterModel model, OrderMasterModel order)
        {
            // Copies XList_Code from the order, then sets ChVipFalg and Code_Dwzk_PRICE1 only when
            // the order's VchVipKind is "0". For any other kind the checkout's flag is left as the
            // conversion set it.
            model.XList_Code = order.XList_Code;
            if (order.VchVipKind == "0")
            {
                model.ChVipFalg = "N";
                // For a package order (BytPkgFalg 1) of type 1 or 3, the flag is Y and the amount
                // is NumRepast minus what XsOrder.TcSLWithoutGiftAmt gives for the order. Other
                // package types keep N.
                if (order.BytPkgFalg == (byte)1)
                {
                    if (order.BytPkgType == (byte)1 || order.BytPkgType == (byte)3)
                    {
                        model.ChVipFalg = "Y";
                        model.Code_Dwzk_PRICE1 = _format.AmtToStr(model.NumRepast - XsOrder.TcSLWithoutGiftAmt(order));
                    }
                }
                else
                {
                    // A non-package order gets Y with the full NumRepast only when it has no
                    // XList_Code.
                    if (string.IsNullOrEmpty(model.XList_Code))
                    {
                        model.ChVipFalg = "Y";
                        model.Code_Dwzk_PRICE1 = _format.AmtToStr(model.NumRepast);
                    }
                }
            }
        }

        /// <summary>
        /// 初始化菜品优惠券信息
        /// </summary>
        private List<OrderDishModel> CalcDishTicketInfo()
        {
            //菜品优惠券
            List<OrderDishModel> listDishes = new List<OrderDishModel>();
            // The server is asked to match dishes to tickets only when tickets were loaded and the
            // member has a CustomerNo. The dishes go out as the JSON text built by List4Json.
            if (_allVipDishTicketList != null && InputMember != null && !string.IsNullOrWhiteSpace(InputMember.CustomerNo))
            {
                _vipMemberCalcService = ServiceProxy.Create<IVipMemberCalc>(ClientConfig.Current.ServerAddress);
                listDishes = _vipMemberCalcService.GetAllVipDishTicketOfDishes(List4Json(ListCurrentOrderDish), _allVipDishTicketList);
            }
            // Dishes without a ticket are dropped. The method returns null only when the server
            // returned nothing; a result with every dish dropped is an empty list.
            if (listDishes != null && listDishes.Count > 0)
            {
                listDishes = listDishes.Where(t => t.VipDishTicket != null).ToList();
                return listDishes;
            }
            return null;
        }
        /// <summary>
        /// Builds field-by-field copies of the dishes, with a copied ticket when there is one, and
        /// serializes them. Properties not assigned here keep their defaults in the JSON. A null or
        /// empty input serializes as an empty array.
        /// </summary>
        private string List4Json(List<OrderDishModel> orders)
        {
            List<OrderDishModel> Items = new List<OrderDishModel>();
            if (orders != null && orders.Count > 0)
            {
                foreach (OrderDishModel item in orders)
                {
                    OrderDishModel order = new OrderDishModel();
                    order.ChKachen = item.ChKachen;
                    order.ChAllowanceflag = item.ChAllowanceflag;
                    order.BytTcFlag = item.BytTcFlag;
                    order.BytPrint = item.BytPrint;
                    order.ChBatch = item.ChBatch;
                    order.ChChildFalg = item.ChChildFalg;
                    order.ChChildMadeFlag = item.ChChildMadeFlag;
                    order.ChConsult = item.ChConsult;
                    order.ChConsultState = item.ChConsultState;
                    order.ChDishName = item.ChDishName;
                    order.ChDisNo = item.ChDisNo;
                    order.ChDishno = item.ChDishno;
                    order.ChDishTicketNo = item.ChDishTicketNo;
                    order.ChMachCode = item.ChMachCode;
                    order.ChPackFlag = item.ChPackFlag;
                    order.ChPresentflag = item.ChPresentflag;
                    order.ChPrintflag = item.ChPrintflag;
                    order.ChRemarkOrg = item.ChRemarkOrg;
                    order.ChState = item.ChState;
                    order.ChTCInSpec = item.ChTCInSpec;
                    order.ChTCInSpecNo = item.ChTCInSpecNo;
                    order.ChTmpType = item.ChTmpType;
                    order.ChVchKind = item.ChVchKind;
                    order.DtDhTime = item.DtDhTime;
                    order.DtHurryTime = item.DtHurryTime;
                    order.DtMachShow = item.DtMachShow;
                    order.DtMachTime = item.DtMachTime;
                    order.DtSysDate = item.DtSysDate;
                    order.DtSystemShow = item.DtSystemShow;
                    order.DtSystemTime = item.DtSystemTime;
                    order.IntDishType = item.IntDishType;
                    order.IntDiscount = item.IntDiscount;
                    order.IntOrderQty = item.IntOrderQty;
                    order.IntOrderState = item.IntOrderState;
                    order.IntOrderTime = item.IntOrderTime;
                    order.IntPaiHao = item.IntPaiHao;
                    order.IntPayState = item.IntPayState;
                    order.IntSequence = item.IntSequence;
                    order.NumAllowance = item.NumAllowance;
                    order.NumBack = item.NumBack;
                    order.NumBuyTotal = item.NumBuyTotal;
                    order.NumDwzk = item.NumDwzk;
                    order.NumNum = item.NumNum;
                    order.NumNumShow = item.NumNumShow;
                    order.NumPrice = item.NumPrice;
                    order.NumPrice1 = item.NumPrice1;
                    order.NumPriceAdd = item.NumPriceAdd;
                    order.NumVipPrice = item.NumVipPrice;
                    order.NumXiaoPrice = item.NumXiaoPrice;
                    order.VchChildDishNo = item.VchChildDishNo;
                    order.VchComment = item.VchComment;
                    order.VchComputer = item.VchComputer;
                    order.VchBarCode = item.VchBarCode;
                    order.VchKeepDishNo = item.VchKeepDishNo;
                    order.VchMemo = item.VchMemo;
                    order.VchMemoOld = item.VchMemoOld;
                    order.VchMemoTcAdd = item.VchMemoTcAdd;
                    order.VchMemoTcMinus = item.VchMemoTcMinus;
                    order.VchMemoTcSelect = item.VchMemoTcSelect;
                    order.VchPosMachine = item.VchPosMachine;
                    order.VchPosName = item.VchPosName;
                    order.VchPrintID = item.VchPrintID;
                    order.VchSpec = item.VchSpec;
                    order.VchUnit = item.VchUnit;
                    order.VchVipCard = item.VchVipCard;
                    order.IntNo = item.IntNo;
                    order.DishTicketNo = item.DishTicketNo;
                    // TicketState and int_id are not among the copied ticket fields, so they go
                    // out with default values.
                    if (item.VipDishTicket != null)
                    {
                        VipDishTicketModel model2 = new VipDishTicketModel();
                        model2.TicketNo = item.VipDishTicket.TicketNo;
                        model2.Amount = item.VipDishTicket.Amount;
                        model2.AmountMin = item.VipDishTicket.AmountMin;
                        model2.Customername = item.VipDishTicket.Customername;
                        model2.DishNos = item.VipDishTicket.DishNos;
                        model2.DishfavNo = item.VipDishTicket.DishfavNo;
                        model2.DtEndDate = item.VipDishTicket.DtEndDate;
                        model2.DtLock = item.VipDishTicket.DtLock;
                        model2.DtStartDate = item.VipDishTicket.DtStartDate;
                        model2.Flag = item.VipDishTicket.Flag;
                        model2.Flagscope = item.VipDishTicket.Flagscope;
                        model2.IntLock = item.VipDishTicket.IntLock;
                        model2.Remark = item.VipDishTicket.Remark;
                        model2.Remaind = item.VipDishTicket.Remaind;
                        model2.TickeType = item.VipDishTicket.TickeType;
                        model2.UpdateModelId = item.VipDishTicket.UpdateModelId;
                        model2.Voucher_Type_Cate = item.VipDishTicket.Voucher_Type_Cate;
                        model2.Voucher_Type_No = item.VipDishTicket.Voucher_Type_No;
                        model2.VouIsZD = item.VipDishTicket.VouIsZD;
                        model2.VouZDRate = item.VipDishTicket.VouZDRate;
                        model2.byDetail = item.VipDishTicket.byDetail;
                        model2.DishNoAndSpecsAndZRdetial = item.VipDishTicket.DishNoAndSpecsAndZRdetial;
                        order.VipDishTicket = model2;
                    }
                    Items.Add(order);
                }
            }
            return this.FormatList(Items);
        }
        /// <summary>
        /// Serializes the list with JsonConvert's default settings and writes that text as one raw
        /// value into a StringWriter, whose text is returned.
        /// </summary>
        private string FormatList(List<OrderDishModel> DishesItems)
        {
            StringWriter output = new StringWriter();
            new JsonTextWriter(output)
            {
                Formatting = Newtonsoft.Json.Formatting.Indented,
                Indentation = 4,
                IndentChar = ' '
            }.WriteRawValue(JsonConvert.SerializeObject(DishesItems));
            return output.ToString();
        }
        /// <summary>
        /// 菜品兑换券
        /// </summary>
        /// <param name="memberVipKind">会员卡类型</param>
        /// <param name="dish">菜品</param>
        /// <param name="payModType">付款类型： 1=会员价 2=折扣价 (先不做计算)</param>
        private void DishTicketFilter(VipDishTicketModel dzqModel, string memberVipKind, OrderDishModel dish)
        {
            //Class1 不折算，不可赠送(不能使用打折券)
            if ("0105".Equals(memberVipKind) || "P002".Equals(memberVipKind) || memberVipKind.StartsWith("P00"))
            {
                var index = dzqModel.Flag.IndexOf('1');
                if (index < dzqModel.DishNos.Count())
                {
                    var rate = dzqModel.DishNos[index].Trim('^').Split('_');
                    if (rate != null && rate.Length > 1)
                    {

                    }
                }
            }

            //Class2 赠菜券（电子券-兑换券），可折让
            //DZQType Y=兑换券（赠菜）N=折扣券

            //Class3 不折算，可赠送，不可折让
            //DZQType Y=兑换券（赠菜）N=折扣券
            //新系统可能不需要
        }

        #endregion

        #region 电子券


        /// <summary>
        /// 计算所有电子代金券的金额
        /// </summary>
        private void CalcTicketValue()
        {
            // Electronic tickets are fetched only for a member with a CustomerNo while the rebuilt
            // checkout still has something due. Only dishes whose ChPackFlag is "N" are sent,
            // along with that due.
            if (InputMember != null && !string.IsNullOrWhiteSpace(InputMember.CustomerNo) && _checkout.Due > decimal.Zero)
            {
                _memberTicketModelList = _vipMemberCalcService.GetTicketList(InputMember.CustomerNo, ListCurrentOrderDish.Where(t => "N".Equals(t.ChPackFlag)).ToList(), _checkout.Due);
                // The dish tickets are reloaded here, replacing the list InitCalcDishTicketUseInfo
                // marked. Its 已使用 marks stay on the earlier objects that the dishes still hold.
                this._allVipDishTicketList = this._vipMemberCalcService.GetAllVipDishTicket(InputMember.CustomerNo);
            }
        }

        /// <summary>
        /// 加载电子券
        /// </summary>
        private void LoadElecTicket()
        {
            // The page count is the ticket count divided by 21, rounded up: 45 tickets give 3
            // pages, 42 give 2, and none gives 0 pages and no buttons.
            var dzqCount = _memberTicketModelList.Count();
            _pageDZQCount = dzqCount % _pageDZSize == 0 ? dzqCount / _pageDZSize : dzqCount / _pageDZSize + 1; //最大页数
            _pageDZQIndex = 1;

            if (_memberTicketModelList.Count <= 0)
                return;

            // With more than one page, the first 21 show and btnTicket12 gets the page-down image.
            // Otherwise all tickets show and it gets the next image.
            if (_memberTicketModelList.Count > _pageDZSize)
            {
                _CurPageShowDZQCnt = _pageDZSize;
                btnTicket12.ImageRenbenor = Properties.Resources.btnPageDown;
            }
            else
            {
                _CurPageShowDZQCnt = _memberTicketModelList.Count;
                btnTicket12.ImageRenbenor = Properties.Resources.btnNext;
            }

            btnTicket12.Enabled = false;

            for (var i = 0; i < _CurPageShowDZQCnt; i++)
            {
                // Slots are numbered from 1 on each page. CreateTicketButton turns slot n into
                // column (n-1) % 6 and row (n-1) / 6.
                CreateTicketButton(_memberTicketModelList[i], i + 1);
            }
        }

        /// <summary>
        /// 底部点击加载电子券
        /// </summary>
        /// <param name="pageIndex"></param>
        private void ReLoadElecTicket(int pageIndex)
        {
            // pageIndex is zero-based. Only buttons whose TagModel is a VipMemberTicketModel are
            // removed and disposed before the new page is built, so other controls in the grid
            // stay.
            _CurPageShowDZQCnt = 0;
            foreach (var old in this.tlpElecItems.Controls.OfType<TabelLayoutButton>().Where(c => c.TagModel is VipMemberTicketModel).ToList())
            {
                this.tlpElecItems.Controls.Remove(old);
                old.Dispose();
            }

            // The page shows the tickets from index pageIndex × 21 onward, at most 21. With 45
            // tickets, page 2 starts at 42 and shows 3 with the page-up image, while page 1 shows
            // 21 with page-down.
            var lastDZQCnt = _memberTicketModelList.Count - pageIndex * _pageDZSize; //下一页应该有的数量
            if (lastDZQCnt <= _pageDZSize)
            {
                _CurPageShowDZQCnt = lastDZQCnt;

                btnTicket12.ImageRenbenor = Properties.Resources.btnPageUp;
            }
            else if (lastDZQCnt > _pageDZSize)
            {
                _CurPageShowDZQCnt = _pageDZSize;

                btnTicket12.ImageRenbenor = Properties.Resources.btnPageDown;
            }

            btnTicket12.Enabled = false;

            for (var i = 0; i < _CurPageShowDZQCnt; i++)
            {
                CreateTicketButton(_memberTicketModelList[i + pageIndex * _pageDZSize], i + 1);
            }

        }

        /// <summary>
        /// 创建电子券
        /// </summary>
        /// <param name="electricCode"></param>
        /// <param name="index"></param>
        private void CreateTicketButton(params dynamic[] parms)
        {
            // Takes the ticket as parms[0] and its one-based slot as parms[1], both dynamic. A
            // null or empty array adds nothing.
            if (parms == null || parms.Length <= 0) return;
            var electricCode = parms[0];
            var index = parms[1];

            //电子券明细
            VipMemberTicketModel model = electricCode;
            // Flagscope is tested for a, c, d, e, f and g in that order, and the first letter
            // found decides the branch. A scope with none of them gets no button.
            var type = model.Flagscope;
            var flag = model.Flag;
            var name = model.Voucher_Type_Name;
            //a=消费积分 c=储值 d=折扣 e=特定菜品促销折价 f菜品券 g=单笔小票折价券
            if (type.IndexOf('a') != -1)    // a=消费积分
            {
                foreach (TableLayoutControl control in this.tlpElecItems.Controls)
                {
                    if (control.Tag != null && control.Tag.ToString().Trim().IndexOf('a') >= 0)
                    {
                        continue;
                    }
                }

                // Each kind is built the same way: the factory's button is wired to
                // electricButton_Click and placed in the six-column grid by slot. A null from the
                // factory adds nothing.
                Button button = PaymentButtonFactory.CreateTicket(model, index);

                if (button == null) return;
                button.Click += electricButton_Click;
                // For example, slot 8 lands in column 1, row 1.
                this.tlpElecItems.Controls.Add(button, (index - 1) % 6, (index - 1) / 6);
                return;
            }

            if (type.IndexOf('c') != -1)    // c=储值
            {
                foreach (TableLayoutControl control in this.tlpElecItems.Controls)
                {
                    if (control.Tag != null && control.Tag.ToString().Trim().IndexOf('c') >= 0)
                    {
                        continue;
                    }
                }

                Button btnCZQAll = PaymentButtonFactory.CreateTicket(model, index);

                if (btnCZQAll == null) return;
                btnCZQAll.Click += electricButton_Click;
                this.tlpElecItems.Controls.Add(btnCZQAll, (index - 1) % 6, (index - 1) / 6);
                return;
            }

            if (type.IndexOf('d') != -1)    //d=折扣
            {
                foreach (TableLayoutControl control in this.tlpElecItems.Controls)
                {
                    if (control.Tag != null && control.Tag.ToString().Trim().IndexOf('d') >= 0)
                    {
                        continue;
                    }
                }

                Button btnDZQ = PaymentButtonFactory.CreateTicket(model, index);

                if (btnDZQ == null) return;
                btnDZQ.Click += electricButton_Click;
                this.tlpElecItems.Controls.Add(btnDZQ, (index - 1) % 6, (index - 1) / 6);
                return;
            }

            if (type.IndexOf('e') != -1)
            {
                //e=特定菜品促销折价  
                foreach (TableLayoutControl control in this.tlpElecItems.Controls)
                {
                    if (control.Tag != null && control.Tag.ToString().Trim().IndexOf('e') >= 0)
                    {
                        continue;
                    }
                }

                Button btnTDCP = PaymentButtonFactory.CreateTicket(model, index);

                if (btnTDCP == null) return;
                btnTDCP.Click += electricButton_Click;
                this.tlpElecItems.Controls.Add(btnTDCP, (index - 1) % 6, (index - 1) / 6);
                return;

            }

            if (type.IndexOf('f') != -1)    //菜品券
            {
                foreach (TableLayoutControl control in this.tlpElecItems.Controls)
                {
                    if (control.Tag != null && control.Tag.ToString().Trim().IndexOf('f') >= 0)
                    {
                        continue;
                    }
                }

                Button btnCPQ = PaymentButtonFactory.CreateTicket(model, index);

                if (btnCPQ == null) return;
                btnCPQ.Click += electricButton_Click;
                this.tlpElecItems.Controls.Add(btnCPQ, (index - 1) % 6, (index - 1) / 6);
                return;
            }

            if (type.IndexOf('g') != -1)    //g=单笔小票折扣
            {
                foreach (TableLayoutControl control in this.tlpElecItems.Controls)
                {
                    if (control.Tag != null && control.Tag.ToString().Trim().IndexOf('g') >= 0)
                    {
                        continue;
                    }
                }

                // A single-receipt ticket gets a button only when its Flag names a discount ('1'),
                // an amount ('2') or a round-off ('3'). These are the three modes
                // electricButton_Click handles.
                if (flag.IndexOf('1') == -1 && flag.IndexOf('2') == -1 && flag.IndexOf('3') == -1)
                {
                    return;
                }

                Button btnXPZK = PaymentButtonFactory.CreateTicket(model, index);

                if (btnXPZK == null) return;
                btnXPZK.Click += electricButton_Click;
                this.tlpElecItems.Controls.Add(btnXPZK, (index - 1) % 6, (index - 1) / 6);
                return;
            }

        }


        /// <summary>
        /// 处理单笔小票折扣
        /// </summary>
        /// <param name="vipTicketModel"></param>
        /// <returns></returns>
        private string HandleSingleTicket(out VipMemberTicketModel vipTicketModel)
        {
            //电子券明细
            VipMemberTicketModel model = _CurSelectedTicketModel;

            // Hands back the ticket last clicked through the out parameter and returns a new GUID
            // string.
            string guid = Guid.NewGuid().ToString();

            decimal numDiscountRate = 1;

            string suitround = _format.AmtToStr(model.Amount * numDiscountRate);

            vipTicketModel = model;
            return guid;
        }

        private void electricButton_Click(object sender, EventArgs e)
        {
            // Each click records the button's ticket in _CurSelectedTicketModel, then acts on the
            // first matching letter of its Flagscope. Most kinds deduct through RefreshDue and
            // mark the button with SetBackColor.
            var button = sender as TabelLayoutButton;
            if (button == null) return;

            //电子券明细
            _CurSelectedTicketModel = button.TagModel;
            if (_CurSelectedTicketModel == null) return;

            var type = _CurSelectedTicketModel.Flagscope;
            var flag = _CurSelectedTicketModel.Flag;
            var name = _CurSelectedTicketModel.Voucher_Type_Name;
            var amount = _CurSelectedTicketModel.Amount;
            var amountMin = _CurSelectedTicketModel.AmountMin;
            var remind = _CurSelectedTicketModel.Remaind;
            //a=消费积分 c=储值 d=折扣 e=特定菜品促销折价 f菜品券 g=单笔小票折价券

            if (type.IndexOf('a') != -1)    // a=消费积分
            {
                // Points are refused without a message once nothing is left due.
                if (_dueNotUseTicket <= Decimal.Zero) return;

                //积分抵钱
                decimal result = (from DataRow row in _cashSetting.GetDataSourceDataTable(branchNo: ClientConfig.Current.BranchNo).Rows where row["Rank_Pub"].ToString() == "c" select Convert.ToDecimal(row["pub_Value"].ToString())).FirstOrDefault();

                // The money value of one point is pub_Value of the first settings row with
                // Rank_Pub "c". With no such row it is 0 and the ticket is refused.
                if (result <= 0)
                {
                    MessageBoxEX.Show("会员积分参数系统未设置！");
                    return;
                }
                if (InputMember.Point == 0)
                {
                    MessageBoxEX.Show("会员积分不足！");
                    return;
                }
                // dValue is the due expressed in points: a due of 12.00 at 0.5 per point is 24.
                decimal dValue = Convert.ToDecimal(_dueNotUseTicket) / result;
                //取小数点前面的整数部分
                int iValue = Convert.ToInt32(Math.Truncate(dValue));
                // Points count as short when they are below the points needed (due ÷ value) rounded
                // up to a whole number; e.g. a due of 12.30 at 0.5 per point needs 25 points. Then
                // only Point × value is offered, e.g. 8 × 0.5 = 4.00.
                if (Convert.ToInt32(Math.Ceiling(dValue)) > InputMember.Point)
                {
                    decimal changeAmt = InputMember.Point * result;
                    if (DialogResult.OK == MessageBoxEX.Show("当前会员积分不足，本次最大可抵" + changeAmt + "元，是否要抵消？",
                        MessageBoxButtons.OKCancel))
                    {
                        button.IsHand = true;
                        SetBackColor(button, _dueNotUseTicket);

                        // Only Point × value is deducted here, and the rest of the due remains.
                        RefreshDue(changeAmt);
                    }
                }
                else if (iValue < dValue)
                {
                    // This branch runs when the points needed have a fraction but the member holds
                    // enough whole points, and the prompt shows the missing fraction. A due of
                    // 12.30 at 0.5 is 24.6 points, so it shows 0.6; on OK the whole due is
                    // deducted.
                    if (DialogResult.OK == MessageBoxEX.Show("当前剩余应收金额为：" + _dueNotUseTicket + "，还差" + (dValue - iValue) +
                                                      "分，是否将当前余数抵消？",
                        MessageBoxButtons.OKCancel))
                    {
                        button.IsHand = true;
                        SetBackColor(button, _dueNotUseTicket);

                        RefreshDue(_dueNotUseTicket);
                    }
                }
                else
                {
                    button.IsHand = true;
                    SetBackColor(button, _dueNotUseTicket);

                    // An exact whole number of points within the member's balance deducts the
                    // whole due without asking.
                    RefreshDue(_dueNotUseTicket);
                }
                return;
            }

            if (type.IndexOf('c') != -1)    // c=储值
            {
                // A stored-value ticket with nothing left (Remaind zero or less) is refused with a
                // message.
                if (remind <= Decimal.Zero)
                {
                    MessageBoxEX.Show("储值券余额为0！");
                    return;
                }

                if (_dueNotUseTicket <= Decimal.Zero)
                    return;

                button.IsHand = true;
                // The deduction is the smaller of the due and the remaining value. For example, 80
                // due on a ticket with 50 left deducts 50, and 30 stays due.
                SetBackColor(button, _dueNotUseTicket <= remind ? _dueNotUseTicket : remind);

                RefreshDue(_dueNotUseTicket <= remind ? _dueNotUseTicket : remind);

                return;
            }

            if (type.IndexOf('d') != -1)
            {
                //d=折扣
                if (flag.IndexOf('1') == -1 || strZkList.Length == 0)
                {
                    MessageBoxEX.Show("折扣率丢失！");
                    return;
                }

                // A discount ticket needs '1' in its Flag and a non-empty strZkList. The largest
                // strZkList value is taken, and the label shows 100 minus it followed by 折, so 20
                // shows 80折.
                var max = strZkList.ToList().Max();

                // The "WW" pay mode is looked up once and cached. Without it the click does
                // nothing further.
                if (_dzqPaymode == null) _dzqPaymode = AllPayModes.FirstOrDefault(p => "WW".Equals(p.Paymodeno, StringComparison.CurrentCultureIgnoreCase));
                if (_dzqPaymode == null) return;
                Label lbl = UCControlHelper.CreateLableForPayModes(_dzqPaymode, button);

                button.IsHand = true;
                button.Tag = new object[] { "d" };

                lbl.Text = (100 - Convert.ToInt32(max)) + "折";

                // Nothing is deducted for a discount ticket: RefreshDue with zero only redraws the
                // due. SetBackColor is not called, so the other ticket buttons stay clickable.
                RefreshDue();
                return;
            }

            if (type.IndexOf('e') != -1)
            {
                //e=特定菜品促销折价  
                if (remind <= Decimal.Zero) return;

                // A promotion ticket with nothing left is ignored without a message.
                button.IsHand = true;
                SetBackColor(button, _dueNotUseTicket <= remind ? _dueNotUseTicket : remind);

                // Deducts the ticket's remaining value, Remaind, up to the due.
                RefreshDue(_dueNotUseTicket <= remind ? _dueNotUseTicket : remind);
                return;
            }

            // This branch neither acts nor returns, so a Flagscope holding both f and g is handled
            // as g below.
            if (type.IndexOf('f') != -1)    //菜品券,已做单独处理,在前面做的计算，菜品券计算在会员计算时
            {

            }

            if (type.IndexOf('g') != -1)    //单笔小票折扣
            {
                if (flag.IndexOf('1') == -1 && flag.IndexOf('2') == -1 && flag.IndexOf('3') == -1)
                {
                    return;
                }

                decimal result;
                button.IsHand = true;

                string discountOrMoney;
                // When Flag holds several modes, discount ('1') wins over amount ('2'), which wins
                // over round-off ('3').
                if (flag.IndexOf('1') != -1)
                {
                    // 折扣
                    result = _dueNotUseTicket * (1 - this.GetDiscountQty());
                    // The deduction is the part of the due the rate removes. With a due of 100 and
                    // GetDiscountQty returning 0.9, it is 10 and the label reads 90.00折.
                    discountOrMoney = string.Format("{0:F}折", this.GetDiscountQty() * 100);
                }
                else if (flag.IndexOf('2') != -1)
                {
                    // 金额
                    result = amount;
                    // An amount ticket deducts its Amount as is, with no cap at the due.
                    discountOrMoney = string.Format("{0:F}", amount);
                }
                else
                {
                    // 抹零
                    result = (from DataRow row in _cashSetting.GetDataSourceDataTable(branchNo: ClientConfig.Current.BranchNo).Rows
                              where row["Rank_Pub"].ToString() == "f"
                              select Convert.ToDecimal(row["pub_Value"].ToString())).FirstOrDefault();
                    // Round-off uses pub_Value of the settings row with Rank_Pub "f", or 0 when
                    // there is none.
                    discountOrMoney = string.Format("{0:F}", result);
                }

                if (_dishTicketYHAmount > 0)
                {
                    // With dish-ticket savings, the due left after them must be above zero and,
                    // when AmountMin is set, at least AmountMin. A due of 100, savings of 30 and
                    // an AmountMin of 80 leave 70, so the ticket is refused.
                    var rest = Decimal.Subtract(_dueNotUseTicket, this._dishTicketYHAmount);
                    if (rest <= 0)
                    {
                        MessageBoxEX.Show("该活动类型和【菜品券优惠】使用有冲突，请确认！");
                        return;
                    }

                    if (amountMin > 0 && rest < amountMin)
                    {
                        MessageBoxEX.Show("该活动类型和【菜品券优惠】使用有冲突(最小金额限制)，请确认！");
                        return;
                    }
                }
                else
                {
                    // Without such savings, the due itself is held to AmountMin: 60 due against a
                    // minimum of 80 is refused, and an AmountMin of 0 turns the check off.
                    if (amountMin > 0 && _dueNotUseTicket < amountMin)
                    {
                        MessageBoxEX.Show("该活动类型和【菜品券优惠】使用有冲突(最小金额限制)，请确认！");
                        return;
                    }
                }

                SetBackColor(button, result);

                button.BackColor = Color.FromArgb(18, 150, 219);

                // The deduction reaches RefreshDue only after every check above passes, so a
                // refused ticket changes no totals.
                RefreshDue(result);

                // A label docked to the right of the button shows the rate, amount or round-off
                // that was applied.
                Label lbl = UCControlHelper.CreateLable(new Font("微软雅黑", 12.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))));
                lbl.Text = discountOrMoney;
                lbl.Dock = DockStyle.Right;
                lbl.Size = new Size(100, 20);
                button.Controls.Add(lbl);
            }
        }
        /// <summary>
        /// Marks a ticket as used: it colours the button, lays a bordered two-by-two table over the
        /// button's area right of x = 110 showing the deducted amount and a remaining value of
        /// zero, and disables every button in the electronic-ticket grid, the clicked one included.
        /// </summary>
        private void SetBackColor(TabelLayoutButton button, decimal amt)
        {
            button.BackColor = Color.FromArgb(18, 150, 219);

            var tlp = new TableLayoutPanel
            {
                Location = new Point(110, 0),
                BackColor = Color.FromArgb(18, 150, 219),
                Width = button.Width - 110,
                Height = button.Height,
                ColumnCount = 2,
                RowCount = 2,
                CellBorderStyle = TableLayoutPanelCellBorderStyle.Single
            };
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            // Each control in tlpElecItems is cast to Button here, so the grid is expected to hold
            // only buttons.
            foreach (Button lbl in this.tlpElecItems.Controls)
            {
                lbl.Enabled = false;
            }
            button.Controls.Add(tlp);

            Label lbl1 = UCControlHelper.CreateLable();
            Label lbl2 = UCControlHelper.CreateLable();
            Label lbl3 = UCControlHelper.CreateLable();
            Label lbl4 = UCControlHelper.CreateLable();

            lbl1.Text = "抵额";
            lbl2.Text = amt.ToString(_format.AmountFormat);
            lbl3.Text = "剩值";
            lbl4.Text = Decimal.Zero.ToString(_format.AmountFormat);

            tlp.Controls.Add(lbl1, 0, 0);
            tlp.Controls.Add(lbl2, 1, 0);

            tlp.Controls.Add(lbl3, 0, 1);
            tlp.Controls.Add(lbl4, 1, 1);
        }

        /// <summary>
        /// 经过计算后的应收金额刷新
        /// </summary>
        /// <param name="num">抵扣的金额</param>
        private void RefreshDue(decimal num = Decimal.Zero)
        {
            // Adds num to the running deduction and shows the base due less that total. A base of
            // 100 with deductions of 30 and then 20 shows 70 and then 50 in AmountFormat. Called
            // with zero, it only redraws.
            _dCurAmt = Decimal.Add(_dCurAmt, num);

            // The label text is parsed back into the checkout's Due on the next line, so Due
            // carries the rounding of AmountFormat. Nothing here keeps it from going below zero.
            lblDue.Text = Decimal.Subtract(_dueNotUseTicket, this._dCurAmt).ToString(_format.AmountFormat);

            //扣减完用券后，应收重新修改
            this._checkout.Due = Convert.ToDecimal(lblDue.Text);
        }

        #endregion

        #region 菜品券

        /// <summary>
        /// 加载菜品券菜品
        /// </summary>
        private void LoadTicketDish()
        {
            // Uses the same paging as electronic tickets, but with 22 per page in an eleven-column
            // grid: 30 dishes give 2 pages, the first showing 22.
            var dCount = this._dishTicketDishes.Count();
            _pageTicketDishCount = dCount % _pageTicketDishSize == 0 ? dCount / _pageTicketDishSize : dCount / _pageTicketDishSize + 1; //最大页数
            _pageTicketDishIndex = 1;

            if (_dishTicketDishes.Count <= 0)
                return;

            if (_dishTicketDishes.Count > _pageTicketDishSize)
            {
                _CurPageShowTicketDishCnt = _pageTicketDishSize;
                this.btnTicketDishTurnPage.ImageRenbenor = Properties.Resources.btnPageDown;
            }
            else
            {
                _CurPageShowTicketDishCnt = _dishTicketDishes.Count;
                this.btnTicketDishTurnPage.ImageRenbenor = Properties.Resources.btnNext;
            }

            this.btnTicketDishTurnPage.Enabled = false;

            for (var i = 0; i < _CurPageShowTicketDishCnt; i++)
            {
                this.CreateTicketDishButton(_dishTicketDishes[i], i + 1);
            }
        }

        /// <summary>
        /// 底部点击加载菜品券菜品
        /// </summary>
        /// <param name="pageIndex"></param>
        private void ReLoadTicketDish(int pageIndex)
        {
            // pageIndex is zero-based: page p shows the dishes from index p × 22 onward, at most
            // 22.
            _CurPageShowTicketDishCnt = 0;

            var lastDZQCnt = _dishTicketDishes.Count - pageIndex * _pageTicketDishSize; //下一页应该有的数量
            if (lastDZQCnt <= _pageTicketDishSize)
            {
                _CurPageShowTicketDishCnt = lastDZQCnt;

                this.btnTicketDishTurnPage.ImageRenbenor = Properties.Resources.btnPageUp;
            }
            else if (lastDZQCnt > _pageTicketDishSize)
            {
                _CurPageShowTicketDishCnt = _pageTicketDishSize;

                this.btnTicketDishTurnPage.ImageRenbenor = Properties.Resources.btnPageDown;
            }

            this.btnTicketDishTurnPage.Enabled = false;

            for (var i = 0; i < _CurPageShowTicketDishCnt; i++)
            {
                this.CreateTicketDishButton(_dishTicketDishes[i + pageIndex * _pageTicketDishSize], i + 1);
            }

        }

        /// <summary>
        /// 创建菜品券菜品
        /// </summary>
        /// <param name="parms"></param>
        private void CreateTicketDishButton(params dynamic[] parms)
        {
            // Takes the dish as parms[0] and its one-based slot as parms[1]. The dish is flagged
            // HasDishTicket before the factory builds its button.
            if (parms == null || parms.Length <= 0) return;
            var dish = parms[0];
            var index = parms[1];

            //电子券明细
            var model = dish;
            model.HasDishTicket = true;
            Button button = PaymentButtonFactory.CreateTicketDish(model, index, "已有折扣券/已有优惠券");

            if (button == null) return;

            //当已经存在菜品券计算和点击的菜品券不同时
            //按钮不可点击且有显示提示
            if (this._CurSelectedTicketModel != null)
            {
                // Once an electronic ticket has been clicked, a dish button is added without a
                // click handler unless that ticket is still 可用 and its TicketNo equals the dish
                // ticket's. Before any click, every dish button is wired.
                if (!(this._CurSelectedTicketModel.TicketState == TicketState.可用
                    && model.VipDishTicket.TicketNo.Equals(this._CurSelectedTicketModel.TicketNo)))
                {
                    // Slots map to eleven columns: slot 13 is column 1, row 1.
                    this.tlpDishTicketItems.Controls.Add(button, (index - 1) % 11, (index - 1) / 11);
                    return;
                }
            }
            button.Click += SubTicketPay_Click;
            this.tlpDishTicketItems.Controls.Add(button, (index - 1) % 11, (index - 1) / 11);
        }

        private void SubTicketPay_Click(object sender, EventArgs e)
        {
            // Applies a dish ticket chosen by hand. It lowers the base due by the dish's saving
            // and disables every dish-ticket button except this one. It then calls CopyProperty
            // between the first order dish with the same DishNoAndSpec and the chosen dish,
            // records the dish as used, and redraws the due.
            var button = sender as TabelLayoutButton;
            if (button == null) return;

            //菜品券明细
            var ticketDish = button.TagModel;
            if (ticketDish == null || ticketDish.VipDishTicket == null) return;

            var ticket = ticketDish.VipDishTicket;
            // The saving comes off _dueNotUseTicket itself, not _dCurAmt, and stays there until
            // the next checkout rebuild resets the base. A base of 200 and a saving of 18 redraw
            // as 182 when no electronic deduction was made.
            var yhAmount = ticketDish.VipDishTicketYHAmount;

            //先修改应收金额，再修改tlpDishTicketItems.Controls的结账按钮
            //再去拼接ListCurrentOrderDish的菜品实体字段值，最后重绘
            this._dueNotUseTicket -= ticketDish.VipDishTicketYHAmount;

            //将未使用菜品券菜品的按钮全部设不可点击
            foreach (var btn in this.tlpDishTicketItems.Controls)
            {
                ((Button)btn).Enabled = false;
            }

            //结账按钮设为可点击
            button.Enabled = true;
            //升级，赠送，折让等处理
            //VipDishTicketYHAmount金额均需要处理

            var validDish = ListCurrentOrderDish.Where(d => d.DishNoAndSpec == ticketDish.DishNoAndSpec);

            if (validDish != null && validDish.Count() > 0)
            {
                // Only the first order dish with the same DishNoAndSpec takes part, and the chosen
                // dish is appended to the used list. lblPaid shows their saving total with default
                // decimal formatting.
                validDish.FirstOrDefault().CopyProperty(ticketDish);
                this._hasUseTicketDishes.Add(ticketDish);
                lblPaid.Text = this._hasUseTicketDishes.Sum(d => d.VipDishTicketYHAmount).ToString();
            }

            // With zero, RefreshDue only redraws the due from the lowered base.
            this.RefreshDue();
        }

        #endregion


        private void btnTicket12_Click(object sender, EventArgs e)
        {
            // Paging stops once the base due is zero or less.
            if (this._dueNotUseTicket <= 0)
                return;

            // The page count is recomputed from the current list on each click, in the same way as
            // LoadElecTicket.
            int dzqCount = _memberTicketModelList.Count;

            var pCount = dzqCount % _pageDZSize == 0 ? dzqCount / _pageDZSize : dzqCount / _pageDZSize + 1;
            if (_pageDZQCount != pCount)
            {
                _pageDZQCount = pCount;
            }

            // The index runs from 1 up to the page count, then wraps to 1; ReLoadElecTicket gets
            // it less one as a zero-based page. E.g. with 45 tickets: 1 → 2 → 3 → 1.
            if (_pageDZQIndex == _pageDZQCount)
            {
                _pageDZQIndex = 1;
            }
            else if (_pageDZQIndex < _pageDZQCount)
            {
                _pageDZQIndex++;
                if (_pageDZQIndex == _pageDZQCount)
                    this.btnTicket12.ImageRenbenor = Properties.Resources.btnPageUp;
            }

            ReLoadElecTicket(_pageDZQIndex - 1);
        }

        /// <summary>
        /// Moves the dish-ticket page forward by one per click and wraps it to 0 once it reaches
        /// the page count. The index is passed unchanged to ReLoadTicketDish, and reaching the last
        /// count switches the image to page-up.
        /// </summary>
        private void btnTicketDishTurnPage_Click(object sender, EventArgs e)
        {
            // Nothing happens when no dish has a matched ticket.
            if (this._dishTicketDishes == null || this._dishTicketDishes.Count() <= 0) return;

            var dzqCount = this._dishTicketDishes.Count();

            var pCount = dzqCount % _pageTicketDishSize == 0 ? dzqCount / _pageTicketDishSize : dzqCount / _pageTicketDishSize + 1;
            if (this._pageTicketDishCount != pCount)
            {
                this._pageTicketDishCount = pCount;
            }

            if (this._pageTicketDishIndex == this._pageTicketDishCount)
            {
                this._pageTicketDishIndex = 0;
            }
            else if (this._pageTicketDishIndex < this._pageTicketDishCount)
            {
                this._pageTicketDishIndex++;
                if (this._pageTicketDishIndex == this._pageTicketDishCount)
                    this.btnTicketDishTurnPage.ImageRenbenor = Properties.Resources.btnPageUp;
            }

            this.ReLoadTicketDish(_pageTicketDishIndex);
        }

        private void btnCheckout_Click(object sender, EventArgs e)
        {
            // OnSubmitPay is called without a null check, so the host must set it. It receives the
            // member, the total electronic deduction, the checkout whose Due already reflects the
            // deductions, the order, VipPayMode and the dish list carrying its ticket fields.
            this.OnSubmitPay(this.InputMember, this._dCurAmt, this._checkout, this._currentOrder, this.VipPayMode, this.ListCurrentOrderDish);
            // Closing goes through btnExit, so OnExitClick runs after a checkout too.
            this.btnExit.PerformClick();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // The control passes itself so the host knows which screen to close.
            if (this.OnExitClick != null) this.OnExitClick(this);
        }

        #region 控件

        /// <summary>
        /// Child controls of the layout. The code above works with tlpElecItems and
        /// tlpDishTicketItems (the two ticket grids), the paging buttons btnTicket12 and
        /// btnTicketDishTurnPage, the amount labels lblCost, lblYH, lblDue, lblPaid and
        /// lblYHResult, the member labels, btnExit and txtDescription.
        /// </summary>
        private IContainer components;
        private Panel pnlDishTicketTitle;
        private TableLayoutPanel tlpDishTicketItems;
        private Panel pnlSplitBottom;
        private Label label3;
        private Button btnCheckout;
        private Panel panel5;
        private TableLayoutPanel tlpElecItems;
        private ButtonForPos btnTicket12;
        private ButtonForPos btnTicket1;
        private Panel pnlElecTicketTitle;
        private Label label9;
        private Label label10;
        private ButtonForPos btnTicket2;
        private ButtonForPos btnTicket3;
        private ButtonForPos btnTicket4;
        private ButtonForPos btnTicket5;
        private ButtonForPos btnTicket6;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel pnlTop;
        private Label lblCardId;
        private Label lblMemberName;
        private Panel panel1;
        private TableLayoutPanel tableLayoutPanel2;
        private Panel pnlCost;
        private Label lblCost;
        private Label label1;
        private Panel pnlYH;
        private Label lblYH;
        private Label label2;
        private Panel pnlDue;
        private Label lblDue;
        private Label label6;
        private Panel pnlMiddle;
        private Panel panel2;
        private Label label7;
        private Label label4;
        private Label lblPoint;
        private Label lblYE;
        private Panel pnlList;
        private TableLayoutPanel tlpList;
        private Panel panel4;
        private Panel pnlCheckout;
        private TableLayoutPanel tableLayoutPanel5;
        private Button btnExit;
        private ButtonForPos btnTicket7;
        private ButtonForPos btnTicket8;
        private ButtonForPos btnTicket9;
        private ButtonForPos btnTicket10;
        private ButtonForPos btnTicket11;
        private Panel pnlDishTicketYH;
        private Label lblYHResult;
        private Panel pnlSplit4;
        private Panel pnlSplit5;
        private ButtonForPos btnTicketDishTurnPage;
        private ButtonForPos btnTicketType1;
        private ButtonForPos btnTicketDish1;
        private Panel pnlSplit2;
        private Panel pnlSplit6;
        private Panel pnlSplit8;
        private Panel pnlSplit10;
        private Panel pnlSplit12;
        private Panel pnlSplit14;
        private Panel pnlSplit16;
        private Panel pnlSplit18;
        private Panel pnlSplit20;
        private Panel pnlSplit22;
        private Panel pnlSplit7;
        private Panel pnlSplit11;
        private Panel pnlSplit9;
        private Panel pnlSplit15;
        private Panel pnlSplit13;
        private Panel pnlSplit17;
        private Panel pnlSplit19;
        private Panel pnlSplit21;
        private Panel pnlSplit3;
        private ButtonForPos btnTicketDish3;
        private ButtonForPos btnTicketDish5;
        private ButtonForPos btnTicketDish7;
        private ButtonForPos btnTicketDish9;
        private ButtonForPos btnTicketDish11;
        private ButtonForPos btnTicketDish13;
        private ButtonForPos btnTicketDish15;
        private ButtonForPos btnTicketDish17;
        private ButtonForPos btnTicketDish19;
        private ButtonForPos btnTicketDish21;
        private ButtonForPos btnTicketType3;
        private ButtonForPos btnTicketType5;
        private ButtonForPos btnTicketType7;
        private ButtonForPos btnTicketType9;
        private ButtonForPos btnTicketType11;
        private ButtonForPos btnTicketType13;
        private ButtonForPos btnTicketType15;
        private ButtonForPos btnTicketType17;
        private ButtonForPos btnTicketType19;
        private ButtonForPos btnTicketType21;
        private ButtonForPos btnTicketType2;
        private ButtonForPos btnTicketType4;
        private ButtonForPos btnTicketType6;
        private ButtonForPos btnTicketType8;
        private ButtonForPos btnTicketType10;
        private ButtonForPos btnTicketType12;
        private ButtonForPos btnTicketType14;
        private ButtonForPos btnTicketType16;
        private ButtonForPos btnTicketType18;
        private ButtonForPos btnTicketType20;
        private ButtonForPos btnTicketType22;
        private ButtonForPos btnTicketDish2;
        private ButtonForPos btnTicketDish4;
        private ButtonForPos btnTicketDish6;
        private ButtonForPos btnTicketDish8;
        private ButtonForPos btnTicketDish10;
        private ButtonForPos btnTicketDish12;
        private ButtonForPos btnTicketDish14;
        private ButtonForPos btnTicketDish16;
        private ButtonForPos btnTicketDish18;
        private ButtonForPos btnTicketDish20;
        private ButtonForPos btnTicketDish22;
        private Panel pnlSplit1;
        private ButtonForPos btnTicket17;
        private ButtonForPos btnTicket18;
        private ButtonForPos btnTicket13;
        private ButtonForPos btnTicket14;
        private ButtonForPos btnTicket15;
        private ButtonForPos btnTicket16;
        private ButtonForPos btnTicket19;
        private ButtonForPos btnTicket20;
        private ButtonForPos btnTicket21;
        private ButtonForPos btnTicket22;
        private Label label5;
        private Panel pnlPaid;
        private Label lblPaid;
        private Label label8;
        private Panel pnlDescription;
        private Label lblDescription;
        private TextBoxUC txtDescription;

        #endregion
    }
}
