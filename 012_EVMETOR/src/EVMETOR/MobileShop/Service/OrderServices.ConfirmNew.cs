/*
 * Confirms a mobile order for a bill and table, saves it as a temporary order, and sends it to the
 * receipt and kitchen printers. ConfirmNew parses the dish and memo JSON and rejects bills already
 * confirmed, locked tables and dishes past their sold-out limit. It then hands the order to
 * Finish, which saves it in its own transaction and, on success, refreshes the table screen and
 * starts Print on a background task. IsAddDishPrint picks "add dish" or "new order" titles for
 * both the returned print text and the printed slips. Two query helpers filter order lines by
 * their discount and special-price flags.
 */
using IDishWarnService = EVMETOR.Middleware.Services.Pos.IDishWarnService;
using MobileShopApplictionContext = JalviNo.Dinner.MobileShop.ClientMiddleware.Common.MobileCofingContext;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Core.Utils;
using EVMETOR.Hardware.Printer;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Pos;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using EVMETOR.PGSQLServer;

namespace EVMETOR.MobileShop.Service
{
    public partial class OrderServices : JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface.IOrderServices, IBaseBusiness
    {
        /// <summary>
        /// Returns a deferred LINQ query, so the filter runs again each time the result is
        /// enumerated. A line is kept only if its dish allows discount and the line has no present,
        /// favourable, allowance or member-price flag. Its special flag must equal "N" ignoring
        /// case, and a suit line needs Dish.DiscountStatus. A ChConsult found inside "12" excludes
        /// the line; an empty ChConsult also excludes it, because IndexOf finds an empty string at
        /// 0.
        /// </summary>
        private IEnumerable<OrderDishModel> GetNewNormalOrderDishes(IEnumerable<OrderDishModel> orderDishes)
        {
            var newItems = from orderDish in orderDishes
                           where orderDish.Dish.ChDiscount.IsTrue() && !orderDish.ChPresentflag.IsTrue() && "12".IndexOf(orderDish.ChConsult) < 0
                           && !orderDish.ChFaviurable.IsTrue() && "N".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase)
                           && !orderDish.ChAllowanceflag.IsTrue() && (!orderDish.ChSuitflag.IsTrue() || orderDish.Dish.DiscountStatus)
                           && orderDishes.Count(d => !d.ChSuitflag.IsTrue() && d.ParentFlowid == orderDish.IntId) == 0 && !orderDish.IfMemberPrice
                           select orderDish;
            return newItems;
        }

        /// <summary>
        /// Unlike GetNewNormalOrderDishes, this does not require Dish.ChDiscount and accepts lines
        /// with a null Dish. It rejects any line that has a ParentFlowid or whose dish has
        /// ChCurflag set. The result is an eager list holding at most one entry per input line, in
        /// input order.
        /// </summary>
        private IEnumerable<OrderDishModel> GetDiscountProOrderDishes(IEnumerable<OrderDishModel> orderDishes)
        {
            var helpOrderDishes = new List<OrderDishModel>();
            foreach (var data in orderDishes)
            {
                // These three dish numbers are compared exactly and case-sensitively; matching
                // lines are skipped before any flag test.
                if (data.ChDishno.Equals("DIS0000") || data.ChDishno.Equals("DIS0001") || data.ChDishno.Equals("DIS0002"))
                {
                    continue;
                }
                // Each line is wrapped in a one-item list so the same query shape can run per
                // line. FirstOrDefault then yields that line or null.
                var singleDishes = new List<OrderDishModel>();
                singleDishes.Add(data);
                var newItems = from orderDish in singleDishes
                               where !orderDish.ChPresentflag.IsTrue() && "12".IndexOf(orderDish.ChConsult) < 0
                               && !orderDish.ChFaviurable.IsTrue() && "N".Equals(orderDish.ChSpecialflag, StringComparison.CurrentCultureIgnoreCase)
                               && !orderDish.ChAllowanceflag.IsTrue() && !orderDish.ParentFlowid.HasValue &&
                               (orderDish.Dish == null || !orderDish.Dish.ChCurflag.IsTrue())
                               && orderDishes.Count(d => !d.ChSuitflag.IsTrue() && d.ParentFlowid == orderDish.IntId) ==
                               0
                               select orderDish;
                var fastModel = newItems.FirstOrDefault();
                if (fastModel != null)
                {
                    helpOrderDishes.Add(fastModel);
                    Logger.WriteMobileShopLog("折扣方案算特价:" + JsonConvert.SerializeObject(fastModel), null);
                }
            }
            return helpOrderDishes;
        }

        /// <summary>
        /// The outer scope's transaction wraps the checks, but Finish opens its own scope and
        /// commits or rolls back there. The outer transaction is then completed or aborted to match
        /// Finish's State.
        /// </summary>
        private APIResult ConfirmNew(string uuid, string midDishDetailJson, string midMemosJson, int int_people,
            string operId,string uid)
        {
            using (var scope = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                try
                {
                    Logger.WriteMobileShopLog("落单midDishDetailJson：" + midDishDetailJson, null);
                    Logger.WriteMobileShopLog("落单midMemosJson：" + midMemosJson, null);
                    Logger.WriteMobileShopLog("落单int_people：" + int_people.ToString(), null);
                    scope.BeginTransaction();
                    var dishes = JsonConvert.DeserializeObject<List<selrofen_u_tmp_orderdish>>(midDishDetailJson);
                    var memos = JsonConvert.DeserializeObject<List<selrofen_u_orderdish_memo>>(midMemosJson);
                    // The whole batch is booked to the bill and table of the first row. An empty
                    // dish list makes First throw, which the catch turns into a failed result
                    // carrying the exception message.
                    var billNo = dishes.First().billno;
                    var tableNo = dishes.First().tableno;

                    // A false answer here is reported as an already-confirmed order, so a second
                    // submit for the same bill and table stops before anything is saved.
                    if (!Wct3BusinessService.ExsitWCTOrderConfirmPush(billNo.Trim(), tableNo.Trim(), uid))
                    {
                        return new APIResult() { State = false, Msg = "此订单已经落单,不需要再次落单！" };
                    }
                    // When operId is null or empty, the operator stays "0000"; otherwise both the
                    // ID and the name are set to operId.
                    var operatorModel = new OperatorModel { VchOperID = "0000", VchOperator = "0000" };
                    //使用微信公众服务号的时候 ，默认操作员为0000
                    if (!string.IsNullOrEmpty(operId))
                    {
                        operatorModel = new OperatorModel { VchOperID = operId, VchOperator = operId };
                    }

                    var order = GetMasterModel(uuid, scope, billNo, tableNo, dishes, memos, operatorModel.VchOperID);

                    // Single quotes in the bill and table numbers are doubled so they stay inside
                    // the SQL string literals.
                    var lockFlag = scope.ExecuteScalar<string>(string.Format("Select ch_lockflag \tfrom selrofen_bt_table \twhere ch_billno = '{0}' AND ch_tableno = '{1}'", billNo.Replace("'", "''"), tableNo.Replace("'", "''")), new object[0]);
                    // Only the exact value "Y" blocks the order; a null, empty or any other flag
                    // lets it continue.
                    if (!string.IsNullOrEmpty(lockFlag) && lockFlag == "Y")
                    {
                        var lockMsg = "当前桌台已经被锁定，请问询服务员";
                        Logger.WriteMobileShopLog(string.Format("落单失败: '{0}','{1}', 结果：retcode:{2}:message:{3}", billNo, tableNo, false, lockMsg), null);
                        return new APIResult() { State = false, Msg = lockMsg };
                    }

                    //以下校验沽清
                    IList<OrderDishModel> allOrderDish = order.Tables[0].OrderDishes;

                    #region 校验菜品是否沽清
                    // The sold-out check asks the warn service about every dish number in the
                    // order at once. It then compares each warned dish's total in this order, plus
                    // NumSale, against NumWarn.
                    if (allOrderDish != null && allOrderDish.Count > 0)
                    {
                        //增加菜品时检查沽清
                        //查询沽清模型
                        var _dishWarnService = ServiceProxy.Create<IDishWarnService>();
                        var dishWarnModelList = _dishWarnService.GetDishWarnForDishes(allOrderDish.Select(o => new DishModel()
                        {
                            ChDishno = o.ChDishno
                        }).ToList());
                        if (dishWarnModelList != null && dishWarnModelList.Count() > 0)
                        {
                            var sb = new StringBuilder();
                            // Every warned dish that would exceed its limit is appended to one
                            // message, so the caller sees all blocked dishes together rather than
                            // only the first.
                            foreach (var warnModel in dishWarnModelList)
                            {
                                var dishGroup = allOrderDish.Where(orderDish => orderDish.ChDishno == warnModel.ChDishno);
                                if (dishGroup != null && dishGroup.Count() > 0)
                                {
                                    decimal curOrderItemCnt = 0;
                                    // A line with a positive weight counts by that weight
                                    // instead of its quantity, so each line adds one of the two,
                                    // never both.
                                    dishGroup.ToList().ForEach(orderDish =>
                                    {
                                        if (orderDish.NumWeight > 0)
                                        {
                                            //如果是划菜，累加划菜数量
                                            curOrderItemCnt = curOrderItemCnt + orderDish.NumWeight;
                                        }
                                        else
                                        {
                                            curOrderItemCnt = curOrderItemCnt + orderDish.Qty;
                                        }
                                    });

                                    // Example: NumWarn 10 and NumSale 7, with two lines of the
                                    // dish at Qty 2 and NumWeight 1.5, gives 1.5 + 2 = 3.5. Since
                                    // 3.5 + 7 = 10.5 > 10, the dish is reported. A total of
                                    // exactly 10 would still pass.
                                    if ((curOrderItemCnt + warnModel.NumSale) > warnModel.NumWarn)
                                    {
                                        sb.AppendFormat("品项:{0}，沽清数量为:{1}，已售:{2}，本次销售:{3}，无法继续销售；", warnModel.DishNameAndSpec, warnModel.NumWarn, warnModel.NumSale, curOrderItemCnt);
                                    }
                                }
                            }
                            if (!string.IsNullOrWhiteSpace(sb.ToString()))
                            {
                                return new APIResult() { State = false, Msg = sb.ToString() };
                            }
                        }
                    }
                    #endregion

                    // Only the first table receives the operator ID; ConfirmNew builds and checks
                    // only Tables[0].
                    order.Tables[0].OperID = operatorModel.VchOperID;
                    // On a false State from Finish, the outer transaction is aborted and Finish's
                    // message is returned unchanged.
                    var apiResult = Finish(order);
                    Logger.WriteMobileShopLog("finish" + apiResult.State + "  " + (apiResult.Msg ?? ""), null);
                    if (!apiResult.State)
                    {
                        scope.AbortTransaction();
                        return apiResult;
                    }
                    scope.CompleteTransaction();

                    return apiResult;
                }
                catch (Exception ex)
                {
                    scope.AbortTransaction();
                    Logger.WriteMobileShopLog("餐前临时表数据:" + midDishDetailJson + "做法：" + midMemosJson, null);
                    Logger.WriteMobileShopLog("餐前支付请求线下菜品数据", ex);
                    return new APIResult() { State = false, Msg = ex.Message };
                }
            }
        }

        /// <summary>
        /// 完成下单并缓存
        /// </summary>
        /// <param name="order">订单实体</param>
        public APIResult Finish(EVMETOR.Middleware.Models.Pos.OrderTempMasterModel order)
        {
            var result = new APIResult { State = false };

            using (var scope = new EVMETOR.Middleware.Data.PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                try
                {
                    //开启事务
                    scope.BeginTransaction();

                    var msg = string.Empty;
                    // Every dish on every table is stamped with this computer name before saving.
                    var computer = "移动POS3:MobilePOS";
                    foreach (var tables in order.Tables)
                    {
                        foreach (var dish in tables.OrderDishes)
                        {
                            dish.VchComputer = computer;
                        }
                    }


                    // SaveTmpOrder fills msg through ref; its success flag and message become the
                    // result, whether the save worked or failed.
                    var success = Wct3BusinessService.SaveTmpOrder(scope, order, ref msg);
                    result.State = success;
                    result.Msg = msg;

                    // The print text is returned in Data only when offline total printing is off.
                    // When it is on, Print prints the summary locally instead, so only one of the
                    // two paths produces it.
                    if (!MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.IsOfflinePrintTotal)
                    {
                        // This is computed before the commit, and also on a failed save, so Data
                        // can be filled even when State is false.
                        result.Data = GetDishPrintData(order);
                    }
                    result.Code = order.Billno;
                    if (success)
                    {
                        #region 保存成功后，开启事务打印

                        //提交事务
                        scope.CompleteTransaction();

                        // Errors from the table-screen refresh are logged and swallowed so that
                        // printing still starts.
                        try
                        {
                            if (EVMETOR.Client.Common.Business.Wct3BusinessService.RefreshFrmTable != null)
                            {
                                EVMETOR.Middleware.Logger.LogSystem("【###】移动餐厅点餐落单后刷新 餐桌界面");
                                EVMETOR.Client.Common.Business.Wct3BusinessService.RefreshFrmTable();//刷新菜台界面
                            }
                        }
                        catch (Exception ex)
                        {
                            //异常不影响下面的出品
                            EVMETOR.Middleware.Logger.ErrorLog("【###】移动餐厅.0：落单数据保存 异常！", ex);
                        }

                        // The print task is started and not awaited. Finish returns as soon as it
                        // starts, and print errors never reach the returned result.
                        var task = new Task(() =>
                        {
                            Print(order);
                        });
                        task.Start();

                        #endregion
                    }
                    else
                    {
                        //回滚事务
                        scope.AbortTransaction();
                    }

                    return result;
                }
                catch (Exception ex)
                {
                    //回滚事务
                    scope.AbortTransaction();

                    Logger.WriteMobileShopLog("pr_wct_finish", ex);

                    // Any exception rolls back this transaction and becomes a failed result with
                    // the exception message.
                    return new APIResult { State = false, Msg = ex.Message };
                }
            }
        }

        public void Print(OrderTempMasterModel order)
        {
            bool isAddDish = IsAddDishPrint(order);

            List<OrderDishModel> listPrintDish = new List<OrderDishModel>();
            // The print list is a separate copy of the first table's dish list. Later assignments
            // of the list do not touch the order's own collection.
            order.Tables[0].OrderDishes.ToList().ForEach(x => { listPrintDish.Add(x); });

            ///打印   特殊扣率餐牌汇总单
            if (GPosDevice.InitPrinter(false, true, false, order.Tables[0].TableNo, "2", ""))
            {
                #region  餐牌打印之后 自动打印单据汇总表                

                string sqlStrMobileConfig = @"select sys_var_value From t_sys_mobile_shop_config where sys_var_name='mobileShopConfig'";
                var mobileConfigJson = _dbHelper.ExecuteQueryAsSingle(sqlStrMobileConfig, CommandType.Text, null);

                var model = new DownloadMobileConfig();
                if (mobileConfigJson != null)
                {
                    model = JsonConvert.DeserializeObject<DownloadMobileConfig>(mobileConfigJson.ToString());
                }
                string deskNo = string.Empty;
                if (model != null && model.DownloadSetting != null && !string.IsNullOrEmpty(model.DownloadSetting.PrintCheckOrderEnd))
                {
                    deskNo = model.DownloadSetting.PrintCheckOrderEnd;
                }
                #endregion
                // The order-dish summary prints here only when offline total printing is on and
                // the printer set up above initialised. This mirrors the branch in Finish that
                // returns print text when the flag is off.
                if (MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.IsOfflinePrintTotal)
                {
                    GPosDevice.PrintOrderDish(order,listPrintDish, isAddDish ? "移动餐厅加菜单" : "移动餐厅点菜单");
                }
            }



            #region 开启打印服务
     

            var masterModel = new OrderMasterModel();
            masterModel.Billno = order.Billno;

            // The tables are rebuilt from the string form of order.Tables, giving a separate
            // OrderTableModel list. Matching tables then receive fields from the original.
            var tables =
                JsonConvert.DeserializeObject<List<OrderTableModel>>(order.Tables.ToStr());
            masterModel.Tables = tables;

            foreach (var table in tables)
            {
                // Tables are matched on both TableNo and WayNo. Every matched table gets the first
                // table's dish list, while the way name, table name and memo come from its own
                // matching original.
                var tempTable = order.Tables.ToList().Find(x => x.TableNo == table.TableNo && x.WayNo == table.WayNo);
                if (tempTable != null)
                {
                    table.OrderDishes = listPrintDish;
                    table.WayName = tempTable.WayName;
                    table.TableName = tempTable.TableName;
                    table.Memo = tempTable.Memo;
                }
            }

            //模拟网络传输
            var stream = SerializationHelper.SerializeObjectToBytes(masterModel);

            var printmasterModel =
               SerializationHelper.DeserializeObjectFromBytes<OrderMasterModel>(stream);

            Logger.WriteMobileShopLog("时间：" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "，单号：" + printmasterModel.Billno + ", 执行【厨打，出品，标签】打印。", null);
            #region  厨打，出品，标签
            //厨打
            GKitchenLabelPrinter.KitchenPrint(printmasterModel, isAddDish ? "[厨]移动餐厅加菜" : "厨打单", null);
            //出品
            GKitchenLabelPrinter.DishOutPrint(printmasterModel, isAddDish ? "[出]移动餐厅加菜" : "出品单");

            //标签
            GKitchenLabelPrinter.LabelPrint(printmasterModel, "1", null);

            #endregion

            #region  打印出品命令

            ///打印出品命令
            GKitchenLabelPrinter.DishOutCommand(printmasterModel, false);

            #endregion
             #endregion
        }


        /// <summary>
        /// Returns an empty list when the printer fails to initialise or MobilePrintOrderDish
        /// returns null. Otherwise there is one PrintString per returned segment.
        /// </summary>
        public ArrayList GetDishPrintData(OrderTempMasterModel order)
        {
            ArrayList printStrList = new ArrayList();

            bool isAddDish = IsAddDishPrint(order);

            List<OrderDishModel> listPrintDish = new List<OrderDishModel>();
            order.Tables[0].OrderDishes.ToList().ForEach(x => { listPrintDish.Add(x); });

            ///打印   特殊扣率餐牌汇总单
            if (GPosDevice.InitPrinter(false, true, false, order.Tables[0].TableNo, "2", ""))
            {
                List<EVMETOR.Hardware.Printer.PrintString> retResult = EVMETOR.Client.Common.GPosDevice.MobilePrintOrderDish(order, listPrintDish, isAddDish ? "移动餐厅加菜单" : "移动餐厅点菜单");

                if (retResult != null)
                {
                    int index = 0;
                    retResult.ForEach(x =>
                    {
                        PrintString printString = new PrintString();
                        printString.backup = 0;
                        printString.bold = 0;
                        // itemindex counts up from 0 in the order the segments are returned. The
                        // other layout fields are left at 0, and only the text carries content.
                        printString.itemindex = index;
                        printString.largeDivisor = 0;
                        printString.largeDividend = 0;
                        printString.len = 0;
                        // The segment bytes are decoded with the process's default encoding, so
                        // the text depends on the machine's code page.
                        printString.writestr = System.Text.Encoding.Default.GetString(x.Body);
                        printString.width = 0;
                        printStrList.Add(printString);
                        index++;
                    });
                }
            }

            return printStrList;
        }

        /// <summary>
        /// Only the three business modes listed can produce true; any other mode returns false
        /// without querying. An exception is logged and also gives false, so printing falls back to
        /// the new-order titles.
        /// </summary>
        private bool IsAddDishPrint(OrderTempMasterModel order)
        {
            try
            {
                if ((MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.BunessMode == BunessMode.快餐)        //快餐
                ||(MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.BunessMode == BunessMode.中餐)         //中餐、
                || (MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.BunessMode == BunessMode.甜品水吧))  //甜品水吧
                {
                    // A null bill number becomes an empty string, and single quotes are doubled,
                    // before it is placed in the SQL literal.
                    string safeBillno = (order.Billno ?? string.Empty).Replace("'", "''");
                    string sqlTmpStr = string.Format("SELECT count(0) FROM selrofen_u_tmp_orderdish where ch_billno = '{0}'", safeBillno);
                    var tmpN = _dbHelper.ExecuteQueryAsSingle(sqlTmpStr, CommandType.Text).ToStr();
                    int tmpCount = tmpN.TryInt();
                    // More temp rows for the bill than dishes in this submission means earlier
                    // rows already exist. Example: 5 temp rows against 3 current dishes returns
                    // true.
                    if (tmpCount > order.Tables[0].OrderDishes.Count)
                    {
                        return true;
                    }

                    sqlTmpStr = string.Format("SELECT count(0) FROM selrofen_u_orderdish where ch_billno = '{0}'", safeBillno);
                    var formalN = _dbHelper.ExecuteQueryAsSingle(sqlTmpStr, CommandType.Text).ToStr();
                    int formalCount = formalN.TryInt();
                    // Any row already in the formal order table for this bill also marks the order
                    // as an added-dish order.
                    if (formalCount > 0)
                    {
                        return true;
                    }
                }


            }
            catch (Exception ex)
            {
                Logger.ErrorLog("IsAddDishPrint 异常！", ex);
            }

            return false;
        }
    }
}
