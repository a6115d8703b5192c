/*
 * Runs the ordering and checkout steps of a restaurant client against its database through Dapper,
 * turning each request into stored procedure or scalar function calls on the shared Conn and
 * wrapping the outcome in an APIResult. Ordering runs GetBillNo and DoWarnCheck, inserts dish rows
 * and memo rows in one transaction, then applies discounts with OrderDishDis and reads the priced
 * bill back with ReturnOrder. Confirm adds ConfirmCheck before that work and Finnish inside the
 * same transaction. Checkout runs CheckOutSum, which writes CheckOut, one CheckOutDetail line per
 * payment or discount part and ChechOutBalance in one transaction, and records any failure with
 * CheckOutBalanceError. Most procedures answer with rows whose first columns are retcode and
 * retmsg, where "N" means refusal, and flags on ClientContext.Current such as Isplazav5,
 * Isissrestv8 and HelperMode choose which procedures and parameters are sent.
 */
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using JalviNo.Dinner.SocketMiddleware;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.KZClientService.Common;
using JalviNo.Dinner.SocketMiddleware.Model;
using Newtonsoft.Json;
using JalviNo.Dinner.WCT3.KZClientMiddleWare.Model;
using JalviNo.Dinner.WCT3.ClientService.ServiceContainer;
using System.Configuration;

namespace JalviNo.Dinner.WCT3.ClientService.Services {
    /// <summary>
    /// Apart from GetCheckText, every method works on the single Conn inherited from BaseService.
    /// Many methods close it in a finally block when they finish. The helpers that take an
    /// IDbTransaction (InsertOrderDish, InsertOrderDishMemo, DeleteDishMemo, Finnish, CheckOut,
    /// CheckOutDetail and ChechOutBalance) leave it open, and the caller commits or rolls back and
    /// then closes it. Commands issued on a closed Conn still work because Dapper opens a closed
    /// connection for the command and closes it again afterwards.
    /// </summary>
    public class OrderClientService : BaseService, IOrderClientService, JALVINO.BCP.ISocketServiceBase {
        /// <summary>
        /// 获取更多配置（呼叫服务、小费）通知老师要注释
        /// </summary>
        /// <returns></returns>
        public APIResult GetConfig() {
            // Both branches read one config row from pr_wct_getconfig and then fill three more
            // fields from f_wx_get_parameter_soh lookups. The Isplazav5 branch scopes every call
            // by the booth id, and the other branch calls the same procedure and function with the
            // parameter name alone. If the procedure returns no row, data is null and the first
            // field assignment throws. The catch then turns that into State false carrying the
            // exception message.
            try {
                if (ClientContext.Current.Isplazav5) {
                    var boothid = ClientContext.GetBoothId();
                    var data = Conn.Query<ClientConfigModel>("exec pr_wct_getconfig @boothid", new { boothid }).FirstOrDefault();
                    var sql = "SELECT dbo.f_wx_get_parameter_soh('wct_unnece_type',@boothid)";
                    var UnneceType = Conn.ExecuteScalar<string>(sql, new { boothid });

                    sql = "SELECT dbo.f_wx_get_parameter_soh('wct3_sub_mch_id',@boothid)";
                    data.sub_mch_id = Conn.ExecuteScalar<string>(sql, new { boothid });
                    data.UnneceType = UnneceType;

                    sql = "SELECT dbo.f_wx_get_parameter_soh('wct_wm_unnece_type',@boothid)";
                    var UnneceType2 = Conn.ExecuteScalar<string>(sql, new { boothid });
                    data.WMUnneceType = UnneceType2;

                    return new APIResult() {
                        State = true,
                        Data = data
                    };
                } else {
                    // This branch runs the same three lookups as the booth branch, but in
                    // single-argument form with no query parameters, so nothing from ClientContext
                    // scopes the result.
                    var data = Conn.Query<ClientConfigModel>($"exec pr_wct_getconfig").FirstOrDefault();
                    var sql = $"SELECT dbo.f_wx_get_parameter_soh('wct_unnece_type')";
                    var UnneceType = Conn.ExecuteScalar<string>(sql);
                    sql = $"SELECT dbo.f_wx_get_parameter_soh('wct3_sub_mch_id')";
                    data.sub_mch_id = Conn.ExecuteScalar<string>(sql);
                    data.UnneceType = UnneceType;

                    sql = $"SELECT dbo.f_wx_get_parameter_soh('wct_wm_unnece_type')";
                    var UnneceType2 = Conn.ExecuteScalar<string>(sql);
                    data.WMUnneceType = UnneceType2;

                    return new APIResult() {
                        State = true,
                        Data = data
                    };
                }
            } catch (Exception ex) {
                ClientLogger.Error("GetConfig", ex);
                return new APIResult() {
                    State = false,
                    Msg = ex.Message
                };
            }
        }
        /// <summary>
        /// 获取更多配置（呼叫服务、小费）通知老师要注释
        /// </summary>
        /// <returns></returns>
        public APIResult GetHQConfig()
        {
            // Unlike GetConfig, this method has no try/catch, so a database failure reaches the
            // caller as an exception rather than as an APIResult. HQ is "N" only when HelperMode
            // is exactly "3". Any other value, including null, selects the parameter names ending
            // in _hq.
            var data = new ClientHQConfigModel();
            string HQ = ClientContext.Current.HelperMode == "3" ? "N" : "Y";
            if (ClientContext.Current.Isplazav5)
            {
                // In the Isplazav5 branch every query passes an empty string as the function's
                // second argument, and no query parameters are bound.
                var sql = "SELECT dbo.f_wx_get_parameter_soh('zalreno_wct3_id','')";
                var sql2 = "SELECT dbo.f_wx_get_parameter_soh('wct3_sub_mch_id','')";
                if (HQ == "Y")
                {
                    sql = "SELECT dbo.f_wx_get_parameter_soh('zalreno_wct3_id_hq','')";
                    sql2 = "SELECT dbo.f_wx_get_parameter_soh('wct3_sub_mch_id_hq','')";
                }
                // Both values are read before the fallback below, so sub_mch_id never gets a
                // second lookup when it comes back empty. Only the merchant code falls back.
                var ZalreNoMerchantCode = Conn.ExecuteScalar<string>(sql);
                var sub_mch_id = Conn.ExecuteScalar<string>(sql2);
                // When the wct3-specific merchant code is empty or null, this falls back to the
                // general zalreno_id parameter of the same level.
                if (String.IsNullOrEmpty(ZalreNoMerchantCode))
                {
                    sql = "SELECT dbo.f_wx_get_parameter_soh('zalreno_id','')";
                    if (HQ == "Y")
                    {
                        sql = "SELECT dbo.f_wx_get_parameter_soh('zalreno_id_hq','')";
                    }
                    ZalreNoMerchantCode = Conn.ExecuteScalar<string>(sql);
                }
                data.ZalreNoMerchantCode = ZalreNoMerchantCode;
                data.sub_mch_id = sub_mch_id;
                return new APIResult()
                {
                    State = true,
                    Data = data
                };
            }
            else
            {
                // fracnchNo starts empty and becomes ",@fracnchNo" only when Iscyms3 is set. It is
                // spliced into the _hq query texts and into both zalreno_id fallbacks, but not
                // into the non-HQ zalreno_wct3_id and wct3_sub_mch_id texts. Example: Iscyms3 true
                // and HelperMode "1" give HQ "Y" and the text SELECT
                // dbo.f_wx_get_parameter_soh('zalreno_wct3_id_hq',@fracnchNo). With HelperMode "3"
                // the text stays SELECT dbo.f_wx_get_parameter_soh('zalreno_wct3_id').
                string fracnchNo = "";
                // args carries the franchise number from ClientContext and is handed to every
                // query in this branch, including the texts that contain no @fracnchNo
                // placeholder.
                var args = new { fracnchNo = ClientContext.Current.FracnchNo };
                if (ClientContext.Current.Iscyms3)
                {
                    fracnchNo = ",@fracnchNo";
                }
                var sql = "SELECT dbo.f_wx_get_parameter_soh('zalreno_wct3_id')";
                if (HQ == "Y")
                {
                    sql = $"SELECT dbo.f_wx_get_parameter_soh('zalreno_wct3_id_hq'{fracnchNo})";
                }
                var sql2= "SELECT dbo.f_wx_get_parameter_soh('wct3_sub_mch_id')";
                if (HQ == "Y")
                {
                    sql2 = $"SELECT dbo.f_wx_get_parameter_soh('wct3_sub_mch_id_hq'{fracnchNo})";
                }
                var ZalreNoMerchantCode = Conn.ExecuteScalar<string>(sql, args);
                var sub_mch_id = Conn.ExecuteScalar<string>(sql2, args);
                // Same fallback as in the booth branch. It is built with the same fracnchNo suffix
                // and args, so under Iscyms3 the general zalreno_id lookup is scoped just like the
                // _hq lookups.
                if (String.IsNullOrEmpty(ZalreNoMerchantCode))
                {
                    sql = $"SELECT dbo.f_wx_get_parameter_soh('zalreno_id'{fracnchNo})";
                    if (HQ == "Y")
                    {
                        sql = $"SELECT dbo.f_wx_get_parameter_soh('zalreno_id_hq'{fracnchNo})";
                    }
                    ZalreNoMerchantCode = Conn.ExecuteScalar<string>(sql, args);
                }
                data.ZalreNoMerchantCode = ZalreNoMerchantCode;
                data.sub_mch_id = sub_mch_id;
                return new APIResult()
                {
                    State = true,
                    Data = data
                };
            }
        }
		/// <summary>
        /// 保存更多配置（呼叫服务、小费）通知老师要注释
        /// </summary>
        /// <returns></returns>
        public APIResult SaveConfig(string shopmode, string paymode, string fastmode, string qucantip, bool isempcheck) {
            // The five values go to pr_wct_saveconfig unchanged. Nothing is validated here, so
            // empty or null mode strings reach the procedure as they are.
            try {
                var p = new DynamicParameters();
                p.Add("@paymode", paymode);
                p.Add("@fastmode", fastmode);
                p.Add("@shopmode", shopmode);
                p.Add("@qucantip", qucantip);
                p.Add("@isempcheck", isempcheck);
                // The log line renders isempcheck as 1 or 0 so that it reads like a procedure
                // call. The parameter itself is added as the bool value.
                ClientLogger.Info($"pr_wct_saveconfig '{paymode}','{fastmode}','{shopmode}','{qucantip}',{(isempcheck?1:0)}");
                Conn.Execute("pr_wct_saveconfig", p, null, null, CommandType.StoredProcedure);
                return new APIResult() {
                    State = true
                };
            } catch (Exception ex) {
                ClientLogger.Error("pr_wct_saveconfig", ex);
                return new APIResult() {
                    State = false,
                    Msg = ex.Message
                };
            }
        }

        /// <summary>
        /// 生成验证字符串
        /// </summary>
        /// <param name="itemno"></param>
        /// <param name="operdate"></param>
        /// <returns></returns>
        public string GetCheckText(string itemNo, DateTime? operdate) {
            // The fallback text is the trimmed item number, a tab and operdate formatted as
            // yyyyMMddHHmmss. That text is returned whenever of_cyorderstr does not return 0. A
            // null operdate formats as DateTime.MinValue through GetValueOrDefault. A null itemNo
            // throws on Trim before anything else runs, and the exception reaches the caller.
            string checktext = itemNo.Trim() + "\t" + operdate.GetValueOrDefault().ToString("yyyyMMddHHmmss");
            int lenCheck = 256;
            // The builder is created with capacity 256, and the same length is passed next to it.
            // The other inputs are the constant 1, the trimmed item number, the same time stamp
            // and InitialCatalog.
            var strBuffCheck = new StringBuilder(lenCheck); //验证串
            if (IssO2O.of_cyorderstr(1, itemNo.Trim(), operdate.GetValueOrDefault().ToString("yyyyMMddHHmmss"), InitialCatalog, strBuffCheck, lenCheck) == 0) {
                // The buffer becomes the result only on a return of 0. TrimEnd removes trailing
                // white space from what the call wrote.
                checktext = strBuffCheck.ToString().TrimEnd();
            } else {
                ClientLogger.Error("点菜数据验证失败", null);
            }
            return checktext;
        }

        /// <summary>
        /// 获取订单号 Kind:0 新单 1 已有单
        /// </summary>
        /// <param name="tableno"></param>
        /// <param name="kind"></param>
        /// <returns></returns>
        public APIResult GetBillNo(string tableno, string kind) {
            //外卖中间表
            if (ClientContext.Current.Isplazav5) {
                // The Isplazav5 branch calls pr_wct_get_wm_billno keyed by boothid and leaves
                // tableno out of the lookup. The other branch passes tableno to pr_wct_get_billno.
                // Both send query_type "1" and read the number from the out_billno output
                // parameter.
                try {
                    string billno = "";
                    var p = new DynamicParameters();
                    var boothid = ClientContext.GetBoothId();
                    p.Add("kind", kind);
                    // out_billno is declared as an output string that starts empty. The procedure
                    // fills it, and it is read only after the reader has been closed.
                    p.Add("out_billno", billno, DbType.String, ParameterDirection.Output);
                    p.Add("query_type", "1");
                    p.Add("boothid", boothid);
                    IDataReader reader = Conn.ExecuteReader("pr_wct_get_wm_billno", p, null, null, CommandType.StoredProcedure);
                    string retcode1 = "";
                    // The loop keeps the first two columns of the last row. billno from the row is
                    // then overwritten by the output parameter, so the row only supplies retcode1
                    // for the log.
                    while (reader.Read()) {
                        billno = reader.GetString(0);
                        retcode1 = reader.GetString(1);
                    }
                    reader.Close();
                    // The output parameter is read after reader.Close() because ADO.NET populates
                    // output parameters only once the data reader is closed. Reading it earlier
                    // would return the empty initial value.
                    billno = p.Get<string>("out_billno");
                    ClientLogger.Info($"pr_wct_get_wm_billno '{kind}','{billno}','1','{boothid}' 结果：{billno}:message:{retcode1}");
                    // With kind "0", the rows already stored under the returned bill and table are
                    // cleared. DeleteDish logs and swallows its own errors and closes Conn, so a
                    // failed clear still returns the bill number with State true.
                    if (kind == "0") {
                        //点餐过程中表数据清空要释放资源
                        DeleteDish(billno, tableno);
                    }
                    return new APIResult() {
                        State = true,
                        Data = billno
                    };
                } catch (Exception ex) {
                    ClientLogger.Error("pr_wct_get_wm_billno", ex);
                    return new APIResult() {
                        State = false,
                        Msg = ex.Message
                    };
                } finally {
                    // Conn is closed here even though DeleteDish may already have closed it.
                    // Calling Close on a closed ADO.NET connection does nothing.
                    Conn.Close();
                }
            } else {
                try {
                    string billno = "";
                    var p = new DynamicParameters();
                    p.Add("tableno", tableno);
                    p.Add("kind", kind);
                    p.Add("out_billno", billno, DbType.String, ParameterDirection.Output);
                    p.Add("query_type", "1");
                    IDataReader reader = Conn.ExecuteReader("pr_wct_get_billno", p, null, null, CommandType.StoredProcedure);
                    string retcode1 = "";
                    while (reader.Read()) {
                        billno = reader.GetString(0);
                        retcode1 = reader.GetString(1);
                    }
                    reader.Close();
                    billno = p.Get<string>("out_billno");
                    ClientLogger.Info($"pr_wct_get_billno '{tableno}','{kind}','','1' 结果：{billno}:message:{retcode1}");
                    if (kind == "0") {
                        //点餐过程中表数据清空要释放资源
                        DeleteDish(billno, tableno);
                    }
                    return new APIResult() {
                        State = true,
                        Data = billno
                    };
                } catch (Exception ex) {
                    ClientLogger.Error("pr_wct_get_billno", ex);
                    return new APIResult() {
                        State = false,
                        Msg = ex.Message
                    };
                } finally {
                    Conn.Close();
                }
            }
        }
        #region 下单正常流程通用方法
        /// <summary>
        /// 清空订单点菜数据
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        public void DeleteDish(string billno, string tableno) {
            // pr_wct_orderdish_delete answers with retmsg in column 0 and retcode in column 1, the
            // reverse of most procedures in this class. The values are only logged. Any exception
            // is logged and swallowed, so callers get no sign that the clear failed.
            try {
                var p = new DynamicParameters();
                p.Add("@billno", billno);
                p.Add("@tableno", tableno);
                IDataReader reader = Conn.ExecuteReader("pr_wct_orderdish_delete", p, null, null, CommandType.StoredProcedure);
                string retcode = "";
                string retmsg = "";
                while (reader.Read()) {
                    retmsg = reader.GetString(0);
                    retcode = reader.GetString(1);
                }
                reader.Close();
                ClientLogger.Info($"pr_wct_orderdish_delete '{billno}','{tableno}' 结果：{retmsg}:message:{retcode}");
            } catch (Exception ex) {
                ClientLogger.Error("pr_wct_orderdish_delete", ex);
            } finally {
                // Conn is closed in finally, so DeleteDish cannot be used inside a caller's
                // transaction. It would close the connection under that transaction.
                Conn.Close();
            }
        }
        /// <summary>
        /// 插入点菜数据
        /// </summary>
        /// <param name="model"></param>
        public void InsertOrderDish(selrofen_u_tmp_orderdish model, string kind,string empno, IDbTransaction transaction) {
            try {
                // The check text is computed before anything else from dishno and operdate. A null
                // dishno therefore throws here, and the catch passes it to the caller, whose catch
                // rolls back.
                var checktext = GetCheckText(model.dishno, model.operdate);
                // consult and presentflag start as "0" and "N". special "P" with a positive price
                // sets consult to "A". special "P" with a price of zero or less sets presentflag
                // to "Y". special "Y" sets consult to "3". Example: special "P", price 0 and
                // price_org 18 give presentflag "Y", consult "0" and @price 18.
                var consult = "0";
                var presentflag = "N";
                if (model.special == "P") {
                    if (model.price > 0) {
                        consult = "A";
                    } else {
                        presentflag = "Y";
                    }
                }
                if (model.special == "Y") {
                    consult = "3";
                }
                //数量变化后赠送变成0了 茶位费挡板会失效 。。。
                if (String.IsNullOrEmpty(model.tableno)) model.tableno = "Q000";
                var p = new DynamicParameters();
                p.Add("@billno", model.billno);
                p.Add("@tableno", model.tableno);
                p.Add("@id", model.id);
                p.Add("@dishno", model.dishno);
                p.Add("@spec", model.spec);
                p.Add("@num", model.num);
                // For a row with presentflag "Y", @price carries price_org instead of the zero or
                // negative price. @price_org sends price_org as well in every case.
                p.Add("@price", presentflag=="Y"? model.price_org:model.price);
                p.Add("@price_org", model.price_org);
                p.Add("@amt_change", model.amt_change);
                p.Add("@amt_add", model.amt_add);
                p.Add("@change_dish", model.change_dish);
                p.Add("@suitflag", model.suitflag);
                p.Add("@suitno", model.suitno);
                p.Add("@presentflag", presentflag);
                p.Add("@consult", consult);
                p.Add("@seatflag", model.seatflag);
                p.Add("@dishflag", model.dishflag);
                p.Add("@weigh", model.weigh);
                p.Add("@operdate", model.operdate);
                p.Add("@chektext", checktext);
                // @discount is always sent as "100", whatever model.discount holds.
                p.Add("@discount", "100");
                p.Add("@kind", kind);
                // vch_waiter2 carries the empno given by the caller. RequestOfflineDataV2 and
                // Confirm pass their own empno through unchanged.
                p.Add("vch_waiter2",empno);
                var boothid = ClientContext.GetBoothId();
                // Isplazav5 adds the print memo, cut to its first 50 characters, and the booth id.
                // Isissrestv8 adds dytickets. When both flags are set, all three extra parameters
                // are sent.
                if (ClientContext.Current.Isplazav5) {
                    //点餐过程中表添加备注和BOOTHID 
                    var memo = model.vch_print_memo;
                    if (memo.ToStr("").Length > 50) {
                        memo = memo.Substring(0, 50);
                    }
                    p.Add("vch_print_memo", memo);
                    p.Add("boothid",boothid);
                }
                if (ClientContext.Current.Isissrestv8) {
                    //点餐过程中表添加档口分单
                    p.Add("dytickets", model.dytickets);
                }
                // The EXEC text is built and logged only when the IsDebug app setting is "1". It
                // is a readable echo of the call for the log and is never executed.
                var IsDebug = ConfigurationManager.AppSettings["IsDebug"].ToStr("");
                if (IsDebug == "1") {
                    string debugstr = $@"EXEC dbo.pr_wct_orderdish
                @billno = '{model.billno}', --varchar(20)
                @tableno = '{model.tableno}', --varchar(4)
                @id = {model.id}, --int
                @dishno = N'{model.dishno}', --nvarchar(10)
                @spec = N'{model.spec}', --nvarchar(100)
                @num = {model.num}, --numeric
                @price = {(presentflag == "Y" ? model.price_org : model.price)}, --numeric
                @price_org = {model.price_org}, --numeric
                @amt_change = {model.amt_change}, --numeric
                @amt_add = {model.amt_add}, --numeric
                @change_dish = '{model.change_dish}', --varchar(10)
                @suitflag = '{model.suitflag}', --char(1)
                @suitno = N'{model.suitno}', --nvarchar(10)
                @presentflag = '{presentflag}', --char(1)
                @consult = '{consult}', --char(1)
                @seatflag = '{model.seatflag}', --char(1)
                @dishflag = '{model.dishflag}', --char(1)
                @weigh = '{model.weigh}', --char(1)
                @operdate = '{model.operdate}', --datetime
                @chektext = N'{checktext}', --nvarchar(200)
                @discount = {model.discount}, --int
                @kind = '{kind}',-- char(1)
                @vch_waiter2='{empno}' ";
                    if (ClientContext.Current.Isplazav5) {
                        var memo = model.vch_print_memo;
                        if (memo.ToStr("").Length > 50) {
                            memo = memo.Substring(0, 50);
                        }
                        debugstr += $" ,@vch_print_memo='{memo}'";
                        debugstr += $" ,@boothid='{boothid}'";
                    }
                    if (ClientContext.Current.Isissrestv8) {
                        debugstr += $" ,@dytickets={model.dytickets}";
                    }
                    ClientLogger.Info(debugstr);
                }
                //点餐过程中表                
                Conn.Execute("pr_wct_orderdish", p, transaction, null, CommandType.StoredProcedure);
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary> 
        /// 插入做法
        /// </summary>
        /// <param name="model"></param>
        public void InsertOrderDishMemo(selrofen_u_orderdish_memo model, IDbTransaction transaction) {
            // There is no try/catch here. Any failure reaches RequestOfflineDataV2 or Confirm,
            // whose catch rolls back the shared transaction. As with dish rows, an empty table
            // number becomes "Q000" on the model.
            if (String.IsNullOrEmpty(model.tableno)) model.tableno = "Q000";
            var p = new DynamicParameters();
            p.Add("@billno", model.billno);
            p.Add("@tableno", model.tableno);
            p.Add("@id", model.id);
            p.Add("@int_pm_id", model.int_pm_id);
            p.Add("@type", model.type);
            p.Add("@no", model.no);
            p.Add("@print_memo", model.print_memo);
            p.Add("@num", model.num);
            p.Add("@price", model.price);
            p.Add("@qtyflag", model.qtyflag);
            p.Add("@hand", model.hand);
            p.Add("@weigh", model.weigh);
            // As in InsertOrderDish, the EXEC text is logged only when IsDebug is "1" and is not
            // executed.
            var IsDebug = ConfigurationManager.AppSettings["IsDebug"].ToStr("");
            if (IsDebug == "1") {
                ClientLogger.Info($@"EXEC dbo.pr_wct_orderdish_memo
                                                    @billno = '{model.billno}', --varchar(20)
                                                    @tableno = '{model.tableno}', --varchar(10)
                                                    @id = {model.id}, --int
                                                    @int_pm_id = {model.int_pm_id}, --int
                                                    @type = '{model.type}', --char(1)
                                                    @no = N'{model.no}', --nvarchar(10)
                                                    @print_memo = N'{model.print_memo}', --nvarchar(200)
                                                    @num = {model.num}, --numeric
                                                    @price = {model.price}, --numeric
                                                    @qtyflag = '{model.qtyflag}', --char(1)
                                                    @hand = '{model.hand}', --char(1)
                                                    @weigh = '{model.weigh}'-- char(1)");
            }
            //点餐口味过程中表
            Conn.Execute("pr_wct_orderdish_memo", p, transaction, null, CommandType.StoredProcedure);
        }

        /// <summary>
        /// 订单优惠计算
        /// </summary>
        /// <param name="billno"></param>
        /// <returns></returns>
        public APIResult OrderDishDis(string billno, string memberJson, string disfav_memo) {
            // Conn is closed and reopened so the transaction starts on a freshly opened
            // connection, whatever state an earlier call left it in.
            Conn.Close();
            Conn.Open();
            IDbTransaction trans = Conn.BeginTransaction();
            try {
                // Deserialization is inside the try, so malformed member JSON rolls back the
                // still-empty transaction and returns State false with the parser's message.
                var member = JsonConvert.DeserializeObject<MemberInfo>(memberJson);
                if (member.IsNull()) member = new MemberInfo();
                // A member with IsTempMember "1" is replaced by an empty MemberInfo, and so is a
                // null result. In both cases discounts are computed with no member number, type or
                // price kind.
                if (member.IsTempMember == "1") member = new MemberInfo();
                //46只有在查询优惠时使用一次
                string hqflag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";
                var p = new DynamicParameters();
                p.Add("@billno", billno);
                p.Add("@as_memberno", member.memberNo);
                p.Add("as_hqflag", hqflag);
                p.Add("ch_typeno", member.typeno);
                p.Add("ch_attribute", member.ch_attribute);
                p.Add("ch_favourable", member.ch_favourable);
                p.Add("ch_pricekind", member.mprice_type);
                p.Add("int_discount", member.vip_discount);
                p.Add("ch_projectno", member.ch_projectno);
                p.Add("dt_birthday", member.dt_birthday);
                p.Add("bth_flag", member.bth_flag);
                // debugstr is only the logged form of the call. It grows with the same extra
                // values when Isissrestv8 is set and is never executed.
                var debugstr = $"EXEC dbo.pr_wct_orderdish_dis '{billno}', '{member.memberNo}', '{hqflag}', '{member.typeno}', '{member.ch_attribute}', '{member.ch_favourable}', '{member.mprice_type}', {member.vip_discount}, '{member.ch_projectno}','{member.dt_birthday}','{member.bth_flag}'";
                if(ClientContext.Current.Isissrestv8){
                    // Under Isissrestv8, plus_id is sent only when plus_state is "1", and
                    // otherwise an empty string goes out. type is fixed to "1", and the member's
                    // mwmprice_type is sent as ch_wmpricekind.
                    p.Add("plus_id",member.plus_state == "1" ? member.plus_id : "");
                    p.Add("@plus_fav_type", member.plus_fav_type);
                    p.Add("@plus_projectno", member.plus_projectno);
                    p.Add("@plus_fav_type2", member.plus_fav_type2);
                    p.Add("@plus_projectno2",member.plus_projectno2);
                    p.Add("@plus_projectno3",member.plus_projectno3);
                    p.Add("type","1");
                    p.Add("ch_wmpricekind",member.mwmprice_type);
                    p.Add("@disfav_memo",disfav_memo);
                    debugstr += $",'{(member.plus_state == "1" ? member.plus_id : "")}'";
                    debugstr += $",'{member.plus_fav_type}'";
                    debugstr += $",'{member.plus_projectno}'";
                    debugstr += $",'{member.plus_fav_type2}'";
                    debugstr += $",'{member.plus_projectno2}'";
                    debugstr += $",'1'";
                    debugstr += $",'{member.plus_projectno3}'";
                    debugstr += $",'{member.mwmprice_type}'";
                    debugstr += $",'{disfav_memo}'";
                }
                ClientLogger.Info(debugstr);
                IDataReader reader = Conn.ExecuteReader("pr_wct_orderdish_dis", p, trans, null, CommandType.StoredProcedure);
                string retcode = "";
                string retmsg = "";
                // Here column 0 is retcode and column 1 is retmsg. If the procedure returns no
                // row, both stay empty.
                while (reader.Read()) {
                    retcode = reader.GetString(0);
                    retmsg = reader.GetString(1);
                }
                reader.Close();
                // Only retcode "N" rolls back. Any other value, including the empty code left when
                // no row came back, commits and reports success.
                if (retcode == "N") {
                    trans.Rollback();
                    return new APIResult() {
                        State = false,
                        Msg = retmsg
                    };
                } else {
                    trans.Commit();
                    ClientLogger.Info("pr_wct_orderdish_dis: retcode:" + retcode + "||message:" + retmsg);
                    return new APIResult() {
                        State = true
                    };
                }
            } catch (Exception ex) {
                trans.Rollback();
                ClientLogger.Error("pr_wct_orderdish_dis:" + ex, null);
                return new APIResult() {
                    State = false,
                    Msg = ex.Message
                };
            } finally {
                Conn.Close();
            }
        }

        /// <summary>
        /// 返回订单数据
        /// </summary>
        /// <param name="billno"></param>
        /// <returns></returns>
        public APIResult ReturnOrder(string billno, string kind, string tableno, MemberInfo member) {
            // The bill lines are read through pr_wct_returnorder with the member's number, type,
            // birthday fields and hqflag, so the returned lines depend on the member context.
            // member must not be null here: member.memberNo would throw, and the catch would
            // return State false.
            try {
                string hqflag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";
                var p = new DynamicParameters();
                p.Add("@billno", billno);
                p.Add("@kind", kind);
                p.Add("@as_memberno", member.memberNo);
                p.Add("@as_hqflag", hqflag);
                p.Add("@ch_typeno", member.typeno);
                p.Add("@dt_birthday", member.dt_birthday);
                p.Add("@bth_flag", member.bth_flag);
                p.Add("@tableno", tableno);
                ClientLogger.Info($"pr_wct_returnorder'{billno}','{kind}','{member.memberNo}','{hqflag}','{member.typeno}','{member.dt_birthday}','{member.bth_flag}','{tableno}'");
                var dt = Conn.Query<ReturnOrderDetailInfo>("pr_wct_returnorder", p, null, true, null, CommandType.StoredProcedure).ToList();
                // Dish number, spec and type number are trimmed for the client. ch_dishno is
                // trimmed directly, so a null in that column throws inside the try and yields
                // State false. vch_spec and ch_typeno go through ToStr first.
                dt.ForEach(item => {
                    item.ch_dishno = item.ch_dishno.Trim();
                    item.vch_spec = item.vch_spec.ToStr("").Trim();
                    item.ch_typeno= item.ch_typeno.ToStr("").Trim();
                });
                // When Isplazav5 is set, the first line's payno is set to the bill number. With no
                // lines nothing is set, and an empty list is returned with State true.
                if (ClientContext.Current.Isplazav5) {
                    if (dt.Count() > 0) {
                        dt.FirstOrDefault().payno = billno;
                    }
                }
                return new APIResult() {
                    State = true,
                    Data = dt,
                };
            } catch (Exception ex) {
                ClientLogger.Error("pr_wct_returnorder", ex);
                return new APIResult() {
                    State = false,
                    Msg = ex.Message
                };
            } finally {
                Conn.Close();
            }
        }

        /// <summary>
        /// 根据菜品折扣券款券号和连锁店号获取菜品折扣券款券编号
        /// </summary>
        /// <param name="memberno"></param>
        /// <param name="branchno"></param>
        /// <returns></returns>
        public APIResult GetDishFavDisTicket(string memberno, string branchno) {
            // Returns the first column of the first row from pr_wct_m_get_dishfav_disticket as a
            // string, or null when no row comes back. State is true in both cases.
            try {
                string hqflag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";
                var p = new DynamicParameters();
                p.Add("@memberno", memberno);
                p.Add("@as_hqflag", hqflag);
                p.Add("@vch_branchno", branchno);
                ClientLogger.Info($"pr_wct_m_get_dishfav_disticket'{memberno}','{hqflag}','{branchno}'");
                var data = Conn.ExecuteScalar<string>("pr_wct_m_get_dishfav_disticket", p, null, null, CommandType.StoredProcedure);
                return new APIResult() {
                    State = true,
                    Data = data,
                };
            } catch (Exception ex) {
                ClientLogger.Error("pr_wct_m_get_dishfav_disticket", ex);
                return new APIResult() {
                    State = false,
                    Msg = ex.Message
                };
            } finally {
                Conn.Close();
            }
        }

        /// <summary>
        /// 检查菜品优惠使用的款券 
        /// </summary>
        /// <param name="memberno"></param>
        /// <param name="branchno"></param>
        /// <returns></returns>
        public APIResult CheckDisTicket(string memberno, string branchno, string billno, string tableno) {
            try {
                string hqflag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";
                var p = new DynamicParameters();
                p.Add("@memberno", memberno);
                p.Add("@as_hqflag", hqflag);
                p.Add("@vch_branchno", branchno);
                p.Add("@billno", billno);
                p.Add("@tableno", tableno);
                ClientLogger.Info($"pr_wct_m_check_disticket'{memberno}','{hqflag}','{branchno}','{billno}','{tableno}'");
                // FirstOrDefault keeps only the first DisTicket row. No rows gives Data null with
                // State true, so callers must check Data as well as State.
                var data = Conn.Query<DisTicket>("pr_wct_m_check_disticket", p, null, true, null, CommandType.StoredProcedure).FirstOrDefault();
                return new APIResult() {
                    State = true,
                    Data = data,
                };
            } catch (Exception ex) {
                ClientLogger.Error("pr_wct_m_check_disticket", ex);
                return new APIResult() {
                    State = false,
                    Msg = ex.Message
                };
            } finally {
                Conn.Close();
            }
        }

        /// <summary>
        /// 菜品优惠核销
        /// </summary>
        /// <param name="disTicket"></param>
        /// <returns></returns>
        public APIResult HxDishDisFav(DisTicket disTicket) {
            // Redeems the dish discount described by disTicket, using the hqflag rule and no
            // transaction. Only retcode "N" is a failure, and an empty reply counts as success.
            try {
                string hqflag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";
                var p = new DynamicParameters();
                p.Add("@memberno", disTicket.memberno);
                p.Add("@hqflag", hqflag);
                p.Add("@payno", disTicket.payno);
                p.Add("@ch_dishfavno", disTicket.dishfavno);
                p.Add("@int_id", disTicket.int_id);
                p.Add("@branchno", disTicket.branchno);
                IDataReader reader = Conn.ExecuteReader("pr_wct_hx_dishdisfav", p, null, null, CommandType.StoredProcedure);
                string retcode = "";
                string retmsg = "";
                while (reader.Read()) {
                    retcode = reader.GetString(0);
                    retmsg = reader.GetString(1);
                }
                reader.Close();
                ClientLogger.Info($"pr_wct_hx_dishdisfav '{disTicket.memberno}','{hqflag}','{disTicket.payno}','{disTicket.dishfavno}','{disTicket.int_id}','{disTicket.branchno}' 结果：{retcode}:message:{retmsg}");
                if (retcode == "N") return new APIResult() {
                    State = false,
                    Msg = retmsg
                };
                return new APIResult() {
                    State = true
                };
            } catch (Exception ex) {
                ClientLogger.Error("pr_wct_hx_dishdisfav", ex);
                return new APIResult() {
                    State = false,
                    Msg = ex.Message
                };
            } finally {
                Conn.Close();
            }
        }
        /// <summary>
        /// 下单请求 临时加的Emp 2021-05-18
        /// </summary>
        /// <param name="midDishDetailJson">菜品数据数组集合</param>
        /// <param name="midMemosJson">菜品做法数组集合</param>
        /// <param name="memberJson">会员数据</param>
        /// <param name="empno">厨师编码</param>
        /// <returns></returns>
        public APIResult RequestOfflineDataV2(string midDishDetailJson, string midMemosJson, string memberJson,string empno,string disfav_memo) {
            try {
                // Deserialization and the sold-out check run before any transaction opens. A null
                // dish list gets past the null check below but makes DoWarnCheck throw. The outer
                // catch then logs the raw JSON with the error.
                var dishes = JsonConvert.DeserializeObject<List<selrofen_u_tmp_orderdish>>(midDishDetailJson);
                var memos = JsonConvert.DeserializeObject<List<selrofen_u_orderdish_memo>>(midMemosJson);
                var member = JsonConvert.DeserializeObject<MemberInfo>(memberJson);
                if (member.IsNull()) member = new MemberInfo();
                string billno = "";
                string tableno = "";
                if (dishes != null) {
                    if (dishes.Count() > 0) {
                        // The bill and table numbers come from the first dish only, and the other
                        // dishes' values are not compared with them. With no dishes, both stay
                        // empty.
                        billno = dishes.FirstOrDefault().billno;
                        tableno = dishes.FirstOrDefault().tableno;
                    }
                }
                // DoWarnCheck succeeds only when the procedure answers "Y", so an empty reply also
                // stops the order here, before anything is written.
                var dishStockResult = this.DoWarnCheck(billno, dishes);
                if (!dishStockResult.State) {
                    return dishStockResult;
                }
                // The connection is reset to a freshly opened state before the transaction that
                // covers the memo delete and all inserts.
                if (Conn.State == ConnectionState.Open) {
                    Conn.Close();
                }
                Conn.Open();
                var transaction = Conn.BeginTransaction();
                try {
                    // Unless Isplazav5 is set, the bill's memos are deleted first and then the
                    // memos are re-inserted, so each request replaces the bill's memo rows. With
                    // Isplazav5, nothing is deleted and the memo rows are not written.
                    if (!ClientContext.Current.Isplazav5) {
                        //外卖中间表不能清空数据，会出现整单同时下单时把先下的菜清空
                        DeleteDishMemo(billno, tableno, transaction);
                    }                    
                    dishes.ForEach((p) => {
                        // Dishes are inserted with kind "0". Confirm sends kind "1" to the same
                        // procedure.
                        InsertOrderDish(p, "0",empno, transaction);
                    });
                    if (!ClientContext.Current.Isplazav5) {
                        //外卖中间表不能清空数据，会出现整单同时下单时把先下的菜清空
                        memos.ForEach((p) => {
                            InsertOrderDishMemo(p, transaction);
                        });

                    } else {
                        // With Isplazav5, only the memo with id 0 is kept, stored in MemoDictUtil
                        // under its bill number. CheckOutSum later reads it back with
                        // MemoDictUtil.Get and passes it to CheckOut, which sends it as vch_memo.
                        // Memos with other ids are not stored anywhere.
                        if (memos.Count() > 0) {
                            var tempmemo = memos.FirstOrDefault(a => a.id == 0);
                            if (tempmemo != null) {
                                MemoDictUtil.Set(tempmemo.billno, tempmemo.print_memo);
                            }
                        }
                    }
                    // The commit makes the dish rows permanent before discounts run. OrderDishDis
                    // uses its own transaction, so a discount failure returns an error but leaves
                    // these rows in place.
                    transaction.Commit();
                } catch (Exception ex) {
                    transaction.Rollback();
                    ClientLogger.Error("下单过程处理异常：", ex);
                    return new APIResult() {
                        State = false,
                        Msg = ex.Message
                    };
                } finally {
                    Conn.Close();
                }
                // OrderDishDis gets the raw memberJson and applies its own null and
                // temporary-member rules. ReturnOrder gets the member deserialized here, which was
                // replaced only when null, so a temporary member's fields still reach the return
                // query.
                var disresult = OrderDishDis(billno, memberJson, disfav_memo);
                if (!disresult.State) {
                    return disresult;
                }
                var prresult = ReturnOrder(billno, "0", tableno, member);
                return prresult;
            } catch (Exception ex) {
                ClientLogger.Info("餐前临时表数据:" + midDishDetailJson + "做法：" + midMemosJson);
                ClientLogger.Error("餐前支付请求线下菜品数据", ex);
                return new APIResult() {
                    State = false,
                    Msg = ex.Message
                };
            } finally {
                // The outer finally closes Conn once more after the nested calls, each of which
                // has already closed it.
                Conn.Close();
            }

        }
        #endregion
        /// <summary>
        /// 获取付款账号
        /// </summary>
        /// <param name="kind">0 不允许新单 1 可以新单</param>
        /// <returns></returns>
        public APIResult GetPayNo(string kind) {
            // Uses the same pattern as GetBillNo. The row from pr_wct_get_payno is read only for
            // the log, and the payment number itself comes from the payno_out output parameter
            // after the reader is closed.
            try {
                string payno = "";
                var p = new DynamicParameters();
                p.Add("kind", kind);
                p.Add("payno_out", payno, DbType.String, ParameterDirection.Output);
                p.Add("query_type", "1");
                IDataReader reader = Conn.ExecuteReader("pr_wct_get_payno", p, null, null, CommandType.StoredProcedure);
                string retcode1 = "";
                while (reader.Read()) {
                    payno = reader.GetString(0);
                    retcode1 = reader.GetString(1);
                }
                reader.Close();
                payno = p.Get<string>("payno_out");
                ClientLogger.Info($"pr_wct_get_payno '{kind}','{payno}','1' 结果：{payno}:message:{retcode1}");
                return new APIResult() {
                    State = true,
                    Data = payno
                };
            } catch (Exception ex) {
                ClientLogger.Error("pr_wct_get_payno", ex);
                return new APIResult() {
                    State = false,
                    Msg = ex.Message
                };
            } finally {
                Conn.Close();
            }
        }
        /// <summary>
        /// 判断是否可以点菜/重下：N 不能点菜/重下 Y 可以点菜/重下
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <param name="kind">0查看是否可以新单 1查看是否可以下单</param>
        /// <returns></returns>
        public APIResult CheckPay(string billno, string tableno, string kind) {
            // Only retcode "N" is a refusal, and retmsg then carries the reason. A procedure reply
            // with no row counts as permission.
            try {
                var p = new DynamicParameters();
                p.Add("billno", billno);
                p.Add("tableno", tableno);
                p.Add("kind", kind);
                IDataReader reader = Conn.ExecuteReader("pr_wct_check", p, null, null, CommandType.StoredProcedure);
                string retcode = "";
                string retmsg = "";
                while (reader.Read()) {
                    retcode = reader.GetString(0);
                    retmsg = reader.GetString(1);
                }
                reader.Close();
                ClientLogger.Info($"pr_wct_check '{billno}','{tableno}','{kind}' 结果：retcode:{retcode}:message:{retmsg}");
                if (retcode == "N") return new APIResult() {
                    State = false,
                    Msg = retmsg
                };
                return new APIResult() {
                    State = true
                };
            } catch (Exception ex) {
                ClientLogger.Error("pr_wct_check", ex);
                return new APIResult() {
                    State = false,
                    Msg = ex.Message
                };
            } finally {
                Conn.Close();
            }
        }
        /// <summary>
        /// 退款结账账单（非一点通支付）
        /// </summary>
        /// <param name="payno"></param>
        /// <returns></returns>
        public APIResult CheckOut(string billno, string payno, string tableno, string kind, decimal cost, decimal present, decimal discount, string memberno, IDbTransaction transaction, string sxid,string cancelmemdis,string vch_cardno_m,string vch_cardnumber_m,string vch_member_m,string ch_cardtypeno_m,string vch_cardtype_m,decimal num_card_point_m,string memo,string plusid) {
            // Writes the checkout head on the caller's transaction and never closes Conn.
            // CheckOutSum passes the summed gross amount as cost and the card fields as the _m
            // parameters.
            try {
                string hqflag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";
                var p = new DynamicParameters();
                p.Add("billno", billno);
                p.Add("payno", payno);
                p.Add("tableno", tableno);
                p.Add("kind", kind);
                p.Add("cost", cost);
                p.Add("present", present);
                p.Add("discount", discount);
                p.Add("hqflag", hqflag);
                p.Add("memberno", memberno);
                p.Add("vch_openid",sxid);
                p.Add("cancelmemdis",cancelmemdis);
                p.Add("vch_cardno_m",vch_cardno_m);
                p.Add("vch_cardnumber_m",vch_cardnumber_m);
                p.Add("vch_member_m",vch_member_m);
                p.Add("ch_cardtypeno_m",ch_cardtypeno_m);
                p.Add("vch_cardtype_m",vch_cardtype_m);
                p.Add("num_card_point_m",num_card_point_m);
                // Isplazav5 adds boothid and the memo, and Isissrestv8 adds plus_id. Each flag
                // adds its parameters independently of the other.
                if (ClientContext.Current.Isplazav5) {
                    var boothid = ClientContext.GetBoothId();
                    p.Add("boothid", boothid);
                    p.Add("vch_memo", memo);
                }
                if(ClientContext.Current.Isissrestv8){
                    p.Add("plus_id",plusid);
                }
                IDataReader reader = Conn.ExecuteReader("pr_wct_checkout", p, transaction, null, CommandType.StoredProcedure);
                // 返回结果 retcode ,Y N retmsg 返回信息
                string retcode = "";
                string retmsg = "";
                while (reader.Read()) {
                    retcode = reader.GetString(0);
                    retmsg = reader.GetString(1);
                }
                reader.Close();
                // The log line is assembled after execution so that it can end with the result
                // codes. It is not sent to the database.
                var debugstr = $"pr_wct_checkout '{billno}','{payno}','{tableno}','{kind}',{cost},{present},{discount},{hqflag},'{memberno}','{sxid}','{cancelmemdis}','{vch_cardno_m}','{vch_cardnumber_m}','{vch_member_m}','{ch_cardtypeno_m}','{vch_cardtype_m}','{num_card_point_m}'";
                if(ClientContext.Current.Isplazav5){
                    var boothid = ClientContext.GetBoothId();
                    debugstr += $", '{boothid}','{memo}'";
                    debugstr += $",'{memo}'";
                }
                if(ClientContext.Current.Isissrestv8){
                    debugstr += $",'{plusid}'";
                }
                debugstr += $" 结果：retcode:{retcode}:message:{retmsg}";
                ClientLogger.Info(debugstr);
                // Only "N" fails. Errors, including exceptions, are returned rather than thrown,
                // so the caller's transaction is still active and the caller must roll it back, as
                // CheckOutSum does.
                if (retcode == "N") return new APIResult() {
                    State = false,
                    Msg = retmsg
                };
                return new APIResult() {
                    State = true
                };
            } catch (Exception ex) {
                ClientLogger.Error("pr_wct_checkout", ex);
                return new APIResult() {
                    State = false,
                    Msg = ex.Message
                };
            }
        }

        /// <summary>
        /// 账单结账明细
        /// </summary>
        /// <param name="payno">付款账号</param>
        /// <param name="paymode">付款方式</param>
        /// <param name="payamount">付款金额</param>
        /// <param name="change">找零</param>
        /// <param name="voucherno">提货码</param>
        /// <param name="cardno">会员卡账号</param>
        /// <param name="card_remain">会员卡余额</param>
        /// <param name="card_point">会员卡积分</param>
        /// <param name="num_buyprice">买单价格</param>
        /// <param name="vch_tel">手机号</param>
        /// <param name="num_payrealamount">实际付款金额</param>
        /// <param name="transaction">事物</param>
        /// <param name="wx_sub_openid">子账户openid</param>
        /// <param name="intducpoint">积分折扣抵扣积分</param>
        /// <returns></returns>
        public APIResult CheckOutDetail(string payno, string paymode, decimal payamount, decimal change, string voucherno, string memberno, string ch_trade_no, string membername, string cardno, decimal card_remain, decimal card_point, decimal num_buyprice, string vch_tel, string billno, decimal num_payrealamount = 0, IDbTransaction transaction = null,string wx_sub_openid="",decimal intducpoint = 0) {
            try {
                // paymode is mapped to a payment code. WM becomes "Z2" when hqflag is "Y" and "02"
                // otherwise. WX becomes "ZW" and ALI becomes "ZA". Z3 becomes "Z4" when hqflag is
                // "Y" and stays "Z3" otherwise. YY, WW, WP and XX keep their own code, and any
                // other paymode leaves paymodeno empty.
                decimal num_payrealamount2 = 0;
                string hqflag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";
                string paymodeno = "";
                if (paymode == "WM") {
                    if (hqflag == "Y") paymodeno = "Z2";
                    else
                        paymodeno = "02";
                    // num_payrealamount2 stays 0 except on WM lines, so only WM lines send the
                    // real-paid amount. Example: paymode "ALI" with num_payrealamount 30 sends
                    // @num_payrealamount 0.
                    num_payrealamount2 = num_payrealamount;
                }
                if (paymode == "WX") paymodeno = "ZW";
                if (paymode == "ALI") paymodeno = "ZA";
                if (paymode == "YY") paymodeno = "YY";
                if (paymode == "WW") paymodeno = "WW";
                if (paymode == "WP") paymodeno = "WP";
                if (paymode == "XX") paymodeno = "XX";
                if (paymode == "Z3") { 
                    paymodeno = "Z3";
                    if (hqflag == "Y")
                    {
                        paymodeno = "Z4";
                    }
                }
                var p = new DynamicParameters();
                p.Add("@payno", payno);
                p.Add("@paymodeno", paymodeno);
                p.Add("@payamount", payamount);
                p.Add("@change", change);
                p.Add("@voucherno", voucherno);
                p.Add("@cardno", cardno);
                p.Add("@card_remain", card_remain);
                p.Add("@card_point", card_point);
                p.Add("@hqflag", hqflag);
                // @kind is fixed at 0, and @branchno comes from ClientContext.Current.RealBranchNo
                // rather than from an argument. intducpoint is sent as @num_point_change and
                // defaults to 0.
                p.Add("@kind", 0);
                p.Add("@num_payrealamount", num_payrealamount2);
                p.Add("@memberno", memberno);
                p.Add("@membername", membername);
                p.Add("@ch_trade_no", ch_trade_no);
                p.Add("@num_buyprice", num_buyprice);
                p.Add("@vch_tel", vch_tel);
                p.Add("@billno", billno);
                p.Add("@branchno", ClientContext.Current.RealBranchNo);
                p.Add("@wx_sub_openid", wx_sub_openid);
                p.Add("@num_point_change", intducpoint);
                ClientLogger.Info($"pr_wct_checkout_detail '{payno}','{paymodeno}',{payamount},{change},'{voucherno}','{cardno}',{card_remain},{card_point},'{hqflag}','0',{num_payrealamount2},'{memberno}','{membername}','{ch_trade_no}','{num_buyprice}','{vch_tel}','{billno}','{ClientContext.Current.RealBranchNo}','{wx_sub_openid}','{intducpoint}' ");
                // Runs on the caller's transaction and never closes Conn, so several calls can be
                // chained between CheckOut and ChechOutBalance. A returned failure leaves the
                // rollback to the caller.
                IDataReader reader = Conn.ExecuteReader("pr_wct_checkout_detail", p, transaction, null, CommandType.StoredProcedure);
                string retcode = "";
                string retmsg = "";
                while (reader.Read()) {
                    retcode = reader.GetString(0);
                    retmsg = reader.GetString(1);
                }
                ClientLogger.Info($"pr_wct_checkout_detail retcode {retcode},{retmsg}");
                reader.Close();
                if (retcode == "N") {
                    return new APIResult() {
                        State = false,
                        Msg = retmsg
                    };
                }
                return new APIResult() {
                    State = true
                };
            } catch (Exception ex) {
                ClientLogger.Error("pr_wct_checkout_detail", ex);
                return new APIResult() {
                    State = false,
                    Msg = ex.Message
                };
            }
        }

        /// <summary>
        /// 账单结账菜品优惠款券使用
        /// </summary>
        /// <returns></returns>
        public APIResult CheckOutTicket(string payno, string memberno, string ticketno, decimal amt, string ch_branchno) {
            // For the two product codes listed, the method reports success without touching the
            // database.
            if (ClientContext.Current.ProductCode == "isscyms3" || ClientContext.Current.ProductCode == "isshsk9") {
                return new APIResult() {
                    State = true
                };
            }
            // This call runs outside any transaction. The ticket use is applied on its own, and
            // Conn is closed afterwards.
            try {
                string hqflag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";
                var p = new DynamicParameters();
                p.Add("@payno", payno);
                p.Add("@memberno", memberno);
                p.Add("@hqflag", hqflag);
                p.Add("@ticketno", ticketno);
                p.Add("@amt", amt);
                p.Add("@ch_branchno", ch_branchno);
                ClientLogger.Info($"pr_wct_m_checkout_ticket '{payno}','{memberno}','{hqflag}','{ticketno}',{amt},'{ch_branchno}'");
                IDataReader reader = Conn.ExecuteReader("pr_wct_m_checkout_ticket", p, null, null, CommandType.StoredProcedure);
                string retcode = "";
                string retmsg = "";
                while (reader.Read()) {
                    retcode = reader.GetString(0);
                    retmsg = reader.GetString(1);
                }
                reader.Close();
                ClientLogger.Info($"pr_wct_m_checkout_ticket  结果:{retcode},{retmsg}");
                if (retcode == "N") {
                    return new APIResult() {
                        State = false,
                        Msg = retmsg
                    };
                }
                return new APIResult() {
                    State = true
                };
            } catch (Exception ex) {
                ClientLogger.Error("pr_wct_m_checkout_ticket", ex);
                return new APIResult() {
                    State = false,
                    Msg = ex.Message
                };
            } finally {
                Conn.Close();
            }
        }

        /// <summary>
        /// 餐后支付请求 外派调用
        /// </summary>
        /// <param name="out_trade_no"></param>
        /// <param name="isRetry"></param>
        /// <returns></returns>
        public APIResult CheckOutSum(string billno, string payno, string tableno, string kind, decimal cost, decimal present, decimal discount, string memberno, string out_trade_no, string membername, string cardno, string paymode, decimal card_remain, decimal card_point,int personnum,decimal MJJE,string ticketno,decimal ticketamt,decimal num_payrealamount,bool isRetry,string sxid,string cancelmemdis,decimal mlje,string vch_cardnumber,string typeno,string typename,decimal num_buyprice,string vch_tel,string wx_sub_openid,decimal intducpoint,decimal intducamt,string plusid,MemberInfo secmember,decimal memamt,decimal dishticketamt) {
            // A missing table number becomes "Q000", the same default that InsertOrderDish and
            // InsertOrderDishMemo apply.
            if (string.IsNullOrEmpty(tableno)) {
                tableno = "Q000";
            }
            // UploadWran is called before the transaction opens, and its result is not checked.
            APIUtil.Instance.UploadWran();
            // Close and then Open give the transaction a freshly opened connection. CheckOut,
            // every CheckOutDetail call and ChechOutBalance all run on trans and keep Conn open
            // until this method commits or rolls back.
            Conn.Close();
            Conn.Open();
            var trans = Conn.BeginTransaction();
            // allamt is built from cost, ticketamt, the absolute values of MJJE, present and
            // discount, and mlje, intducamt, memamt and dishticketamt as given. Example: cost 80,
            // ticketamt 10, MJJE -5, present 0, discount -3, mlje 0.5 and the rest 0 give 80 + 10
            // + 5 + 0 + 3 + 0.5 = 98.5. This total, not cost, goes to CheckOut and to every error
            // record.
            var allamt = cost + ticketamt + Math.Abs(MJJE) + Math.Abs(present) + Math.Abs(discount)+ mlje + intducamt + memamt + dishticketamt;
            // The memo that RequestOfflineDataV2 stored under this bill number is handed to
            // CheckOut, which sends it only when Isplazav5 is set.
            var memo = MemoDictUtil.Get(billno);
            var result = this.CheckOut(billno,payno, tableno, kind, allamt, present, discount, memberno, trans, sxid, cancelmemdis, cardno, vch_cardnumber, membername,typeno,typename,card_point, memo, plusid);
            // Every failure below follows the same order: roll back, close Conn, then write an
            // error record through CheckOutBalanceError. That record is written without the
            // transaction, so it remains after the rollback.
            if (!result.State) {
                trans.Rollback();
                Conn.Close();
                //外派失败就释放
                this.CheckOutBalanceError(billno, payno, tableno, allamt, result.Msg);
                return result;
            }  
            // The main payment line is written except when Isplazav5 is set and paymode is WM. In
            // that case any WM part comes only from the memamt line further down.
            if (!ClientContext.Current.Isplazav5 || paymode != "WM") {
                // When a second member with a number is supplied, the main line is booked to that
                // member's number, name, card, balance and points instead of the bill's member.
                // vch_tel, out_trade_no and num_payrealamount stay the same in both cases.
                if (secmember.IsNotNull() && secmember.memberNo.IsNotNull()) {
                    var result2 = this.CheckOutDetail(payno, paymode, cost, 0, "", secmember.memberNo, out_trade_no,secmember.vip_name,  secmember.memberCard, secmember.amount, secmember.point, 0, vch_tel, billno, num_payrealamount, trans, wx_sub_openid);
                    if (!result2.State) {
                        trans.Rollback();
                        Conn.Close();
                        //外派失败就释放
                        this.CheckOutBalanceError(billno, payno, tableno, allamt, result2.Msg);
                        return result2;
                    }
                } else {
                    //主付款账单
                    var result2 = this.CheckOutDetail(payno, paymode, cost, 0, "", memberno, out_trade_no,membername,  cardno, card_remain, card_point, 0, vch_tel, billno, num_payrealamount, trans, wx_sub_openid);
                    if (!result2.State) {
                        trans.Rollback();
                        Conn.Close();
                        //外派失败就释放
                        this.CheckOutBalanceError(billno, payno, tableno, allamt, result2.Msg);
                        return result2;
                    }
                }                
            }
            //如果有满减优惠则插入一个优惠
            if (MJJE < 0) {
                var result3 = CheckOutDetail(payno, "YY", Math.Abs(MJJE), 0, "", memberno, "", membername,  cardno, card_remain, card_point, 0, vch_tel, billno, 0, trans, wx_sub_openid);
                if (!result3.State) {
                    trans.Rollback();
                    Conn.Close();
                    this.CheckOutBalanceError(billno, payno, tableno, allamt, result3.Msg);
                    return result3;
                }
            }
            //付款账单下的优惠券
            if (!String.IsNullOrEmpty(ticketno) && ticketamt > 0) {
                var result3 = CheckOutDetail(payno, "WW", ticketamt, 0, ticketno, memberno, "", membername,  cardno, card_remain, card_point, num_buyprice, vch_tel, billno, 0, trans, wx_sub_openid);
                if (!result3.State) {
                    trans.Rollback();
                    Conn.Close();
                    this.CheckOutBalanceError(billno, payno, tableno, allamt, result3.Msg);
                    return result3;
                }
            }
            // A failure of this points-deduction line rolls back the checkout like the others.
            if(intducpoint>0 && intducamt > 0) {
                var result3 = CheckOutDetail(payno, "Z3", intducamt, 0, "", memberno, "", membername,  cardno, card_remain, card_point, 0, vch_tel, billno, 0, trans, wx_sub_openid,intducpoint);
                if (!result3.State) {
                    trans.Rollback();
                    Conn.Close();
                    this.CheckOutBalanceError(billno, payno, tableno, allamt, result3.Msg);
                    return result3;
                }
            }
            // mlje is written as an XX line whenever it is non-zero, so a negative value is sent
            // as a negative amount.
            if (mlje != 0) {
                var result4 = CheckOutDetail(payno, "XX", mlje, 0, "", memberno, "", membername,  cardno, card_remain, card_point, 0, vch_tel, billno, 0, trans, wx_sub_openid);
                if (!result4.State) {
                    trans.Rollback();
                    Conn.Close();
                    this.CheckOutBalanceError(billno, payno, tableno, allamt, result4.Msg);
                    return result4;
                }
            }
            // memamt is sent as a WM line, so CheckOutDetail maps it to Z2 or 02 and, because the
            // paymode is WM, also forwards num_payrealamount.
            if (memamt > 0) {
                var result5 = CheckOutDetail(payno, "WM", memamt, 0, "", memberno, out_trade_no, membername, cardno, card_remain, card_point, 0, vch_tel, billno, num_payrealamount, trans, wx_sub_openid);
                if (!result5.State) {
                    trans.Rollback();
                    Conn.Close();
                    this.CheckOutBalanceError(billno, payno, tableno, allamt, result5.Msg);
                    return result5;
                }
            }

            //重试结账标识
            var result6 = ChechOutBalance(payno, kind, personnum, trans, isRetry);
            if (!result6.State) {
                trans.Rollback();                
                Conn.Close();
                //结账失败就释放
                this.CheckOutBalanceError(billno, payno, tableno, allamt, result6.Msg);
                return result6;
            }
            //释放挂账的账单
            else {
                // Only a successful balance commits. result6 is returned so that the caller
                // receives the pipe-joined string built by ChechOutBalance.
                trans.Commit();
                Conn.Close();
            }
            return result6;
        }

        /// <summary>
        /// 释放处于结账中的账单号
        /// </summary>
        /// <param name="payno"></param>
        /// <param name="retmess"></param>
        public void CheckOutBalanceError(string billno, string payno, string tableno,decimal num_amount,string retmess) {
            // Writes a record through pr_wxsf_bill_abn_write_wct with the bill, payment and table
            // numbers, the amount and the failure message. Isplazav5 adds type "1" and boothid. It
            // runs without a transaction and swallows its own errors, so it never changes what
            // CheckOutSum returns.
            try {
                var p2 = new DynamicParameters();
                p2.Add("@ch_billno", billno);
                p2.Add("@ch_payno", payno);
                p2.Add("@ch_tableno", tableno);
                p2.Add("@num_amount", num_amount);
                p2.Add("@memo", retmess);
                if (ClientContext.Current.Isplazav5) {
                    p2.Add("@type", "1");
                    var boothid = ClientContext.GetBoothId();
                    p2.Add("@boothid", boothid);
                }
                Conn.Execute("pr_wxsf_bill_abn_write_wct", p2, null, null, CommandType.StoredProcedure);
            } catch (Exception ex) {
                ClientLogger.Error("pr_wxsf_bill_abn_write_wct", ex);
            }
        }
        /// <summary>
        /// 会员支付
        /// </summary>
        /// <returns></returns>
        public APIResult CheckOutPay(string payno, decimal amt, string memberJson,string branchno) {
            // For the two product codes listed, the payment is skipped and Data 0 is returned as
            // the real amount.
            if (ClientContext.Current.ProductCode == "isscyms3" || ClientContext.Current.ProductCode == "isshsk9") {
                return new APIResult() {
                    State = true, Data = 0
                };
            }
            WCT3.KZClientMiddleWare.Model.MemberInfoMini mem = null;
            decimal payrealamt = 0;
            // The member lookup and price calculation sit in their own try. Any failure there
            // returns a fixed message and is not logged. Such failures include a null member and a
            // service that is not a MemberClientService, which leaves service null.
            try {
                var member = JsonConvert.DeserializeObject<MemberInfo>(memberJson);
                var service = ServiceContainer.ClientServiceContainer.Instance.GetService<IMemberClientService>() as MemberClientService;
                mem = service.GetMemberMini("", "", member.memberNo, "");
                if (ClientContext.Current.Isplazav5) {
                // With Isplazav5, f_m_get_price gets two arguments, and otherwise it also gets the
                // card's amount and realamount. The result, payrealamt, is later subtracted from
                // realamount.
                payrealamt = Conn.ExecuteScalar<decimal>("SELECT dbo.f_m_get_price(@memberno,@amt)", new { memberno = mem.memberno, amt }, null, null, CommandType.Text);
                }else{
                payrealamt = Conn.ExecuteScalar<decimal>("SELECT dbo.f_m_get_price(@memberno,@amt,@amount,@realamount)", new { memberno = mem.memberno, amt, amount = mem.amount, realamount = mem.realamount }, null, null, CommandType.Text);
                }
            } catch (Exception) {
                return new APIResult() {
                    State = false, Msg = "会员信息处理失败，无法支付！"
                };
            }
            Conn.Close();
            Conn.Open();
            var trans = Conn.BeginTransaction();
            try {
                // The new card balances are computed here and sent only in encrypted form: amount
                // minus amt, and realamount minus payrealamt. Example: amount 200, amt 50,
                // realamount 180 and payrealamt 45 give 150 and 135 before encryption.
                var card_amount = DESHelper.MemAmountEncrypt(mem.amount - amt);
                var card_realamount = DESHelper.MemAmountEncrypt(mem.realamount - payrealamt);
                string hqflag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";
                var p = new DynamicParameters();
                p.Add("@payno", payno);
                p.Add("@memberno", mem.memberno);
                p.Add("@amt", amt);
                p.Add("@realamt", payrealamt);
                p.Add("@as_hqflag", hqflag);
                p.Add("@card_amount", card_amount);
                p.Add("@card_realamount", card_realamount);
                p.Add("@branchno", branchno);
                // pre_amount sends mem.money as read by GetMemberMini before this payment.
                p.Add("@pre_amount",mem.money);
                var debug = "";
                if (ClientContext.Current.Isplazav5) {
                    var boothid = ClientContext.GetBoothId();
                    p.Add("@boothid", boothid);
                    debug = $"'{boothid}'";
                }
                IDataReader reader = Conn.ExecuteReader("pr_wct_m_checkout_pay", p, trans, null, CommandType.StoredProcedure);
                string retcode = "";
                string retmsg = "";
                while (reader.Read()) {
                    retcode = reader.GetString(0);
                    retmsg = reader.GetString(1);
                }
                reader.Close();
                ClientLogger.Info($"pr_wct_m_checkout_pay '{payno}','{mem.memberno}',{amt},{payrealamt},'{hqflag}','{card_amount}','{card_realamount}','{branchno}','{mem.money}'{(ClientContext.Current.Isplazav5 ? debug : "")} 结果：retcode:{retcode}:message:{retmsg}");
                // Only "N" rolls back. Otherwise the transaction commits, and Data returns
                // payrealamt to the caller.
                if (retcode == "N") {
                    trans.Rollback();
                    return new APIResult() {
                        State = false,
                        Msg = retmsg
                    };
                }
                trans.Commit();
                return new APIResult() {
                    State = true, Data = payrealamt
                };
            } catch (Exception ex) {
                trans.Rollback();
                ClientLogger.Error("pr_wct_m_checkout_pay", ex);
                return new APIResult() {
                    State = false,
                    Msg = ex.Message
                };
            } finally {
                Conn.Close();
            }
        }

        /// <summary>
        /// 账单结账
        /// </summary>
        /// <param name="payno">付款账号</param>
        /// <param name="kind">开台类型</param>
        /// <param name="isRetry">重试结账标识 true 重试</param>
        /// <returns></returns>
        public APIResult ChechOutBalance(string payno, string kind, int personnum, IDbTransaction transaction, bool isRetry) {
            // Balances the payment on the caller's transaction with type fixed to "1". The payno
            // argument is overwritten by column 4 of the result and is then used only in the log.
            try {
                var p = new DynamicParameters();
                p.Add("@payno", payno);
                p.Add("@kind", kind);
                p.Add("@int_people", personnum);
                p.Add("@type", "1");
                p.Add("@balance_type", isRetry ? "1" : "0");
                ClientLogger.Info($"pr_wct_checkout_balance '{payno}','{kind}',{personnum},'1'，'{(isRetry ? "1" : "0")}'");
                IDataReader reader = Conn.ExecuteReader("pr_wct_checkout_balance", p, transaction, null, CommandType.StoredProcedure);
                // 返回结果 retcode ,Y N retmsg 返回信息
                string retcode = "";
                string retmsg = "";
                string billno = "";
                string tableno2 = "";
                string getfoodno = "";
                string plusdis = "0";
                string cost = "0";
                // The last row wins. Columns 0 to 4 are read with GetString, so a database null in
                // any of them throws and becomes State false. getfoodno and the Isissrestv8 cost
                // and plusdis columns go through GetValue and ToStr instead.
                while (reader.Read()) {
                    retcode = reader.GetString(0);
                    retmsg = reader.GetString(1);
                    billno = reader.GetString(2);
                    tableno2 = reader.GetString(3);
                    payno = reader.GetString(4);
                    getfoodno = reader.GetValue(5).ToStr("");
                    if(ClientContext.Current.Isissrestv8){
                        cost = reader.GetValue(6).ToStr("");
                        plusdis = reader.GetValue(7).ToStr("");
                    }
                }
                reader.Close();
                // Data is a pipe-joined string, getfoodno|billno, which becomes
                // getfoodno|billno|cost|plusdis under Isissrestv8. Example: getfoodno "A12",
                // billno "B7", cost "98.5" and plusdis "0" give "A12|B7|98.5|0".
                var data = getfoodno + "|" + billno;
                var debugmsg = $"pr_wct_checkout_balance 返回值 retcode:{retcode},retmess:{retmsg}:billno:{billno},tableno:{tableno2},payno:{payno},getfoodno:{getfoodno}";
                if(ClientContext.Current.Isissrestv8){
                    debugmsg += ",cost:"+ cost;
                    debugmsg += ",plusdis:"+plusdis;
                    data += "|"+cost+"|"+plusdis;
                }
                ClientLogger.Info(debugmsg);
                if (retcode == "N") {
                    return new APIResult() {
                        State = false,
                        Msg = retmsg
                    };
                }
                return new APIResult() {
                    State = true,
                    Data = data
                };
            } catch (Exception ex) {
                ClientLogger.Error("pr_wct_checkout_balance", ex);
                return new APIResult() {
                    State = false,
                    Msg = ex.Message
                };
            }
        }

        #region V0518协作下单
        /// <summary>
        /// 下单菜品售完检查
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="dishes"></param>
        /// <returns></returns>
        private APIResult DoWarnCheck(string billno, List<selrofen_u_tmp_orderdish> dishes) {
            // Dishes with an empty number or a quantity of zero or less are left out. The rest are
            // grouped by number and spec with their quantities summed, and each group is written
            // as number^spec^quantity, joined with "|". Example: rows D1 with empty spec and
            // quantities 1 and 2, plus D2 with spec L and quantity 1, give D1^^3|D2^L^1, with each
            // sum written as ToStr renders it. A null list throws here, outside the try.
            var orderdishs = dishes.Where(p => p.dishno != "" && p.num > 0).GroupBy(x => new { x.dishno, x.spec }).Select(grp => new { dishno = grp.Key.dishno, spec = grp.Key.spec, num = grp.Sum(p => p.num) }).ToList();
            StringBuilder strBuilder = new StringBuilder();
            foreach (var item in orderdishs) {
                if (strBuilder.Length > 0)
                    strBuilder.Append(@"|");
                strBuilder.AppendFormat("{0}^{1}^{2}", item.dishno, item.spec.ToStr(""), item.num.ToStr(""));
            }
            var dishesvalue = strBuilder.ToString();
            var result = new APIResult();
            try {
                ClientLogger.Info($"pr_wct_check_order_detail_saleout '{billno}','{dishesvalue}'");
                var p = new DynamicParameters();
                p.Add("@billno", billno);
                p.Add("@dishes", dishesvalue);
                IDataReader reader = Conn.ExecuteReader("pr_wct_check_order_detail_saleout", p, null, null, CommandType.StoredProcedure);
                string retcode = "";
                string retmsg = "";
                while (reader.Read()) {
                    retcode = reader.GetString(0);
                    retmsg = reader.GetString(1);
                }
                reader.Close();
                // State is true only for retcode "Y", so an empty reply blocks the order. retmsg
                // is returned either way.
                result.State = retcode == "Y";
                result.Msg = retmsg;
            } catch (Exception ex) {
                ClientLogger.Error("pr_wct_check_order_detail_saleout", ex);
                result.State = false;
                result.Msg = ex.Message;
            }
            return result;
        }
        /// <summary>
        /// 下单确认 临时加EMP
        /// </summary>
        /// <param name="midDishDetailJson"></param>
        /// <param name="midMemosJson"></param>
        /// <param name="int_people"></param>
        /// <param name="uid"></param>
        /// <returns></returns>
        public APIResult Confirm(string midDishDetailJson, string midMemosJson, int int_people, string empno, string uid) {
            //外卖派单的时候会先判断点的菜是否有售完菜品请看order_wm waiterconfirm
            var check = this.ConfirmCheck(uid);
            // ConfirmCheck gates the whole confirmation on the online key. When it fails, its
            // result is returned unchanged and nothing is written.
            if (check.State) {
                var dishes = JsonConvert.DeserializeObject<List<selrofen_u_tmp_orderdish>>(midDishDetailJson);
                var memos = JsonConvert.DeserializeObject<List<selrofen_u_orderdish_memo>>(midMemosJson);
                string billno = "";
                string tableno = "";
                if (dishes != null) {
                    if (dishes.Count() > 0) {
                        billno = dishes.FirstOrDefault().billno;
                        tableno = dishes.FirstOrDefault().tableno;
                    }
                }
                var dishStockResult = this.DoWarnCheck(billno, dishes);
                if (!dishStockResult.State) {
                    return dishStockResult;
                }
                var prresult = new APIResult();
                if (Conn.State == ConnectionState.Open) Conn.Close();
                Conn.Open();
                var transaction = Conn.BeginTransaction();
                try {
                    // Unlike RequestOfflineDataV2, this always deletes and rewrites the memos
                    // whatever the flags, and it inserts dishes with kind "1".
                    DeleteDishMemo(billno, tableno, transaction);
                    dishes.ForEach((p) => {
                        InsertOrderDish(p, "1",empno, transaction);
                    });
                    memos.ForEach((p) => {
                        InsertOrderDishMemo(p, transaction);
                    });
                    // Finnish runs on the same transaction, so a refusal from pr_wct_finish also
                    // rolls back the dish and memo rows. An exception from the inserts or from
                    // Finnish is caught below and rolled back.
                    prresult = this.Finnish(billno, int_people, tableno,empno, uid, transaction);
                    if (!prresult.State) {
                        transaction.Rollback();
                        // Returning from inside the try still runs the finally, so Conn is closed
                        // on this path too.
                        return prresult;
                    }
                    transaction.Commit();
                } catch (Exception ex) {
                    transaction.Rollback();
                    ClientLogger.Error("下单过程处理异常：", ex);
                    return new APIResult() {
                        State = false,
                        Msg = ex.Message
                    };
                } finally {
                    Conn.Close();
                }
                // After the commit, UploadWran runs, and when empno is set a WaiterConfirm with
                // type "2" is sent for the table. Both results are ignored, so neither can change
                // the confirm result.
                APIUtil.Instance.UploadWran();
                if (empno.IsNotNull()) {
                    this.WaiterConfirm("2", tableno,empno, "");
                }
                return prresult;
            }
            return check;
        }

        /// <summary>
        /// 联网检查 2.是已下单未发厨单  3 是已发厨单
        /// </summary>
        /// <param name="onlinekey"></param>
        /// <returns></returns>
        private APIResult ConfirmCheck(string onlinekey) {
            var result = new APIResult();
            try {
                // Succeeds only when pr_wct_check_orderfinish answers "Y". No row, any other code
                // or an exception gives State false with the procedure's or the exception's
                // message.
                ClientLogger.Info($"pr_wct_check_orderfinish '{onlinekey}'");
                var p = new DynamicParameters();
                p.Add("@onlinekey", onlinekey);
                IDataReader reader = Conn.ExecuteReader("pr_wct_check_orderfinish", p, null, null, CommandType.StoredProcedure);
                string retcode = "";
                string retmsg = "";
                while (reader.Read()) {
                    retcode = reader.GetString(0);
                    retmsg = reader.GetString(1);
                }
                reader.Close();
                result.State = retcode == "Y";
                result.Msg = retmsg;
            } catch (Exception ex) {
                ClientLogger.Error("pr_wct_check_orderfinish", ex);
                result.State = false;
                result.Msg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 清空订单菜品做法数据
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        public void DeleteDishMemo(string billno, string tableno, IDbTransaction transaction) {
            // Runs on the caller's transaction with no try/catch, so a failed delete aborts the
            // caller's whole batch through the caller's catch.
            ClientLogger.Info($"pr_wct_orderdish_memo_delete '{billno}','{tableno}'");
            var p2 = new DynamicParameters();
            p2.Add("@billno", billno);
            p2.Add("@tableno", tableno);
            Conn.Execute("pr_wct_orderdish_memo_delete", p2, transaction, null, CommandType.StoredProcedure);
        }
        /// <summary>
        /// 结束下单 临时加emp
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="int_people"></param>
        /// <param name="tableno"></param>
        /// <param name="uid"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public APIResult Finnish(string billno, int int_people, string tableno,string empno, string uid, IDbTransaction transaction) {
            // Closes the order on the caller's transaction with the people count, waiter and
            // online key. Exceptions reach Confirm's catch, and only retcode "N" counts as a
            // refusal.
            var p = new DynamicParameters();
            p.Add("@billno", billno);
            p.Add("@int_people", int_people);
            p.Add("@tableno", tableno);
            p.Add("@vch_waiter", empno);
            p.Add("@onlinekey", uid);
            ClientLogger.Info($"pr_wct_finish '{billno}',{int_people},'{tableno}','{empno}' ");
            IDataReader reader = Conn.ExecuteReader("pr_wct_finish", p, transaction, null, CommandType.StoredProcedure);
            string retcode = "";
            string retmsg = "";
            while (reader.Read()) {
                retcode = reader.GetString(0);
                retmsg = reader.GetString(1);
            }
            reader.Close();
            ClientLogger.Info("结果 retcode:" + retcode + "retmess:" + retmsg);
            if (retcode == "N") {
                return new APIResult() {
                    State = false,
                    Msg = retmsg
                };
            } else
                return new APIResult() {
                    State = true
                };
        }
        #endregion

        #region 加单
        /// <summary>
        /// 获取一份新订单
        /// </summary>
        /// <param name="tableno"></param>
        /// <returns></returns>
        public APIResult GetOrder(string tableno, string kind, string memberJson, bool isDiscount, string disfav_memo) {
            // GetBillNo supplies the bill number. With kind "0" it also clears that bill's dishes
            // through DeleteDish first. Its State is not checked, and its Data is simply converted
            // with ToStr.
            string billno = GetBillNo((tableno), kind).Data.ToStr("");
            var member = JsonConvert.DeserializeObject<MemberInfo>(memberJson);
            if (member.IsNull()) member = new MemberInfo();
            // With isDiscount the steps run in a fixed order, and each one ends the method on
            // failure: CheckPay, then TableWaitBalacnce, then OrderDishDis recomputes the
            // discounts. Without isDiscount the bill is returned as it stands.
            if (isDiscount) {
                var ress = CheckPay(billno, tableno, kind);
                if (!ress.State) return ress;
                var wres = TableWaitBalacnce(billno, tableno);
                if (!wres.State) return wres;
                var res = OrderDishDis(billno, memberJson, disfav_memo);
                if (!res.State) return res;
            }
            // The bill is read with kind "1" here, while RequestOfflineDataV2 reads it with kind
            // "0".
            return ReturnOrder(billno, "1", tableno, member);
        }

        /// <summary>
        /// 加单时 设置台位为处于挂单状态
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <returns></returns>
        public APIResult TableWaitBalacnce(string billno, string tableno) {
            // Runs pr_table_waitbalance_wct with opertype "1" in its own transaction. Only "N"
            // rolls back, and any other reply, including none, commits.
            Conn.Close();
            Conn.Open();
            var transaction = Conn.BeginTransaction();
            try {
                var p = new DynamicParameters();
                p.Add("@billno", billno);
                p.Add("@tableno", tableno);
                p.Add("@opertype", "1");
                IDataReader reader = Conn.ExecuteReader("pr_table_waitbalance_wct", p, transaction, null, CommandType.StoredProcedure);
                string retcode = "";
                string retmsg = "";
                while (reader.Read()) {
                    retcode = reader.GetString(0);
                    retmsg = reader.GetString(1);
                }
                reader.Close();
                ClientLogger.Info($"pr_table_waitbalance_wct '{billno}','{tableno}','1' 结果：retcode:{retcode}:message:{retmsg}");
                if (retcode == "N") {
                    transaction.Rollback();
                    return new APIResult() {
                        State = false,
                        Msg = retmsg
                    };
                }
                transaction.Commit();
                return new APIResult() {
                    State = true
                };
            } catch (Exception ex) {
                transaction.Rollback();
                ClientLogger.Error("pr_table_waitbalance_wct", ex);
                return new APIResult() {
                    State = false,
                    Msg = ex.Message
                };
            } finally {
                Conn.Close();
            }
        }

        /// <summary>
        /// 获取订单数量
        /// </summary>
        /// <returns></returns>
        public APIResult GetOrderIntId(string billno, string tableno) {
            // There is no try/catch. A database error reaches the caller, and Conn is closed only
            // on the success path.
            var p = new DynamicParameters();
            p.Add("@billno", billno);
            p.Add("@tableno", tableno);
            var intid = Conn.ExecuteScalar<int>("pr_wct_get_orderintid", p, null, null, CommandType.StoredProcedure);
            Conn.Close();
            ClientLogger.Info($"pr_wct_get_orderintid '{billno}','{tableno}' 结果:{intid}");
            return new APIResult() {
                State = true, Data = intid
            };
        }
        #endregion

        /// <summary>
        /// 菜品优惠结账检查
        /// </summary>
        /// <param name="dishFavTicketChecks"></param>
        /// <returns></returns>
        public APIResult DishFavTicketsCheck(List<DishFavTicketCheck> dishFavTicketChecks) {
            // All checks run inside one transaction. An "N" does not stop the loop: it clears flag
            // and appends its message, so every item is checked and all refusal texts are joined
            // with no separator. Any refusal rolls back the whole set, and an empty list commits
            // and succeeds.
            bool flag = true;
            string msg = "";
            Conn.Close();
            Conn.Open();
            var transaction = Conn.BeginTransaction();
            string hqflag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";
            try {
                dishFavTicketChecks.ForEach((p) => {
                    var parm = new DynamicParameters();
                    parm.Add("@memberno", p.memberno);
                    parm.Add("@hqflag", hqflag);
                    parm.Add("@ch_dishfavno", p.ch_dishfavno);
                    parm.Add("@dishno", p.dishno);
                    parm.Add("@vch_spec", p.vch_spec);
                    parm.Add("@al_dishfavid", p.al_dishfavid);
                    parm.Add("@vch_branchno", p.vch_branchno);
                    ClientLogger.Info($"pr_wct_m_checkout_dishfav_ticket_check '{p.memberno}','{hqflag}','{p.ch_dishfavno}','{p.dishno}','{p.vch_spec}',{p.al_dishfavid}");
                    IDataReader reader = Conn.ExecuteReader("pr_wct_m_checkout_dishfav_ticket_check", parm, transaction, null, CommandType.StoredProcedure);
                    string retcode = "";
                    string retmsg = "";
                    while (reader.Read()) {
                        retcode = reader.GetString(0);
                        retmsg = reader.GetString(1);
                    }
                    reader.Close();
                    ClientLogger.Info($"pr_wct_m_checkout_dishfav_ticket_check 结果：retcode:{retcode}:message:{retmsg}");
                    if (retcode == "N") {
                        flag = false;
                        msg += retmsg;
                    }
                });
                if (!flag) {
                    transaction.Rollback();
                    return new APIResult() {
                        State = false,
                        Msg = msg
                    };
                }
                transaction.Commit();
                return new APIResult() {
                    State = true
                };
            } catch (Exception ex) {
                transaction.Rollback();
                ClientLogger.Error("pr_wct_m_checkout_dishfav_ticket_check", ex);
                return new APIResult() {
                    State = false,
                    Msg = ex.Message
                };
            } finally {
                Conn.Close();
            }
        }

        /// <summary>
        /// 下单菜品优惠 临时加memberno
        /// </summary>
        /// <param name="orderDishDishFavs"></param>
        /// <returns></returns>
        public APIResult OrderDishDishFav(List<OrderDishDishFav> orderDishDishFavs) {
            // Uses the same all-or-nothing loop as DishFavTicketsCheck. Every favour row is
            // written, refusal messages are collected in msg, and a single refusal rolls back all
            // rows written in this call.
            bool flag = true;
            string msg = "";
            Conn.Close();
            Conn.Open();
            var transaction = Conn.BeginTransaction();
            string hqflag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";
            try {
                orderDishDishFavs.ForEach((p) => {
                    var parm = new DynamicParameters();
                    parm.Add("@memberno", p.memberno);
                    parm.Add("@hqflag", hqflag);
                    parm.Add("@billno", p.billno);
                    parm.Add("@tableno", p.tableno);
                    parm.Add("@int_id", p.int_id);
                    parm.Add("@fav_type", p.fav_type);
                    parm.Add("@ticket_amt", p.ticket_amt);
                    parm.Add("@ch_dishfavno", p.ch_dishfavno);
                    parm.Add("@int_id_fav", p.int_id_fav);
                    parm.Add("@num_buyprice", p.num_buyprice);
                    parm.Add("@membername", p.membername);
                    parm.Add("@vch_typeno", p.vch_typeno);
                    parm.Add("@vch_typename", p.vch_typename);
                    parm.Add("@vch_tel", p.vch_tel);
                    parm.Add("@branchno", p.branchno);
                    ClientLogger.Info($"pr_wct_orderdish_dishfav '{p.memberno}','{hqflag}','{p.billno}','{p.tableno}',{p.int_id},'{p.fav_type}',{p.ticket_amt},'{p.ch_dishfavno}',{p.int_id_fav},{p.num_buyprice},'{p.membername}','{p.vch_typeno}','{p.vch_typename}','{p.vch_tel}','{p.branchno}'");
                    IDataReader reader = Conn.ExecuteReader("pr_wct_orderdish_dishfav", parm, transaction, null, CommandType.StoredProcedure);
                    string retcode = "";
                    string retmsg = "";
                    while (reader.Read()) {
                        retcode = reader.GetString(0);
                        retmsg = reader.GetString(1);
                    }
                    reader.Close();
                    ClientLogger.Info($"pr_wct_orderdish_dishfav 结果：retcode:{retcode}:message:{retmsg}");
                    if (retcode == "N") {
                        flag = false;
                        msg += retmsg;
                    }
                });
                if (!flag) {
                    transaction.Rollback();
                    return new APIResult() {
                        State = false,
                        Msg = msg
                    };
                }
                transaction.Commit();
                return new APIResult() {
                    State = true
                };
            } catch (Exception ex) {
                transaction.Rollback();
                ClientLogger.Error("pr_wct_orderdish_dishfav", ex);
                return new APIResult() {
                    State = false,
                    Msg = ex.Message
                };
            } finally {
                Conn.Close();
            }
        }

        /// <summary>
        /// 结账使用菜品优惠优惠券 临时加memberno
        /// </summary>
        /// <param name="checkOutDishFavTicket"></param>
        /// <returns></returns>
        public APIResult CheckOutDishFavTicket(List<CheckOutDishFavTicket> checkOutDishFavTicket) {
            // For the two product codes listed, the method returns success with Data 0 before any
            // transaction is opened.
            if (ClientContext.Current.ProductCode == "isscyms3" || ClientContext.Current.ProductCode == "isshsk9") {
                return new APIResult() {
                    State = true, Data = 0
                };
            }
            bool flag = true;
            string msg = "";
            Conn.Close();
            Conn.Open();
            var transaction = Conn.BeginTransaction();
            string hqflag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";
            try {
                // Each ticket is applied on the shared transaction. Refusal messages are
                // concatenated, and any one refusal rolls back every ticket applied in this call.
                checkOutDishFavTicket.ForEach((p) => {
                    var parm = new DynamicParameters();
                    parm.Add("@payno", p.payno);
                    parm.Add("@memberno", p.memberno);
                    parm.Add("@hqflag", hqflag);
                    parm.Add("@ch_dishfavno", p.ch_dishfavno);
                    parm.Add("@ch_branchno", p.ch_branchno);
                    parm.Add("@al_flowid", p.al_flowid);
                    parm.Add("@al_dishfavid", p.al_dishfavid);
                    ClientLogger.Info($"pr_wct_m_checkout_dishfav_ticket '{p.payno}','{p.memberno}','{hqflag}','{p.ch_dishfavno}','{p.ch_branchno}','{p.al_flowid}',{p.al_dishfavid}");
                    IDataReader reader = Conn.ExecuteReader("pr_wct_m_checkout_dishfav_ticket", parm, transaction, null, CommandType.StoredProcedure);
                    string retcode = "";
                    string retmsg = "";
                    while (reader.Read()) {
                        retcode = reader.GetString(0);
                        retmsg = reader.GetString(1);
                    }
                    reader.Close();
                    ClientLogger.Info($"pr_wct_m_checkout_dishfav_ticket  结果：retcode:{retcode}:message:{retmsg}");
                    if (retcode == "N") {
                        flag = false;
                        msg += retmsg;
                    }
                });
                if (!flag) {
                    transaction.Rollback();
                    return new APIResult() {
                        State = false,
                        Msg = msg
                    };
                }
                transaction.Commit();
                return new APIResult() {
                    State = true
                };
            } catch (Exception ex) {
                transaction.Rollback();
                ClientLogger.Error("pr_wct_m_checkout_dishfav_ticket", ex);
                return new APIResult() {
                    State = false,
                    Msg = ex.Message
                };
            } finally {
                Conn.Close();
            }
        }

        #region 销售发券（买券赠送） 临时加emp
        /// <summary>
        /// 销售发券（买券赠送）
        /// </summary>
        /// <param name="memberno"></param>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <param name="payno"></param>
        /// <param name="branchNo"></param>
        /// <param name="idec_gift"></param>
        /// <returns></returns>
        public APIResult SaleSendTicket(string memberno, string billno, string tableno, string payno, string branchNo, decimal idec_gift) {
            // Issues the sale tickets for the member and bill in its own transaction, with
            // query_type "0" and idec_gift passed through. Only "N" rolls back.
            Conn.Close();
            Conn.Open();
            var transaction = Conn.BeginTransaction();
            try {
                string hqflag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";
                var p = new DynamicParameters();
                p.Add("@memberno", memberno);
                p.Add("@as_hqflag", hqflag);
                p.Add("@billno", billno);
                p.Add("@tableno", tableno);
                p.Add("@payno", payno);
                p.Add("@branchno", branchNo);
                p.Add("@query_type", "0");
                p.Add("@out_mess", tableno, DbType.String, ParameterDirection.Output);
                p.Add("@idec_gift", idec_gift);
                var out_mess = p.Get<string>("out_mess");
                ClientLogger.Info($"pr_wct_m_sale_send_ticket '{memberno}',{hqflag},'{billno}','{tableno}','{payno}','{branchNo}','0','{""}',{idec_gift} ");
                IDataReader reader = Conn.ExecuteReader("pr_wct_m_sale_send_ticket", p, transaction, null, CommandType.StoredProcedure);
                string retcode = "";
                string retmsg = "";
                while (reader.Read()) {
                    retcode = reader.GetString(0);
                    retmsg = reader.GetString(1);
                }
                reader.Close();
                ClientLogger.Info("结果 retcode:" + retcode + "retmess:" + retmsg);
                if (retcode == "N") {
                    transaction.Rollback();
                    return new APIResult() {
                        State = false,
                        Msg = retmsg
                    };
                }
                transaction.Commit();
                return new APIResult() {
                    State = true
                };
            } catch (Exception ex) {
                transaction.Rollback();
                ClientLogger.Error("pr_wct_m_sale_send_ticket", ex);
                return new APIResult() {
                    State = false,
                    Msg = ex.Message
                };
            } finally {
                Conn.Close();
            }
        }
        #endregion

        #region 首次赠券 临时加EMP
        /// <summary>
        /// 首次赠券
        /// </summary>
        /// <param name="memberno"></param>
        /// <param name="billno"></param>
        /// <returns></returns>
        public APIResult SaleFirstSendTicketCheck(string memberno, string billno) {
            // State is true whenever no exception occurs, and the procedure's verdict comes back
            // as Data. Callers must read the retcode from Data, where an empty string means no row
            // came back. No transaction is used here.
            try {
                string hqflag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";                
                var p = new DynamicParameters();
                p.Add("@memberno", memberno);
                p.Add("@as_hqflag", hqflag);
                p.Add("@billno", billno);
                ClientLogger.Info($"pr_wct_m_first_sale_send_ticket_check '{memberno}',{hqflag},'{billno}' ");
                IDataReader reader = Conn.ExecuteReader("pr_wct_m_first_sale_send_ticket_check", p, null, null, CommandType.StoredProcedure);
                string retcode = "";
                string retmsg = "";
                while (reader.Read()) {
                    retcode = reader.GetString(0);
                    retmsg = reader.GetString(1);
                }
                reader.Close();
                ClientLogger.Info("结果 retcode:" + retcode + "retmess:" + retmsg);
                return new APIResult() {
                    State = true ,Data= retcode
                };
            } catch (Exception ex) {
                ClientLogger.Error("pr_wct_m_first_sale_send_ticket_check", ex);
                return new APIResult() {
                    State = false,
                    Msg = ex.Message
                };
            }
        }
        /// <summary>
        /// 销售发券（买券赠送）
        /// </summary>
        /// <param name="memberno"></param>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <param name="payno"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public APIResult SaleFirstSendTicket(string memberno, string billno, string tableno, string payno, string branchNo) {
            // Mirrors SaleSendTicket without idec_gift and calls the first-time ticket procedure
            // in its own transaction. Only "N" rolls back.
            Conn.Close();
            Conn.Open();
            var transaction = Conn.BeginTransaction();
            try {
                string hqflag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";
                var p = new DynamicParameters();
                p.Add("@memberno", memberno);
                p.Add("@as_hqflag", hqflag);
                p.Add("@billno", billno);
                p.Add("@tableno", tableno);
                p.Add("@payno", payno);
                p.Add("@branchno", branchNo);
                p.Add("@query_type", "0");
                p.Add("@out_mess", tableno, DbType.String, ParameterDirection.Output);
                var out_mess = p.Get<string>("out_mess");
                ClientLogger.Info($"pr_wct_m_first_sale_send_ticket '{memberno}','{hqflag}','{billno}','{tableno}','{payno}','{branchNo}','0','{""}' ");
                IDataReader reader = Conn.ExecuteReader("pr_wct_m_first_sale_send_ticket", p, transaction, null, CommandType.StoredProcedure);
                string retcode = "";
                string retmsg = "";
                while (reader.Read()) {
                    retcode = reader.GetString(0);
                    retmsg = reader.GetString(1);
                }
                reader.Close();
                ClientLogger.Info("结果 retcode:" + retcode + "retmess:" + retmsg);
                if (retcode == "N") {
                    transaction.Rollback();
                    return new APIResult() {
                        State = false,
                        Msg = retmsg
                    };
                }
                transaction.Commit();
                return new APIResult() {
                    State = true
                };
            } catch (Exception ex) {
                transaction.Rollback();
                ClientLogger.Error("pr_wct_m_first_sale_send_ticket", ex);
                return new APIResult() {
                    State = false,
                    Msg = ex.Message
                };
            } finally {
                Conn.Close();
            }
        }
        #endregion

        #region 赠券抵扣
        /// <summary>
        /// 赠券抵扣 账单完成前记录日志
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <param name="payno"></param>
        /// <returns></returns>
        public APIResult GetGiftAmount(string billno, string tableno, string payno) {
            try {
                // Asks the scalar function for the gift amount, passing a fixed fourth argument of
                // '1'. The decimal result is logged and returned.
                var sql = "SELECT dbo.f_ub_giftamount(@billno,@tableno,@payno,'1')";
                decimal gift_amount = Conn.ExecuteScalar<decimal>(sql, new { billno, tableno, payno }, null, null, CommandType.Text);
                ClientLogger.Info($"SELECT dbo.f_ub_giftamount('{billno}','{tableno}','{payno}','1')" + " 计算结果：" + gift_amount);
                return new APIResult() {
                    State = true, Data = gift_amount
                };
            } catch (Exception ex) {
                ClientLogger.Error("f_ub_giftamount", ex);
                return new APIResult() {
                    State = false,
                    Msg = ex.Message
                };
            }
        }
        #endregion

        #region 台位信息 && 茶位费
        /// <summary>
        /// 台位信息 && 茶位费
        /// </summary>
        /// <param name="tableno"></param>
        /// <returns></returns>
        public APIResult GetTableState(string tableno) {
            // Reads the table state. Columns 0, 1, 2 and 4 of the last row are used, and column 3
            // is skipped.
            try {
                var p = new DynamicParameters();
                p.Add("@tableno", tableno);
                ClientLogger.Info($"pr_wct_m_get_table_state '{tableno}'");
                IDataReader reader = Conn.ExecuteReader("pr_wct_m_get_table_state", p, null, null, CommandType.StoredProcedure);
                string retcode = "";
                string retmsg = "";
                string billno = "";
                int personNum = 0;
                while (reader.Read()) {
                    retcode = reader.GetString(0);
                    retmsg = reader.GetString(1);
                    billno = reader.GetString(2);
                    personNum = reader.GetInt32(4);
                }
                reader.Close();
                // retcode "N" loads the tea-fee list after reader.Close(), so the shared
                // connection is free for that second command. retcode "A" returns State false with
                // Code 900, before the result is logged. Any other code returns success, with
                // IsOpen true only for "Y".
                List<TeaFee> teafees = null;
                if (retcode == "N") {
                    teafees = GetTeaFeeList(tableno);
                } else if (retcode == "A") {
                    return new APIResult() {
                        State = false,
                        Msg = retmsg,
                        Code = 900
                    };
                }
                ClientLogger.Info("结果 retcode:" + retcode + "retmess:" + retmsg);
                return new APIResult() {
                    State = true,
                    Data = new TableState {
                        IsOpen = retcode == "Y",
                        TeaFee = teafees,
                        PersonNum = personNum,
                        billno = billno
                    }
                };
            } catch (Exception ex) {
                ClientLogger.Error("pr_wct_m_get_table_state", ex);
                return new APIResult() {
                    State = false,
                    Msg = ex.Message
                };
            }
        }
        /// <summary>
        /// 茶位费
        /// </summary>
        /// <param name="tableno"></param>
        /// <returns></returns>
        public List<TeaFee> GetTeaFeeList(string tableno) {
            // There is no try/catch here. When called from GetTableState, an exception is caught
            // there and returned as State false.
            var p = new DynamicParameters();
            p.Add("@tableno", tableno);
            ClientLogger.Info($"pr_wct_m_get_teafee_list '{tableno}'");
            var data = Conn.Query<TeaFee>("pr_wct_m_get_teafee_list", p, null, true, null, CommandType.StoredProcedure).ToList();
            return data;
        }
        #endregion

        #region 桌台确认服务 临时添加EMP
        /// <summary>
        /// APP体验沙盒环境 桌台确认服务
        /// </summary>
        /// <param name="type">0呼叫服务/1检查台位/2加单已下单/3清台</param>
        /// <param name="tableno">台位编号</param>
        /// <param name="empno">员工编号</param>
        /// <param name="memo">备注</param>
        /// <returns></returns>
        public APIResult WaiterConfirm(string type, string tableno,string empno,string memo) {
            // The message is read from column 2, not column 1 as in most procedures here. Only
            // retcode "N" fails, and the result is logged only on success.
            try {
                var p = new DynamicParameters();
                p.Add("@type", type);
                p.Add("@tableno", tableno);
                p.Add("@operid", empno);
                p.Add("@memo", memo);
                ClientLogger.Info($"pr_wct_waiter_confirm '{type}','{tableno}','{empno}','{memo}',");
                IDataReader reader = Conn.ExecuteReader("pr_wct_waiter_confirm", p, null, null, CommandType.StoredProcedure);
                string retcode = "";
                string retmsg = "";
                while (reader.Read()) {
                    retcode = reader.GetString(0);
                    retmsg = reader.GetString(2);
                }
                reader.Close();
                if (retcode == "N") {
                    return new APIResult() {
                        State = false,
                        Msg = retmsg
                    };
                }
                ClientLogger.Info("结果 retcode:" + retcode + "retmess:" + retmsg);
                return new APIResult() {
                    State = true
                };
            } catch (Exception ex) {
                ClientLogger.Error("pr_wct_waiter_confirm", ex);
                return new APIResult() {
                    State = false,
                    Msg = ex.Message
                };
            }
        }
        #endregion
        /// <summary>
        /// 线上点菜同时检查线下点菜数据
        /// </summary>
        /// <param name="tableno"></param>
        /// <returns></returns>
        public APIResult GetMaxCheckDate(string tableno) {
            // Returns the first column of the first row as a nullable DateTime, so a database null
            // or an empty reply gives Data null with State true.
            try {
                var p = new DynamicParameters();
                p.Add("@tableno", tableno);
                ClientLogger.Info($"pr_wct_get_max_checkdate '{tableno}',");
                var data = Conn.ExecuteScalar<DateTime?>("pr_wct_get_max_checkdate", p, null, null, CommandType.StoredProcedure);
                return new APIResult() {
                    State = true,
                    Data = data,
                };
            } catch (Exception ex) {
                ClientLogger.Error("pr_wct_get_max_checkdate", ex);
                return new APIResult() {
                    State = false,
                    Msg = ex.Message
                };
            }
        }
        #region 菜品折扣券
        /// <summary>
        /// 获取储值pp券编号
        /// </summary>
        /// <param name="memberno"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public APIResult SaleTicketGetDepositNo(string memberno, string branchNo) {
            // For the two product codes listed, Data is null and the database is not called.
            if (ClientContext.Current.ProductCode == "isscyms3" || ClientContext.Current.ProductCode == "isshsk9") {
                return new APIResult() {
                    State = true, Data=null
                };
            }
            try {
                string hqflag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";
                string depositno = "";
                var p = new DynamicParameters();
                p.Add("@memberno", memberno);
                p.Add("@as_hqflag", hqflag);
                p.Add("@branchno", branchNo);
                p.Add("@query_type", "0");
                p.Add("@depositno", depositno, DbType.String, ParameterDirection.Output);
                depositno = p.Get<string>("depositno");

                ClientLogger.Info($"pr_wct_m_sale_ticket_getdepositno '{memberno}','{hqflag}','{branchNo}','0','' ");
                // Data is the first column of the first row of the procedure's result, read
                // through ExecuteScalar. It is returned with State true, even when it is null.
                var retcode = Conn.ExecuteScalar<string>("pr_wct_m_sale_ticket_getdepositno", p, null, null, CommandType.StoredProcedure);
                ClientLogger.Info("结果 retcode:" + retcode);
                return new APIResult() {
                    State = true, Data = retcode
                };
            } catch (Exception ex) {
                ClientLogger.Error("pr_wct_m_sale_ticket_getdepositno", ex);
                return new APIResult() {
                    State = false,
                    Msg = ex.Message
                };
            }
        }
        /// <summary>
        /// 获取缩写券使用方式 1使用明细 2直接核销
        /// </summary>
        /// <param name="ch_depositno"></param>
        /// <returns></returns>
        public APIResult GetSaleTicketUseType(string ch_depositno) {
            // For the two product codes listed, success is returned without setting Data, and no
            // use type is looked up.
            if (ClientContext.Current.ProductCode == "isscyms3" || ClientContext.Current.ProductCode == "isshsk9") {
                return new APIResult() {
                    State = true
                };
            }
            try {
                var sql = "SELECT [dbo].f_get_saleticket_usetype(@ch_depositno)";
                ClientLogger.Info($"SELECT [dbo].f_get_saleticket_usetype('{ch_depositno}')");
                var data = Conn.ExecuteScalar<string>(sql, new { ch_depositno }, null, null, CommandType.Text);
                return new APIResult() {
                    State = true,
                    Data = data,
                };
            } catch (Exception ex) {
                ClientLogger.Error("f_get_saleticket_usetype", ex);
                return new APIResult() {
                    State = false,
                    Msg = ex.Message
                };
            }
        }

        /// <summary>
        /// 获取菜品折扣券已使用的
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public APIResult SaleTicketDishTypeAmt(TicketDishTypeAmt model) {
            // Returns every row from pr_wct_m_sale_ticket_dishtype_amt as TicketDishTypeAmt. The
            // query is buffered, so all rows are read before Data is set.
            try {
                string hqflag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";
                var p = new DynamicParameters();
                p.Add("@memberno", model.memberno);
                p.Add("@as_hqflag", hqflag);
                p.Add("@branchno", model.branchno);
                p.Add("@depositno", model.depositno);
                p.Add("@as_tableno", model.tableno);
                p.Add("@payno", model.payno);
                p.Add("@as_billno", model.billno);
                p.Add("@ticket_usetype", model.ticket_usetype);
                ClientLogger.Info($"pr_wct_m_sale_ticket_dishtype_amt '{model.memberno}','{hqflag}','{model.branchno}','{model.depositno}','{model.tableno}','{model.payno}','{model.billno}','{model.ticket_usetype}' ");
                var data = Conn.Query<TicketDishTypeAmt>("pr_wct_m_sale_ticket_dishtype_amt", p, null, true, null, CommandType.StoredProcedure);
                return new APIResult() {
                    State = true, Data = data
                };
            } catch (Exception ex) {
                ClientLogger.Error("pr_wct_m_sale_ticket_dishtype_amt", ex);
                return new APIResult() {
                    State = false,
                    Msg = ex.Message
                };
            }
        }

        /// <summary>
        /// 账单结账后核销菜品折扣券核销
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public APIResult SaleTicketTask(List<TicketDishTypeAmt> models) {
            // Makes one detail call per model and then one header call, all inside one
            // transaction. Any exception rolls back both.
            Conn.Close();
            Conn.Open();
            var transaction = Conn.BeginTransaction();
            try {
                string hqflag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";
                // Each detail row sends its model's deposit number, dish type number and
                // num_amout, with oper_type "0" and the shared hqflag.
                models.ForEach((model) => {
                    var p = new DynamicParameters();
                    p.Add("@ch_depositno", model.depositno);
                    p.Add("@as_hqflag", hqflag);
                    p.Add("@branchno", model.branchno);
                    p.Add("@payno", model.payno);
                    p.Add("@oper_type", "0");
                    p.Add("@ch_typeno", model.dishtypeno);
                    p.Add("@num_amount", model.num_amout);
                    p.Add("@ticket_usetype", model.ticket_usetype);
                    ClientLogger.Info($"pr_wct_ticket_sale_ticket_task_detail '{model.depositno}','{hqflag}','{model.branchno}','{model.payno}','{"0"}','{model.dishtypeno}','{model.num_amout}','{model.ticket_usetype}' ");
                    Conn.Execute("pr_wct_ticket_sale_ticket_task_detail", p, transaction, null, CommandType.StoredProcedure);
                });
                // The header uses only the first model's deposit, member, branch, bill and payment
                // numbers. An empty list makes modelsfirst null, so the header step throws,
                // everything is rolled back and State false is returned.
                var modelsfirst = models.FirstOrDefault();
                {
                    var p = new DynamicParameters();
                    p.Add("@ch_depositno", modelsfirst.depositno);
                    p.Add("@memberno", modelsfirst.memberno);
                    p.Add("@as_hqflag", hqflag);
                    p.Add("@branchno", modelsfirst.branchno);
                    p.Add("@billno", modelsfirst.billno);
                    p.Add("@payno", modelsfirst.payno);
                    p.Add("@oper_type", "0");
                    ClientLogger.Info($"pr_wct_ticket_sale_ticket_task '{modelsfirst.depositno}','{modelsfirst.memberno}','{hqflag}','{modelsfirst.branchno}','{modelsfirst.billno}','{modelsfirst.payno}','{"0"}' ");
                    Conn.Execute("pr_wct_ticket_sale_ticket_task", p, transaction, null, CommandType.StoredProcedure);
                }
                transaction.Commit();
                return new APIResult() {
                    State = true
                };
            } catch (Exception ex) {
                transaction.Rollback();
                ClientLogger.Error("pr_wct_ticket_sale_ticket_task_detail,pr_wct_ticket_sale_ticket_task", ex);
                return new APIResult() {
                    State = false,
                    Msg = ex.Message
                };
            } finally {
                Conn.Close();
            }
        }
        #endregion

        #region 生产测试接口 发送券
        /// <summary>
        /// 生产测试   - 循环发连锁店的会员送券，并进行赠券优惠，挡板测试人员使用
        /// </summary>
        /// <returns></returns>
        public APIResult SaleSendTicketProd() {
            // Runs the ticket procedure with query_type "0" and out_mess passed as a plain empty
            // input. Only retcode "N" fails, and the result is logged only on success.
            try {
                var p = new DynamicParameters();
                p.Add("@query_type", "0");
                p.Add("@out_mess", "");
                ClientLogger.Info($"pr_wct_m_sale_send_ticket_prod '0',''");
                IDataReader reader = Conn.ExecuteReader("pr_wct_m_sale_send_ticket_prod", p, null, null, CommandType.StoredProcedure);
                string retcode = "";
                string retmsg = "";
                while (reader.Read()) {
                    retcode = reader.GetString(0);
                    retmsg = reader.GetString(1);
                }
                reader.Close();
                if (retcode == "N") {
                    return new APIResult() {
                        State = false,
                        Msg = retmsg
                    };
                }
                ClientLogger.Info("结果 retcode:" + retcode + "retmess:" + retmsg);
                return new APIResult() {
                    State = true
                };
            } catch (Exception ex) {
                ClientLogger.Error("pr_wct_m_sale_send_ticket_prod", ex);
                return new APIResult() {
                    State = false,
                    Msg = ex.Message
                };
            }
        }
        #endregion
    }
}
