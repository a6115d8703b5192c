/*
 * Handles the voucher side of the member payment screen. It rebuilds the checkout with an optional
 * voucher detail, loads the member's available vouchers and dish tickets, and shows them on
 * reused, named buttons in two table panels with paging. InitCheckoutInfo removes any "WW" detail,
 * adds a new one from _dzqYHAmount, recalculates through _checkout.Calcuate and writes the totals
 * to labels. It also records _dueNotUseTicket, which LoadElecItem compares with each voucher's
 * minimum spend to pick its button style and click handler. CalcTicketValue fills
 * _memberTicketModelList for LoadElecTicket and LoadElecItem to page through, while
 * CalcDishTicketInfo marks dish tickets and attaches the usable ones to order dishes. Most methods
 * catch and log their exceptions instead of passing them to the caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.AutoOrder.Forms;
using EVMETOR.AutoOrder.Properties;
using EVMETOR.Client.Common;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Middleware.Services.Vip;
using EVMETOR.Win;
using EVMETOR.Win.Controls;
using Newtonsoft.Json;

namespace EVMETOR.AutoOrder.UCControl
{
    /// <summary>
    /// 会员付款控件
    /// </summary>
    public partial class UCMemberPay : UserControl
    {
        #region 字段
        /// <summary>
        /// Used by CalcDishTicketInfo to fetch dish tickets by branch and member number; it is
        /// called there without a null check, so a null value ends in the catch block and a null
        /// result.
        /// </summary>
        IVipMember _vipMember;
        #endregion

        /// <summary>
        /// 初始化结账单输出
        /// 添加代金券优惠；
        /// 重算结账；
        /// 输出：应付、优惠
        /// </summary>
        private void InitCheckoutInfo(bool isInit = false)
        {
            // Order matters here: the old "WW" detail is taken out before the new one is added and
            // before Calcuate runs, so repeated calls replace the voucher line rather than
            // stacking a second one.
            try
            {
                //如果明细中有时间券，则去掉时间券，重新计算时间券
                if (_checkout.Details != null && _checkout.Details.Count > 0)
                {
                    //查找时间券
                    CheckoutDetailModel detailUseTicket = _checkout.Details.Where(
                        d => d.PayModeNo.Equals("WW", StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                    // Only the first detail whose PayModeNo matches "WW" ignoring case is removed;
                    // any further matches stay in the list.
                    if (detailUseTicket != null)
                    {
                        _checkout.Details.Remove(detailUseTicket);
                    }
                }
                //添加代金券优惠明细 
                if (_dzqYHAmount > decimal.Zero && _CurSelectedTicketModel != null && _dzqPaymode != null)
                {
                    // A voucher line is built only when a positive amount, a selected ticket and
                    // its pay mode are all set; otherwise the checkout is recalculated with no
                    // voucher line at all.
                    CheckoutDetailModel detailNew = new CheckoutDetailModel();
                    detailNew.DtOperdate = DateTime.Now;                //操作时间
                    detailNew.Face = _dzqYHAmount;                      //面额
                    // The flow number is the detail count plus one, taken after any old voucher
                    // line has been removed.
                    detailNew.FlowID = _checkout.Details.Count + 1;     //流水
                    detailNew.OperID = _oper != null ? _oper.VchOperID : "";    //操作员
                    detailNew.PayMode = _dzqPaymode;                    //支付方式
                    detailNew.Payamount = _dzqYHAmount;                 //支付金额
                    // The amount counted as received is capped at the bill. Example: Cost 80 with
                    // a 100 voucher gives RealAmount 80, while Face and Payamount stay 100.
                    if (_checkout.Cost < _dzqYHAmount)    //收款金额
                    {
                        detailNew.RealAmount = _checkout.Cost;
                    }
                    else
                    {
                        detailNew.RealAmount = _dzqYHAmount;
                    }
                    detailNew.PayModeNo = _dzqPaymode.Paymodeno;        //支付方式编号
                    detailNew.Rate = _dzqPaymode.Rate;                  //率
                    detailNew.Upflag = "N";
                    // The detail carries the member number and the chosen ticket number, so the
                    // saved line can be traced back to that member's ticket.
                    detailNew.MemberNo = InputMember.Memberno;   //添加会员卡号
                    detailNew.TicketNo = _CurSelectedTicketModel.TicketNo;
                    
                    // Added after the cap above, so the RealAmount sum on the next lines already
                    // includes the voucher.
                    _checkout.Details.Add(detailNew);
                }
                //重算结账
                _checkout.Calcuate(_currentOrder, _cashSetting, "02");
                // prePaid is the RealAmount sum over every detail, the voucher line included.
                decimal prePaid = _checkout.Details.Sum(d => d.RealAmount);             //已付金额
                // Example: Cost 200, Discount 20, Present, Wipe and Allowance 0, and prePaid 50
                // give Due 130.
                _checkout.Due = _checkout.Cost - _checkout.Present - _checkout.Discount - _checkout.Wipe - _checkout.Allowance - prePaid;//重算应付金额
                lblCost.Text = _checkout.Cost.ToString(_format.AmountFormat);               //消费额
                lblDue.Text = _checkout.Due.ToString(_format.AmountFormat);                 //应付额
                // Continuing the example, 200 - 130 - 50 = 20, which is the sum of Present,
                // Discount, Wipe and Allowance.
                lblYH.Text = (_checkout.Cost - _checkout.Due - prePaid).ToString(_format.AmountFormat);    //优惠金额
                lblPaid.Text = prePaid.ToString(_format.AmountFormat);                      //已付金额
                decimal commisionAmount = decimal.Zero;
                // The RealAmount of the first "YY" detail is added back to the due below; with no
                // such detail nothing is added.
                CheckoutDetailModel detailLSDZ = _checkout.Details.Where(
                        d => d.PayModeNo.Equals("YY", StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                if (detailLSDZ != null)
                {
                    commisionAmount = detailLSDZ.RealAmount;
                }
                // The voucher threshold is refreshed only while no voucher amount is applied. Once
                // a voucher is chosen, the value from the last run without a voucher is kept, so
                // LoadElecItem judges minimum spends against the due before the voucher.
                if (_dzqYHAmount <= decimal.Zero) //刚开始未使用任何时间券
                {
                    _dueNotUseTicket = _checkout.Due + commisionAmount;
                }
                //加载时间券(非初始化)
                if (!isInit && _dzqYHAmount <= decimal.Zero)
                {
                    // Buttons are redrawn on the current page only in a non-initial call with no
                    // voucher applied; an initial call leaves loading to its caller.
                    LoadElecItem(_pageDZQIndex);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, so labels and checkout values may be left partly
                // updated.
                Logger.AutoOrderLog(string.Format("InitCheckoutInfo异常：{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// 计算服务券面额（折扣面额，金额面额分开）
        /// </summary>
        private void CalcTicketValue()
        {
            // Only fetches the member's available tickets; no amounts are computed here.
            try
            {
                // With no member the previous _memberTicketModelList is left as it was.
                if (InputMember == null)
                {
                    return;
                }
                // Replaces the whole list with the service result for this member at the current
                // branch, passing "1" as the third argument.
                _memberTicketModelList = _memberPayService.GetMemberAvailableTickets(InputMember.Memberno,
                    ClientConfig.Current.BranchNo, "1");
            }
            catch (Exception ex)
            {
                Logger.AutoOrderLog(string.Format("CalcTicketValue异常：{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// 计算菜品优惠券金额
        /// </summary>
        /// <returns></returns>
        private List<OrderDishModel> CalcDishTicketInfo()
        {
            try
            {
                // Null is returned in every case with nothing to show: no member, no tickets, no
                // normal dishes, no usable ticket, or an exception.
                if (InputMember == null)
                {
                    return null;
                }
                //加载优惠券
                List<VipDishTicketModel> vipDishTickets = _vipMember.GetDishTicketsByMemNoAndBranchNo(
                    ClientConfig.Current.BranchNo, InputMember.Memberno, "1");
                // Returning here leaves _allVipDishTicketList unchanged; only the no-usable-ticket
                // path below clears it.
                if (vipDishTickets == null || vipDishTickets.Count <= 0)
                {
                    return null;
                }

                //加载计算优惠券
                IEnumerable<OrderDishModel> mainOrderDishes = ListCurrentOrderDish.GetNormalOrderDishes();
                // GetNormalOrderDishes supplies the dishes that tickets are matched against.
                if (mainOrderDishes == null || mainOrderDishes.Count() <= 0)
                {
                    return null;
                }

                // The list holds the same dish objects, so the changes below to suit flags and
                // ticket lists affect the current order's dishes.
                List<OrderDishModel> listOrderDishes = mainOrderDishes.ToList();
                //计算优惠券状态
                foreach (VipDishTicketModel ticket in vipDishTickets)
                {
                    // Each ticket is reset to Normal and then checked in a fixed order: already
                    // used, dish not in the order, outside time window. The first failed check
                    // sets the state and ends that ticket's checks.
                    ticket.TicketState = TicketState.Normal;
                    //优惠券是否已用过
                    if (listOrderDishes.Count(od => od.VipDishTicket != null
                        && od.VipDishTicket.DishfavNo == ticket.DishfavNo
                        && od.Ticket_int_id == ticket.int_id
                        && ticket.DishNoAndSpecs.Contains(od.DishNoAndSpec)) > 0)
                    {
                        // Used means some dish already holds a ticket with the same DishfavNo, its
                        // Ticket_int_id equals this ticket's int_id, and its dish is in this
                        // ticket's DishNoAndSpecs.
                        ticket.TicketState = TicketState.Used;
                        continue;
                    }
                    //优惠券菜品是否在当前订单中
                    if (listOrderDishes.Count(od => ticket.DishNoAndSpecs.Contains(od.DishNoAndSpec)) == 0)
                    {
                        // No dish in the order matches any entry in this ticket's DishNoAndSpecs.
                        ticket.TicketState = TicketState.NoContainDish;
                        continue;
                    }
                    //优惠券是否在可用时间内
                    if (!string.IsNullOrEmpty(ticket.BeginTime) && !string.IsNullOrEmpty(ticket.EndTime)
                        && !CheckTicketCanTime(ticket.BeginTime, ticket.EndTime))
                    {
                        // A ticket outside its time window is given the same NoContainDish state.
                        // The window is checked only when both times are non-empty, so a ticket
                        // with either time empty passes.
                        ticket.TicketState = TicketState.NoContainDish;
                        continue;
                    }
                }
                //预过滤可用的优惠券
                vipDishTickets = vipDishTickets.Where(t=>t.TicketState == TicketState.Normal).ToList();
                // Only tickets still in Normal state go on to be matched to dishes.
                if (vipDishTickets.Count <= 0)
                {
                    // With no usable ticket the shared list is cleared, so no stale tickets remain
                    // in it.
                    _allVipDishTicketList = null;   //清空优惠券集合
                    return null;
                }
                // The shared list then holds only the Normal tickets.
                _allVipDishTicketList = vipDishTickets; //重新赋值

                // Each dish in the order is matched against the usable tickets.
                foreach (OrderDishModel dish in listOrderDishes)
                {
                    // A blank suit flag is written back to the dish as "N", so the comparisons
                    // below never run on a null flag.
                    dish.ChSuitflag = string.IsNullOrWhiteSpace(dish.ChSuitflag) ? "N" : dish.ChSuitflag;
                    //排除成套菜的子菜，有优惠券的菜才加载优惠券
                    if (!dish.ChSuitflag.Equals("P", StringComparison.CurrentCultureIgnoreCase) && 
                        !dish.ChSuitflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                    {
                        //在菜品列表中找到优惠券支持的菜
                        IEnumerable<VipDishTicketModel> dishTickets = vipDishTickets.Where(t => t.DishNoAndSpecs.Contains(dish.DishNoAndSpec));
                        // Dishes flagged "P" or "Y" are skipped, and a dish is given a list only
                        // when at least one usable ticket names its DishNoAndSpec.
                        if (dishTickets != null && dishTickets.Count() > 0)
                        {
                            // A dish can hold several tickets; each ticket can also appear on
                            // several dishes.
                            dish.VipDishTicketList = dishTickets.ToList();
                        }
                    }
                }
                //获取优惠券支持的所有菜品
                IEnumerable<OrderDishModel> dishTicketDishes = listOrderDishes.Where(d => d.VipDishTicketList != null
                        && d.VipDishTicketList.Count > 0);
                // Returns only dishes with a non-empty ticket list, or null instead of an empty
                // list.
                if (dishTicketDishes != null && dishTicketDishes.Count() > 0)
                {
                    return dishTicketDishes.ToList();
                }
                return null;
            }
            catch (Exception ex)
            {
                Logger.AutoOrderLog(string.Format("CalcDishTicketInfo异常：{0}", ex.ToString()));
                // Callers cannot tell an error apart from having no ticket dishes, since both
                // return null.
                return null;
            }
        }

        #region 通用方法

        /// <summary>
        /// 校验优惠券可用时间
        /// </summary>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        protected bool CheckTicketCanTime(string beginTime, string endTime)
        {
            // Each bound goes through Convert.ToDateTime, is formatted as HH:mm:ss and parsed
            // again, so only the time of day is kept and any date part is dropped.
            try
            {
                //时间券时间区间格式化 HH:mm:ss
                string sBeginTime = Convert.ToDateTime(beginTime).ToString("HH:mm:ss");
                // A bound that cannot be parsed throws and lands in the catch, which returns
                // false.
                string sEndTime = Convert.ToDateTime(endTime).ToString("HH:mm:ss");
                TimeSpan bTime = DateTime.Parse(sBeginTime).TimeOfDay;
                TimeSpan eTime = DateTime.Parse(sEndTime).TimeOfDay;

                //当前时间HH:mm:ss
                DateTime nowTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                // The current time passes through a format string, which drops fractions of a
                // second before the comparison.
                TimeSpan nsTime = nowTime.TimeOfDay;
                // Only the time of day is compared, and both ends are exclusive. Example: for
                // 11:00 to 14:00, exactly 11:00:00 fails. A range whose begin is later than its
                // end runs across midnight.
                if (bTime <= eTime ? (nsTime > bTime && nsTime < eTime) : (nsTime > bTime || nsTime < eTime))
                {
                    // Example: 22:00 to 02:00 has begin later than end, so 23:30 and 01:00 pass
                    // and 12:00 fails.
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Logger.AutoOrderLog(string.Format("CheckTicketCanTime异常：{0}", ex.ToString()));
                // A parse failure counts as outside the window, so CalcDishTicketInfo marks that
                // ticket as not usable.
                return false;
            }
        }
        #endregion

        /// <summary>
        /// 加载优惠券
        /// </summary>
        private void LoadElecTicket()
        {
            try
            {
                // A null list throws here; the catch logs it and leaves the page count and buttons
                // unchanged.
                if (_memberTicketModelList.Count <= 22)
                {
                    _pageDZQCount = 1;
                }
                else
                {
                    // Pages are counted by the same page size that LoadElecItem uses. A list of
                    // 22 or fewer, including an empty one, gives 1 page.
                    _pageDZQCount = _memberTicketModelList.Count % _pageDZSize == 0
                        ? _memberTicketModelList.Count / _pageDZSize
                        : (_memberTicketModelList.Count / _pageDZSize) + 1;
                }
                // Always shows the first page.
                LoadElecItem(1);
            }
            catch (Exception ex)
            {
                Logger.AutoOrderLog(string.Format("LoadElecTicket异常：{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// 加载时间券明细
        /// </summary>
        /// <param name="pageDZQIndex">券页面索引</param>
        private void LoadElecItem(int pageDZQIndex)
        {
            try
            {
                // A null or empty list leaves the buttons exactly as they were, including those
                // from an earlier member.
                if (_memberTicketModelList != null && _memberTicketModelList.Count > 0)
                {
                    // All ticket buttons are hidden and deselected first, so buttons from a longer
                    // earlier page do not stay visible.
                    foreach (Control btn in tlpElecItems.Controls)
                    {
                        if (btn.GetType() == typeof(ButtonForPos))
                        {
                            (btn as ButtonForPos).Selected = false;
                            btn.Visible = false;
                        }
                    }
                    //加券逻辑
                    if (_memberTicketModelList.Count <= 22)
                    {
                        // Up to 22 vouchers map by position to btnTicket1 through btnTicket22, and
                        // the page index is not used.
                        for (int i = 0; i < _memberTicketModelList.Count; i++)
                        {
                            VipMemberTicketModel velem = _memberTicketModelList[i];
                            // Buttons are looked up by name, so the panel must hold controls named
                            // btnTicket1 upward for each shown position.
                            ButtonForPos button = tlpElecItems.Controls[string.Format("btnTicket{0}", i + 1)] as ButtonForPos;
                            button.MyText = string.Format("{0}元", velem.TicketAmount);
                            button.MyUpText = string.Format("(满{0}用)", velem.LimitConsumeAmount.ToString(_format.AmountFormat));
                            button.Tag = velem;
                            button.Visible = true;
                            // Example: with _dueNotUseTicket 150, a voucher with a 100 minimum is
                            // selectable, while one with a 200 minimum gets the grey image and the
                            // refusal handler.
                            if (_dueNotUseTicket >= velem.LimitConsumeAmount)
                            {
                                button.Enabled = true;
                                button.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_new2;
                                // The Selected flag on the voucher model restores the highlight
                                // after a redraw.
                                if (velem.Selected)
                                {
                                    button.Selected = true;
                                    button.Refresh();
                                }
                                // Both handlers are detached before one is attached, so repeated
                                // loads never leave a button with two handlers.
                                button.Click -= btnDZQ_Click;
                                button.Click -= btnCantUseDZQ_Click;
                                button.Click += btnDZQ_Click;
                            }
                            else
                            {
                                // Enabled is not set to false here, so the button still raises
                                // Click and btnCantUseDZQ_Click can explain why it cannot be used.
                                button.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_new3;
                                button.Click -= btnDZQ_Click;
                                button.Click -= btnCantUseDZQ_Click;
                                button.Click += btnCantUseDZQ_Click;
                            }
                        }
                        // Records how many buttons on this page hold vouchers.
                        this._CurPageShowDZQCnt = _memberTicketModelList.Count;
                    }
                    else
                    {
                        // Example: page 3 skips twice _pageDZSize vouchers and takes at most one
                        // page size.
                        IEnumerable<VipMemberTicketModel> pageData = _memberTicketModelList.Skip(_pageDZSize * (pageDZQIndex - 1)).Take(_pageDZSize);
                        if (pageData != null && pageData.Count() > 0)
                        {
                            IList<VipMemberTicketModel> listPageData = pageData.ToList();
                            for (int i = 0; i < listPageData.Count; i++)
                            {
                                VipMemberTicketModel velem = listPageData[i];
                                ButtonForPos button = tlpElecItems.Controls[string.Format("btnTicket{0}", i + 1)] as ButtonForPos;
                                button.MyText = string.Format("{0}元", velem.TicketAmount);
                                button.MyUpText = string.Format("(满{0}用)", velem.LimitConsumeAmount.ToString(_format.AmountFormat));
                                button.Tag = velem;
                                button.Visible = true;
                                if (_dueNotUseTicket >= velem.LimitConsumeAmount)
                                {
                                    button.Enabled = true;
                                    button.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_new2;
                                    if (velem.Selected)
                                    {
                                        button.Selected = true;
                                        button.Refresh();
                                    }
                                    button.Click -= btnDZQ_Click;
                                    button.Click -= btnCantUseDZQ_Click;
                                    button.Click += btnDZQ_Click;
                                }
                                else
                                {
                                    button.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_new3;
                                    button.Click -= btnDZQ_Click;
                                    button.Click -= btnCantUseDZQ_Click;
                                    button.Click += btnCantUseDZQ_Click;
                                }
                            }
                            // btnTicket22 becomes the page-turn button, marked by Tag1 "TurnPage",
                            // and its click is sent to btnDZQ_Click; the text, image and Tag from
                            // any earlier voucher on it are overwritten.
                            btnTicket22.Visible = true;
                            btnTicket22.Tag1 = "TurnPage";
                            btnTicket22.MyText = "<        >";
                            btnTicket22.MyForeColor = Color.Black;
                            btnTicket22.MyUpText = "";
                            btnTicket22.BackgroundImage = global::EVMETOR.AutoOrder.Properties.Resources.evmetor_ticket_new4;
                            btnTicket22.Click -= btnDZQ_Click;
                            btnTicket22.Click -= btnCantUseDZQ_Click;
                            btnTicket22.Click += btnDZQ_Click;
                            // The count covers only voucher buttons, not the page-turn button.
                            this._CurPageShowDZQCnt = listPageData.Count;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.AutoOrderLog(string.Format("LoadElecItem异常：{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// 加载优惠券菜品
        /// </summary>
        private void LoadTicketDish()
        {
            try
            {
                // A null list leaves the page count and the panel as they were.
                if (_hasUseTicketDishes != null)
                {
                    // This count uses 22 directly, while LoadTicketDishItem slices pages by
                    // _pageTicketDishSize.
                    if (_hasUseTicketDishes.Count <= 22)
                    {
                        _pageTicketDishCount = 1;
                    }
                    else
                    {
                        // Example: 45 dishes give 45 % 22 = 1, so 45 / 22 + 1 = 3 pages.
                        _pageTicketDishCount = _hasUseTicketDishes.Count % 22 == 0
                            ? _hasUseTicketDishes.Count / 22
                            : (_hasUseTicketDishes.Count / 22) + 1;
                    }
                    // Always starts from the first page.
                    LoadTicketDishItem(1);
                }
            }
            catch (Exception ex)
            {
                // The log entry carries the LoadElecTicket label, so errors from this method
                // appear under that name.
                Logger.AutoOrderLog(string.Format("LoadElecTicket异常：{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// 加载优惠券菜品页
        /// </summary>
        /// <param name="pageTicketDishIndex"></param>
        private void LoadTicketDishItem(int pageTicketDishIndex)
        {
            try
            {
                // A null or empty list leaves the panel unchanged, including the total and
                // split-line visibility.
                if (_hasUseTicketDishes != null && _hasUseTicketDishes.Count > 0)
                {
                    IEnumerable<OrderDishModel> pageData = _hasUseTicketDishes;
                    // Hides every button and panel in the table except pnlDishTicketTitle, so rows
                    // from an earlier, longer page disappear.
                    foreach (Control btn in tlpDishTicketItems.Controls)
                    {
                        if (btn.GetType() == typeof(ButtonForPos) || btn.GetType() == typeof(Panel))
                        {
                            if (!btn.Name.Equals("pnlDishTicketTitle"))
                            {
                                btn.Visible = false;
                            }
                        }
                    }
                    // The totals area is shown whenever there is at least one ticket dish.
                    this.pnlDishTicketYH.Visible = true;           //优惠
                    this.pnlSplitBottom.Visible = true;            //底部分割线
                    lblYHResult.Visible = true;                     //优惠金额显示

                    //加菜品优惠券
                    if (pageData.Count() <= 22)
                    {
                        // For 22 or fewer dishes all of them are shown and the page index is
                        // ignored.
                        for (int i = 0; i < pageData.Count(); i++)
                        {
                            // The sequence is copied into a new list on every pass just to read
                            // item i.
                            OrderDishModel odm = pageData.ToList()[i];
                            //标题
                            ButtonForPos btnTitle = tlpDishTicketItems.Controls[string.Format("btnTicketType{0}", i + 1)] as ButtonForPos;
                            // Only types "0", "1" and "2" set a title; any other value keeps the
                            // text left on that button by an earlier load.
                            if (odm.VipDishTicket.TickeType.Equals("0"))
                            {
                                btnTitle.MyText = "赠送券";
                            }
                            else if (odm.VipDishTicket.TickeType.Equals("1"))
                            {
                                btnTitle.MyText = "升级券";
                            }
                            else if (odm.VipDishTicket.TickeType.Equals("2"))
                            {
                                btnTitle.MyText = "折让券";
                            }

                            //内容
                            ButtonForPos btnDishTicket = tlpDishTicketItems.Controls[string.Format("btnTicketDish{0}", i + 1)] as ButtonForPos;
                            btnDishTicket.MyText = odm.DishNameAndSpec;
                            // The second line shows the saving stored on the dish in
                            // VipDishTicketYHAmount.
                            btnDishTicket.MyUpText = string.Format("优惠{0}元", odm.VipDishTicketYHAmount.ToString(_format.AmountFormat));

                            //底部分割线
                            Panel pnlSplitBottom = tlpDishTicketItems.Controls[string.Format("pnlSplit{0}", i + 1)] as Panel;

                            //显示
                            btnTitle.Visible = true;
                            // Each row needs three controls with the same number: btnTicketType,
                            // btnTicketDish and pnlSplit.
                            btnDishTicket.Visible = true;
                            pnlSplitBottom.Visible = true;
                        }
                        // The count of rows on the current page, which here is every dish.
                        _CurPageShowUseTicketDishCnt = pageData.Count();   //当前页面
                        // Paging is hidden because everything fits on one page.
                        this.btnTicketDishTurnPage.Visible = false;        //分页不显示                                                                          
                    }
                    else
                    {
                        // Example: page 2 skips one _pageTicketDishSize of dishes and takes the
                        // next one.
                        IEnumerable<OrderDishModel> pageDataNew = _hasUseTicketDishes.Skip(_pageTicketDishSize * (pageTicketDishIndex - 1)).Take(_pageTicketDishSize);
                        if (pageDataNew != null && pageDataNew.Count() > 0)
                        {
                            IList<OrderDishModel> listPageData = pageDataNew.ToList();
                            //加菜品优惠券
                            for (int i = 0; i < listPageData.Count; i++)
                            {
                                OrderDishModel odm = listPageData[i];
                                //标题
                                ButtonForPos btnTitle = tlpDishTicketItems.Controls[string.Format("btnTicketType{0}", i + 1)] as ButtonForPos;
                                if (odm.VipDishTicket.TickeType.Equals("0"))
                                {
                                    btnTitle.MyText = "赠送券";
                                }
                                else if (odm.VipDishTicket.TickeType.Equals("1"))
                                {
                                    btnTitle.MyText = "升级券";
                                }
                                else if (odm.VipDishTicket.TickeType.Equals("2"))
                                {
                                    btnTitle.MyText = "折让券";
                                }

                                //内容
                                ButtonForPos btnDishTicket = tlpDishTicketItems.Controls[string.Format("btnTicketDish{0}", i + 1)] as ButtonForPos;
                                btnDishTicket.MyText = odm.DishNameAndSpec;
                                btnDishTicket.MyUpText = string.Format("优惠{0}元", odm.VipDishTicketYHAmount.ToString(_format.AmountFormat));
                                //底部分割线
                                Panel pnlSplitBottom = tlpDishTicketItems.Controls[string.Format("pnlSplit{0}", i + 1)] as Panel;

                                //显示
                                btnTitle.Visible = true;
                                btnDishTicket.Visible = true;
                                pnlSplitBottom.Visible = true;
                            }
                            // The page-turn button is shown and marked with Tag1 "TurnPage".
                            this.btnTicketDishTurnPage.Visible = true;
                            btnTicketDishTurnPage.Tag1 = "TurnPage";
                            btnTicketDishTurnPage.MyText = "<        >";
                            btnTicketDishTurnPage.MyForeColor = Color.Black;
                            btnTicketDishTurnPage.MyUpText = "";
                            // Counts only the dishes shown on this page.
                            _CurPageShowUseTicketDishCnt = listPageData.Count;                 //当前页面优惠券共有菜品    
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The log entry carries the LoadElecItem label, so errors from this method appear
                // under that name.
                Logger.AutoOrderLog(string.Format("LoadElecItem异常：{0}", ex.ToString()));
            }
        }

        #region 窗口事件
        /// <summary>
        /// 优惠券请菜点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTicketDishTurnPage_Click(object sender, EventArgs e)
        {
            // The click position decides the direction: the right half moves forward and the left
            // half moves back; the event args are cast to MouseEventArgs.
            if ((e as MouseEventArgs).Location.X > this.btnTicketDishTurnPage.Width / 2)
            {
                // Forward wraps around. Example: with 3 pages, a right-half click on page 3 goes
                // to page 1.
                if (this._pageTicketDishIndex == _pageTicketDishCount)
                {
                    _pageTicketDishIndex = 1;
                }
                else
                {
                    this._pageTicketDishIndex += 1;
                }
            }
            else
            {
                // Back does not wrap; on page 1 a left-half click does nothing.
                if (this._pageTicketDishIndex > 1)
                {
                    this._pageTicketDishIndex -= 1;
                }
                else
                {
                    // Returns without redrawing, since the page has not changed.
                    return;
                }
            }
            // Redraws only the dish-ticket rows for the new page.
            LoadTicketDishItem(this._pageTicketDishIndex);
        }

        /// <summary>
        /// 代金券选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCantUseDZQ_Click(object sender, EventArgs e)
        {
            try
            {
                // The Tag holds the voucher model that LoadElecItem stored on the button.
                VipMemberTicketModel ticketModel = (sender as ButtonForPos).Tag as VipMemberTicketModel;
                // The message names the voucher amount and the minimum spend that the pre-voucher
                // due did not reach.
                MessageBoxEX.Show(string.Format("[{0}元]券不可使用！\r\n原因：未达到最低消费金额[{1}元]。", ticketModel.TicketAmount, ticketModel.LimitConsumeAmount));
                return;
            }
            catch { }
        }
        #endregion
    }
}
