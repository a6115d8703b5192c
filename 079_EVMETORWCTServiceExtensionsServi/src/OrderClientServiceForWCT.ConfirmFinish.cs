/*
 * Takes a scanned-code dine-in order and splits its first table's dishes into three groups:
 * Meituan voucher dishes, TikTok voucher dishes and ordinary dishes. Each voucher group is
 * pre-settled through CommonService, and its receipts print on a background task. Ordinary dishes
 * are saved to the temporary order tables in one PostgreSQL transaction and then printed through
 * Print, which calls IsAddDishPrint to choose the first-order or add-dish ticket titles. The other
 * members answer client queries: CheckTableState gates GetOrder, GetPayNo issues a checkout number
 * and GetConfig reads the shop settings from selrofen_sys_parameter.
 */
using Newtonsoft.Json;
using Npgsql;
using JalviNo.Dinner.SocketMiddleware;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.WCT3.KZClientService.Common;
using JalviNo.Dinner.WCT3.ClientService.Services;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business;
using EVMETOR.Core;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.PGSQLServer;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace EVMETOR.WCTServiceExtensions.Service
{
    public partial class OrderClientServiceForWCT : BaseService, JalviNo.Dinner.SocketMiddleware.Interface.IOrderClientService
    {
        /// <summary>
        /// Processes the stages in a fixed order: Meituan, then TikTok, then ordinary dishes. The
        /// first stage that fails returns its own APIResult at once. Stages that already succeeded
        /// stay settled or saved, and the table screen is not refreshed.
        /// </summary>
        public APIResult ConfirmNewFinish(EVMETOR.Middleware.Models.Pos.OrderTempMasterModel order)
        {
            // The reply starts as a failure and becomes true only at the end, after both stage
            // flags are checked.
            APIResult result = new APIResult { State = false };
            // Both flags start true, so a group with no dishes counts as passed. A group that runs
            // sets its flag false first and back to true only after it succeeds.
            bool result_preCheckoutTicket = true;
            bool result_finish = true;
            // Tables[0] must exist, because this runs outside any try and an empty Tables list
            // throws to the caller. The three filters are lazy, and each Count() and ToList()
            // below enumerates them again.
            IEnumerable<OrderDishModel> dishes = order.Tables[0].OrderDishes.Where(p => !p.IsTikTokDish && !p.IsMTTicketDish);
            IEnumerable<OrderDishModel> dishes_dy = order.Tables[0].OrderDishes.Where(p => p.IsTikTokDish);//抖音团购券菜品
            IEnumerable<OrderDishModel> dishes_mt = order.Tables[0].OrderDishes.Where(p => p.IsMTTicketDish);//美团团购券菜品
            // The order is serialized once so that each group can deserialize its own deep copy.
            // Replacing OrderDishes on one copy then leaves the input order and the other copies
            // untouched.
            string order_data = Newtonsoft.Json.JsonConvert.SerializeObject(order);

            //美团团购券菜品 
            if (dishes_mt != null && dishes_mt.Count() > 0)
            {
                result_preCheckoutTicket = false;
                // The copy keeps the whole order header but has its dish list cut down to the
                // Meituan voucher dishes alone.
                EVMETOR.Middleware.Models.Pos.OrderTempMasterModel order_preCheckoutTicket_mt = Newtonsoft.Json.JsonConvert.DeserializeObject<EVMETOR.Middleware.Models.Pos.OrderTempMasterModel>(order_data);//用于先结菜品
                order_preCheckoutTicket_mt.Tables[0].OrderDishes = dishes_mt.ToList();
                //美团菜品暂结
                EVMETOR.Middleware.Models.Pos.OrderMasterModel orderMaster_preCheckoutTicket_mt = null; EVMETOR.Middleware.Models.Pos.CheckoutMasterModel checkoutMaster_preCheckoutTicket_mt = null;
                // MeiTuanPreCheckout fills the out parameters with the settled order and checkout.
                // These are used only for printing.
                APIResult result_preCheckout_mt = CommonService.MeiTuanPreCheckout(order_preCheckoutTicket_mt, out orderMaster_preCheckoutTicket_mt, out checkoutMaster_preCheckoutTicket_mt, "MC");
                Logger.WriteWCT3Log($"正餐落单 ConfirmNewFinish 【#002】：美团团购券菜品暂结结果：{JsonConvert.SerializeObject(result_preCheckout_mt)}！");
                // No earlier stage exists at this point, so returning here leaves nothing settled.
                if (result_preCheckout_mt.State == false)
                {
                    return result_preCheckout_mt;
                }
                result_preCheckoutTicket = true;

                // Receipts print only when both out models came back. A successful pre-checkout
                // with either one null just skips printing.
                if (orderMaster_preCheckoutTicket_mt != null && checkoutMaster_preCheckoutTicket_mt != null)
                {
                    // The settled models are snapshotted to bytes before the task starts. The
                    // background printer then works on its own copies and does not share objects
                    // with this thread.
                    byte[] dataOrder = (byte[])EVMETOR.Core.Utils.SerializationHelper.SerializeObjectToBytes(orderMaster_preCheckoutTicket_mt);
                    byte[] dataCheckout = (byte[])EVMETOR.Core.Utils.SerializationHelper.SerializeObjectToBytes(checkoutMaster_preCheckoutTicket_mt);

                    //别影响先续打菜品
                    Task task = Task.Factory.StartNew(() =>
                    {
                        // The task is started and not awaited. The method can therefore return
                        // before printing ends, and any print exception is caught and logged here
                        // instead of reaching the caller.
                        try
                        {
                            var orderCopy = EVMETOR.Core.Utils.SerializationHelper.DeserializeObjectFromBytes<EVMETOR.Middleware.Models.Pos.OrderMasterModel>(dataOrder);
                            var checkoutCopy = EVMETOR.Core.Utils.SerializationHelper.DeserializeObjectFromBytes<EVMETOR.Middleware.Models.Pos.CheckoutMasterModel>(dataCheckout);
                            PosPrint(orderCopy, checkoutCopy);
                            KC_PrintTotal(orderCopy);
                        }
                        catch (Exception ex)
                        {
                            Logger.WriteWCT3Log($"正餐落单 ConfirmNewFinish 【#003】：美团团购券菜品暂结成功，小票打印发生异常！原因：{ex.Message}！");
                            Logger.ErrorLog("正餐落单 ConfirmNewFinish 【#003】美团团购券菜品暂结成功，小票打印发生异常！", ex);
                        }
                    });
                }
            }
            //end 美团团购券菜品

            //抖音团购券菜品 
            if (dishes_dy != null && dishes_dy.Count() > 0)
            {
                result_preCheckoutTicket = false;
                // This step is the same as the Meituan stage but works on its own fresh copy
                // holding only TikTok voucher dishes.
                EVMETOR.Middleware.Models.Pos.OrderTempMasterModel order_preCheckoutTicket = Newtonsoft.Json.JsonConvert.DeserializeObject<EVMETOR.Middleware.Models.Pos.OrderTempMasterModel>(order_data);//用于先结菜品
                order_preCheckoutTicket.Tables[0].OrderDishes = dishes_dy.ToList();
                //抖音菜品暂结
                EVMETOR.Middleware.Models.Pos.OrderMasterModel orderMaster_preCheckoutTicket = null; EVMETOR.Middleware.Models.Pos.CheckoutMasterModel checkoutMaster_preCheckoutTicket = null;
                // The "DY" code is passed through to TikTokPreCheckout as given.
                APIResult result_preCheckout = CommonService.TikTokPreCheckout(order_preCheckoutTicket, out orderMaster_preCheckoutTicket, out checkoutMaster_preCheckoutTicket, "DY");
                Logger.WriteWCT3Log($"正餐落单 ConfirmNewFinish 【#002】：抖音团购券菜品暂结结果：{JsonConvert.SerializeObject(result_preCheckout)}！");
                // A failure here returns while the Meituan group may already be pre-settled and
                // printing. That earlier settlement is not undone.
                if (result_preCheckout.State == false)
                {
                    return result_preCheckout;
                }
                result_preCheckoutTicket = true;

                // Printing runs only when both settled models are present, as in the Meituan
                // branch.
                if (orderMaster_preCheckoutTicket != null && checkoutMaster_preCheckoutTicket != null)
                {
                    byte[] dataOrder = (byte[])EVMETOR.Core.Utils.SerializationHelper.SerializeObjectToBytes(orderMaster_preCheckoutTicket);
                    byte[] dataCheckout = (byte[])EVMETOR.Core.Utils.SerializationHelper.SerializeObjectToBytes(checkoutMaster_preCheckoutTicket);

                    //别影响先续打菜品
                    Task task = Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var orderCopy = EVMETOR.Core.Utils.SerializationHelper.DeserializeObjectFromBytes<EVMETOR.Middleware.Models.Pos.OrderMasterModel>(dataOrder);
                            var checkoutCopy = EVMETOR.Core.Utils.SerializationHelper.DeserializeObjectFromBytes<EVMETOR.Middleware.Models.Pos.CheckoutMasterModel>(dataCheckout);
                            PosPrint(orderCopy, checkoutCopy);
                            KC_PrintTotal(orderCopy);
                        }
                        catch (Exception ex)
                        {
                            Logger.WriteWCT3Log($"正餐落单 ConfirmNewFinish 【#003】：抖音团购券菜品暂结成功，小票打印发生异常！原因：{ex.Message}！");
                            Logger.ErrorLog("正餐落单 ConfirmNewFinish 【#003】抖音团购券菜品暂结成功，小票打印发生异常！", ex);
                        }
                    });
                }
            }
            //end 抖音团购券菜品

            if (dishes != null && dishes.Count() > 0)
            {
                // Holds this stage's own outcome. On failure it is returned to the caller as-is,
                // carrying the save message or exception message.
                APIResult result_finish2 = new APIResult { State = false };
                result_finish = false;
                // A third independent copy of the order, holding only the non-voucher dishes.
                EVMETOR.Middleware.Models.Pos.OrderTempMasterModel order_finish = Newtonsoft.Json.JsonConvert.DeserializeObject<EVMETOR.Middleware.Models.Pos.OrderTempMasterModel>(order_data);
                order_finish.Tables[0].OrderDishes = dishes.ToList();

                // Uses its own connection, which is disposed when the save and printing finish.
                using (PGSqlHelper sqlHelper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {
                    try
                    {
                        EVMETOR.Middleware.Models.Pos.OrderTempMasterModel input = order_finish;

                        // The transaction covers only SaveTmpOrder. Printing happens after commit.
                        sqlHelper.BeginTransaction();
                        #region 保存点餐单
                        string strMessage = string.Empty;

                        //终端名称
                        //扫码点餐是WCT3.V2，微点是WCT3
                        string computer = $"{EVMETOR.PGSQLServer.PgConfig.Current.ModeType}:WCT3";
                        // Every table's dishes are stamped, although only the first table's dish
                        // list was replaced above.
                        foreach (var table in input.Tables)
                        {
                            foreach (var dish in table.OrderDishes)
                            {
                                dish.VchComputer = computer;
                            }
                        }

                        // SaveTmpOrder reports its reason through strMessage. Its boolean alone
                        // decides between commit and rollback.
                        bool flg = EVMETOR.Client.Common.Business.Wct3BusinessService.SaveTmpOrder(sqlHelper, input, ref strMessage);
                        result_finish2.State = flg;
                        result_finish2.Msg = strMessage;
                        if (flg)
                        {
                            // The commit comes before Print, so a print failure cannot roll back
                            // an order that has already been saved. Print also runs after the
                            // save, so IsAddDishPrint counts rows that include these dishes.
                            sqlHelper.CompleteTransaction();
                            try
                            {
                                // Print errors are only logged, and the stage still counts as
                                // succeeded.
                                Print(input);
                            }
                            catch (Exception exPrint)
                            {
                                Logger.ErrorLog("正餐落单 ConfirmNewFinish 【#006】：落单成功，小票打印发生异常！", exPrint);
                            }
                        }
                        else
                        {
                            sqlHelper.AbortTransaction();
                        }
                        #endregion
                    }
                    catch (Exception ex)
                    {                        
                        // Any exception during the save rolls back and turns the exception message
                        // into the failure reply.
                        sqlHelper.AbortTransaction();
                        Logger.WriteWCT3Log("pr_wct_finish", ex);
                        result_finish2.State = false;
                        result_finish2.Msg = ex.Message;
                    }

                    // The save outcome is logged whether it passed or failed, before the early
                    // return.
                    Logger.WriteWCT3Log($"正餐落单 ConfirmNewFinish 【#001】：落单结果：{Newtonsoft.Json.JsonConvert.SerializeObject(result_finish2)}！");
                    if (result_finish2.State == false)
                    {
                        return result_finish2;
                    }
                    result_finish = true;
                }
            }

            // The refresh runs after every stage has passed, even when the order had no dishes at
            // all. A failing refresh is only logged.
            try
            {
                // RefreshFrmTable is a static delegate that stays null until something assigns it,
                // so the check skips the refresh when no handler is set.
                if (EVMETOR.Client.Common.Business.Wct3BusinessService.RefreshFrmTable != null)
                {
                    Logger.LogSystem("正餐落单 ConfirmNewFinish 【#004】：扫码点餐落单/暂结 后刷新餐桌界面！");
                    EVMETOR.Client.Common.Business.Wct3BusinessService.RefreshFrmTable();
                }
            }
            catch (Exception exfff)
            {
                Logger.LogSystem("正餐落单 ConfirmNewFinish 【#005】：扫码点餐落单/暂结 后刷新餐桌界面时发生异常！");
                Logger.ErrorLog("正餐落单 ConfirmNewFinish 【#005】：扫码点餐落单/暂结 后刷新餐桌界面时发生异常！", exfff);
            }

            // Combines both stage flags into the reply's State. The reply carries no message on
            // success.
            if (result_finish && result_preCheckoutTicket)
            {
                result.State = true;
            }
            else
            {
                result.State = false;
            }

            return result;
        }
        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="order">已落单订单实体</param>
        public void Print(EVMETOR.Middleware.Models.Pos.OrderTempMasterModel order)
        {
            // The whole order is logged as JSON before printing.
            Logger.WriteWCT3Log("Print #1" + Newtonsoft.Json.JsonConvert.SerializeObject(order));
            // Decided once up front. The same answer picks the cashier ticket title and all
            // kitchen ticket titles.
            bool isAddDishPrint = IsAddDishPrint(order);

            /**
            * 为降低代码修改影响
            * 直接复制一份order，进行Table中菜品替换
            * 修复扫码点餐默认暂结后打印最新菜品时混入历史菜品
            **/
            List<OrderDishModel> listPrintDish = new List<OrderDishModel>();
            // Copies the first table's dishes into a new list. The ticket then prints only the
            // dishes passed in, which are the ones just saved.
            order.Tables[0].OrderDishes.ToList().ForEach(x => listPrintDish.Add(x));
            //收银小票打印
            if (GPosDevice.InitPrinter(false, true, false, order.Tables[0].TableNo, "2", "", 0))
            {
                Logger.WriteWCT3Log("Print #2.0");
                // The cashier ticket also depends on the WOTablePrint general setting for this
                // client's PosNo.
                if ((ServiceProxy.Create<ISysParameterService>()).GetGeneralSetting(ClientConfig.Current.PosNo).WOTablePrint == true)
                {
                    Logger.WriteWCT3Log("Print #2.1");
                    GPosDevice.PrintOrderDish(order, listPrintDish, isAddDishPrint ? "扫码加菜单" : "扫码点菜单");
                }
            }
            //厨房小票打印
            Logger.WriteWCT3Log("Print #3");
            // The kitchen printers take an OrderMasterModel, so one is built from the temporary
            // order. Only Billno and the tables are carried over.
            EVMETOR.Middleware.Models.Pos.OrderMasterModel orderCopy = new EVMETOR.Middleware.Models.Pos.OrderMasterModel();
            orderCopy.Billno = order.Billno;
            // AutoMapper maps the tables. The loop below then overwrites the fields the kitchen
            // tickets need from the matching source table.
            List<OrderTableModel> tables = AutoMapper.Mapper.Map<List<OrderTableModel>>(order.Tables);
            orderCopy.Tables = tables;
            foreach (var table in tables)
            {
                // A mapped table is matched to its source table by both TableNo and WayNo. A table
                // with no match keeps its mapped values.
                var orderTempTable = order.Tables.ToList().Find(x => x.TableNo == table.TableNo && x.WayNo == table.WayNo);
                if (orderTempTable != null)
                {
                    // Every matching table gets the same list instance, which holds only the first
                    // table's saved dishes.
                    table.OrderDishes = listPrintDish;//只打印落单中的菜
                    table.WayName = orderTempTable.WayName;//打印并台备注
                    table.TableName = orderTempTable.TableName;//事业部名称
                    table.Memo = orderTempTable.Memo;
                }
            }
            // A byte round-trip makes a detached copy, so the four printer calls below all work on
            // the same separate copy and not on the objects built above.
            var order2 = EVMETOR.Core.Utils.SerializationHelper.DeserializeObjectFromBytes<EVMETOR.Middleware.Models.Pos.OrderMasterModel>(EVMETOR.Core.Utils.SerializationHelper.SerializeObjectToBytes(orderCopy));
            Logger.WriteWCT3Log("时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "，单号：" + order2.Billno + ", 执行【厨打，出品，标签】打印。");
            // Add-dish rounds use the "加菜" titles. Otherwise the first-order kitchen and dish-out
            // titles are used.
            GKitchenLabelPrinter.KitchenPrint(order2, isAddDishPrint ? "[厨]微餐厅3加菜" : "厨打单");
            GKitchenLabelPrinter.DishOutPrint(order2, isAddDishPrint ? "[出]微餐厅3加菜" : "出品单");
            GKitchenLabelPrinter.LabelPrint(order2, "1");
            // DishOutCommand receives the add-dish flag directly instead of a title.
            GKitchenLabelPrinter.DishOutCommand(order2, isAddDishPrint);
        }

        /// <summary>
        /// 判断是否为加菜后续打
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        private bool IsAddDishPrint(OrderTempMasterModel order)
        {
            // Opens its own connection, separate from the one used for the save.
            using (PGSqlHelper sqlHelper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                try
                {
                    // COALESCE turns a null value into '0', and ToStr("0") covers a missing row.
                    // Only the value "1" enables the checks below, so any other mode returns
                    // false.
                    string VchValue = sqlHelper.ExecuteQueryAsSingle($"Select COALESCE(vch_value,'0') from selrofen_sys_parameter where vch_parameter = 'wct_shopmode'", System.Data.CommandType.Text).ToStr("0");
                    //扫码点餐模式
                    if (VchValue == "1")
                    {
                        string strSql = "SELECT count(0) FROM selrofen_u_tmp_orderdish where ch_billno = @billno";
                        // The temporary dish table already holds the dishes just saved. More rows
                        // than this submission carries means earlier rounds exist. For example, 5
                        // rows for 3 submitted dishes gives true.
                        int tempDishCount = ((object)sqlHelper.ExecuteQueryAsSingle(strSql, System.Data.CommandType.Text, new System.Data.Common.DbParameter[] { new NpgsqlParameter("billno", (object)order.Billno ?? DBNull.Value) })).ToStr().TryInt();
                        if (tempDishCount > order.Tables[0].OrderDishes.Count)
                        {
                            return true;
                        }
                        else
                        {
                            // When the counts match, the bill can still be an add-dish round if
                            // any dishes for it already sit in selrofen_u_orderdish. A count of 1
                            // or more gives true.
                            strSql = "SELECT count(0) FROM selrofen_u_orderdish where ch_billno = @billno";
                            int dishCount = ((object)sqlHelper.ExecuteQueryAsSingle(strSql, System.Data.CommandType.Text, new System.Data.Common.DbParameter[] { new NpgsqlParameter("billno", (object)order.Billno ?? DBNull.Value) })).ToStr().TryInt();
                            if (dishCount > 0)
                            {
                                return true;
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // A database error is logged and treated as a first-order print, giving false.
                    Logger.ErrorLog("IsAddDishPrint 异常！", ex);
                }
            }
            return false;
        }
		 /// <summary>
		 /// Returns State true unless the shop is in scanned-code mode and the table fails a check.
		 /// The kind parameter is only logged.
		 /// </summary>
		 private APIResult CheckTableState(string tableno, string kind,string action)
        {
            APIResult rev = new APIResult { State = true };
            try
            {
                Logger.WriteWCT3Log($"CheckTableState : tableno:{tableno}  kind :{kind}");
                using (PGSqlHelper sqlHelper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
                {
                //扫码点餐模式,线下非闪结模式线上不允许结账
                string VchValue = sqlHelper.ExecuteQueryAsSingle($"Select COALESCE(vch_value,'0') from selrofen_sys_parameter where vch_parameter = 'wct_shopmode'", System.Data.CommandType.Text).ToStr("0");
                // All checks apply only when wct_shopmode is "1". Any other mode passes straight
                // to the default success.
                if (VchValue == "1")
                {
                    // Counts table rows with ch_kind '3' among all rows that share a bill with
                    // this table. Any such row refuses online checkout.
                    int count = Convert.ToInt32(sqlHelper.ExecuteQueryAsSingle("SELECT COUNT(1) FROM selrofen_bt_table WHERE ch_kind='3' AND ch_billno IN (SELECT ch_billno FROM selrofen_bt_table WHERE ch_tableno=@tableno)", System.Data.CommandType.Text, new System.Data.Common.DbParameter[] { new NpgsqlParameter("tableno", (object)tableno ?? DBNull.Value) }));
                    if (count > 0)
                    {
                        Logger.WriteWCT3Log($"【CheckTableState #001】 当前餐桌【{tableno}】存在并台，不允许线上结账，请呼叫服务员结账！");
                        return new APIResult { State = false, Msg = "存在并台，不允许线上结账，请呼叫服务员结账" };
                    }
                    // A temporary table row for this table with a non-empty ch_wayno also refuses
                    // checkout.
                    count = Convert.ToInt32(sqlHelper.ExecuteQueryAsSingle("SELECT COUNT(1) FROM selrofen_u_tmp_table WHERE ch_tableno=@tableno AND ch_wayno IS NOT NULL AND ch_wayno <>''", System.Data.CommandType.Text, new System.Data.Common.DbParameter[] { new NpgsqlParameter("tableno", (object)tableno ?? DBNull.Value) }));
                    if (count > 0)
                    {
                        Logger.WriteWCT3Log($"【CheckTableState #002】 当前餐桌【{tableno}】存在搭台，不允许线上结账，请呼叫服务员结账！");
                        return new APIResult { State = false, Msg = "存在搭台，不允许线上结账，请呼叫服务员结账" };
                    }
                    // The lock check runs only for the "query" action. A lock flag of "y" or "Y"
                    // refuses.
                    if (action == "query")
                    {
                        //检查餐桌是否被锁定
                        string ch_lockflag = sqlHelper.ExecuteQueryAsSingle("select ch_lockflag from selrofen_bt_table where ch_tableno = @tableno ", System.Data.CommandType.Text, new System.Data.Common.DbParameter[] { new NpgsqlParameter("tableno", (object)tableno ?? DBNull.Value) }).ToStr("");
                        if (!string.IsNullOrEmpty(ch_lockflag) && ch_lockflag.ToUpper() == "Y")
                        {
                            Logger.WriteWCT3Log($"【CheckTableState #003】 当前餐桌【{tableno}】已被锁定，请呼叫服务员处理！");
                            return new APIResult { State = false, Msg = $"当前餐桌【{tableno}】已被锁定，请呼叫服务员处理！" };
                        }
                    }

                }
                return rev;
                }
            }
            catch (Exception ex)
            {
                // Any exception becomes a failure carrying the exception message, so callers treat
                // it as a refusal.
                Logger.WriteWCT3Log($"CheckTableState返回异常 : {ex.ToString()}");
                return new APIResult { State = false, Msg =ex.Message };
            }
        }
        public APIResult GetOrder(string tableno, string kind, string memberJson, bool isDiscount, string strPara01)
        {
            Logger.WriteWCT3Log($"[#001]OrderClientServiceForWCT--GetOrder: 查询线下订单tableno:{tableno}  kind:{kind} isDiscount:{isDiscount} strPara01:{strPara01} ");
            if (!string.IsNullOrWhiteSpace(memberJson))
            {
                Logger.WriteWCT3Log($"[#002]OrderClientServiceForWCT--GetOrder: memberJson--{memberJson}");
            }
            APIResult result = new APIResult();

            try
            {
                //检查餐桌是否允许
                if (isDiscount)
                {
                    result = CheckTableState(tableno, kind, "query");
                    if (!result.State)
                    {
                        return result;
                    }
                }
                // Only the Data of this lookup is used. Null Data gives an empty bill number,
                // which is passed on as-is.
                result = GetBillNoForGetOrder(tableno, kind);
                string billno = result.Data == null ? "" : result.Data.ToString();
                // Missing member JSON becomes an empty MemberInfo, so ReturnOrder never receives
                // null.
                MemberInfo memberInfo = string.IsNullOrWhiteSpace(memberJson) ? null : JsonConvert.DeserializeObject<MemberInfo>(memberJson);
                if (memberInfo == null)
                {
                    memberInfo = new MemberInfo();
                }
                if (isDiscount)
                {
                    // Discounts are applied with the raw member JSON before the order is read
                    // back. A discount failure is returned in place of the order.
                    result = OrderDishDis(billno, tableno, memberJson, null, true);
                    if (!result.State)
                    {
                        return result;
                    }
                }
                // ReturnOrder builds the reply with the bill number, the table, the member and the
                // discount flag.
                result = ReturnOrder(billno, "1", tableno, memberInfo, "", isDiscount, "");
                return result;
            }
            catch (Exception e)
            {
                Logger.WriteWCT3Log($"GetOrder异常:" + e.ToString());
                Logger.WriteWCT3Log("获取订单数据GetOrder", e);
                return new APIResult { State = false, Msg = e.Message };
            }
        }
        public APIResult GetPayNo(string kind, string kd_date = "")
        {
            string newPayNo = "";
            // The number is generated before any database work. It is returned even when the log
            // write below fails.
            newPayNo = new CommonService().GenerateNewNum(SheetType.CheckOutNumType, "yyMMdd");
            Logger.WriteWCT3Log($"GetPayNo #1 获取结账单号 传入参数：【kind：'{kind}'】【kd_date：'{kd_date}'】 结果：{ newPayNo} ");
            using (PGSqlHelper sqlHelper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                try
                {
                    DateTime dt;
                    // A kd_date that cannot be parsed, including an empty one, is replaced by the
                    // current time.
                    if (!DateTime.TryParse(kd_date, out dt))
                        dt = DateTime.Now;
                    Logger.WriteWCT3Log("GetPayNo #2 PayNoLog：" + dt.ToString("yyyy-MM-dd HH:mm:ss"));
                    // The delete runs before the insert, so generating the same number twice
                    // leaves one PayNoLog row with the latest date.
                    string sql = $"delete from PayNoLog where payno='{newPayNo}'; " +
                    $" insert into PayNoLog(payno,createdate) values ('{newPayNo}','{dt}')";
                    sqlHelper.Execute(sql);
                }
                catch (Exception e)
                {
                    // A failed log write is only recorded. The method still returns State true
                    // with the new number.
                    Logger.WriteWCT3Log("GetPayNo #3 获取最新的结账单号GetPayNo记录时异常", e);
                    sqlHelper.AbortTransaction();
                }
            }
            return new APIResult { State = true, Data = newPayNo };
        }
        public APIResult TableWaitBalacnce(string billno, string tableno)
        {
            // Always succeeds and ignores both arguments.
            return new APIResult { State = true };
        }
        /// <summary>
        /// Reads the self-ordering settings from selrofen_sys_parameter. Missing parameters fall back
        /// to the defaults written after each query.
        /// </summary>
        public APIResult GetConfig()
        {
            using (PGSqlHelper sqlHelper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                // ShopMode defaults to "0" before any read.
                ClientConfigModel rev = new ClientConfigModel { ShopMode = "0" };
                try
                {
                    // All the reads share one transaction, which is committed only after every
                    // setting is read.
                    sqlHelper.BeginTransaction();

                    string sql = $"Select COALESCE(vch_value,'1') from selrofen_sys_parameter where vch_parameter = 'wct_paymode'\t";
                    var wct_paymode = sqlHelper.ExecuteScalar<string>(sql);
                    // ExecuteScalar gives null when the parameter row is missing, and COALESCE
                    // covers a null value. Either way the pay mode defaults to "1".
                    rev.ScanCodePayWay = wct_paymode ?? "1";

                    sql = $"Select COALESCE(vch_value,'0') from selrofen_sys_parameter \twhere vch_parameter = 'wct_fastmode'\t";
                    var wct_fastmode = sqlHelper.ExecuteScalar<string>(sql);
                    rev.ScanCodeFastFoodMode = wct_fastmode ?? "0";

                    sql = $"Select COALESCE(vch_value,'0') from selrofen_sys_parameter \twhere vch_parameter = 'wct_shopmode'\t";
                    var wct_shopmode = sqlHelper.ExecuteScalar<string>(sql);
                    // Any value other than "0" or "1" is forced to "0". For example, "2" becomes
                    // "0".
                    if (wct_shopmode != "0" && wct_shopmode !="1")
                    {
                        wct_shopmode = "0";
                    }
                    rev.ShopMode = wct_shopmode ?? "0";

                    sql = $"Select COALESCE(vch_value,'') from selrofen_sys_parameter \twhere vch_parameter = 'ZalreNo_WCT_ID' ";
                    var zalreno_wct_id = sqlHelper.ExecuteScalar<string>(sql);
                    rev.ZalreNoMerchantCode = zalreno_wct_id ?? "";

                    sql = "SELECT COALESCE(vch_value,'')   from  selrofen_sys_parameter\tWHERE vch_parameter = 'wct_qucantip' ";
                    var wct_qucantip =sqlHelper.ExecuteScalar<string>(sql);
                    rev.QucanTip = wct_qucantip ?? "";

                    sql = "SELECT COALESCE(vch_value,'')   from  selrofen_sys_parameter\tWHERE vch_parameter = 'wct_isempcheck' ";
                    var wct_isempcheck = sqlHelper.ExecuteScalar<string>(sql);
                    // Only the exact text "1" turns employee checking on. Anything else, including
                    // a missing row, is false.
                    rev.IsEmpCheck = ((wct_isempcheck ?? "") == "1") ? true : false;

                    sql = "SELECT COALESCE(vch_value,'')   from  selrofen_sys_parameter\tWHERE vch_parameter = 'sys_MealboxSuit' ";//餐盒套餐
                    var sys_mealboxsuit = sqlHelper.ExecuteScalar<string>(sql);
                    // An empty value is read as false. Any exception from these
                    // reads aborts the transaction and returns State false instead of partial
                    // settings.
                    rev.cbx_mealbox_suit = (!string.IsNullOrEmpty(sys_mealboxsuit) && Convert.ToBoolean(sys_mealboxsuit)) ? 1 : 0;

                    sql = "SELECT COALESCE(vch_value,'')   from  selrofen_sys_parameter\tWHERE vch_parameter = 'wct3_diancan_kexuan_subType' ";//菜品子类型
                    var wct3_diancan_kexuan_subtype = sqlHelper.ExecuteScalar<string>(sql);
                    // A blank value keeps the model's default UnneceType.
                    if (!string.IsNullOrWhiteSpace(wct3_diancan_kexuan_subtype))
                    {
                        rev.UnneceType = wct3_diancan_kexuan_subtype;
                    }

                    sql = "SELECT COALESCE(vch_value,'')   from  selrofen_sys_parameter\tWHERE vch_parameter = 'wct3wm_diancan_kexuan_subType' ";//菜品子类型
                    var wct3wm_diancan_kexuan_subType = sqlHelper.ExecuteScalar<string>(sql);
                    // This uses IsNullOrEmpty, so a whitespace-only value is still assigned,
                    // unlike the check just above.
                    if (!string.IsNullOrEmpty(wct3wm_diancan_kexuan_subType))
                    {
                        rev.WMUnneceType = wct3wm_diancan_kexuan_subType;
                    }

                    sqlHelper.CompleteTransaction();
                }
                catch (Exception e)
                {
                    sqlHelper.AbortTransaction();
                    Logger.WriteWCT3Log("GetConfig", e);
                    return new APIResult { State = false, Msg = e.Message };
                }
                // The sub-merchant id is read after the transaction and outside the try, so an
                // exception here reaches the caller.
                rev.sub_mch_id = EVMETOR.Client.Common.Business.CommonService.GetWct3WxSubMchId();

                // The full settings are logged as JSON before being returned as Data.
                Logger.WriteWCT3Log($"WCT3 GetConfig res:{JsonConvert.SerializeObject(rev)}");
                return new APIResult { State = true, Data = rev };
            }
        }
    }
}
