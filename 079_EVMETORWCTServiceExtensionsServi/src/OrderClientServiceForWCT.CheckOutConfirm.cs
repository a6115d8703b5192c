/*
 * Checks, records and prints WCT orders against PostgreSQL through PGSqlHelper, and reports
 * failures through APIResult.State and Msg instead of throwing. ConfirmNew validates a submitted
 * order inside its own transaction: duplicate push, table existence, table lock, bill ownership,
 * sell-out limits and minimum spend. It then hands the order to ConfirmNewFinish. CheckOut and
 * CheckOutDetail insert checkout master and payment detail rows through a helper the caller passes
 * in, so the caller owns that transaction and must commit or abort according to the returned
 * State. RollBackDishFav undoes dish-voucher changes on an order and saves it in its own
 * transaction. PosPrint and KC_PrintTotal print customer bills and counter order sheets only when
 * the cashier or order-dish settings enable them.
 */
using Dapper;
using Newtonsoft.Json;
using Npgsql;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business;
using EVMETOR.Core;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Entities.Sys;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.PGSQLServer;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.WCT3.Client;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.ClientService.Services;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using JALVINO.BCP;
using EVMETOR.Middleware.Services.Vip;
using EVMETOR.DaDaServices;

namespace EVMETOR.WCTServiceExtensions.Service
{
    public partial class OrderClientServiceForWCT : BaseService, IOrderClientService, ISocketServiceBase
    {
        /// <summary>
        /// The incoming list only decides whether any work is done. The dishes actually rolled back
        /// are chosen from the first table of currentOrder by the voucher marker in their memo, not
        /// from the list. The changed order is then saved with SaveDishTicketOrder and committed
        /// only when that save reports success.
        /// </summary>
        public APIResult RollBackDishFav(List<OrderDishDishFav> orderDishDishFavs, OrderMasterModel currentOrder)
        {
            // A null or empty voucher list is treated as nothing to undo and reported as success
            // without touching the database.
            if (orderDishDishFavs == null || orderDishDishFavs.Count == 0)
            {
                return new APIResult()
                {
                    State = true,

                };
            }
            // Only dishes whose VchMemo is non-null and contains the dish-voucher marker text are
            // candidates. If none match, success is returned with no database work.
            var rollBackDishFavs = currentOrder.Tables[0].OrderDishes.ToList().FindAll(x => x.VchMemo != null && x.VchMemo.Contains("菜品券"));
            if (rollBackDishFavs == null || rollBackDishFavs.Count == 0)
            {
                return new APIResult()
                {
                    State = true,

                };
            }
            foreach (var item in rollBackDishFavs)
            {
                var vipRule = item.VipDishTicket;
                // Ticket type "0" undoes a free-dish voucher. The present flag is cleared and
                // ChConsult falls back to RenbenorSpecFlag, or "0" when that is null.
                if (vipRule.TickeType == "0")
                {
                    item.ChPresentflag = "N";
                    item.ChConsult = item.RenbenorSpecFlag ?? "0";
                    item.VchMemo =  "";
                }
                else if (vipRule.TickeType == "1")
                {
                    item.VchMemo =  "";
                    item.VchSpec = item.VchSpecOrg;
                    item.ChConsult = item.ChConsultOrg;
                }
                else if (vipRule.TickeType == "2")
                {
                    item.VchMemo =  "";
                    item.ChAllowanceflag = "N";
                    item.NumAllowance = 0;
                    item.ChConsult = item.ChConsultOrg;
                }
            }
            var result = new APIResult();
            using (var helper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                try
                {
                    helper.BeginTransaction();

                    string msg = string.Empty;

                    // The in-memory order, already modified by the loop above, is converted to the
                    // temporary-master shape the save routine expects. The save therefore writes
                    // the rolled-back values.
                    var selrofen_u_tmp_Order = Wct3BusinessService.OrderTOTmpMaster(currentOrder);

                    // msg is filled by the save routine and passed back to the caller unchanged in
                    // result.Msg, whether the save succeeds or fails.
                    var saveFav = Wct3BusinessService.SaveDishTicketOrder(helper, selrofen_u_tmp_Order, ref msg);
                    result.State = saveFav;
                    result.Msg = msg;
                    if (saveFav)
                    {
                        helper.CompleteTransaction();
                    }
                    else
                    {
                        helper.AbortTransaction();
                    }
                    return result;
                }
                catch (Exception ex)
                {
                    // Any exception aborts the transaction, so the voucher rollback is either
                    // saved in full or not at all. The exception message is returned rather than
                    // rethrown.
                    helper.AbortTransaction();
                    Logger.WriteWCT3Log("菜品券保存", ex);
                    return new APIResult()
                    {
                        State = false,
                        Msg = ex.Message,
                    };
                }
            }
        }



        /// <summary>
        /// Prints the customer bill after checkout. Nothing is printed unless the cashier setting
        /// BillPrint or the device setting SweepCodePrint is on, the order has dishes, and the
        /// printer opens.
        /// </summary>
        private static void PosPrint(OrderMasterModel Order, CheckoutMasterModel _checkout)
        {
            var deviceSetting = GSysParams.GetSysXmlParms("DeviceSetting");
            var cashSetting = CommFunc.GetCashierSetting(ClientConfig.Current.PosNo);
            if (!cashSetting.BillPrint && !deviceSetting.SweepCodePrint)
            {
                return;
            }
            IList<OrderDishModel> orderDishes = Order.Tables[0].OrderDishes;
            // For a member payment, each checkout detail gets the card balance fetched fresh from
            // the member service and decrypted, formatted with two decimals. This is one remote
            // call per detail line, and it runs before the dish check, so it happens even when
            // nothing is printed afterwards.
            _checkout.Details.ToList().ForEach(item =>
            {
                //付款类型为会员时：如果打印余额开关为是则需要刷新打印时余额。（此时后台写入余额已经完成）
                if (_checkout.VipMember != null)
                {
                    var p = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
                    VipMemberCuramountModel vipMemberCuramount = p.GetCardCuramount(_checkout.VipMember.Memberno);
                    item.CardAccountAmt = SIEncrypt.MdecryptForVip(vipMemberCuramount.Amount).ToString("0.00");
                }
            });
            // An order without dishes prints nothing, although the balances above have already
            // been refreshed.
            if (orderDishes == null || orderDishes.Count < 1)
            {
                return;
            }
            //如果设置了要打印小票，则打印订单
            if (!GPosDevice.InitPrinter(false, true, false, Order.Tables[0].TableNo, "1"))
            {
                return;
            }
            // PrintBillNum copies are printed, so a value of 0 prints none.
            for (int i = 0; i < cashSetting.PrintBillNum; i++)
            {
                // The table number on the checkout model is blanked before each print, which
                // changes the caller's object.
                _checkout.Tableno = string.Empty;
                foreach (var od in Order.Tables[0].OrderDishes)
                {
                    // Presented dishes with a zero price get their original price written back, so
                    // the bill shows what the dish was worth. This changes the order in place, so
                    // after the first copy the loop finds nothing left to change.
                    if (od.NumPrice == 0 && od.ChPresentflag == "Y")
                    {
                        od.NumPrice = od.NumPriceOrg;
                    }
                }

                // The title is chosen by IsPrePay: a pre-paid order prints as a provisional bill,
                // otherwise as a scan-code checkout bill.
                GPosDevice.PrintData(Order, _checkout, Order.IsPrePay ? "暂结单" : "扫码结账单");
            }
        }
        /// <summary>
        /// 柜台落单汇总
        /// </summary>
        /// <param name="printOrder"></param>
        private static void KC_PrintTotal(OrderMasterModel printOrder)
        {
            try
            {

                // A new service instance is created just to read the client configuration. A
                // failed result, or Data that is not a ClientConfigModel, leaves cfg null and
                // nothing is printed.
                var wctSetting = new OrderClientServiceForWCT().GetConfig();
                ClientConfigModel cfg = null;
                if (wctSetting.State && (wctSetting.Data != null))
                {
                    cfg = wctSetting.Data as ClientConfigModel;
                }

                // The counter summary is printed only in shop mode "0", and only when the
                // order-dish setting KcPrintTotal for this POS is on.
                if ((cfg != null) && (cfg.ShopMode == "0"))
                {
                    // 普通模式需要断
                    var orderSetting = CommFunc.GetOrderDishSetting(ClientConfig.Current.PosNo);
                    if (orderSetting != null && orderSetting.KcPrintTotal)
                    {

                        //如果设置了要打印落单汇总，则打印
                        if (!GPosDevice.InitPrinter(false, true, false, printOrder.Tables[0].TableNo, "2"))
                        {
                            return;
                        }
                        GPosDevice.KcPrintOrderDish(printOrder, "柜台点菜单");

                    }
                }
            }
            catch (Exception ex)
            {
                // Print errors are logged and swallowed, so a failed counter print never fails the
                // order that triggered it.
                Logger.Error(ex, true);
            }
        }
        /// <summary>
        /// Inserts one checkout master row through the caller's helper and transaction. num_cost
        /// and num_invoice both take cost, while the service, low, discount, present and gift
        /// columns are written as literal zeros. kind, present and discount appear only in the log
        /// line. Null strings are stored as empty strings.
        /// </summary>
        public APIResult CheckOut(string billno, string payno, string tableno, string kind, decimal cost, decimal present, decimal discount, string memberno, PGSqlHelper helper)
        {

            APIResult result = new APIResult()
            {
                State = true
            };

            try
            {

                var sysUser = GetWct3Operator();

                // HelperMode "3" marks the record as not headquarters ("N"); every other mode
                // writes "Y". CheckOutDetail uses the same rule.
                var hQFlag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";
                // dt_date comes from the client's configured business time, while dt_operdate is
                // the machine's current clock. The two can differ, for example when the business
                // day runs past midnight.
                var logTime = ClientConfig.Current.CurrentSettime.ToString("yyyy-MM-dd HH:mm:ss");
                var busType = new CommonService().DetermineBusyType();

                var checkSql = @"	--插入收银主表消费记录 
	INSERT INTO selrofen_u_checkout_master  
	( ch_payno,ch_billno,ch_tableno,num_service,num_low,num_cost,num_discount,num_present,ch_state,vch_operID,dt_operdate,vch_computer,num_gift,num_invoice,ch_giftflag,ch_bustype,ch_hq,vch_memberno,dt_date)
	VALUES 
	( @payno, @billno, @tableno,0,0,@cost,0,0,'Y',@vch_operID,@ldt_now,'WCT3',0,@cost,'N',@bustype,@hqflag,@memberno,@dt_date)
	  ";
                var checkParams = new List<NpgsqlParameter>();
                checkParams.Add(new NpgsqlParameter("@payno", payno ?? ""));
                checkParams.Add(new NpgsqlParameter("@billno", billno ?? ""));
                checkParams.Add(new NpgsqlParameter("@tableno", tableno ?? ""));
                checkParams.Add(new NpgsqlParameter("@cost", cost));
                checkParams.Add(new NpgsqlParameter("@vch_operID", sysUser.VchOperID ?? ""));
                checkParams.Add(new NpgsqlParameter("@ldt_now", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
                checkParams.Add(new NpgsqlParameter("@bustype", busType ?? ""));
                checkParams.Add(new NpgsqlParameter("@hqflag", hQFlag));
                checkParams.Add(new NpgsqlParameter("@memberno", memberno ?? ""));
                checkParams.Add(new NpgsqlParameter("@dt_date", logTime));
                helper.Execute(checkSql, checkParams.ToArray());
                // The log line imitates the call of a stored procedure with empty return code and
                // message fields. The insert's row count is not checked.
                Logger.WriteWCT3Log($"pr_wct_checkout '{billno}','{payno}','{tableno}','{kind}',{cost},{present},{discount},{hQFlag},'{memberno}' 结果：retcode:{""}:message:{""}", null);

                // Success is returned once the insert runs without throwing. On an exception a
                // failure result is returned instead of rethrowing, so the caller must test State
                // and abort its own transaction.
                return result;
            }
            catch (Exception ex)
            {
                Logger.WriteWCT3Log("pr_wct_checkout", ex);
                return new APIResult()
                {
                    State = false,
                    Msg = ex.Message
                };

            }
        }
        /// <summary>
        /// Inserts one payment detail row through the caller's helper after translating the channel
        /// code into a pay-mode number. Only the "WM" channel records num_payrealamount; every
        /// other channel stores 0 there. change is written only to the log, and num_change is
        /// stored as 0.
        /// </summary>
        public APIResult CheckOutDetail(PGSqlHelper helper, string payno, string paymode, decimal payamount, decimal change, string voucherno, string memberno, string ch_trade_no, string membername, string cardno, decimal card_remain, decimal card_point, decimal num_payrealamount = 0)
        {
            try
            {
                var sysUser = GetWct3Operator();
                decimal real = 0;

                var hQFlag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";
                var payModeNo = "";
                // "WM" maps to "Z2" in headquarters mode and "02" otherwise. For example,
                // HelperMode "3" gives hQFlag "N", so payModeNo becomes "02".
                if (paymode == "WM")
                {
                    if (hQFlag == "Y")
                    {
                        payModeNo = "Z2";
                    }
                    else
                    {
                        payModeNo = "02";
                    }
                    real = num_payrealamount;
                }
                // The remaining channels map one-to-one: WX to ZW, ALI to ZA, UNION to ZN, and YY
                // and WW to themselves. Any unlisted channel leaves payModeNo as an empty string.
                if (paymode == "WX")
                {
                    payModeNo = "ZW";
                }
                if (paymode == "ALI")
                {
                    payModeNo = "ZA";
                }
                if (paymode == "UNION")
                {
                    payModeNo = "ZN";
                }
                if (paymode == "YY")
                {
                    payModeNo = "YY";
                }
                if (paymode == "WW")
                {
                    payModeNo = "WW";
                }
                var cynicalVouchno = ch_trade_no;
                // WeChat and Alipay trade numbers get the channel code as a prefix: paymode "WX"
                // with trade number "T123" is stored as "WX-T123". UNION (ZN) and the other
                // channels keep the raw trade number.
                if (payModeNo == "ZW")
                {
                    cynicalVouchno = paymode + "-" + ch_trade_no;
                }
                else if (payModeNo == "ZA")
                {
                    cynicalVouchno = paymode + "-" + ch_trade_no;
                }

                var sqlParams = new List<NpgsqlParameter>();
                sqlParams.Add(new NpgsqlParameter("@payno", payno));
                sqlParams.Add(new NpgsqlParameter("@paymodeno", payModeNo));
                sqlParams.Add(new NpgsqlParameter("@payamount", payamount));
                sqlParams.Add(new NpgsqlParameter("@voucherno", voucherno));
                sqlParams.Add(new NpgsqlParameter("@cardno", cardno));
                sqlParams.Add(new NpgsqlParameter("@card_remain", card_remain));
                sqlParams.Add(new NpgsqlParameter("@card_point", card_point));
                sqlParams.Add(new NpgsqlParameter("@vch_operID", sysUser.VchOperID));
                sqlParams.Add(new NpgsqlParameter("@ldt_now", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
                sqlParams.Add(new NpgsqlParameter("@hqflag", hQFlag));
                sqlParams.Add(new NpgsqlParameter("@num_payrealamount", real));
                sqlParams.Add(new NpgsqlParameter("@memberno", memberno));
                sqlParams.Add(new NpgsqlParameter("@membername", membername));
                sqlParams.Add(new NpgsqlParameter("@ch_trade_no", cynicalVouchno));
                // Each detail row gets a new sequential GUID as its uuid, built from a fresh
                // random GUID.
                sqlParams.Add(new NpgsqlParameter("@uuid", EVMETOR.Core.Extensions.SequentialGUID(Guid.NewGuid()).ToString()));
                sqlParams.Add(new NpgsqlParameter("@vch_posno", ClientConfig.Current.PosNo));


                // num_realamount repeats num_payamount at rate 1. vch_voucherno holds the trade
                // number for ZW, ZA and ZN and the member number for every other mode. vch_memo
                // always holds the possibly prefixed trade number. vch_no takes the voucherno
                // argument, and the row is written with upload flag 'N' and kind 'U'.
                var sql = $@"--付款明细
	Insert into selrofen_u_checkout_detail
		(ch_payno,ch_paymodeno,num_rate,num_payamount,num_change,num_change_rmb,num_amount_diff,num_realamount,num_face,
		 num_card_remain,num_card_point,num_point,vch_operID,
		 dt_operdate,vch_computer,vch_voucherno,
		 vch_memo,ch_offline_wxpayflag,vch_cardno,
        vch_vouchername,ch_hqflag,num_payrealamount,vch_no,ch_upflag,ch_kind,uuid,
        vch_posno)			
	VALUES 
		(@payno,@paymodeno,1,@payamount,0,0,0,@payamount,0
        ,@card_remain,@card_point ,0,@vch_operID,
		@ldt_now,'WCT3',CASE WHEN (@paymodeno = 'ZW' OR @paymodeno = 'ZA' OR @paymodeno = 'ZN') THEN @ch_trade_no ELSE @memberno end,
		@ch_trade_no,CASE WHEN (@paymodeno = 'WP' )  THEN 'N' ELSE 'Y' end,@cardno,
        @membername,@hqflag,@num_payrealamount,@voucherno,'N','U',@uuid ,
        @vch_posno )";

                var ret = helper.Execute(sql, sqlParams.ToArray());


                // The log line reports the row count returned by Execute as retcode. The '{0}'
                // placeholder writes a literal 0 in place of the offline flag.
                Logger.WriteWCT3Log($"pr_wct_checkout_detail '{payno}','{payModeNo}',{payamount},{change},'{voucherno}','{cardno}',{card_remain},{card_point},'{hQFlag}','{0}',{real},'{memberno}','{membername}','{ch_trade_no}' 结果：retcode:{ret.ToString()}:message:{""}", null);
                return new APIResult()
                {
                    State = true,
                };
            }
            catch (Exception ex)
            {
                Logger.WriteWCT3Log("pr_wct_check", ex);
                return new APIResult()
                {
                    State = false,
                    Msg = ex.Message
                };
            }
        }

        /// <summary>
        /// Collects the bill number, kind and person count into Dapper parameters, writes them to
        /// the log and returns success with Data set to an empty string. Only an exception from
        /// that logging produces a failure result.
        /// </summary>
        public APIResult ChechOutBalance(PGSqlHelper helper, string payno, string kind, int personnum)
        {
            try
            {
                DynamicParameters parms = new DynamicParameters();
                parms.Add("@payno", payno);
                parms.Add("@kind", kind);
                parms.Add("@int_people", personnum);
                Logger.WriteWCT3Log($"pr_wct_checkout_balance '{payno}','{kind}',{personnum}", null);
                return new APIResult()
                {
                    State = true,
                    Data = ""
                };

            }
            catch (Exception ex)
            {
                Logger.WriteWCT3Log("pr_wct_checkout_balance", ex);
                return new APIResult()
                {
                    State = false,
                    Msg = ex.Message
                };
            }
        }

        /// <summary>
        /// Confirms an order from serialized dish and memo data. Every check runs inside one
        /// transaction on a new connection, and each rejection returns a failure whose Msg is meant
        /// for the customer. The order is passed to ConfirmNewFinish only after all checks pass,
        /// and the transaction is committed only when that call succeeds.
        /// </summary>
        private APIResult ConfirmNew(string midDishDetailJson, string midMemosJson, int int_people, string operId, string uid, string memberno, string sxid)
        {
            using (var helper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                try
                {

                    Logger.WriteWCT3Log($"ConfirmNew 落单midDishDetailJson：{midDishDetailJson}", null);
                    Logger.WriteWCT3Log($"ConfirmNew 落单midMemosJson：{midMemosJson}", null);
                    Logger.WriteWCT3Log($"ConfirmNew 落单int_people：{int_people.ToString()}", null);
                    Logger.WriteWCT3Log($"ConfirmNew 落单memberno：{(memberno??"").ToString()}", null);




                    helper.BeginTransaction();
                    // Bill and table numbers are taken from the first dish. An empty or
                    // unparseable dish list throws here and ends in the outer catch, which aborts
                    // and returns the exception message.
                    var dishs = JsonConvert.DeserializeObject<List<selrofen_u_tmp_orderdish>>(midDishDetailJson);
                    var memos = JsonConvert.DeserializeObject<List<selrofen_u_orderdish_memo>>(midMemosJson);
                    var billno = dishs.First().billno;
                    var tableno = dishs.First().tableno;

                    // When the POS general setting says scan-code orders must not store member
                    // information, the member number is cleared. That also stops the minimum-spend
                    // step below from attaching a member to the order.
                    if (!string.IsNullOrWhiteSpace(memberno))
                    {
                        var parm = ServiceProxy.Create<ISysParameterService>().GetGeneralSetting(ClientConfig.Current.PosNo);
                        if (parm != null && parm.WctSMOrderDishWithoutMemberInfo)
                        {
                            Logger.WriteWCT3Log("ConfirmNew 开启【微餐厅扫码落单不记录会员信息到点菜记录】 会员：" + memberno);
                            memberno = "";
                        }
                    }
                    // operID is the shared logged-in operator, used only in the rejection
                    // messages. The order itself is attributed to the WCT3 operator fetched
                    // further down.
                    var operID = EVMETOR.Core.Singleton<OperatorModel>.Instance != null ? EVMETOR.Core.Singleton<OperatorModel>.Instance.VchOperID : "";

                    // A false result from the push check means this bill, table and uid have
                    // already been confirmed, so repeating a submission does not place the order
                    // twice.
                    if (!Wct3BusinessService.ExsitWCTOrderConfirmPush(billno.Trim(), tableno.Trim(), uid))
                    {
                        return new APIResult()
                        {
                            State = false,
                            Msg = "此订单已经落单,不需要再次落单！"
                        };
                    }

                    // The count comes back as a string and is parsed with TryInt. A table with no
                    // matching row is rejected before any order data is built.
                    var tableCountObj = helper.ExecuteScalar<string>("Select count(0) from selrofen_bt_table where  ch_tableno = @tableno",
                            new NpgsqlParameter("@tableno", tableno ?? ""));
                    if (EVMETOR.Core.Extensions.TryInt(tableCountObj) <= 0)
                    {
                        var msg1 = $"#1 餐桌【{tableno}】不存在，无法下单！";
                        Logger.WriteWCT3Log($"【ConfirmNew #001】落单失败: '{billno}','{tableno}', 结果：retcode:{false}:message:{msg1}", null);
                        return new APIResult()
                        {
                            State = false,
                            Msg = msg1
                        };
                    }

                    // A table row for this bill with ch_lockflag "Y" means staff are working on
                    // it, so the order is refused instead of waiting for the lock.
                    var lockflag = helper.ExecuteScalar<string>("Select ch_lockflag from selrofen_bt_table " +
                            "	where ch_billno = @billno AND ch_tableno = @tableno",
                            new NpgsqlParameter("@billno", billno ?? ""),
                            new NpgsqlParameter("@tableno", tableno ?? ""));
                    if (!string.IsNullOrEmpty(lockflag) && lockflag == "Y")
                    {
                        var msg2 = $"#2 服务员【{operID}】正在操作该餐桌，请重试或问询服务员！";
                        Logger.WriteWCT3Log($"【ConfirmNew #002】落单失败: '{billno}','{tableno}', 结果：retcode:{false}:message:{msg2}", null);
                        return new APIResult()
                        {
                            State = false,
                            Msg = msg2
                        };
                    }
                    // Looks up the bill currently held by the table, comparing trimmed table
                    // numbers. A non-blank bill that differs from the incoming one means the table
                    // has moved to another bill, and the order is refused.
                    var curBillno = helper.ExecuteScalar<string>("   select coalesce(a.ch_billno, '')\r\n" +
                                                                        "                   from selrofen_bt_table a \r\n" +
                                                                        "                   where  trim(a.ch_tableno) = @tableno ",
                                                                        new NpgsqlParameter("@tableno", tableno.Trim()));
                    if (!string.IsNullOrWhiteSpace(curBillno) && curBillno != billno)
                    {
                        var msg3 = $"#3 服务员【{operID}】正在操作，请重试！";

                        Logger.WriteWCT3Log($"【ConfirmNew #002-1】落单失败: '{billno}','{tableno}', 结果：retcode:{false}:message:{msg3}  当前餐桌上获取到的billno:{curBillno} ", null);
                        return new APIResult()
                        {
                            State = false,
                            Msg = msg3
                        };
                    }

                    var sysUser = GetWct3Operator();



                    // Builds the order model from the deserialized dishes and memos under the WCT3
                    // operator. The sell-out and minimum-spend checks below read its first table.
                    var orderDataUp = GetMasterModel(helper, billno, tableno, dishs, memos, sysUser.VchOperID);

                    orderDataUp.sx_id = sxid;

                    var dishes = orderDataUp.Tables[0].OrderDishes;
                    if (dishes != null && dishes.Count > 0)
                    {
                        // Sell-out limits are fetched for all ordered dish numbers in one call,
                        // and each warning is then matched by dish number plus spec.
                        IList<DishWarnModel> warns = ServiceProxy.Create<IDishWarnService>().GetDishWarnForDishes(dishes.Select(o => new DishModel() { ChDishno = o.ChDishno }).ToList());
                        if (warns != null && warns.Count > 0)
                        {
                            StringBuilder sb = new StringBuilder();

                            foreach (var warnItem in warns)
                            {
                                var curOrderDish = dishes.Where(d => d.DishNoAndSpec == warnItem.DishNoAndSpec);
                                if (curOrderDish != null && curOrderDish.Count() > 0)
                                {
                                    decimal curOrderItemCnt = 0.00m;
                                    curOrderDish.ToList().ForEach(d =>
                                    {
                                        // Returned portions are subtracted, so a dish with NumNum
                                        // 3 and NumBack 1 counts as 2 toward the limit.
                                        curOrderItemCnt += (d.NumNum - d.NumBack);
                                    });

                                    // The order is refused only when the limit would be exceeded.
                                    // With NumWarn 10 and NumSale 8, ordering 3 gives 11 and is
                                    // refused, while ordering 2 gives exactly 10 and is accepted.
                                    if (curOrderItemCnt + warnItem.NumSale > warnItem.NumWarn)
                                    {
                                        sb.AppendFormat("品项:{0}，沽清数量为:{1}，已售:{2}，本次销售:{3}，无法继续销售；", warnItem.DishNameAndSpec, warnItem.NumWarn, warnItem.NumSale, curOrderItemCnt);
                                    }
                                }
                            }
                            // Messages for every over-limit dish are gathered into one string
                            // before returning, so the customer sees all of them at once.
                            if (!string.IsNullOrWhiteSpace(sb.ToString()))
                            {
                                return new APIResult()
                                {
                                    State = false,
                                    Msg = sb.ToString()
                                };
                            }
                        }
                    }
                    // This inner try makes the minimum-spend check best-effort. Any exception in
                    // it is logged and the order continues as if the check had passed.
                    try
                    {
                        if (!string.IsNullOrWhiteSpace(memberno))
                        {
                            if (orderDataUp != null && orderDataUp.Tables.Count > 0)
                            {
                                orderDataUp.Tables[0].MemberNo = memberno; //传输点菜数据不会携带会员,为了后面计算低消需要使用会员
                            }

                        }

                        // otheramount is the cost of the dishes already confirmed on this bill and
                        // table. It is added to the new order's cost so the minimum applies to the
                        // running total.
                        var curOrderDish = ServiceProxy.Create<IOrderTempService>().GetOrderDishesInfoByBillnoAndTableno(billno, tableno);
                        decimal otheramount = 0;
                        if (curOrderDish != null && curOrderDish.Count > 0)
                        {
                            otheramount = curOrderDish.CalcuateCostAmount();
                        }

                        var lowpayAmount = helper.ExecuteScalar<decimal>("	Select coalesce(b.minimum_consumption, 0) as minimum_consumption\r\n" +
                                                                             "	                                                                                    from selrofen_bt_table a\r\n" +
		                                                                     "		                                                                                    inner join selrofen_bt_table_type b on a.ch_typeno = b.ch_typeno\r\n " +
                                                                             "                                                                                     where a.ch_tableno = @tableno ",
                                                                             new NpgsqlParameter("@tableno", tableno ?? ""));

                        // A table type without a minimum reads as 0 through coalesce, and the
                        // check is skipped.
                        if (lowpayAmount > 0)
                        {
                            var curAmount = orderDataUp.Tables[0].Cost + otheramount;// 服务端 上次计算的 累计消费金额(已经落单了的点菜记录) + 即将落单的消费金额 

                            // With a minimum of 200, existing dishes worth 120 and a new order
                            // worth 50, the total of 170 is refused. A total of 0 is never refused
                            // by this rule.
                            if (curAmount > 0 && curAmount < lowpayAmount)
                            {
                                var msg = $"餐桌【{tableno}】有最低消费【{lowpayAmount.ToString("#0.00")}】，当前落单菜品消费金额【{curAmount.ToString("#0.00")}】小于最低消费，不允许下单！";
                                Logger.WriteMobileShopLog(msg);
                                return new APIResult()
                                {
                                    State = false,
                                    Msg = msg
                                };

                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorLog($"[billno:{billno}] [tableno:{tableno}]  检查低消发生异常！", ex);
                    }



                    // Person count and operator are set after all checks, just before the order is
                    // handed to ConfirmNewFinish.
                    orderDataUp.Tables[0].Person = int_people; //传输点菜数据中携带的人数为0，需要重新设置

                    orderDataUp.Tables[0].OperID = sysUser.VchOperID;//设置落单操作员

                    var result = ConfirmNewFinish(orderDataUp);

                    Logger.WriteWCT3Log("finish" + result.State.ToString() + "  " + result.Msg);
                    if (!result.State)
                    {
                        // A failed ConfirmNewFinish aborts the transaction and returns its own
                        // result, so the caller sees that method's message.
                        helper.AbortTransaction();
                        return result;
                    }

                    // The commit happens only after a successful ConfirmNewFinish. UploadWran runs
                    // after the commit, so it never runs for a rejected or failed order.
                    helper.CompleteTransaction();
                    UploadDataServiceForWCT uploadDataServiceForWCT = new UploadDataServiceForWCT();
                    uploadDataServiceForWCT.UploadWran();

                    return result;
                }
                catch (Exception ex)
                {
                    // The raw dish and memo JSON are logged when an exception occurs, so the
                    // failed request can be rebuilt from the log.
                    helper.AbortTransaction();

                    Logger.WriteWCT3Log($"【ConfirmNew #003】餐前临时表数据:{midDishDetailJson}做法：{midMemosJson}");

                    Logger.WriteWCT3Log("【ConfirmNew #004】餐前支付请求线下菜品数据", ex);

                    return new APIResult()
                    {
                        State = false,
                        Msg = ex.Message
                    };

                }
            }
        }

    }
}
