/*
 * Settles a takeaway order from the micro-restaurant channel at the POS. It first applies any
 * stored dish vouchers for the bill. It then loads the pending temp order, or, on retry, rebuilds
 * it from the server bill, and applies member pricing. From that it builds a new order and fills
 * the caller's checkout with one payment row per tender, renaming T-prefixed bill numbers to B
 * before saving. After SaveOrderAndCheckout succeeds it updates related records and starts kitchen
 * printing on a background task. The failure paths from the pay-mode lookup onward, and the outer
 * catch, roll the used vouchers back.
 */
using AutoMapper;
using Dapper;
using Newtonsoft.Json;
using Npgsql;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Middleware.Services.Vip;
using EVMETOR.PGSQLServer;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.ClientService.Services;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace EVMETOR.WCTServiceExtensions.Service
{
    public partial class WMOrderClientServiceForWCT : BaseService, JalviNo.Dinner.SocketMiddleware.Interface.IWMOrderClientService
    {
        /// <summary>
        /// Settles one order. cost fills the main payment row, while payamount is only passed on to
        /// gift giving. A nonzero MJJE adds a YY row, a nonzero ticketamt adds a WW row, and
        /// intducpoint with intducamt add a points row when both are positive. _checkout is filled
        /// in place, and currentOrder is replaced by a model built from the temp order. isRetry
        /// allows rebuilding the dishes from the server bill when the local temp order has none. On
        /// success Data holds "takeFoodNo|billNo".
        /// </summary>
        private APIResult FinishPay(decimal cost, string paymode, decimal payamount, string out_trade_no, int personnum, decimal MJJE, string ticketno, decimal ticketamt,
               ref CheckoutMasterModel _checkout, ref OrderMasterModel currentOrder,
               string addRessType = "", string wx_sub_openid = "", decimal intducpoint = 0, decimal intducamt = 0, string cancelmemdis = "", bool isRetry = false)
        {
            Logger.WriteWCT3WMLog($"FinishPay #001 开始结账：Billno[{currentOrder.Billno}] Tableno[{_checkout.Tableno}]");

            // Diningtime is captured before currentOrder is replaced, so it can be put back on the
            // new model after a successful save.
            var ordertime = currentOrder.Diningtime;
            var result = new APIResult { State = false };
            string errMsg = string.Empty;

            // 保存当前外卖团购ID，用于后续订单业务处理
            string dishfavid = currentOrder.Billno;

            // 使用菜品券
            var pgClientx = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings);
            // Voucher rows are found by the original bill number kept in dishfavid, because
            // currentOrder.Billno may later change from a T prefix to B. The server bill-number
            // update, the delivery-record update and every rollback also use this original value.
            var dishFavList = pgClientx.ExecuteQueryAsList<OrderDishDishFav>("select * from selrofen_wct_dishfav where billno = @billno",
                System.Data.CommandType.Text, new DbParameter[] { new NpgsqlParameter("billno", dishfavid) });
            if (dishFavList != null && dishFavList.Count > 0)
            {
                Logger.WriteWCT3WMLog($"FinishPay #002 发现存在菜品券：Billno[{currentOrder.Billno}] Tableno[{_checkout.Tableno}]");
                // Vouchers are used before the try block, so a failure here returns UseDishFav's
                // result at once. Later failures pass this same list to RollBackDishFav.
                result = UseDishFav(dishFavList.ToList());
                if (!result.State)
                {
                    Logger.WriteWCT3WMLog($"FinishPay #003 使用菜品券失败：{result.Msg}");
                    return result;
                }
            }

            try
            {
                var serviceDinningTable = ServiceProxy.Create<IDiningTableService>();
                var diningTable = new DiningTableModel { Tableno = _checkout.Tableno, Billno = _checkout.Billno };
                // The pending order is read by the checkout's bill number. It counts as usable
                // only if it has at least one table and those tables hold at least one dish in
                // total.
                var tempOrder = ServiceProxy.Create<IOrderTempService>().GetWCTOrderTempByBillNo(_checkout.Billno);
                bool isDataError = false;
                // 已编辑的订单
                if (tempOrder == null || tempOrder.Tables == null || tempOrder.Tables.Count <= 0)
                {
                    isDataError = true;
                }
                else
                {
                    Logger.WriteWCT3WMLog("FinishPay #003-1 获取到的订单_OrderTempMasterModel信息：" + JsonConvert.SerializeObject(tempOrder));

                    var orderdishes = new List<OrderDishModel>();
                    // Dishes from every table are counted here, while the order built later takes
                    // its dishes from Tables[0] only.
                    tempOrder.Tables.ToList().ForEach(t =>
                    {
                        if (t.OrderDishes != null && t.OrderDishes.Count > 0)
                            orderdishes.AddRange(t.OrderDishes);
                    });
                    if (orderdishes.Count <= 0)
                        isDataError = true;
                }

                // 是否重试
                if (isDataError)
                {
                    // retryComplete becomes true only when the server bill has at least one line
                    // other than MEMPRICE and a replacement temp order is built. Every other path
                    // falls through to the failure return at the end of this block.
                    bool retryComplete = false;
                    if (isRetry)
                    {
                        // The server bill is fetched by Payno, so without one no rebuild is tried.
                        if (string.IsNullOrWhiteSpace(_checkout.Payno))
                        {
                            Logger.WriteWCT3WMLog("微餐厅外卖：FinishPay 当前未获取到【结账单号】，无法从微餐厅服务器上获取订单信息！");
                        }
                        else
                        {
                            Logger.WriteWCT3WMLog("微餐厅外卖：FinishPay 开始从微餐厅服务器上获取订单信息...");
                            var serverBill = GetWct3Bill(_checkout.Payno);
                            if (serverBill == null || serverBill.Dishes == null || serverBill.Dishes.Count <= 0)
                            {
                                Logger.WriteWCT3WMLog("微餐厅外卖：FinishPay 未能从微餐厅服务器上获取订单信息！");
                            }
                            else
                            {
                                Logger.WriteWCT3WMLog("微餐厅外卖：FinishPay 从微餐厅服务器上获取订单信息成功！开始编辑订单信息...");

                                // orderdetailId numbers the rebuilt dishes from 1. The same value
                                // goes into IntId and IntOldid of the dish and into IntId of each
                                // of its option rows, which ties the options to their dish.
                                var orderdetailId = 1;
                                var changetime = DateTime.Now;
                                var memo = serverBill.Memo;
                                var orderdishes = new List<OrderDishModel>();
                                var memberdisPrice = 0m;

                                // 会员价菜品
                                var memberdishbill = serverBill.Dishes.FirstOrDefault(d => d.DishNo == "MEMPRICE");
                                if (memberdishbill != null)
                                    memberdisPrice = memberdishbill.FinallyPrice;
                                var nopincomberdishbills = serverBill.Dishes.Where(d => d.DishNo != "MEMPRICE").ToList();

                                if (nopincomberdishbills != null && nopincomberdishbills.Count > 0)
                                {
                                    // 将会员价菜品金额添加到第一个菜品
                                    nopincomberdishbills[0].FinallyPrice += memberdisPrice;

                                    // 非拼团菜品
                                    foreach (var billdish in nopincomberdishbills)
                                    {
                                        // 菜号 
                                        var dish_no = billdish.DishNo.Trim();
                                        // 菜品数量
                                        var dish_num = billdish.Num;
                                        // A zero quantity is treated as 1, so the per-unit
                                        // division below never divides by zero.
                                        if (dish_num == 0)
                                            dish_num = 1;

                                        // Unit price is the line total divided by quantity. If
                                        // that has more than two decimals it is rounded, and the
                                        // rounding difference is kept in dish_memo_price, later
                                        // stored as ImBalance. Example: total 10 and quantity 3
                                        // give 3.333…, rounded to 3.33, and 3.33 × 3 − 10 = −0.01.
                                        var dish_price = billdish.FinallyPrice / dish_num;
                                        var dish_memo_price = 0m;   // 做法加价汇总
                                        if (dish_price != Math.Round(dish_price, 2))
                                        {
                                            dish_price = Math.Round(dish_price, 2);
                                            dish_memo_price = (dish_price * dish_num) - billdish.FinallyPrice;
                                        }

                                        // 做法解析
                                        var memoList = new List<OrderDishMemoModel>();
                                        if (!string.IsNullOrWhiteSpace(billdish.Behaviors))
                                        {
                                            // Behaviors holds entries separated by '|', each with
                                            // fields separated by '^'. Entries with fewer than six
                                            // fields are skipped, but pmid still advances, so
                                            // IntPmId follows the entry's position in the string.
                                            var memostrArr = billdish.Behaviors.Split('|');
                                            if (memostrArr != null && memostrArr.Length > 0)
                                            {
                                                var pmid = 1;
                                                foreach (var memostr in memostrArr)
                                                {
                                                    /* 做法信息格式 MENU_ID	MENU_NAME	MENU_NUM	PRICE	MENU_UNIT	MENU_IDX
                                                     * 例如：403633^微甜六分糖^1.0000^0.0000^^0|355763^两肉三菜三主三^1.0000^10.0000^^2
                                                     */
                                                    var memoArr = memostr.Split('^');
                                                    if (memoArr != null && memoArr.Length >= 6)
                                                    {
                                                        // Field 0 becomes the option number, field 1 the
                                                        // print text, field 2 both quantity values, and
                                                        // field 4 the quantity flag. Field 5, tested with
                                                        // IsTrue, drives both ChMaterialflag and IsMemo. The
                                                        // price field 3 is not read, and NumPriceAdd is set
                                                        // to 0.
                                                        memoList.Add(new OrderDishMemoModel
                                                        {
                                                            ChBillno = _checkout.Billno,
                                                            ChTableno = _checkout.Tableno,
                                                            IntId = orderdetailId,
                                                            IntPmId = pmid,
                                                            VchPrintMemo = memoArr[1],
                                                            NumPriceAdd = 0,
                                                            NumNum = memoArr[2].TryDec(),
                                                            NumBack = 0,
                                                            ChHand = "N",
                                                            ChQtyflag = memoArr[4],
                                                            ChNo = memoArr[0],
                                                            ChMaterialflag = memoArr[5].IsTrue() ? "Y" : "N",
                                                            IsMemo = memoArr[5].IsTrue(),
                                                            DishMemoCntOriginal = memoArr[2].TryDec()
                                                        });
                                                    }
                                                    pmid++;
                                                }

                                            }
                                        }

                                        // GSysParams.TotalDishes is a shared cache, loaded through
                                        // IDishService when it is null or empty. Once it holds
                                        // dishes, later loop passes and later calls reuse it.
                                        if (GSysParams.TotalDishes == null || GSysParams.TotalDishes.Count <= 0)
                                        {
                                            Logger.WriteWCT3WMLog("FinishPay #006-9-2 从微餐厅服务器上获取订单信息成功！菜品基础资料获取！");
                                            GSysParams.TotalDishes = ServiceProxy.Create<IDishService>().GetAllDishes();
                                        }
                                        // Matches the trimmed base dish number, and the first
                                        // match wins. currentDish is dereferenced for NumMPrice1
                                        // below, so every dish number in the server bill must
                                        // exist in the base data. Otherwise the outer catch ends
                                        // the settlement.
                                        var currentDish = GSysParams.TotalDishes.Where(d => d.ChDishno.Trim().Equals(dish_no)).FirstOrDefault();

                                        // All three price fields start from the computed unit
                                        // price. The member price NumMPrice falls back to that
                                        // unit price when the base data's NumMPrice1 is 0.
                                        var orderdish = new OrderDishModel
                                        {
                                            ChDishno = dish_no,
                                            Dish = currentDish,
                                            ChTableno = _checkout.Tableno,
                                            TableName = _checkout.Tableno,
                                            IntId = orderdetailId,
                                            IntOldid = orderdetailId,
                                            DtOperdate = changetime,
                                            NumNum = dish_num,
                                            NumBack = 0,
                                            ImBalance = dish_memo_price,
                                            VchComputer = "微餐厅3:WCT3WM",
                                            PosNo = ClientConfig.Current.PosNo,
                                            VchOperID = _checkout.OperID,
                                            ChSuitflag = "N",
                                            NumPrice = dish_price,
                                            NumPriceOrg = dish_price,
                                            NumPriceOrg1 = dish_price,
                                            NumMPrice = currentDish.NumMPrice1 == 0 ? dish_price : Convert.ToDecimal(currentDish.NumMPrice1),
                                            vch_impower = "",
                                            Memo = memoList
                                        };
                                        orderdetailId++;
                                        orderdishes.Add(orderdish);
                                    }

                                    // The rebuilt order's business type comes from
                                    // DetermineBusyType called with two nulls.
                                    var servicecharge = new CommonService().DetermineBusyType(null, null);
                                    // The rebuilt temp order has exactly one table holding every
                                    // dish, with Person 1 and the server bill memo. This is the
                                    // shape later code expects when it reads Tables[0].
                                    tempOrder = new OrderTempMasterModel
                                    {
                                        Billno = _checkout.Billno,
                                        State = "1",
                                        Business = "3",
                                        OperID = _checkout.OperID,
                                        Busmode = "1",
                                        Bustype = servicecharge,
                                        OperDate = DateTime.Now,
                                        sx_id = _checkout.SxId,
                                        Tables = new List<OrderTempTableModel>()
                                    };
                                    var ordertable = new OrderTempTableModel
                                    {
                                        Billno = _checkout.Billno,
                                        Person = 1,
                                        TableNo = _checkout.Tableno,
                                        Print = 0,
                                        Cost = 0,
                                        Deposit = 0,
                                        Upflag = "N",
                                        OperID = _checkout.OperID,
                                        DtOperdate = DateTime.Now,
                                        State = "1",
                                        BillnoMemo = "",
                                        Memo = memo,
                                        OrderDishes = orderdishes
                                    };
                                    tempOrder.Tables.Add(ordertable);

                                    retryComplete = true;
                                    Logger.WriteWCT3WMLog("微餐厅外卖：FinishPay 从微餐厅服务器上获取订单信息成功！编辑订单完成：" + JsonConvert.SerializeObject(tempOrder));
                                }
                            }
                        }
                    }
                    // Reached with retryComplete false in four cases: retry was not requested,
                    // Payno is blank, the server bill has no dishes, or it has only the MEMPRICE
                    // line.
                    if (!retryComplete)
                    {
                        errMsg = $"餐桌[{_checkout.Tableno}]获取点菜信息失败，可能已经结账完成，请问询服务员！";
                        Logger.WriteWCT3WMLog($"微餐厅外卖：FinishPay #004 {errMsg}");
                        result.Msg = errMsg;
                        return result;
                    }
                }

                // From here tempOrder is either the stored temp order or the rebuilt one, and it
                // takes the checkout's SxId in both cases.
                tempOrder.sx_id = _checkout.SxId;
                if (_checkout.VipMember != null)
                {
                    var vipDiscountMessage = string.Empty;
                    var memberno = _checkout.VipMember.Memberno;
                    // Within a member checkout, cancelmemdis "1" removes member benefits but still
                    // tags each dish with the member number. Discounts below 100 go back to 100
                    // unless ChConsult is "1". Dishes flagged with the member special price get
                    // NumPriceOrg1 back as current and original price, and both special flags are
                    // cleared. Any other value runs CalcMemberDiscount instead.
                    if (cancelmemdis == "1")    // 无优惠
                    {
                        tempOrder.Tables.ToList().ForEach(t =>
                        {
                            t.OrderDishes.ToList().ForEach(d =>
                            {
                                d.VchMemberno = memberno;
                                if (d.IntDiscount < 100)
                                {
                                    if (string.IsNullOrEmpty(d.ChConsult) || !d.ChConsult.Equals("1"))
                                        d.IntDiscount = 100;
                                }
                                if (d.ChSpecialflagM.IsTrue())
                                {
                                    d.NumPrice = d.NumPriceOrg1.TryDec();
                                    d.NumPriceOrg = d.NumPriceOrg1.TryDec();
                                    d.ChSpecialflagM = "N";
                                    d.ChSpecialflag = "N";
                                }
                            });
                        });
                    }
                    else
                    {
                        CalcMemberDiscount(_checkout.VipMember, tempOrder, ref vipDiscountMessage);
                        tempOrder.Tables.ToList().ForEach(t =>
                        {
                            t.OrderDishes.ToList().ForEach(d =>
                            {
                                d.VchMemberno = memberno;
                            });
                        });
                    }
                    // Only the first table is scanned. When any dish memo contains the
                    // dish-voucher marker, the member's tickets are fetched from the server. Each
                    // dish with a memo then gets the first ticket whose DishfavNo appears in that
                    // memo, or null when none matches.
                    if (tempOrder.Tables[0].OrderDishes.ToList().Exists(x => x.VchMemo != null && x.VchMemo.Contains("菜品券")))
                    {
                        var tickets = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress).GetDishTicketsByMemNoAndBranchNo(ClientConfig.Current.BranchNo, memberno, "2");
                        if (tickets != null && tickets.Count > 0)
                        {
                            foreach (var item in tempOrder.Tables[0].OrderDishes)
                            {
                                if (!string.IsNullOrEmpty(item.VchMemo))
                                {
                                    var ticket = tickets.Find(x => item.VchMemo.Contains(x.DishfavNo));
                                    item.VipDishTicket = ticket;
                                }
                            }
                        }
                    }
                }

                var cashier = CommFunc.GetCashierSetting(ClientConfig.Current.PosNo);
                var op = GetWct3Operator();

                // The caller's currentOrder is replaced here. The OperID taken from the WCT3
                // operator is overwritten by tempOrder.OperID a few lines down, while op.VchOperID
                // is still used for the table and every payment row.
                currentOrder = new OrderMasterModel { OperDate = DateTime.Now, OperID = op.VchOperID };
                currentOrder.Billno = tempOrder.Billno;
                currentOrder.Business = "3";
                currentOrder.Busmode = tempOrder.Busmode;
                currentOrder.Bustype = tempOrder.Bustype;
                currentOrder.MainTableno = tempOrder.MainTableno;
                currentOrder.OperID = tempOrder.OperID;
                currentOrder.OperDate = tempOrder.OperDate;
                currentOrder.State = tempOrder.State;
                currentOrder.Workno = tempOrder.Workno;
                currentOrder.FlowNo = tempOrder.FlowNo;
                currentOrder.sx_id = tempOrder.sx_id;

                var serviceOfPayMode = ServiceProxy.Create<IPayModeService>();
                var service = ServiceProxy.Create<IOrderMasterService>();

                var paymodes = serviceOfPayMode.GetAllPayMode();

                var tabledishes = tempOrder.Tables[0].OrderDishes;
                // Table cost is Σ((NumNum − NumBack) × NumPrice + NumPriceAdd), so NumPriceAdd
                // counts once per dish, not per unit. Example: 2 ordered, 0 returned, price 15 and
                // add-on 3 give 2 × 15 + 3 = 33. Person is raised to at least 1.
                currentOrder.Tables.Add(new OrderTableModel
                {
                    TableNo = _checkout.Tableno,
                    Person = personnum < 1 ? 1 : personnum,
                    OperID = op.VchOperID,
                    DtOperdate = DateTime.Now,
                    Upflag = "N",
                    State = "1",
                    ChOrigin = "WS",
                    OrderDishes = tabledishes,
                    Cost = tabledishes.Sum(o => (o.NumNum - o.NumBack) * o.NumPrice + o.NumPriceAdd),
                    Memo = tempOrder.Tables[0].Memo,
                    BillnoMemo = tempOrder.Tables[0].BillnoMemo
                });
                currentOrder.Tables[0].OrderDishes.ToList().ForEach(x => { x.PosNo = ClientConfig.Current.PosNo; });

                string wirlessNo = "";
                decimal dydishTotal = 0;
                decimal discountAmt = 0;
                foreach (var d in tempOrder.Tables[0].OrderDishes)
                {
                    // One pass over the first table's dishes builds the total discount, adds
                    // member ticket amounts to Present and Allowance, and sums the TikTok
                    // group-buy dishes. For a gift ticket of type "0", Present grows by NumPrice +
                    // NumPriceAdd minus that dish's discount. Present and Allowance are added to,
                    // not reset, so values already on _checkout carry in.
                    discountAmt += d.CalcuateDiscount();

                    #region 会员赠送优惠券金额
                    if (d.VipDishTicket != null)
                    {
                        if (d.VipDishTicket.TickeType == "0") //赠送
                        {
                            _checkout.Present += (d.NumPrice + d.NumPriceAdd - d.CalcuateDiscount());
                        }
                        if (d.NumAllowance != 0)//赠送折扣券金额
                        {
                            _checkout.Allowance += d.NumAllowance;
                        }
                    }
                    #endregion
                    // 统计抖音团购券菜品总金额
                    if (d.IsTikTokDish)
                    {
                        // A TikTok dish outside a set has its price reset to NumPriceOrg before
                        // its cost is summed. wirlessNo keeps only the last TikTok dish's value,
                        // while dydishTotal covers all of them.
                        if (!d.IfSuit)
                            d.NumPrice = d.NumPriceOrg;

                        wirlessNo = d.WirlessNo;
                        dydishTotal += CalcCurDishCostAmt(tabledishes, d);
                    }
                }

                _checkout.Cost = tempOrder.Tables[0].OrderDishes.CalcuateCostAmount();
                _checkout.Discount = discountAmt;
                // Due = Cost − Present − Discount − Wipe − Allowance, and Invoice is set to the
                // same value. Example: cost 100, present 10, discount 5, wipe 0 and allowance 0
                // give Due 85.
                _checkout.Due = _checkout.Cost - _checkout.Present - _checkout.Discount - _checkout.Wipe - _checkout.Allowance;
                _checkout.Invoice = _checkout.Due;
                if (_checkout.Bustype == null)
                {
                    _checkout.Bustype = currentOrder.Bustype;
                }
                currentOrder.IsMultPay = false;

                var iswctb = ClientContext.Current.HelperMode == "3";
                // Channel pay codes map to local pay-mode numbers: WM→02, WP in any case→WP,
                // WX→ZW, ALI→ZA, UNIONPAY→ZN, YY→YY and WW→WW. Anything else keeps the default ZA.
                // paymode must not be null, because ToUpper is called on it whenever it is not WM.
                string modeno = "ZA";
                if (paymode == "WM")
                    modeno = "02";
                else if (paymode.ToUpper() == "WP")
                    modeno = "WP";

                if (paymode == "WX")
                    modeno = "ZW";

                if (paymode == "ALI")
                    modeno = "ZA";

                if (paymode == "UNIONPAY")
                    modeno = "ZN";

                if (paymode == "YY")
                    modeno = "YY";
                if (paymode == "WW")
                    modeno = "WW";

                // For ZW and ZA the memo puts the channel code before the trade number, and other
                // modes keep the bare trade number. Example: paymode WX with trade number 123
                // gives "WX-123". An unknown code XYZ, which falls to ZA, gives "XYZ-123".
                var out_trade_no_memo = out_trade_no;
                if (modeno == "ZW")
                    out_trade_no_memo = paymode + "-" + out_trade_no;
                else if (modeno == "ZA")
                    out_trade_no_memo = paymode + "-" + out_trade_no;
                else if (modeno == "UNIONPAY")
                    out_trade_no_memo = paymode + "-" + out_trade_no;

                // SingleOrDefault expects at most one pay mode per number. When none is found,
                // settlement stops and the vouchers used earlier are rolled back.
                var paymodemodel = paymodes.Where(p => p.Paymodeno.Equals(modeno)).SingleOrDefault();
                if (paymodemodel == null)
                {
                    errMsg = $"餐桌[{_checkout.Tableno}]结账未查询到收银方式[{modeno}]，请问询服务员！";
                    Logger.WriteWCT3WMLog($"FinishPay #005 {errMsg}");
                    if (dishFavList != null && dishFavList.Count > 0)
                        RollBackDishFav(dishFavList.ToList(), currentOrder);
                    result.Msg = errMsg;
                    return result;
                }

                Logger.WriteWCT3WMLog($"FinishPay #006 普通菜品消费金额：{cost}; 抖音团购券菜品对应金额：{dydishTotal}");

                // The main payment row takes cost as face, pay and real amount. Its member number
                // prefers secMemberNo over the member's own number. Cardno and PayRealAmount are
                // filled only for member-card mode 02, and OfflineWxpayflag is "N" only for WP.
                // FlowID is the row count plus one, so rows are numbered in the order they are
                // added.
                CheckoutDetailModel checkoutdetail = new CheckoutDetailModel
                {
                    DtOperdate = DateTime.Now,
                    Face = cost,
                    Payamount = cost,
                    RealAmount = cost,
                    ChangeRmb = 0,
                    Payno = _checkout.Payno,
                    FlowID = _checkout.Details.Count + 1,
                    OperID = op.VchOperID,
                    PayMode = paymodemodel,
                    PayModeNo = paymodemodel.Paymodeno,
                    Rate = paymodemodel.Rate,
                    Upflag = "N",
                    Computer = "微餐厅3:WCT3WM",
                    PosNo = ClientConfig.Current.PosNo,
                    Memo = out_trade_no_memo,
                    VoucherName = "",
                    Kind = "U",
                    MemberNo = _checkout.VipMember == null ? "" : (string.IsNullOrEmpty(_checkout.secMemberNo) ? _checkout.VipMember.Memberno : _checkout.secMemberNo),
                    Cardno = paymodemodel.Paymodeno.Equals("02") ? (_checkout.VipMember == null ? "" : (string.IsNullOrEmpty(_checkout.secMemberNo) ? _checkout.VipMember.Memberno : _checkout.secMemberNo)) : "",
                    PayRealAmount = paymodemodel.Paymodeno.Equals("02") ? cost : 0.00m,
                    OfflineWxpayflag = modeno == "WP" ? "N" : "Y",
                    WX_sub_openid = wx_sub_openid
                };
                _checkout.Details.Add(checkoutdetail);
                /*团购券结账方式为抖音团购券*/
                if (dydishTotal > 0 && !string.IsNullOrWhiteSpace(wirlessNo))  // 存在抖音团购券菜品
                {
                    var dypayModel = paymodes.Where(p => p.Paymodeno.Equals("DY")).FirstOrDefault();
                    if (dypayModel == null)
                    {
                        result.Msg = $"餐桌[{_checkout.Tableno}]结账未查询到收银方式[{"DY"}]，请问询服务员！";
                        result.State = false;
                        Logger.WriteWCT3WMLog($"FinishPay #007 {result.Msg}");
                        if (dishFavList != null && dishFavList.Count > 0)
                            RollBackDishFav(dishFavList.ToList(), currentOrder);
                        return result;
                    }
                    var dydishInfo = wirlessNo.Replace("TikTokInfo:", "").Split('^');
                    if (dydishInfo == null || dydishInfo.Length < 8)
                    {
                        result.State = false;
                        result.Msg = "抖音团购券的核销信息不完整，无法结账！";
                        Logger.WriteWCT3WMLog($"FinishPay #008 {result.Msg}");
                        if (dishFavList != null && dishFavList.Count > 0)
                            RollBackDishFav(dishFavList.ToList(), currentOrder);
                        return result;
                    }
                    var dyTicketNo = dydishInfo[1];
                    var dyMemoNo = dydishInfo[2];
                    var dyBusAmt = dydishInfo[5].TryDec() / 100;
                    CheckoutDetailModel dycheckoutdetail = new CheckoutDetailModel
                    {
                        DtOperdate = DateTime.Now,
                        Face = dydishTotal,
                        Payamount = dydishTotal,
                        RealAmount = dydishTotal,
                        BusAmt = dyBusAmt,
                        ChangeRmb = 0,
                        Payno = _checkout.Payno,
                        FlowID = _checkout.Details.Count + 1,
                        OperID = op.VchOperID,
                        PayMode = dypayModel,
                        PayModeNo = dypayModel.Paymodeno,
                        Rate = dypayModel.Rate,
                        Upflag = "N",
                        Computer = "微餐厅3:WCT3WM",
                        PosNo = ClientConfig.Current.PosNo,
                        Memo = dyMemoNo,
                        TicketNo = dyTicketNo,
                        MemberNo = dyTicketNo,//卡号或券号或团购券号
                        VoucherName = $"抖音团购券:{dyTicketNo}",
                        Kind = "U",
                        Cardno = "",//卡号或券号或团购券号
                    };
                    _checkout.Details.Add(dycheckoutdetail);
                }
                // A nonzero MJJE adds a YY row using its absolute value, so −8 and 8 both record
                // 8. The YY mode is found with SingleOrDefault.
                if (MJJE != 0)
                {
                    var payModel = paymodes.Where(p => p.Paymodeno.Equals("YY")).SingleOrDefault();
                    CheckoutDetailModel checkoutdetail2 = new CheckoutDetailModel
                    {
                        DtOperdate = DateTime.Now,
                        Face = Math.Abs(MJJE),
                        Payno = _checkout.Payno,
                        FlowID = _checkout.Details.Count + 1,
                        OperID = op.VchOperID,
                        PayMode = payModel,
                        Payamount = Math.Abs(MJJE),
                        RealAmount = Math.Abs(MJJE),
                        ChangeRmb = 0,
                        PayModeNo = payModel.Paymodeno,
                        Rate = payModel.Rate,
                        Upflag = "N",
                        Computer = "微餐厅3:WCT3WM",
                        PosNo = ClientConfig.Current.PosNo,
                        Memo = "",
                        VoucherName = "",
                        Kind = "U",
                        MemberNo = _checkout.VipMember == null ? "" : _checkout.VipMember.Memberno,
                        OfflineWxpayflag = modeno == "WP" ? "N" : "Y",
                    };
                    _checkout.Details.Add(checkoutdetail2);
                }
                // A nonzero ticketamt adds a WW row whose real amount is capped at Due, while the
                // pay amount keeps the full ticket value. Example: Due 40 and ticket 50 give
                // Payamount 50 and RealAmount 40. Due here is the value computed above, before
                // Calcuate runs.
                if (ticketamt != 0)
                {
                    var payModel = paymodes.Where(p => p.Paymodeno.Equals("WW")).SingleOrDefault();
                    CheckoutDetailModel checkoutdetail2 = new CheckoutDetailModel
                    {
                        DtOperdate = DateTime.Now,
                        Payno = _checkout.Payno,
                        Face = ticketamt,
                        FlowID = _checkout.Details.Count + 1,
                        OperID = op.VchOperID,
                        PayMode = payModel,
                        Payamount = ticketamt,
                        RealAmount = (_checkout.Due < ticketamt) ? _checkout.Due : ticketamt,
                        ChangeRmb = 0,
                        PayModeNo = payModel.Paymodeno,
                        Rate = payModel.Rate,
                        Upflag = "N",
                        Computer = "微餐厅3:WCT3WM",
                        PosNo = ClientConfig.Current.PosNo,
                        Memo = "",
                        TicketNo = ticketno,
                        VoucherName = ticketno,
                        Kind = "U",
                        MemberNo = _checkout.VipMember == null ? "" : _checkout.VipMember.Memberno,
                        OfflineWxpayflag = modeno == "WP" ? "N" : "Y",
                    };
                    _checkout.Details.Add(checkoutdetail2);
                }
                // A points row is added only when both points and amount are positive and pay mode
                // 02 exists; otherwise it is skipped without error. The row's own pay mode is 02.
                // Its attached status model names Z3, found ignoring case, and carries the points
                // used and the amount.
                if (intducpoint > 0 && intducamt > 0)
                {
                    var memModel = paymodes.Where(p => p.Paymodeno.Equals("02")).FirstOrDefault();
                    if (memModel != null)
                    {
                        var memPayModel = paymodes.Where(p => p.Paymodeno.Equals("Z3", StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                        MemberStatusChangedModel statusModel = new MemberStatusChangedModel()
                        {
                            OperID = op.VchOperID,
                            Branchno = ClientConfig.Current.BranchNo,
                            Memo = "积分付款",
                            Num_Amount = intducamt,
                            Point = intducpoint,
                            PayModel = memPayModel,
                            PayModelNo = "Z3"
                        };
                        var pointcheckoutdetail = new CheckoutDetailModel
                        {
                            DtOperdate = DateTime.Now,
                            Face = statusModel.Num_Amount,
                            Payno = _checkout.Payno,
                            FlowID = _checkout.Details.Count + 1,
                            OperID = op.VchOperID,
                            PayMode = memModel,
                            PayModeNo = memModel.Paymodeno,
                            Rate = memModel.Rate,
                            Payamount = statusModel.Num_Amount,
                            RealAmount = statusModel.Num_Amount,
                            PayRealAmount = statusModel.Num_Amount,
                            ChangeRmb = 0,
                            Kind = "U",
                            Upflag = "N",
                            Computer = "微餐厅3:WCT",
                            PosNo = ClientConfig.Current.PosNo,
                            MemberNo = _checkout.VipMember == null ? "" : _checkout.VipMember.Memberno,
                            Memo = "积分付款:" + statusModel.Point,
                            Cardno = _checkout.VipMember == null ? "" : _checkout.VipMember.Cardno,
                            VoucherName = "",
                            OfflineWxpayflag = modeno == "WP" ? "N" : "Y",
                            StatusModel = statusModel,
                            usePoint = statusModel.Point
                        };
                        _checkout.Details.Add(pointcheckoutdetail);
                    }
                }

                var postErrMsg = string.Empty;

                #region 转换内用外的账单编码
                // A bill number beginning with T has its first letter replaced by B on the order,
                // the checkout, the first table, each dish and each option row. For example,
                // T0012345 becomes B0012345. UpdateOrderdishNo then gets the original and new
                // numbers, and a failed save later calls RollBackDishNo with the same pair.
                if (currentOrder.Billno.StartsWith("T"))
                {
                    var newbillno = currentOrder.Billno;
                    newbillno = "B" + newbillno.Substring(1);
                    currentOrder.Billno = newbillno;
                    _checkout.Billno = newbillno;
                    currentOrder.Tables[0].Billno = newbillno;
                    currentOrder.Tables[0].OrderDishes.ToList().ForEach(x =>
                    {
                        x.ChBillno = newbillno;
                        if (x.Memo != null)
                        {
                            x.Memo.ToList().ForEach(t =>
                            {
                                t.ChBillno = newbillno;
                            });
                        }
                    });
                    // 调整主表服务器账单编号
                    UpdateOrderdishNo(dishfavid, newbillno, currentOrder.Tables[0].TableNo);
                }
                #endregion 
                UTogoModel togoinfo = null;
                string getFoodNo = "";
                // 获取外卖单信息
                try
                {
                    // Takeaway details are read by the checkout's bill number, which is the B form
                    // after a rename. Any error here is logged and only clears the take-food
                    // number, so settlement goes on without takeaway details. The price of a
                    // DIS0000 dish, when present, replaces the delivery fee.
                    var sql = " select * from selrofen_u_togo where ch_billno = @billno ";
                    Logger.WriteWCT3WMLog("FinishPay #009 " + sql);

                    var utogos = pgClientx.ExecuteQueryAsList<UTogo>(sql, System.Data.CommandType.Text,
                        new DbParameter[] { new NpgsqlParameter("billno", _checkout.Billno) });
                    if (utogos != null && utogos.Count > 0)
                    {
                        var otgos = Mapper.Map<IList<EVMETOR.Middleware.Entities.Pos.UTogo>, IList<EVMETOR.Middleware.Models.Pos.UTogoModel>>((IList<EVMETOR.Middleware.Entities.Pos.UTogo>)utogos);
                        if (otgos != null && otgos.Count > 0)
                        {
                            togoinfo = otgos[0];
                            var ordertogoInfo = tabledishes.Where(a => a.ChDishno == "DIS0000").FirstOrDefault();
                            if (ordertogoInfo != null)
                                togoinfo.Fee = ordertogoInfo.NumPrice;
                            getFoodNo = togoinfo.Getfoodno;// 取餐号	vch_getfoodno
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.WriteWCT3WMLog("FinishPay #010 " + ex.Message);
                    Logger.ErrorLog("WCT3WM FinishPay #010 ", ex);
                    getFoodNo = "";
                }

                // Without a stored take-food number, one is made. The numbering service makes it
                // when the cashier setting enables this; otherwise it is the last four bill
                // characters, prefixed B for address type "3" and A for anything else. Example:
                // bill B0012345 gives A2345. The bill number must have at least four characters.
                if (string.IsNullOrWhiteSpace(getFoodNo))
                {
                    if (cashier.OpenGetFoodNoAutoSetting)
                    {
                        getFoodNo = new CommonService().GenerateNumForGetFoodNo(SheetTypeData.OnFoodNo, _checkout.Billno, "9");
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(addRessType) && addRessType.Equals("3"))
                            getFoodNo = $"B{_checkout.Billno.Substring(_checkout.Billno.Length - 4, 4)}";
                        else
                            getFoodNo = $"A{_checkout.Billno.Substring(_checkout.Billno.Length - 4, 4)}";
                    }
                }

                _checkout.GetFoodNo = getFoodNo;
                currentOrder.GetFoodNo = getFoodNo;


                // Data joins the take-food number and the final bill number with '|', for example
                // "A2345|B0012345".
                result.Data = $"{getFoodNo}|{currentOrder.Billno}";

                // Calcuate runs only after every payment row is in place. Afterwards every row and
                // dish is relabeled with one computer name, including the points row that was
                // created with a shorter label.
                _checkout.Calcuate(currentOrder, null, "ZU");

                foreach (var t in _checkout.Details)
                {
                    t.Computer = "微餐厅3:WCT3WM";
                }
                foreach (var t in currentOrder.Tables)
                {
                    foreach (var d in t.OrderDishes)
                    {
                        d.VchComputer = "微餐厅3:WCT3WM";
                    }
                }


                // Saves order and checkout in one call. postErrMsg is passed by ref and becomes
                // the failure text below. On success, after UpdateTogoInfo and PrepareTempOrder,
                // the order is marked as takeaway and the Diningtime captured at the start is
                // restored.
                var b = service.SaveOrderAndCheckout("0", ref currentOrder, ref _checkout, ref postErrMsg);
                if (b)
                {
                    Wct3BusinessService.UpdateTogoInfo(_checkout);
                    Wct3BusinessService.PrepareTempOrder(currentOrder);
                    currentOrder.IsWMOrder = true;
                    currentOrder.Diningtime = ordertime;
                    currentOrder.Business = "3";    //继续传外卖客户端标识，否则厨打单业务不显示
                }

                if (b)
                {
                    Logger.WriteWCT3Log("消费送礼：" + Newtonsoft.Json.JsonConvert.SerializeObject(_checkout));
                    // Gift giving is driven by payamount, not by cost.
                    CommonService.CostSendGiftGiving($"{payamount.ToString()}", "1", "2", currentOrder, _checkout);

                    // 处理本地订单 
                    try
                    {
                        // The delivery record still carries the original bill number and is moved
                        // to the final one. An exception here is swallowed, and the result still
                        // reports success.
                        var updateDishFavwct3Sql = "update selrofen_bt_wct3_deliver_other set ch_billno=@newbillno where ch_billno=@oldbillno";
                        pgClientx.ExecuteNonQuery(updateDishFavwct3Sql, System.Data.CommandType.Text, new DbParameter[]
                        {
                            new NpgsqlParameter("newbillno", _checkout.Billno),
                            new NpgsqlParameter("oldbillno", dishfavid)
                        });
                    }
                    catch
                    {

                    }

                    result.State = true;
                    result.Msg = "成功";

                    var m = $"微餐厅3埋单金额：{_checkout.Due},结算单号：{_checkout.Payno}";
                    foreach (var handle in _checkout.Details)
                    {
                        m = $"使用收银方式{handle.PayMode.Paymode}付款：{handle.RealAmount}";
                    }
                    Logger.WriteWCT3WMLog($"FinishPay #011 {m}");


                    // Printing uses an order rebuilt from a serialized byte form of the saved
                    // order, so the takeaway contact fields, the type WCT and the return flag are
                    // set on that copy only. The four print calls run in order on a background
                    // task, and FinishPay returns without waiting for them.
                    var objBytes = EVMETOR.Core.Utils.SerializationHelper.SerializeObjectToBytes(currentOrder);
                    var printOrder = EVMETOR.Core.Utils.SerializationHelper.DeserializeObjectFromBytes<EVMETOR.Middleware.Models.Pos.OrderMasterModel>(objBytes);
                    if (togoinfo != null)
                    {
                        Logger.WriteWCT3WMLog($"FinishPay #012 [#1]:{togoinfo.VchPerson}/{togoinfo.VchTel}/{togoinfo.VchAddress}/{togoinfo.VchMemo}/{togoinfo.Fee}");

                        printOrder.WmOrderPerson = togoinfo.VchPerson;
                        printOrder.GuestTel = togoinfo.VchTel;
                        printOrder.GuestAddress = togoinfo.VchAddress;
                        printOrder.WmMemo = togoinfo.VchMemo;
                        printOrder.DeliveryAmt = togoinfo.Fee;
                    }
                    else
                    {
                        Logger.WriteWCT3WMLog("FinishPay #013 [#2]");
                    }
                    printOrder.WmType = "WCT";
                    printOrder.IsWmReturn = false;
                    Task.Factory.StartNew(() =>
                    {
                        GKitchenLabelPrinter.KitchenPrint(printOrder, "厨打单", null);
                        GKitchenLabelPrinter.DishOutPrint(printOrder, "出品单");
                        GKitchenLabelPrinter.LabelPrint(printOrder, "1", null);
                        GKitchenLabelPrinter.DishOutCommand(printOrder);
                    });

                }
                else
                {
                    // On a failed save, the bill-number change is rolled back using the original
                    // number and the first table's current number, and the used vouchers are
                    // rolled back too. The failure is written to the system log under the
                    // checkout's bill number.
                    RollBackDishNo(dishfavid, currentOrder.Tables[0].Billno, currentOrder.Tables[0].TableNo);
                    if (dishFavList != null && dishFavList.Count > 0)
                        RollBackDishFav(dishFavList.ToList(), currentOrder);
                    Logger.WriteWCT3WMLog($"FinishPay #014 微餐厅3埋单异常：{postErrMsg}");
                    string remarks = $"微餐厅3埋单异常：{postErrMsg}";
                    CommonService.SaveSystemLog("前台营业日志", "埋单", remarks, "消费单", _checkout.Billno, op.VchOperID, op.VchOperID);

                    result.State = false;
                    result.Msg = remarks;
                }
            }
            catch (System.Exception ex)
            {
                // Any exception in the try block rolls back the vouchers, and its message becomes
                // Msg. currentOrder is then the caller's order or the rebuilt one, depending on
                // where the exception was thrown.
                if (dishFavList != null && dishFavList.Count > 0)
                    RollBackDishFav(dishFavList.ToList(), currentOrder);
                Logger.WriteWCT3WMLog($"FinishPay #015 结账异常:{ex.Message}");
                Logger.ErrorLog("WCT3WM FinishPay #015", ex);
                result.State = false;
                result.Msg = ex.Message;
            }
            // Paths that return earlier skip this final result log.
            Logger.WriteWCT3WMLog("FinishPay #019 Result: " + Newtonsoft.Json.JsonConvert.SerializeObject(result));
            return result;
        }
    }
}
