/*
 * Settles one table's bill for the WCT3 flow in a single pass. It resolves the table and its open
 * bill, then gets the order from a cached task file, from the temp-order tables, or (on retry)
 * from GetWct3Bill. It applies dish coupons and member or marketing discounts, then builds a new
 * OrderMasterModel and appends CheckoutDetailModel payment lines to the checkout before saving
 * both. The two ref arguments are replaced or changed in place, so the caller sees the saved order
 * and checkout. The shop mode and pay mode values read from selrofen_sys_parameter steer most
 * branches, and a failed save or an exception rolls back dish coupons.
 */
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business;
using EVMETOR.Client.Common.KitchenPrintClass;
using EVMETOR.Core;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.PGSQLServer;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.WCT3.KZClientService.Common;
using JalviNo.Dinner.WCT3.ClientService.Services;
using JALVINO.BCP;
using Newtonsoft.Json;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;

namespace EVMETOR.WCTServiceExtensions.Service
{
    public partial class OrderClientServiceForWCT : BaseService, IOrderClientService, ISocketServiceBase
    {
        /// <summary>
        /// FinishPay
        /// </summary>
        /// <param name="cost">应收（应交）的金额</param>
        /// <param name="paymode">付款类型 现金 微信支付 微信Native</param>
        /// <param name="payamount">实收（实交）的金额</param>
        /// <param name="out_trade_no">外部订单 微信 订单号</param>
        /// <param name="personnum">用餐人数</param>
        /// <param name="MJJE">MJJE 面交金额</param>
        /// <param name="ticketno">券码</param>
        /// <param name="ticketamt">券金额</param>
        /// <param name="cancelmemdis">是否取消折扣 9.30 0不取消 1取消 </param>
        /// <param name="num_buyprice">代金券的购买金额</param>
        /// <param name="memamt">会员卡付款2</param>
        APIResult FinishPay(decimal cost, string paymode, decimal payamount, string out_trade_no, int personnum, decimal MJJE, string ticketno, decimal ticketamt, ref CheckoutMasterModel _checkout, ref OrderMasterModel currentOrder, bool isRetry = false, string cancelmemdis = "", decimal num_buyprice = 0, string wx_sub_openid = "", decimal intducpoint = 0, decimal intducamt = 0, decimal memamt = 0, decimal dishticketamt = 0, ThirdPlatformCoupons thirdplatformcoupons = null, decimal czmdamt = 0)
        {
            // currentOrder and _checkout must be non-null. Both are dereferenced here, outside the
            // try block, so a null throws to the caller instead of coming back as a failed
            // APIResult.
            Logger.WriteWCT3Log($"FinishPay #001 开始结账：Billno[{currentOrder.Billno}] Tableno[{_checkout.Tableno}]");

            //微餐厅3结账
            APIResult res = new APIResult() { State = false };
            // Every early return below reuses this result with State false and a message, so the
            // caller only has to inspect State and Msg.
            string log_info = string.Empty;    //日志信息
            // Keeps the bill number as it was on entry. currentOrder is replaced further down and
            // the bill may be renamed from a T to a B prefix, so this copy is the old number later
            // passed to UpdateOrderdishNo and RollBackDishNo.
            string Billno = currentOrder.Billno;//单号
            // A fixed waiter number of "0" is what CheckTableState and GetOrderCostAmt receive in
            // this flow.
            string waiterno = "0";
            // The parameter and dish-coupon queries use the PgConfig connection string. The
            // multi-payment count further down builds its own helper on the GlobalConfig
            // connection string instead.
            var pgHelper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings);
            // The VchOperID of this operator is stamped on the rebuilt order, every table and dish
            // built here, and every payment line.
            OperatorModel onlyOper = GetWct3Operator();
            // Declared outside the try block so that the catch block can still hand the coupons
            // that were already applied to RollBackDishFav.
            IList<OrderDishDishFav> dish_fav_list = null;

            try
            {
                #region 测试环境模拟第三方代金券
                // Runs only in test configuration and only when the caller passed no MeiTuanCoupon
                // entries. It fabricates as many coupons as the hidden parameter hid_wct3_djqcnt
                // says. Each coupon has a realamount of 10 and lowers cost by 10 only while cost
                // is above 10. Example: cost 25 with a count of 3 gives 15, then 5, then stays 5,
                // while thirdticketAmt later grows by 30.
                if (ClientConfig.Current.IsTest)
                {
                    if (thirdplatformcoupons == null || thirdplatformcoupons.MeiTuanCoupon == null || thirdplatformcoupons.MeiTuanCoupon.Count == 0)
                    {
                        var testCouponCount = EVMETOR.Hardware.Config.GetHideParaValue("hid_wct3_djqcnt", "", "para").TryInt();
                        if (testCouponCount > 0)
                        {
                            // A fixed openid is supplied when none was passed, so the detail rows
                            // built from these coupons carry a non-empty WX_sub_openid.
                            if (string.IsNullOrEmpty(wx_sub_openid))
                                wx_sub_openid = "aabbccdd123456789";
                            var random = new Random();
                            thirdplatformcoupons = new ThirdPlatformCoupons();
                            thirdplatformcoupons.MeiTuanCoupon = new List<MeiTuanCoupon>();
                            for (int n = 0; n < testCouponCount; n++)
                            {
                                // The code is the one-based index followed by a five-digit random
                                // number, so the first coupon with a random value of 12345 gets
                                // "112345".
                                thirdplatformcoupons.MeiTuanCoupon.Add(new MeiTuanCoupon { code = $"{n + 1}{random.Next(10000, 99999)}", buyPrice = "10", settlePrice = "5.9", realamount = "10" });
                                if (cost > 10m)
                                    cost -= 10m;
                            }
                        }
                    }
                }
                #endregion

                //第三方代金券金额
                decimal thirdticketAmt = 0m;
                // Totals the third-party coupons from both lists, each value parsed with TryDec.
                // Only the MeiTuanCoupon entries later become detail rows; the tiktoktickets
                // amounts enter just this total, which feeds the retry difference and the final
                // scan-pay check.
                if (thirdplatformcoupons != null)
                {
                    if (thirdplatformcoupons.MeiTuanCoupon != null && thirdplatformcoupons.MeiTuanCoupon.Count > 0)
                        thirdplatformcoupons.MeiTuanCoupon.ForEach(x => thirdticketAmt += x.realamount.TryDec());
                    if (thirdplatformcoupons.tiktoktickets != null && thirdplatformcoupons.tiktoktickets.Count > 0)
                        thirdplatformcoupons.tiktoktickets.ForEach(x => thirdticketAmt += x.Amount.TryDec());
                }

                //营业模式 0微门售货 1扫码点餐
                var shopMode = ObjectExtension.ToStr(pgHelper.ExecuteQueryAsSingle("Select COALESCE(vch_value,'0') from selrofen_sys_parameter where vch_parameter = 'wct_shopmode'", CommandType.Text), "0");
                // A NULL value yields "1", while a missing row falls back to "0". Neither default
                // matches the "2" that the stricter table, bill and amount checks below require.
                var wctPaymode = ObjectExtension.ToStr(pgHelper.ExecuteQueryAsSingle("Select COALESCE(vch_value,'1') from selrofen_sys_parameter where vch_parameter = 'wct_paymode'\t", CommandType.Text), "0");

                #region 获取菜品券信息 二开
                // Dish coupons are filtered by the member number when the checkout carries a
                // member, and by bill number alone otherwise. A null bill number is sent as an
                // empty string.
                string memberno = "";
                if (_checkout != null && _checkout.VipMember != null)
                {
                    memberno = _checkout.VipMember.Memberno;
                }
                if (!string.IsNullOrEmpty(memberno))
                {
                    dish_fav_list = pgHelper.ExecuteQueryAsList<OrderDishDishFav>("select * from selrofen_wct_dishfav where billno = @billno and memberno = @memberno", CommandType.Text,
                        new DbParameter[] { new NpgsqlParameter("@billno", Billno ?? ""), new NpgsqlParameter("@memberno", memberno) });
                }
                else
                {
                    dish_fav_list = pgHelper.ExecuteQueryAsList<OrderDishDishFav>("select * from selrofen_wct_dishfav where billno = @billno", CommandType.Text,
                        new DbParameter[] { new NpgsqlParameter("@billno", Billno ?? "") });
                }
                #endregion

                #region 验证桌台状态和单号
                // In shop mode "0" with table number Q000 (compared case-insensitively), the table
                // model is built from the checkout's own table and bill numbers without a lookup.
                // A null Tableno throws at ToUpper and ends in the catch block.
                var tableService = ServiceProxy.Create<IDiningTableService>();
                DiningTableModel diningTable = null;
                if (shopMode == "0" && _checkout.Tableno.ToUpper().Equals("Q000"))
                {
                    diningTable = new DiningTableModel { Tableno = _checkout.Tableno, Billno = _checkout.Billno };
                }
                else
                {
                    diningTable = tableService.GetTableByNo(_checkout.Tableno, "");
                }
                Logger.WriteWCT3Log($"FinishPay #002 model:{JsonConvert.SerializeObject(diningTable)}");

                // An unknown table number ends the checkout with a failure.
                if (diningTable == null)
                {
                    log_info = $"餐桌号[{_checkout.Tableno}]不存在！";
                    Logger.WriteWCT3Log($"FinishPay #002 {log_info}");
                    res.State = false;
                    res.Msg = log_info;
                    return res;
                }

                //判断桌台是否已开台
                if (string.IsNullOrEmpty(diningTable.Billno))
                {
                    log_info = $"该餐桌[{_checkout.Tableno}]未开台！";
                    Logger.WriteWCT3Log($"FinishPay #003 {log_info}");
                    if (wctPaymode == "2" && shopMode == "1")
                    {
                        res.State = false;
                        res.Msg = log_info;
                        return res;
                    }
                    diningTable.Billno = _checkout.Billno;
                }

                // The result of CheckTableState replaces res, so a refusal goes back to the caller
                // with whatever message that check set.
                if (wctPaymode == "2" && shopMode == "1")
                {
                    res = CheckTableState(diningTable.Tableno, waiterno, "checkout");
                    if (!res.State)
                    {
                        res.State = false;
                        return res;
                    }
                }

                // Bill numbers are compared without their first character, so B0012 and T0012
                // count as the same bill. An empty bill number would throw at Substring(1) and end
                // in the catch block.
                var realBillno = diningTable.Billno;
                //判断桌台单号是否匹配
                if (shopMode == "1" && realBillno.Substring(1) != _checkout.Billno.Substring(1) && wctPaymode == "2")
                {
                    log_info = $"餐桌[{_checkout.Tableno}]当前单号[{realBillno}]与扫码结账单号[{_checkout.Billno}]不匹配，请问询服务员！";
                    Logger.WriteWCT3Log($"FinishPay #004 {log_info}");
                    res.Msg = log_info;
                    res.State = false;
                    return res;
                }
                #endregion

                #region 获取订单
                // The cache file name is the table's bill number and table number, for example
                // "B0012_A01". In shop mode "1" with pay mode "1" the checkout's Payno takes the
                // place of the bill number.
                var apodService = ServiceProxy.Create<IOrderTempService>();
                OrderTempMasterModel orderTempMasterModel = null;
                var isfindCacheFile = false;
                var FileNameForGetCache = $"{realBillno}_{diningTable.Tableno}";
                if (shopMode == "1" && wctPaymode == "1")
                {
                    FileNameForGetCache = $"{_checkout.Payno}_{diningTable.Tableno}";
                }
                Logger.WriteWCT3Log($"FinishPay #005-0: 尝试从缓存文件中获取订单数据 filename:{FileNameForGetCache}");
                var wct3task = (WCT3OrderTaskModel)EvmetorFileAccess.GetWCT3OrderTask(FileNameForGetCache);
                //尝试使用结账桌台号的BT去寻找缓存
                if (wct3task == null && shopMode == "1"
                    && realBillno.Substring(1) != Billno.Substring(1))
                {
                    Logger.WriteWCT3Log($"FinishPay #005-1: 尝试从缓存文件中获取订单数据");
                    // This initial value covers prefixes other than B and T; the two branches
                    // below handle those two letters explicitly.
                    string sign = "T" + realBillno.Substring(1);
                    if (realBillno.StartsWith("B"))
                    {
                        sign = "T" + realBillno.Substring(1);
                    }
                    else if (realBillno.StartsWith("T"))
                    {
                        sign = "B" + realBillno.Substring(1);
                    }

                    FileNameForGetCache = $"{sign}_{diningTable.Tableno}";
                    if (shopMode == "1" && wctPaymode == "1")
                    {
                        FileNameForGetCache = $"{_checkout.Payno}_{diningTable.Tableno}";
                    }
                    wct3task = (WCT3OrderTaskModel)EvmetorFileAccess.GetWCT3OrderTask(FileNameForGetCache);
                }
                // A cached task is used only if its bill number matches the table's bill apart
                // from the prefix. Otherwise the order is read from the database in the else
                // branch.
                if (wct3task != null && wct3task.OrderTempMaster != null
                    && wct3task.OrderTempMaster.Billno.Substring(1) == realBillno.Substring(1))
                {
                    Logger.WriteWCT3Log($"FinishPay #005-2: 从缓存文件中获取订单数据");
                    isfindCacheFile = true;
                    orderTempMasterModel = wct3task.OrderTempMaster;
                    // Sets a field on the service instance, which is copied onto currentOrder when
                    // it is built. When the cache is not used, this method does not reset the
                    // field, so it keeps its previous value.
                    _CurUseVipDishTicketModel = wct3task.DishTicketModel;

                    #region 菜品检查 防止缓存太久丢失菜品客端不知道 导致保存时店收少了钱
                    // Each cached dish needs an exact match in the database list on bill, table,
                    // IntId, DishNoAndSpec and Qty. Any cached dish without one is reported and
                    // the checkout refused. Only the cached-to-database direction and only
                    // Tables[0] are checked, so extra database dishes are not detected.
                    if (!isRetry)// 重试不做菜品检查
                    {
                        OrderTempMasterModel orderTempMasterModel_db;
                        if (shopMode == "1" && wctPaymode == "1")
                            orderTempMasterModel_db = apodService.GetWCTOrderTempByBillNo(_checkout.Billno);
                        else
                            orderTempMasterModel_db = apodService.GetWCTOrderTempByBillNo(_checkout.Billno);
                        Logger.WriteWCT3Log($"FinishPay #005-3: orderTempMasterModel_db :{JsonConvert.SerializeObject(orderTempMasterModel_db)}");

                        // No temp order in the database while a cache file exists is treated as a
                        // bill that was probably already settled, and the checkout is refused.
                        if (orderTempMasterModel_db == null || orderTempMasterModel_db.Tables == null || orderTempMasterModel_db.Tables.Count <= 0)
                        {
                            log_info = $"#005-4 餐桌[{_checkout.Tableno}]获取单据信息失败，可能已经结账完成，请问询服务员！";
                            Logger.WriteWCT3Log($"FinishPay {log_info}");
                            res.Msg = log_info;
                            res.State = false;
                            return res;
                        }
                        var db_dish_list = orderTempMasterModel_db.Tables[0].OrderDishes;
                        if (db_dish_list == null || db_dish_list.Count <= 0)
                        {
                            log_info = $"#005-5 餐桌[{_checkout.Tableno}]获取点菜信息失败，可能已经结账完成，请问询服务员！";
                            Logger.WriteWCT3Log($"FinishPay {log_info}");
                            res.Msg = log_info;
                            res.State = false;
                            return res;
                        }

                        string check_dish_info = "";
                        // Tables[0] of the cached order is indexed directly, so a cached order
                        // with no tables would throw here and end in the catch block.
                        var cache_dish_list = orderTempMasterModel.Tables[0].OrderDishes;
                        if (cache_dish_list != null && cache_dish_list.Count > 0)
                        {
                            cache_dish_list.ToList().ForEach(ca =>
                            {
                                // DIS0009, the same dish number loaded below as ServiceDishModel,
                                // is skipped in the comparison.
                                if (ca.ChDishno.ToUpper() == "DIS0009") return;
                                if (db_dish_list.ToList().Where<OrderDishModel>(d => d.ChBillno == ca.ChBillno &&
                                    d.ChTableno == ca.ChTableno && d.IntId == ca.IntId &&
                                    d.DishNoAndSpec == ca.DishNoAndSpec && d.Qty == ca.Qty).FirstOrDefault() == null)
                                {
                                    check_dish_info += ca.DishNameAndSpec + ";";
                                }
                            });
                        }
                        // The names of the mismatched dishes are joined with ";", for example
                        // "Noodles;Tea;", so the customer can see which dishes changed.
                        if (!string.IsNullOrWhiteSpace(check_dish_info))
                        {
                            log_info = $"#005-6 餐桌[{_checkout.Tableno}]菜品信息[{check_dish_info}]有变化，请退出后尝试重新结账！";
                            Logger.WriteWCT3Log($"FinishPay {log_info}");
                            res.Msg = log_info;
                            res.State = false;
                            return res;
                        }
                    }
                    #endregion
                }
                else
                {
                    Logger.WriteWCT3Log($"FinishPay #006: 从数据库中实时获取订单数据");
                    //尝试从数据库中读取
                    //根据参数判断是否查询PAYNO
                    if (shopMode == "1" && wctPaymode == "1")
                    {
                        Logger.WriteWCT3Log($"FinishPay #006-1");
                        orderTempMasterModel = apodService.GetWCTOrderTempByBillNo(_checkout.Billno);
                    }
                    else
                    {
                        Logger.WriteWCT3Log($"FinishPay #006-2");
                        orderTempMasterModel = apodService.GetWCTOrderTempByBillNo(_checkout.Billno);
                    }

                    // The database order is treated as unusable when it has no tables, or when its
                    // tables together hold no dishes. Dishes from all tables are pooled for this
                    // count.
                    bool read_memory = false;
                    if (orderTempMasterModel == null || orderTempMasterModel.Tables == null || orderTempMasterModel.Tables.Count <= 0)
                    {
                        read_memory = true;
                    }
                    else
                    {
                        //微餐厅线上支付step3 step4 内存表中没有菜品的情况 20230828
                        Logger.WriteWCT3Log($"FinishPay #006-3 获取到的订单_OrderTempMasterModel信息：{JsonConvert.SerializeObject(orderTempMasterModel)}");
                        var orderdishes = new List<OrderDishModel>();
                        orderTempMasterModel.Tables.ToList().ForEach((t) =>
                        {
                            if (t.OrderDishes != null && t.OrderDishes.Count > 0)
                            {
                                orderdishes.AddRange(t.OrderDishes);
                            }
                        });

                        if (orderdishes.Count <= 0)
                        {
                            read_memory = true;
                        }
                    }

                    // Rebuilding is attempted only on a retry with a non-empty Payno and a bill
                    // from GetWct3Bill that has dishes. Every other case leaves orderIsEdit false,
                    // which ends in the failure further down.
                    if (read_memory)
                    {
                        var orderIsEdit = false;
                        Logger.WriteWCT3Log($"FinishPay #006-4 ");
                        //重试调用从缓存或者内存表都没找到数据 应该是step3 step4支付不成功退回的情况 从微餐厅服务器上获取订单重新构造

                        if (isRetry)
                        {
                            Logger.WriteWCT3Log($"FinishPay #006-5 ");
                            if (string.IsNullOrWhiteSpace(_checkout.Payno))
                            {
                                Logger.WriteWCT3Log($"FinishPay #006-6 当前未获取到【结账单号】，无法从微餐厅服务器上获取订单信息！");
                            }
                            else
                            {
                                Logger.WriteWCT3Log($"FinishPay #006-7 开始从微餐厅服务器上获取订单信息...");
                                var bill = GetWct3Bill(_checkout.Payno);
                                if (bill == null || bill.Dishes == null || bill.Dishes.Count <= 0)
                                {
                                    Logger.WriteWCT3Log($"FinishPay #006-8 未能从微餐厅服务器上获取订单信息！");
                                }
                                else
                                {
                                    Logger.WriteWCT3Log($"FinishPay #006-9 从微餐厅服务器上获取订单信息成功！开始编辑订单信息...");
                                    //构造订单信息
                                    int _seqId = 1;
                                    DateTime _now = DateTime.Now;
                                    var memo = bill.Memo;
                                    var order_dish_list = new List<OrderDishModel>();
                                    decimal mem_dish_price = 0;
                                    // The MEMPRICE pseudo-dish is folded into the first real
                                    // dish's FinallyPrice and dropped from the list. Example: A
                                    // 30, B 20 and MEMPRICE -5 become A 25 and B 20.
                                    var mem_dish = bill.Dishes.FirstOrDefault(d => d.DishNo == "MEMPRICE");
                                    if (mem_dish != null)
                                    {
                                        mem_dish_price = mem_dish.FinallyPrice;
                                    }

                                    var bill_dishes = bill.Dishes.Where(d => d.DishNo != "MEMPRICE").ToList();
                                    if (bill_dishes != null && bill_dishes.Count > 0)
                                    {
                                        bill_dishes[0].FinallyPrice += mem_dish_price;
                                        foreach (var dish in bill_dishes)
                                        {
                                            // A quantity of zero is treated as one. The unit price
                                            // is FinallyPrice divided by the quantity. When that
                                            // has more than two decimals, it is rounded to two and
                                            // the difference goes to ImBalance. Example: 10 over 3
                                            // gives 3.333…, rounded to 3.33, and ImBalance becomes
                                            // 9.99 - 10 = -0.01.
                                            var dish_no = dish.DishNo.Trim();
                                            var dish_num = dish.Num;
                                            if (dish_num == decimal.Zero)
                                                dish_num = decimal.One;
                                            var dish_sin_price = dish.FinallyPrice / dish_num;//解决折扣算钱问题
                                            decimal dish_ss_price = 0m;
                                            if (dish_sin_price != Math.Round(dish_sin_price, 2))//解决折扣算钱问题
                                            {
                                                dish_sin_price = Math.Round(dish_sin_price, 2);//解决折扣算钱问题
                                                dish_ss_price = dish_sin_price * dish_num - dish.FinallyPrice;
                                            }

                                            //构造菜品做法
                                            var dish_makes = new List<OrderDishMemoModel>();
                                            try
                                            {
                                                if (!string.IsNullOrWhiteSpace(dish.Behaviors))
                                                {
                                                    var dish_makes_str = dish.Behaviors.Split(new[] { '|' });
                                                    if (dish_makes_str != null && dish_makes_str.Length > 0)
                                                    {
                                                        int pm_int = 1;
                                                        foreach (var temp_str in dish_makes_str)
                                                        {
                                                            var dish_make_json = temp_str.Split(new[] { '^' });
                                                            if (dish_make_json != null && dish_make_json.Length >= 6)
                                                            {
                                                                dish_makes.Add(new OrderDishMemoModel
                                                                {
                                                                    ChBillno = _checkout.Billno,
                                                                    ChTableno = _checkout.Tableno,
                                                                    IntId = _seqId,
                                                                    IntPmId = pm_int,
                                                                    VchPrintMemo = dish_make_json[1],
                                                                    NumPriceAdd = decimal.Zero,
                                                                    NumNum = dish_make_json[2].TryDec(),
                                                                    NumBack = decimal.Zero,
                                                                    ChHand = "N",
                                                                    ChQtyflag = dish_make_json[4],//做法是否允许计数
                                                                    ChNo = dish_make_json[0],
                                                                    ChMaterialflag = dish_make_json[5].IsTrue() ? "Y" : "N",// 5做法是否物料
                                                                    IsMemo = dish_make_json[5].IsTrue(),
                                                                    DishMemoCntOriginal = dish_make_json[2].TryDec()
                                                                });
                                                            }
                                                            pm_int++;
                                                        }
                                                    }
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                Logger.WriteWCT3Log($"FinishPay #006-9-1 从微餐厅服务器上获取订单信息成功！做法信息编辑 失败！");
                                                Logger.ErrorLog("做法信息编辑 发生异常！", ex);
                                            }

                                            //构造菜品信息
                                            try
                                            {
                                                // GSysParams.TotalDishes is loaded only when it is
                                                // empty. It is shared state, so the first rebuild
                                                // fills it for later callers.
                                                if (GSysParams.TotalDishes == null || GSysParams.TotalDishes.Count <= 0)
                                                {
                                                    Logger.WriteWCT3Log($"FinishPay #006-9-2 从微餐厅服务器上获取订单信息成功！菜品基础资料获取！");
                                                    GSysParams.TotalDishes = ServiceProxy.Create<IDishService>().GetAllDishes(false, false);
                                                }

                                                // dish_info is null when the dish number is not in
                                                // the base data. NumMPrice then falls back to the
                                                // unit price, as it also does when NumMPrice1 is
                                                // zero.
                                                var dish_info = GSysParams.TotalDishes.Where(d => d.ChDishno.Trim().Equals(dish_no)).FirstOrDefault();
                                                var order_dish = new OrderDishModel
                                                {
                                                    ChDishno = dish_no,
                                                    Dish = dish_info,
                                                    ChTableno = _checkout.Tableno,
                                                    TableName = _checkout.Tableno,
                                                    IntId = _seqId,
                                                    IntOldid = _seqId,
                                                    DtOperdate = _now,
                                                    NumNum = dish_num,
                                                    NumBack = decimal.Zero,
                                                    ImBalance = dish_ss_price,
                                                    VchComputer = "微餐厅3:WCT3",
                                                    PosNo = ClientConfig.Current.PosNo,
                                                    VchOperID = onlyOper.VchOperID,
                                                    ChSuitflag = "N",
                                                    NumPrice = dish_sin_price,
                                                    NumPriceOrg = dish_sin_price,
                                                    NumPriceOrg1 = dish_sin_price,
                                                    NumMPrice = dish_info == null || dish_info.NumMPrice1 == decimal.Zero ? dish_sin_price : Convert.ToDecimal(dish_info.NumMPrice1),//会员价处理
                                                    vch_impower = "",
                                                    Memo = dish_makes
                                                };

                                                // _seqId advances only after a dish is added, so the
                                                // IntId values of the added dishes run consecutively
                                                // from 1.
                                                _seqId++;
                                                order_dish_list.Add(order_dish);
                                            }
                                            catch (Exception ex)
                                            {
                                                Logger.WriteWCT3Log($"FinishPay #006-9-3 从微餐厅服务器上获取订单信息成功！菜品信息编辑 失败！");
                                                Logger.ErrorLog("做法信息编辑 发生异常！", ex);
                                            }
                                        }

                                        // The rebuilt order gets State "1" and Busmode "1", and
                                        // Business "2" in shop mode "1" or "1" otherwise. This
                                        // matches how currentOrder.Business is set later.
                                        var busType = new CommonService().DetermineBusyType();

                                        orderTempMasterModel = new OrderTempMasterModel
                                        {
                                            Billno = _checkout.Billno,
                                            State = "1",
                                            Business = shopMode == "1" ? "2" : "1",
                                            OperID = onlyOper.VchOperID,
                                            Busmode = "1",
                                            Bustype = busType,
                                            OperDate = DateTime.Now,
                                            sx_id = _checkout.SxId,                     //时段
                                            Tables = new List<OrderTempTableModel>()
                                        };

                                        // The single rebuilt table has Person 1 and a Cost of
                                        // zero. The table cost used at checkout is recomputed from
                                        // the dishes when the OrderTableModel is built.
                                        var newTableModel = new OrderTempTableModel
                                        {
                                            Billno = _checkout.Billno,
                                            Person = 1,
                                            TableNo = _checkout.Tableno,
                                            Print = 0,
                                            Cost = decimal.Zero,
                                            Deposit = decimal.Zero,
                                            Upflag = "N",
                                            OperID = onlyOper.VchOperID,
                                            DtOperdate = DateTime.Now,
                                            State = "1",
                                            BillnoMemo = "",
                                            Memo = memo,
                                            OrderDishes = order_dish_list
                                        };
                                        orderTempMasterModel.Tables.Add(newTableModel);
                                        orderIsEdit = true;
                                        Logger.WriteWCT3Log($"FinishPay  #006-10 从微餐厅服务器上获取订单信息成功！编辑订单完成：{JsonConvert.SerializeObject(orderTempMasterModel)}");
                                    }
                                }
                            }
                        }

                        if (!orderIsEdit)
                        {
                            log_info = $"#006  #006-11 餐桌[{_checkout.Tableno}]获取点菜信息失败，可能已经结账完成，请问询服务员！";
                            Logger.WriteWCT3Log($"FinishPay {log_info}");
                            res.Msg = log_info;
                            res.State = false;
                            return res;
                        }
                    }
                }
                #endregion

                #region 转换生成订单数据
                // The time-slot id is synchronised in both directions: a non-empty SxId on the
                // checkout overrides the order's value, otherwise the order's sx_id is copied back
                // onto the checkout.
                if (!string.IsNullOrWhiteSpace(_checkout.SxId))
                {
                    orderTempMasterModel.sx_id = _checkout.SxId;
                }
                else
                {
                    _checkout.SxId = orderTempMasterModel.sx_id;
                }

                orderTempMasterModel.OperID = onlyOper.VchOperID;
                #endregion

                #region 使用菜券信息
                // Dish coupons are applied to the temp order before any discounts. A failure from
                // UseDishFav is returned unchanged, while an exception later in the method passes
                // them to RollBackDishFav.
                if (dish_fav_list != null && dish_fav_list.Count > 0)
                {
                    Logger.WriteWCT3Log($"FinishPay #008: 发现存在菜品券：Billno[{currentOrder.Billno}] Tableno[{_checkout.Tableno}]");
                    res = UseDishFav(dish_fav_list.ToList(), orderTempMasterModel, "");
                    if (!res.State)
                    {
                        Logger.WriteWCT3Log($"FinishPay #009: 使用菜品券失败：{res.Msg}");
                        return res;
                    }
                }
                #endregion

                #region 折扣信息
                // Member discounts are recalculated only for orders that did not come from the
                // cache, or when cancelmemdis is "1". Cached orders keep their priced dishes as
                // they were. Without a member, InitUseMarketingDisProject is applied instead.
                if (_checkout.VipMember != null)
                {
                    string info = string.Empty;
                    string mem_hy = _checkout.VipMember.Memberno;
                    if (!isfindCacheFile || cancelmemdis == "1")
                    {
                        if (cancelmemdis == "1")//整单取消折扣
                        {
                            //取消所有菜品的会员价和折扣
                            orderTempMasterModel.Tables.ToList().ForEach((t) =>
                            {
                                t.OrderDishes.ToList().ForEach((d) =>
                                {
                                    d.VchMemberno = mem_hy;  //20220913 微餐厅取消折扣保留会员号
                                    // Cancelling resets any discount below 100 to 100, except on
                                    // dishes whose ChConsult is "1". Dishes on a member special
                                    // price revert to NumPriceOrg1 and lose both special flags.
                                    // The member number is still written.
                                    if (d.IntDiscount < 100)
                                    {
                                        //菜品不是1(临时菜)才取消折扣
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
                            // CalcMemberDiscount takes the order by ref, so the member number is
                            // stamped on whatever model it leaves behind.
                            CalcMemberDiscount(_checkout.VipMember, ref orderTempMasterModel, ref info);
                            orderTempMasterModel.Tables.ToList().ForEach((t) =>
                            {
                                t.OrderDishes.ToList().ForEach((d) =>
                                {
                                    d.VchMemberno = mem_hy;  //vch_memberno
                                });
                            });
                        }
                    }
                }
                else
                {
                    InitUseMarketingDisProject(orderTempMasterModel, _checkout, onlyOper.VchOperID);
                }
                #endregion

                #region 初始化一个OrderMasterModel
                // These cashier settings drive the wipe-zero calculation and the gift calculation
                // further down.
                var _setting = CommFunc.GetCashierSetting(ClientConfig.Current.PosNo);
                // The caller's currentOrder is replaced by this new object through the ref
                // parameter. Header fields are copied from the temp order, and the later bill
                // renaming and saving all act on it.
                currentOrder = new OrderMasterModel
                {
                    OperDate = DateTime.Now,//operdate 传入当前日期
                    OperID = onlyOper.VchOperID //operid 微餐厅操作员
                };
                currentOrder.Billno = orderTempMasterModel.Billno;

                currentOrder.Business = shopMode == "1" ? "2" : "1";
                currentOrder.Busmode = orderTempMasterModel.Busmode;
                currentOrder.Bustype = orderTempMasterModel.Bustype;
                currentOrder.MainTableno = orderTempMasterModel.MainTableno;

                currentOrder.OperID = onlyOper.VchOperID;
                currentOrder.OperDate = orderTempMasterModel.OperDate;
                currentOrder.State = orderTempMasterModel.State;
                currentOrder.Workno = orderTempMasterModel.Workno;
                currentOrder.FlowNo = orderTempMasterModel.FlowNo;
                currentOrder.sx_id = orderTempMasterModel.sx_id; //20231022
                currentOrder.CurUseVipDishTicketModel = _CurUseVipDishTicketModel;
                #endregion

                #region 收银方式
                var payModeService = ServiceProxy.Create<IPayModeService>();
                var orderMasterService = ServiceProxy.Create<IOrderMasterService>();
                var allPayModes = payModeService.GetAllPayMode();

                var TableNo = _checkout.Tableno;
                // The table must match the checkout's table number exactly. Its own fields fill
                // the OrderTableModel, while the dish list, Memo and BillnoMemo are taken from
                // Tables[0].
                OrderTempTableModel orderTempTableModel = orderTempMasterModel.Tables.FirstOrDefault(x => x.TableNo == TableNo);
                if (orderTempTableModel == null)
                {
                    log_info = $"餐桌[{_checkout.Tableno}]获取点菜信息失败！";
                    Logger.WriteWCT3Log($"FinishPay #010 {log_info}");
                    res.Msg = log_info;
                    res.State = false;
                    return res;
                }

                var table_dish_list = orderTempMasterModel.Tables[0].OrderDishes;
                // Cost sums (NumNum - NumBack) × NumPrice + NumPriceAdd per dish. Example: 2
                // ordered, 1 returned, price 12 and add-on 1 give 13. Person is raised to at least
                // 1.
                var tableModel = new OrderTableModel
                {
                    TableNo = _checkout.Tableno,// TableNo //桌号
                    TableType = _tableService.GetTableTypeByTableno(orderTempTableModel.TableNo), //桌类型
                    ServiceDishModel = _dishService.GetSigleDish("DIS0009"),
                    Person = personnum < 1 ? 1 : personnum, //人数
                    OperID = onlyOper.VchOperID, //操作员编号  扫码点餐用
                    DtOperdate = DateTime.Now, //日期
                    Upflag = "N",//数据不上传
                    State = "1", //桌台消费状态
                    ChOrigin = "WS", //数据来源标识=WS微门售货机
                    OrderDishes = table_dish_list,
                    Cost = table_dish_list.Sum(o => (o.NumNum - o.NumBack) * o.NumPrice + o.NumPriceAdd),
                    Memo = orderTempMasterModel.Tables[0].Memo,
                    BillnoMemo = orderTempMasterModel.Tables[0].BillnoMemo,
                    Billno = orderTempTableModel.Billno,
                    Deposit = orderTempTableModel.Deposit,
                    MarkId = orderTempTableModel.MarkId,
                    TableName = orderTempTableModel.TableName,
                    Waiter = orderTempTableModel.Waiter,
                    WayName = orderTempTableModel.WayName,
                    WayNo = orderTempTableModel.WayNo,
                    Workno = orderTempTableModel.Workno
                };

                currentOrder.Tables.Add(tableModel);
                // currentOrder.Tables[0] is the table just added, so every dish in it gets this
                // POS number.
                currentOrder.Tables[0].OrderDishes.ToList().ForEach(x => x.PosNo = ClientConfig.Current.PosNo);

                //美团团购券菜品对应金额
                var mtticket_coupons_dict = new Dictionary<string, decimal>();
                var tiktok_coupons_str = "";
                var tiktok_salenotax_amt = 0m; //抖音团购券菜品
                var discountamt = 0m;
                // Each dish adds its CalcuateDiscount to the total, and its NumAllowance is added
                // onto the checkout's existing Allowance. TikTok dishes add their cost amount, and
                // tiktok_coupons_str keeps the last WirlessNo seen. MT ticket dishes record one
                // amount per distinct WirlessNo, taken from the first dish that carries it.
                // Non-suit coupon dishes are reset to NumPriceOrg first.
                foreach (var d in table_dish_list)
                {
                    discountamt += d.CalcuateDiscount();
                    if (d.VipDishTicket != null && d.NumAllowance != decimal.Zero)
                        _checkout.Allowance += d.NumAllowance;

                    if (d.IsTikTokDish)
                    {
                        if (!d.IfSuit)
                            d.NumPrice = d.NumPriceOrg;
                        tiktok_coupons_str = d.WirlessNo;
                        tiktok_salenotax_amt += CalcCurDishCostAmt(table_dish_list, d);
                    }

                    if (d.IsMTTicketDish)
                    {
                        if (!d.IfSuit)
                            d.NumPrice = d.NumPriceOrg;
                        if (!mtticket_coupons_dict.ContainsKey(d.WirlessNo))
                            mtticket_coupons_dict.Add(d.WirlessNo, CalcCurDishCostAmt(table_dish_list, d));
                    }
                }

                // Cost is the original-price total of the dishes and Discount is the total from
                // the loop. Both feed the Due calculation below.
                _checkout.Cost = orderTempMasterModel.Tables[0].OrderDishes.CalcuateCostAmount(); //“订单金额” 菜品的原价总
                _checkout.Discount = discountamt; //订单总折扣金额
                #endregion

                //扫码点餐模式下计算服务费
                if (shopMode == "1" && !orderTempMasterModel.Tables[0].OrderDishes.ToList().Exists(x => x.ChDishno.ToUpper() == "DIS0009"))
                {
                    _checkout.ServiceAmt = orderTempMasterModel.Tables[0].CalcuateServiceAmount();
                    if (_checkout.ServiceAmt > decimal.Zero)
                        _checkout.Cost += _checkout.ServiceAmt;
                }
                else
                {
                    _checkout.ServiceAmt = decimal.Zero;
                }

                //计算应收抹零
                decimal wipeCost = default(decimal);

                // Wipe is written only when wct3_ml is on. Otherwise the checkout keeps whatever
                // Wipe it arrived with, and that value is still subtracted below.
                if (_setting.wct3_ml)
                {
                    wipeCost = _checkout.CalcuateWipeZero(_setting, "02");
                    _checkout.Wipe = wipeCost;
                }

                // Example: Cost 100, Present 0, Discount 8, Wipe 0.5 and Allowance 2 give a Due of
                // 89.5. Invoice is set to the same amount.
                _checkout.Due = _checkout.Cost - _checkout.Present - _checkout.Discount - _checkout.Wipe - _checkout.Allowance;
                _checkout.Invoice = _checkout.Due;

                if (_checkout.Bustype == null)
                {
                    _checkout.Bustype = currentOrder.Bustype;
                }

                // Counts settled checkout rows with a non-zero cost for this bill. Any such row
                // marks the order as a multi-payment checkout. A null scalar is treated as zero.
                var getMultqry = "select count(1) from selrofen_u_checkout_master where ch_billno = @billno and ch_state = 'Y' and num_cost != 0 ";
                var obj = new PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings).ExecuteQueryAsSingle(getMultqry, CommandType.Text,
                    new DbParameter[] { new NpgsqlParameter("@billno", currentOrder.Billno ?? "") });
                if (obj == null)
                {
                    obj = 0;
                }
                if (Convert.ToInt32(obj) > 0)
                {
                    currentOrder.IsMultPay = true;
                }

                #region 构造收银方式
                // ZA is used when no rule matches. The WP and BK_RCB tests ignore case. The later
                // tests are case-sensitive and override the earlier ones, so only the last
                // matching rule sets modeno. A null paymode throws at ToUpper unless it is exactly
                // "WM".
                var modeno = "ZA";//默认值
                if (paymode == "WM")//微门售货机的非现金 收银方式的编号为02
                {
                    modeno = "02";
                }
                else if (paymode.ToUpper() == "WP")//微餐厅微信支付
                {
                    modeno = "WP";
                }
                else if (paymode.ToUpper() == "BK_RCB")
                {
                    modeno = "NS";
                }

                if (paymode == "WX")
                {
                    modeno = "ZW"; //扫码点餐的zw微信
                }

                if (paymode == "ALI")
                {
                    modeno = "ZA"; //扫码点餐的za支付宝
                }
                if (paymode == "UNIONPAY")
                {
                    modeno = "ZN"; //扫码点餐的银联
                }
                if (paymode == "YY")
                {
                    modeno = "YY";
                }

                if (paymode == "WW") //微餐厅3:wctwechat代金券
                {
                    modeno = "WW";
                }

                // For ZW and ZA the trade number gets the paymode as a prefix, for example "WX"
                // with "4200" becomes "WX-4200". Because unmatched paymodes also map to ZA, they
                // are prefixed too.
                var out_trade_no_new = out_trade_no;
                if (modeno == "ZW")
                    out_trade_no_new = $"{paymode}-{out_trade_no}";
                else if (modeno == "ZA")
                    out_trade_no_new = $"{paymode}-{out_trade_no}";
                else if (modeno == "UNIONPAY")
                    out_trade_no_new = $"{paymode}-{out_trade_no}";
                else
                    out_trade_no_new = out_trade_no;

                // A pay-mode number missing from the configured list ends the checkout before any
                // detail row is added.
                var currentSqPayMode = allPayModes.Where(p => p.Paymodeno.Equals(modeno))?.FirstOrDefault();
                if (currentSqPayMode == null)
                {
                    log_info = $"餐桌[{_checkout.Tableno}]结账未查询到收银方式[{modeno}]，请问询服务员！";
                    Logger.WriteWCT3Log($"FinishPay #011 {log_info}");
                    res.Msg = log_info;
                    res.State = false;
                    return res;
                }
                #endregion

                Logger.WriteWCT3Log($"FinishPay #012 普通菜品消费金额：{cost}; 抖音团购券菜品对应金额：{tiktok_salenotax_amt}, 第三方代金券金额:{thirdticketAmt}");
                //添加基础收银信息
                var cd = new CheckoutDetailModel();
                cd.DtOperdate = DateTime.Now;
                cd.Face = cost;
                cd.Payno = _checkout.Payno;
                cd.FlowID = _checkout.Details.Count + 1;
                cd.OperID = onlyOper.VchOperID;
                cd.PayMode = currentSqPayMode;
                cd.Payamount = cost;
                cd.RealAmount = cost;
                cd.ChangeRmb = decimal.Zero;
                cd.PayModeNo = currentSqPayMode.Paymodeno;
                cd.Rate = currentSqPayMode.Rate;
                cd.Upflag = "N";
                cd.Computer = "微餐厅3:WCT3";
                cd.PosNo = ClientConfig.Current.PosNo;
                cd.Memo = out_trade_no_new;
                cd.VoucherName = "";
                cd.Kind = "U";
                cd.MemberNo = _checkout.VipMember == null ? "" : string.IsNullOrEmpty(_checkout.secMemberNo) ? _checkout.VipMember.Memberno : _checkout.secMemberNo;
                cd.Cardno = currentSqPayMode.Paymodeno.Equals("02") ? _checkout.VipMember == null ? "" : string.IsNullOrEmpty(_checkout.secMemberNo) ? _checkout.VipMember.Memberno : _checkout.secMemberNo : "";
                cd.PayRealAmount = currentSqPayMode.Paymodeno.Equals("02") ? cost : 0.00m;
                cd.OfflineWxpayflag = modeno == "WP" ? "N" : "Y";
                cd.WX_sub_openid = wx_sub_openid;
                _checkout.Details.Add(cd);

                #region 抖音券处理
                // Coupon-dish payment lines are added only in shop mode "0", or in shop mode "1"
                // with pay mode "1". The MeiTuanCoupon block after this one runs in every mode.
                if (shopMode == "0" || (shopMode == "1" && wctPaymode == "1"))
                {
                    //抖音团购券
                    if (tiktok_salenotax_amt > decimal.Zero && !string.IsNullOrWhiteSpace(tiktok_coupons_str))
                    {
                        var dyPayMode = allPayModes.Where(p => p.Paymodeno.Equals("DY"))?.FirstOrDefault();
                        if (dyPayMode == null)
                        {
                            res.Msg = $"餐桌[{_checkout.Tableno}]结账未查询到收银方式[{"DY"}]，请问询服务员！";
                            res.State = false;
                            Logger.WriteWCT3Log($"FinishPay #012 {res.Msg}");
                            return res;
                        }

                        // After the "TikTokInfo:" prefix is removed, the string must split on "^"
                        // into at least eight fields. Field 1 is the code, field 2 the memo, and
                        // field 5 divided by 100 the BusAmt, so a field of 1990 gives 19.90.
                        var tiktok_strs = tiktok_coupons_str.Replace("TikTokInfo:", "").Split('^');
                        if (tiktok_strs == null || tiktok_strs.Length < 8)
                        {
                            res.State = false;
                            res.Msg = "抖音团购券的核销信息不完整，无法结账！";
                            Logger.WriteWCT3Log($"FinishPay #013 {res.Msg}");
                            return res;
                        }

                        string tiktok_code = tiktok_strs[1];
                        string tiktok_memo = tiktok_strs[2];
                        decimal tiktok_bus_amt = tiktok_strs[5].TryDec(decimal.Zero) / 100m;

                        var cd_dy = new CheckoutDetailModel();
                        cd_dy.DtOperdate = DateTime.Now;
                        cd_dy.Payno = _checkout.Payno;
                        cd_dy.FlowID = _checkout.Details.Count + 1;
                        cd_dy.OperID = onlyOper.VchOperID;
                        cd_dy.PayMode = dyPayMode;
                        cd_dy.Face = tiktok_salenotax_amt;
                        cd_dy.Payamount = tiktok_salenotax_amt;
                        cd_dy.RealAmount = tiktok_salenotax_amt;
                        cd_dy.BusAmt = tiktok_bus_amt;
                        cd_dy.ChangeRmb = decimal.Zero;
                        cd_dy.PayModeNo = dyPayMode.Paymodeno;
                        cd_dy.Rate = dyPayMode.Rate;
                        cd_dy.Upflag = "N";
                        cd_dy.Computer = "微餐厅3:WCT3";
                        cd_dy.PosNo = ClientConfig.Current.PosNo;
                        cd_dy.Memo = tiktok_memo;
                        cd_dy.MemberNo = tiktok_code;
                        cd_dy.TicketNo = tiktok_code;
                        cd_dy.VoucherName = $"抖音团购券:{tiktok_code}";
                        cd_dy.Kind = "U";
                        cd_dy.Cardno = "";
                        _checkout.Details.Add(cd_dy);
                    }

                    //美团团购券
                    if (mtticket_coupons_dict != null && mtticket_coupons_dict.Count > 0)
                    {
                        var mtpayMode = allPayModes.Where(p => p.Paymodeno.Equals("MC"))?.FirstOrDefault();
                        if (mtpayMode == null)
                        {
                            res.Msg = $"餐桌[{_checkout.Tableno}]结账未查询到收银方式[{"MC"}]，请问询服务员！";
                            res.State = false;
                            Logger.WriteWCT3Log($"FinishPay #012 {res.Msg}");
                            return res;
                        }
                        // After the "MT_WCT:" prefix is removed, each key needs at least four "^"
                        // fields. Field 0 is the code, field 1 the Face and field 3 the BusAmt.
                        // Payamount and RealAmount take the dish amount stored under the key, not
                        // the coupon's face value.
                        foreach (var item in mtticket_coupons_dict.Keys.ToList())
                        {
                            var coupon_str = item.Replace("MT_WCT:", "");
                            var coupon_strs = coupon_str.Split('^');
                            if (coupon_strs == null || coupon_strs.Length < 4)
                            {
                                res.State = false;
                                res.Msg = $"美团团购券的核销信息不完整，无法结账！{coupon_str}";
                                Logger.WriteWCT3Log($"FinishPay #013 {res.Msg}");
                                return res;
                            }

                            string code = coupon_strs[0];
                            decimal buyPrice = coupon_strs[1].TryDec();
                            decimal bus_amt = coupon_strs[3].TryDec();

                            //分摊金额
                            decimal realamout = mtticket_coupons_dict[item];
                            var cd_mt = new CheckoutDetailModel();
                            cd_mt.DtOperdate = DateTime.Now;
                            cd_mt.Payno = _checkout.Payno;
                            cd_mt.FlowID = _checkout.Details.Count + 1;
                            cd_mt.OperID = onlyOper.VchOperID;
                            cd_mt.PayMode = mtpayMode;
                            cd_mt.AmountDiff = decimal.Zero;
                            cd_mt.Change = decimal.Zero;
                            cd_mt.Face = buyPrice;
                            cd_mt.Payamount = realamout;
                            cd_mt.RealAmount = realamout;
                            cd_mt.BusAmt = bus_amt;
                            cd_mt.ChangeRmb = decimal.Zero;
                            cd_mt.PayModeNo = mtpayMode.Paymodeno;
                            cd_mt.Rate = mtpayMode.Rate;
                            cd_mt.Upflag = "N";
                            cd_mt.Computer = "微餐厅3:WCT3";
                            cd_mt.PosNo = ClientConfig.Current.PosNo;
                            cd_mt.Memo = "美团团购券";
                            cd_mt.MemberNo = code;
                            cd_mt.Cardno = code;
                            cd_mt.VoucherName = "美团团购券_wct";
                            cd_mt.Kind = "1"; //抵用券
                            cd_mt.Upflag = "N";

                            cd_mt.WX_sub_openid = wx_sub_openid;
                            _checkout.Details.Add(cd_mt);
                        }
                    }
                }

                // Coupons passed in by the caller (or fabricated in test mode) each become one MC
                // line. Face is buyPrice, Payamount and RealAmount are realamount, and BusAmt is
                // settlePrice. A missing MC pay mode fails the checkout.
                if (thirdplatformcoupons != null && thirdplatformcoupons.MeiTuanCoupon != null && thirdplatformcoupons.MeiTuanCoupon.Count > 0)
                {
                    //MTTicket
                    var mtpayMode = allPayModes.Where(p => p.Paymodeno.Equals("MC"))?.FirstOrDefault();
                    if (mtpayMode == null)
                    {
                        res.Msg = $"餐桌[{_checkout.Tableno}]结账未查询到收银方式[{"MC"}]，请问询服务员！";
                        res.State = false;
                        Logger.WriteWCT3Log($"FinishPay #015 {res.Msg}");
                        return res;
                    }

                    foreach (var item in thirdplatformcoupons.MeiTuanCoupon)
                    {
                        var code = item.code;
                        var buyPrice = item.buyPrice.TryDec();
                        var settlePrice = item.settlePrice.TryDec();
                        var realamout = item.realamount.TryDec();
                        var cd_mt = new CheckoutDetailModel();
                        cd_mt.DtOperdate = DateTime.Now;
                        cd_mt.Payno = _checkout.Payno;
                        cd_mt.FlowID = _checkout.Details.Count + 1;
                        cd_mt.OperID = onlyOper.VchOperID;
                        cd_mt.PayMode = mtpayMode;
                        cd_mt.AmountDiff = decimal.Zero;
                        cd_mt.Change = decimal.Zero;
                        cd_mt.Face = buyPrice;
                        cd_mt.Payamount = realamout;
                        cd_mt.RealAmount = realamout;
                        cd_mt.BusAmt = settlePrice;
                        cd_mt.ChangeRmb = decimal.Zero;
                        cd_mt.PayModeNo = mtpayMode.Paymodeno;
                        cd_mt.Rate = mtpayMode.Rate;
                        cd_mt.Upflag = "N";
                        cd_mt.Computer = "微餐厅3:WCT3";
                        cd_mt.PosNo = ClientConfig.Current.PosNo;
                        cd_mt.Memo = "美团代金券";
                        cd_mt.MemberNo = code;
                        cd_mt.Cardno = code;
                        cd_mt.VoucherName = "美团代金券_wct";

                        cd_mt.Kind = "1"; //抵用券
                        cd_mt.Upflag = "N";

                        cd_mt.WX_sub_openid = wx_sub_openid;
                        _checkout.Details.Add(cd_mt);
                    }
                }
                #endregion

                //重试时 订单金额与已付金额的差额计入预付
                var yyDifferMoneyNum = 0m;
                // On retry, the amount from GetOrderCostAmt is compared with what was paid (cost +
                // memamt + thirdticketAmt), and any difference, positive or negative, is booked as
                // a YY line. Example: 120 - (100 + 0 + 10) gives 10. Nothing is booked when the
                // returned amount is zero or less.
                if (isRetry)
                {
                    var yyPayMode = allPayModes.Where(p => p.Paymodeno.Equals("YY")).SingleOrDefault();
                    decimal cardBalance = GetOrderCostAmt(_checkout.Billno, waiterno, _checkout.Tableno, new MemberInfo { memberNo = _checkout.VipMember == null ? "" : _checkout.VipMember.Memberno });

                    if (cardBalance > decimal.Zero)
                    {
                        yyDifferMoneyNum = cardBalance - (cost + memamt + thirdticketAmt);
                        if (yyDifferMoneyNum != decimal.Zero)
                        {
                            var cdYY = new CheckoutDetailModel();
                            cdYY.DtOperdate = DateTime.Now;
                            cdYY.Face = yyDifferMoneyNum;
                            cdYY.Payno = _checkout.Payno;
                            cdYY.FlowID = _checkout.Details.Count + 1;
                            cdYY.OperID = onlyOper.VchOperID;
                            cdYY.PayMode = yyPayMode;
                            cdYY.Payamount = yyDifferMoneyNum;
                            cdYY.RealAmount = yyDifferMoneyNum;
                            cdYY.ChangeRmb = decimal.Zero;
                            cdYY.PayModeNo = yyPayMode.Paymodeno;
                            cdYY.Rate = yyPayMode.Rate;
                            cdYY.Upflag = "N";
                            cdYY.Computer = "微餐厅3:WCT3";
                            cdYY.PosNo = ClientConfig.Current.PosNo;
                            cdYY.Memo = out_trade_no_new;
                            cdYY.VoucherName = "";
                            cdYY.Kind = "U";
                            cdYY.MemberNo = _checkout.VipMember == null ? "" : _checkout.VipMember.Memberno;
                            cdYY.OfflineWxpayflag = modeno == "WP" ? "N" : "Y";
                            _checkout.Details.Add(cdYY);
                        }
                    }
                }

                // The sign of MJJE is ignored, so -5 and 5 both book a YY line of 5.
                // SingleOrDefault throws if more than one pay mode is numbered YY.
                if (MJJE != decimal.Zero)
                {
                    var cd_yynotax = new CheckoutDetailModel();
                    cd_yynotax.DtOperdate = DateTime.Now;
                    cd_yynotax.Face = Math.Abs(MJJE);
                    cd_yynotax.Payno = _checkout.Payno;
                    cd_yynotax.FlowID = _checkout.Details.Count + 1;
                    cd_yynotax.OperID = onlyOper.VchOperID;
                    var yyPayMode = allPayModes.Where(p => p.Paymodeno.Equals("YY")).SingleOrDefault();
                    cd_yynotax.PayMode = yyPayMode;
                    cd_yynotax.Payamount = Math.Abs(MJJE);
                    cd_yynotax.RealAmount = Math.Abs(MJJE);
                    cd_yynotax.ChangeRmb = decimal.Zero;
                    cd_yynotax.PayModeNo = yyPayMode.Paymodeno;
                    cd_yynotax.Rate = yyPayMode.Rate;
                    cd_yynotax.Upflag = "N";
                    cd_yynotax.Computer = "微餐厅3:WCT3";
                    cd_yynotax.PosNo = ClientConfig.Current.PosNo;
                    cd_yynotax.Memo = "";
                    cd_yynotax.VoucherName = "";
                    cd_yynotax.Kind = "U";
                    cd_yynotax.MemberNo = _checkout.VipMember == null ? "" : _checkout.VipMember.Memberno;
                    cd_yynotax.OfflineWxpayflag = modeno == "WP" ? "N" : "Y";
                    _checkout.Details.Add(cd_yynotax);
                }

                #region 抹零收银明细
                // A line is booked only when a non-zero wipe was calculated here. MlType 0, 1 and
                // 2 choose the memo text, and any other value uses the memo of type 0.
                if (_setting.wct3_ml && wipeCost != decimal.Zero)
                {
                    string wipeName = string.Empty;
                    switch (_setting.MlType.ToString())
                    {
                        case "0":
                            wipeName = "抹零";
                            break;
                        case "1":
                            wipeName = "四舍五入";
                            break;
                        case "2":
                            wipeName = "零头进位";
                            break;
                        default:
                            wipeName = "抹零";
                            break;
                    }
                    var wipePayMode = allPayModes.Where(p => p.Paymodeno.Equals("XX")).SingleOrDefault();
                    var cd_wipe = new CheckoutDetailModel();
                    cd_wipe.DtOperdate = DateTime.Now;
                    cd_wipe.Face = wipeCost;
                    cd_wipe.Payno = _checkout.Payno;
                    cd_wipe.FlowID = _checkout.Details.Count + 1;
                    cd_wipe.OperID = onlyOper.VchOperID;
                    cd_wipe.PayMode = wipePayMode;
                    cd_wipe.Payamount = wipeCost;
                    cd_wipe.RealAmount = wipeCost;
                    cd_wipe.ChangeRmb = decimal.Zero;
                    cd_wipe.PayModeNo = wipePayMode.Paymodeno;
                    cd_wipe.Rate = wipePayMode.Rate;
                    cd_wipe.Upflag = "N";
                    cd_wipe.Computer = "微餐厅3:WCT3";
                    cd_wipe.PosNo = ClientConfig.Current.PosNo;
                    cd_wipe.Memo = wipeName;
                    cd_wipe.VoucherName = "";
                    cd_wipe.Kind = "U";
                    cd_wipe.MemberNo = _checkout.VipMember == null ? "" : _checkout.VipMember.Memberno;
                    cd_wipe.OfflineWxpayflag = modeno == "WP" ? "N" : "Y";
                    _checkout.Details.Add(cd_wipe);
                }
                #endregion

                #region 代金券收银明细
                // Payamount keeps the full voucher value, while RealAmount is capped at Due.
                // Example: Due 30 and a voucher of 50 give Payamount 50 and RealAmount 30. BusAmt
                // carries num_buyprice.
                if (ticketamt != decimal.Zero)
                {
                    var ticketPayMode = allPayModes.Where(p => p.Paymodeno.Equals("WW")).SingleOrDefault();
                    var cd_ticket = new CheckoutDetailModel();
                    cd_ticket.DtOperdate = DateTime.Now;
                    cd_ticket.Face = ticketamt;
                    cd_ticket.Payno = _checkout.Payno;
                    cd_ticket.FlowID = _checkout.Details.Count + 1;
                    cd_ticket.OperID = onlyOper.VchOperID;
                    cd_ticket.PayMode = ticketPayMode;
                    cd_ticket.Payamount = ticketamt;
                    if (_checkout.Due < ticketamt)
                        cd_ticket.RealAmount = _checkout.Due;
                    else
                        cd_ticket.RealAmount = ticketamt;
                    cd_ticket.ChangeRmb = decimal.Zero;
                    cd_ticket.PayModeNo = ticketPayMode.Paymodeno;
                    cd_ticket.Rate = ticketPayMode.Rate;
                    cd_ticket.Upflag = "N";
                    cd_ticket.Computer = "微餐厅3:WCT3";
                    cd_ticket.PosNo = ClientConfig.Current.PosNo;
                    cd_ticket.Memo = "";
                    cd_ticket.TicketNo = ticketno;
                    cd_ticket.VoucherName = ticketno;
                    cd_ticket.Kind = "U";
                    cd_ticket.BusAmt = num_buyprice;
                    cd_ticket.MemberNo = _checkout.VipMember == null ? "" : _checkout.VipMember.Memberno;
                    cd_ticket.OfflineWxpayflag = modeno == "WP" ? "N" : "Y";
                    _checkout.Details.Add(cd_ticket);
                }
                #endregion

                #region 32 积分抵扣现金 扫码点餐处理
                // Points redemption needs both a point count and an amount above zero. The line
                // itself uses pay mode 02, while its StatusModel carries the Z3 pay mode looked up
                // ignoring case, which can be null. Without a 02 pay mode the redemption is
                // skipped without an error.
                if (intducpoint > decimal.Zero && intducamt > decimal.Zero)
                {
                    var yyPayMode = allPayModes.Where(p => p.Paymodeno.Equals("02"))?.FirstOrDefault();
                    if (yyPayMode != null)
                    {
                        var zfbPayMode = allPayModes.Where(p => p.Paymodeno.Equals("Z3", StringComparison.CurrentCultureIgnoreCase))?.FirstOrDefault();
                        var st = new MemberStatusChangedModel();
                        st.OperID = onlyOper.VchOperID;
                        st.Branchno = ClientConfig.Current.BranchNo;
                        st.Memo = $"积分付款";
                        st.Num_Amount = intducamt;
                        st.Point = intducpoint;
                        st.PayModel = zfbPayMode;
                        st.PayModelNo = "Z3";

                        var cd_point = new CheckoutDetailModel();
                        cd_point.DtOperdate = DateTime.Now;
                        cd_point.Face = st.Num_Amount;
                        cd_point.Payno = _checkout.Payno;
                        cd_point.FlowID = _checkout.Details.Count + 1;
                        cd_point.OperID = onlyOper.VchOperID;
                        cd_point.PayMode = yyPayMode;
                        cd_point.PayModeNo = yyPayMode.Paymodeno;
                        cd_point.Rate = yyPayMode.Rate;
                        cd_point.Payamount = st.Num_Amount;
                        cd_point.RealAmount = st.Num_Amount;
                        cd_point.PayRealAmount = st.Num_Amount;
                        cd_point.ChangeRmb = decimal.Zero;
                        cd_point.Kind = "U";
                        cd_point.Upflag = "N";
                        cd_point.Computer = "微餐厅3:WCT3";
                        cd_point.PosNo = ClientConfig.Current.PosNo;
                        cd_point.MemberNo = _checkout.VipMember == null ? "" : _checkout.VipMember.Memberno;
                        cd_point.Memo = $"积分付款:{st.Point}";
                        cd_point.Cardno = _checkout.VipMember == null ? "" : _checkout.VipMember.Cardno;
                        cd_point.VoucherName = "";
                        cd_point.OfflineWxpayflag = modeno == "WP" ? "N" : "Y";
                        cd_point.StatusModel = st;
                        cd_point.usePoint = st.Point;
                        _checkout.Details.Add(cd_point);
                    }
                }
                #endregion

                #region 会员卡付款2
                // The second member-card amount books a 02 line with the same member-number rules
                // as the main line. It is skipped without an error when no 02 pay mode exists.
                if (memamt > decimal.Zero)
                {
                    var willdeductMemmoneyPayModel = allPayModes.Where(p => p.Paymodeno.Equals("02"))?.FirstOrDefault();
                    if (willdeductMemmoneyPayModel != null)
                    {
                        var cd_mem = new CheckoutDetailModel();
                        cd_mem.DtOperdate = DateTime.Now;
                        cd_mem.Face = memamt;
                        cd_mem.Payno = _checkout.Payno;
                        cd_mem.FlowID = _checkout.Details.Count + 1;
                        cd_mem.OperID = onlyOper.VchOperID;
                        cd_mem.PayMode = willdeductMemmoneyPayModel;
                        cd_mem.Payamount = memamt;
                        cd_mem.RealAmount = memamt;
                        cd_mem.ChangeRmb = decimal.Zero;
                        cd_mem.PayModeNo = willdeductMemmoneyPayModel.Paymodeno;
                        cd_mem.Rate = willdeductMemmoneyPayModel.Rate;
                        cd_mem.Upflag = "N";
                        cd_mem.Computer = "微餐厅3:WCT3";
                        cd_mem.PosNo = ClientConfig.Current.PosNo;
                        cd_mem.Memo = "";
                        cd_mem.VoucherName = "";
                        cd_mem.Kind = "U";
                        cd_mem.MemberNo = _checkout.VipMember == null ? "" : string.IsNullOrEmpty(_checkout.secMemberNo) ? _checkout.VipMember.Memberno : _checkout.secMemberNo;
                        cd_mem.Cardno = willdeductMemmoneyPayModel.Paymodeno.Equals("02") ? _checkout.VipMember == null ? "" : string.IsNullOrEmpty(_checkout.secMemberNo) ? _checkout.VipMember.Memberno : _checkout.secMemberNo : "";
                        cd_mem.PayRealAmount = willdeductMemmoneyPayModel.Paymodeno.Equals("02") ? memamt : 0.00m;
                        cd_mem.OfflineWxpayflag = modeno == "WP" ? "N" : "Y";
                        cd_mem.WX_sub_openid = wx_sub_openid;
                        _checkout.Details.Add(cd_mem);
                    }
                }
                #endregion

                #region 取餐号
                // The pickup number is the last four characters of the bill number, cut further
                // when FlowNoDec is smaller; a FlowNoDec of zero counts as 4. Example: "B00012345"
                // gives "2345", and FlowNoDec 3 gives "345". A bill number shorter than four
                // characters throws here.
                var getFoodNo = _checkout.Billno.Substring(_checkout.Billno.Length - 4, 4);
                var billSetting = CommFunc.GetBillSetting(ClientConfig.Current.PosNo);
                if (billSetting.FlowNoDec == 0)
                    billSetting.FlowNoDec = 4;
                if (getFoodNo.Length > billSetting.FlowNoDec)
                    getFoodNo = getFoodNo.Substring(getFoodNo.Length - billSetting.FlowNoDec, billSetting.FlowNoDec);

                // Only shop mode "0" with fastMode "0" gets either a generated number or a "B"
                // prefix. Every other combination uses "A" plus the digits, for example "A2345".
                // The result is copied to the order.
                var fastMode = ObjectExtension.ToStr(pgHelper.ExecuteQueryAsSingle("Select COALESCE(vch_value,'1') from selrofen_sys_parameter where vch_parameter = 'wct_fastmode'", CommandType.Text), "1");
                if (shopMode == "0" && fastMode == "0")
                {
                    if (CommFunc.GetCashierSetting(ClientConfig.Current.PosNo).OpenGetFoodNoAutoSetting)
                    {
                        var commonService = new CommonService();
                        _checkout.GetFoodNo = commonService.GenerateNumForGetFoodNo(SheetTypeData.OnFoodNo, _checkout.Billno, "");
                    }
                    else
                    {
                        _checkout.GetFoodNo = "B" + getFoodNo;
                    }
                }
                else
                {
                    _checkout.GetFoodNo = "A" + getFoodNo;
                }
                currentOrder.GetFoodNo = _checkout.GetFoodNo;
                #endregion

                var sysParameterService = ServiceProxy.Create<ISysParameterService>();
                var generalSetting = sysParameterService.GetGeneralSetting(ClientConfig.Current.PosNo);
                // In shop mode "1", turning off AutoCheckoutForSM marks the order as pre-paid.
                if (shopMode == "1" && !generalSetting.AutoCheckoutForSM)
                {
                    currentOrder.IsPrePay = true;
                }

                #region 小额赠送
                // For each gift series, the discounted amount of non-present dishes of that type
                // is totalled (IntDiscount 90 means ×0.9). Example: 250 with NumGiftunit 100 and
                // NumGiftamount 5 gives trunc(2.5 × 5) = 12 units. With Gift_Minamount 5, giftAmt
                // is trunc(12 / 5) × 5 = 10. A Gift_Minamount of zero makes the guard zero, so no
                // units accrue and the division is never reached.
                decimal giftAmt = 0m;
                var giftSeries = ServiceProxy.Create<IClsService>().GetGiftSeries();
                if (giftSeries != null && giftSeries.Count > 0)
                {
                    int giftUnits = 0;
                    foreach (var item in giftSeries)
                    {
                        var seriesDishes = currentOrder.Tables[0].OrderDishes.ToList().FindAll(x => x.ChPresentflag != "Y" && x.Dish != null && x.Dish.ChTypeno.Trim() == item.ChSeriesno.Trim());
                        if (seriesDishes != null && seriesDishes.Count > 0)
                        {
                            decimal seriesAmt = seriesDishes.Sum(x => x.NumPrice * (x.NumNum - x.NumBack) * Convert.ToDecimal(x.IntDiscount * 0.01));
                            if (seriesAmt >= item.NumGiftunit && item.NumGiftamount != decimal.Zero)
                            {
                                if (_setting.Gift_Minamount * item.NumGiftunit / item.NumGiftamount != decimal.Zero)
                                {
                                    giftUnits += Convert.ToInt32(Math.Truncate(Convert.ToDecimal(seriesAmt / item.NumGiftunit) * Convert.ToDecimal(item.NumGiftamount)));
                                }
                            }
                        }
                    }
                    if (giftUnits > 0)
                        giftAmt = Math.Truncate(Convert.ToDecimal((decimal)giftUnits / _setting.Gift_Minamount)) * Math.Truncate(_setting.Gift_Minamount);
                }
                if (giftAmt > decimal.Zero)
                {
                    _checkout.Gift = giftAmt;
                }
                #endregion

                #region 核对扫码结账金额
                // What the scanner paid is compared with Due less the voucher, the absolute MJJE
                // and the points amount, floored at zero and rounded to two places away from zero.
                // Example: Due 89.5 and a voucher of 10 expect 79.5. The mismatch is enforced only
                // in shop mode "1" with pay mode "2".
                var scanPayAmt = isRetry ? cost + memamt + thirdticketAmt + yyDifferMoneyNum : cost + memamt + thirdticketAmt;
                var dueAmt = Math.Round(_checkout.Due - (ticketamt + Math.Abs(MJJE) + intducamt) < decimal.Zero ? decimal.Zero : _checkout.Due - (ticketamt + Math.Abs(MJJE) + intducamt), 2, MidpointRounding.AwayFromZero);
                if (wctPaymode == "2" && shopMode == "1" && dueAmt != scanPayAmt)
                {
                    log_info = $"餐桌[{_checkout.Tableno}]结账扫码结账金额[{scanPayAmt}]与实际应收金额[{Math.Round(dueAmt, 2, MidpointRounding.AwayFromZero)}]不一致，请问询服务员！";
                    Logger.WriteWCT3Log($"FinishPay #014 {log_info}");
                    res.Msg = log_info;
                    res.State = false;
                    return res;
                }
                #endregion

                #region 保存结账
                string errMsg = string.Empty;
                bool saveResult = false;
                // T-prefixed bills in shop mode "1" are saved through SaveTableOrderForPay. In pay
                // mode "1" the bill number on the checkout, order, every table, every dish and
                // every memo is first rewritten to the table's bill when they differ apart from
                // the prefix.
                if (_checkout.Billno.StartsWith("T") && shopMode == "1")
                {
                    var saleTickets = GetMemberSaleTickets(_checkout);
                    if (saleTickets != null && saleTickets.Count > 0)
                    {
                        _checkout.SaleTicket = saleTickets;
                    }
                    if (shopMode == "1" && wctPaymode == "1")
                    {
                        if (_checkout.Billno.Substring(1) != realBillno.Substring(1))
                        {
                            _checkout.Billno = realBillno;
                            currentOrder.Billno = realBillno;
                            foreach (var table in currentOrder.Tables)
                            {
                                table.Billno = realBillno;
                                foreach (var dish in table.OrderDishes)
                                {
                                    dish.ChBillno = realBillno;
                                    if (dish.Memo != null)
                                    {
                                        foreach (var memo in dish.Memo)
                                        {
                                            memo.ChBillno = realBillno;
                                        }
                                    }
                                }
                            }
                        }
                        Logger.WriteWCT3Log($"FinishPay #014-1 SaveTableOrderForPay billno：{_checkout.Billno}  payno:{_checkout.Payno}");
                        saveResult = Wct3BusinessService.SaveTableOrderForPay(currentOrder, _checkout, ref errMsg, "");
                    }
                    else
                    {
                        Logger.WriteWCT3Log($"FinishPay #014-2 SaveTableOrderForPay billno：{_checkout.Billno}  ");
                        saveResult = Wct3BusinessService.SaveTableOrderForPay(currentOrder, _checkout, ref errMsg, "");
                    }
                    Logger.WriteWCT3Log($"FinishPay #014 SaveTableOrderForPay  billno：{_checkout.Billno}  payno:{_checkout.Payno} 结账结果：{saveResult}  errMsg:{errMsg}");
                }
                else
                {
                    if (currentOrder.Billno.StartsWith("T"))
                    {
                        // Other T bills are renamed to the B prefix, for example "T0012" becomes
                        // "B0012". Only Tables[0] and its dishes and memos are rewritten, and
                        // UpdateOrderdishNo is given the entry bill number as the old value.
                        string billno = "B" + currentOrder.Billno.Substring(1);
                        currentOrder.Billno = billno;
                        _checkout.Billno = billno;
                        currentOrder.Tables[0].Billno = billno;
                        currentOrder.Tables[0].OrderDishes.ToList().ForEach(x =>
                        {
                            x.ChBillno = billno;
                            if (x.Memo != null)
                            {
                                x.Memo.ToList().ForEach(t => t.ChBillno = billno);
                            }
                        });
                        UpdateOrderdishNo(Billno, billno, currentOrder.Tables[0].TableNo);
                    }

                    foreach (var detail in _checkout.Details)
                    {
                        detail.Computer = "微餐厅3:WCT3";
                    }
                    // In shop mode "0" each dish on every table is re-stamped with the WCT3
                    // computer name before saving.
                    if (shopMode.Equals("0"))
                    {
                        foreach (var table in currentOrder.Tables)
                        {
                            foreach (var dish in table.OrderDishes)
                            {
                                dish.VchComputer = "微餐厅3:WCT3";
                            }
                        }
                    }

                    var saleTickets = GetMemberSaleTickets(_checkout);
                    if (saleTickets != null && saleTickets.Count > 0)
                    {
                        _checkout.SaleTicket = saleTickets;
                    }
                    saveResult = orderMasterService.SaveOrderAndCheckout("0", ref currentOrder, ref _checkout, ref errMsg);
                    Logger.WriteWCT3Log($"FinishPay #014 SaveOrderAndCheckout结账结果：{saveResult}  errMsg:{errMsg}");
                    // PrepareTempOrder runs only after a successful SaveOrderAndCheckout; the
                    // SaveTableOrderForPay path does not call it.
                    if (saveResult)
                    {
                        Wct3BusinessService.PrepareTempOrder(currentOrder);
                    }
                }

                // Data is set whether or not the save succeeded. It holds "pickup|bill" in shop
                // mode "0" with fastMode "0", otherwise "|bill", and the bill number is the one
                // after any renaming.
                if (shopMode == "0" && fastMode == "0")
                {
                    res.Data = _checkout.GetFoodNo + "|" + _checkout.Billno;
                }
                else
                {
                    res.Data = "|" + _checkout.Billno;
                }

                if (saveResult)
                {
                    res.State = true;
                    res.Msg = "成功";
                    Logger.WriteWCT3Log($"FinishPay #015 消费送礼：{JsonConvert.SerializeObject(_checkout)}");
                    // The gift-giving call receives the payamount parameter, not the calculated
                    // Due.
                    CommonService.CostSendGiftGiving(payamount.ToString(), "1", "2", currentOrder, _checkout);

                    var logContent = $"微餐厅3埋单金额：{_checkout.Due},结算单号：{_checkout.Payno}";
                    CommonService.SaveSystemLog("前台营业日志", "埋单", logContent, "消费单", _checkout.Billno, onlyOper.VchOperID, onlyOper.VchOperID);
                    // One business log entry is written per payment line, in FlowID order.
                    foreach (var detail in _checkout.Details)
                    {
                        logContent = $"使用收银方式{detail.PayMode.Paymode}付款：{detail.RealAmount}";
                        CommonService.SaveSystemLog("前台营业日志", "收银", logContent, "消费单", _checkout.Billno, onlyOper.VchOperID, "");
                    }

                    var redMemberNo = string.Empty;
                    if (_checkout.VipMember != null)
                    {
                        redMemberNo = _checkout.VipMember.Memberno;
                    }
                    CommonService.CostRedSend(ClientConfig.Current.BranchNo, _checkout.Payno, redMemberNo, currentOrder.OperID);
                    Logger.WriteWCT3Log($"FinishPay #016 {logContent}");

                    if (shopMode == "0" || (shopMode == "1" && wctPaymode == "1"))
                    {
                        var orderSound = sysParameterService.GetSysParmsValue("sys_IsSMOrderSound");
                        if (!string.IsNullOrWhiteSpace(orderSound) && string.Compare(orderSound.Trim(), "True", true) == 0)
                        {
                            VoiceAlert();
                        }

                        //厨打 出品 标签打印
                        var orderBytes = SerializationHelper.SerializeObjectToBytes(currentOrder);
                        var printOrder = SerializationHelper.DeserializeObjectFromBytes<OrderMasterModel>(orderBytes);
                        Task.Factory.StartNew(() =>
                        {
                            GKitchenLabelPrinter.KitchenPrint(printOrder, "厨打单", (UTogoModel)null);
                            GKitchenLabelPrinter.DishOutPrint(printOrder, "出品单");
                            GKitchenLabelPrinter.LabelPrint(printOrder, "1", (UTogoModel)null);
                            GKitchenLabelPrinter.DishOutCommand(printOrder, false);
                        });
                    }

                    // A checkout message is pushed only in shop mode "1", and only after a
                    // successful save.
                    if (!string.IsNullOrWhiteSpace(shopMode) && shopMode.Equals("1"))
                    {
                        CommonService.PushCheckoutMessage(currentOrder, _checkout);
                    }
                }
                else
                {
                    // A failed save undoes the dish-number change, using the entry bill number and
                    // the possibly renamed bill on the first table, and releases any dish coupons
                    // applied earlier.
                    RollBackDishNo(Billno, currentOrder.Tables[0].Billno, currentOrder.Tables[0].TableNo);
                    if (dish_fav_list != null && dish_fav_list.Count > 0)
                    {
                        RollBackDishFav(dish_fav_list.ToList(), currentOrder);
                    }
                    Logger.WriteWCT3Log($"FinishPay #017 微餐厅3埋单异常：{errMsg}");
                    var errInfo = "微餐厅3埋单异常：" + errMsg;
                    CommonService.SaveSystemLog("前台营业日志", "埋单", errInfo, "消费单", _checkout.Billno, onlyOper.VchOperID, onlyOper.VchOperID);
                    res.State = false;
                    res.Msg = errInfo;
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception in the checkout ends here. Dish coupons are rolled back, and the
                // exception message becomes res.Msg.
                Logger.WriteWCT3Log($"FinishPay #018 结账异常:{ex.Message}");
                Logger.ErrorLog("FinishPay #018 结账异常！", ex);
                if (dish_fav_list != null && dish_fav_list.Count > 0)
                {
                    RollBackDishFav(dish_fav_list.ToList(), currentOrder);
                }
                res.State = false;
                res.Msg = ex.Message;
            }

            // Reached after the save outcome or the catch block, but not after the early returns
            // inside the try block. The exception-order count is refreshed, and the display
            // callback is invoked when the count is zero or more and a callback is set.
            WCT3AppContext.GetWctExceptionCount();
            if (ClientConfig.Current.CurrentWct3ExceptionOrderCount >= 0 && WCT3AppContext.ShoWctExceptionOrderMessage != null)
            {
                WCT3AppContext.ShoWctExceptionOrderMessage.Invoke();
            }
            return res;
        }
    }
}
