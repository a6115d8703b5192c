/*
 * Turns takeaway orders and their payments into calls on the restaurant database, through stored
 * procedures and scalar functions run with Dapper over the shared Conn from BaseService. A typical
 * order first takes a bill number from GetBillNo. RequestOfflineDataV2 then checks stock with
 * DoWarnCheck, writes dish and memo lines, prices the bill with OrderDishDis and reads the lines
 * back with ReturnOrder; Confirm and Finnish write the lines and finish the order instead.
 * CheckOutSum settles the bill by calling CheckOut, one CheckOutDetail per payment part and
 * ChechOutBalance inside one transaction, and logs failures through CheckOutBalanceError. The
 * ClientContext.Current flags Isplazav5 and Isissrestv8 add or change procedure parameters, and
 * HelperMode "3" sets hqflag to "N" (otherwise "Y") wherever hqflag is passed. Most procedures
 * return rows of retcode and retmess: the values from the last row are kept, and only the exact
 * retcode "N" counts as failure unless a method says otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.SocketMiddleware;
using Newtonsoft.Json;
using Dapper;
using System.Data;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.KZClientMiddleWare.Model;
using JalviNo.Dinner.WCT3.KZClientService.Common;
using System.Configuration;
using JalviNo.Dinner.WCT3.ClientService.ServiceContainer;

namespace JalviNo.Dinner.WCT3.ClientService.Services
{
    /// <summary>
    /// 微外卖接口服务
    /// </summary>
    public class WMOrderClientService : BaseService, IWMOrderClientService
    {
        #region 微外卖接口

        /// <summary>
        /// Writes a finished takeaway order in two stages. Every dish line (kind "1") and memo line
        /// goes in under one transaction, which is committed, and then Finnish runs with the first
        /// dish's billno and the delivery details. Finnish's result is returned as it is.
        /// APIUtil.Instance.UploadWran runs only when Finnish reports success, because a failure
        /// returns from inside the try.
        /// </summary>
        public APIResult Confirm(string midDishDetailJson, string midMemosJson, string vch_address, string vch_person, string vch_tel, DateTime dt_deliver, string payno, string ch_wxpayno, string vch_wbillno, string dayseq, string vch_memo)
        {
            // Both JSON strings are parsed before the try, so malformed JSON throws to the caller
            // before any connection or transaction is opened.
            List<selrofen_u_tmp_orderdish> dishes = JsonConvert.DeserializeObject<List<selrofen_u_tmp_orderdish>>(midDishDetailJson);
            List<selrofen_u_orderdish_memo> memos = JsonConvert.DeserializeObject<List<selrofen_u_orderdish_memo>>(midMemosJson);
            string billno = "";
            string tableno = "";
            APIResult result = new APIResult();
            // Closing and reopening gives a freshly opened connection whatever state an earlier
            // call left it in, and BeginTransaction needs an open connection.
            Conn.Close();
            Conn.Open();
            var transaction = Conn.BeginTransaction();
            try
            {
                
                // Kind "1" marks these lines for pr_wct_orderdish; RequestOfflineDataV2 writes the
                // same lines with kind "0".
                dishes.ForEach(p => {
                    InsertOrderDish(p, "1", transaction); 
                });

                memos.ForEach(p => { InsertOrderDishMemo(p, transaction); });

                // The bill and table of the whole order come from the first dish line, so all
                // lines are expected to share one billno. An empty dish list makes First() throw,
                // which the catch turns into a rollback and a failed result.
                billno = dishes.First().billno;
                tableno = dishes.First().tableno;

                // Finnish opens its own connection and transaction, so the dish lines are
                // committed before it runs.
                transaction.Commit();
                result = Finnish(billno, vch_address, vch_person, vch_tel, dt_deliver, payno, ch_wxpayno, vch_wbillno, dayseq, vch_memo);
                // A failed finish returns here, and the finally still closes the connection.
                if (!result.State)
                {
                    return result;
                }
            }

            catch (Exception ex)
            {
                transaction.Rollback();
                ClientLogger.Error("下单过程处理异常：", ex);
                // Exceptions raised while writing the lines come back as State false with the
                // exception text as Msg instead of being rethrown.
                return new APIResult() { State = false, Msg = ex.Message };
            }
            finally
            {
                Conn.Close();
                
               
            }

            APIUtil.Instance.UploadWran();
               
            return result;
        }

        /// <summary>
        /// Sends the delivery details of one bill to pr_wct_wm_finish under its own transaction on
        /// a freshly opened connection. A retcode of "N" rolls back and returns retmess. Any other
        /// retcode, including the empty one left when no row comes back, commits and reports
        /// success.
        /// </summary>
        public APIResult Finnish(string billno, string vch_address, string vch_person, string vch_tel, DateTime dt_deliver, string payno, string ch_wxpayno, string vch_wbillno, string dayseq, string vch_memo)
        {
            Conn.Close();
            Conn.Open();
            var transaction = Conn.BeginTransaction();
            try
            {
                DynamicParameters parm = new DynamicParameters();
                parm.Add("@billno", billno);
                parm.Add("@vch_address", vch_address);
                parm.Add("@vch_person", vch_person);
                parm.Add("@vch_tel", vch_tel);
                parm.Add("@dt_deliver", dt_deliver);
                parm.Add("@payno", payno);
                parm.Add("@ch_wxpayno", ch_wxpayno);
                // vch_wbillno is always sent empty, whatever value the caller passes.
                parm.Add("@vch_wbillno","");
                parm.Add("@dayseq", dayseq);
                parm.Add("@vch_memo", vch_memo);
                //增加boothid
                if (ClientContext.Current.Isplazav5)
                {
                    // The boothid parameter exists only when Isplazav5 is set, so the procedure is
                    // called with a different parameter list in that mode.
                    parm.Add("@boothid", ClientContext.GetBoothId());
                }
                // This text goes only to the log and is never executed; the procedure call below
                // uses the Dapper parameters.
                ClientLogger.Info(string.Format("pr_wct_wm_finish '{0}',{1},'{2}','{3}','{4}',{5},'{6}','{7}''{8}',{9} ",
                    billno, vch_address, vch_person, vch_tel, dt_deliver, payno, ch_wxpayno,"","",
                    vch_memo
                    ));
                var reader = Conn.ExecuteReader("pr_wct_wm_finish", parm, commandType: CommandType.StoredProcedure, transaction: transaction);
                string retcode = "";
                string retmess = "";
                // Each row overwrites the two values, so the last row decides the result. With no
                // rows both stay empty.
                while (reader.Read())
                {
                    retcode = reader.GetString(0);
                    retmess = reader.GetString(1);
                }
                reader.Close();
                ClientLogger.Info("结果 retcode:" + retcode + "retmess:" + retmess);
                // The comparison is exact and case-sensitive: only "N" rolls back, and any other
                // code is treated as success.
                if (retcode == "N")
                {
                    transaction.Rollback();
                    return new APIResult() { State = false, Msg = retmess };
                }
                else
                {
                    transaction.Commit();
                    return new APIResult() { State = true };
                }
            }

            catch (Exception ex)
            {
                transaction.Rollback();
                ClientLogger.Error("pr_wct_wm_finish", ex);
                return new APIResult() { State = false, Msg = ex.Message };
            }
            finally
            {
                Conn.Close();
            }
           
        }

        /// <summary>
        /// Writes one dish line through pr_wct_orderdish inside the caller's transaction, so the
        /// caller must have Conn open with that transaction started and must commit or roll back.
        /// Before the call it derives the consult and presentflag codes from special, fetches a
        /// check text from GetCheckText and adds parameters that depend on the product flags.
        /// Exceptions are not caught here; they reach the caller, which rolls back every line
        /// written so far.
        /// </summary>
        public void InsertOrderDish(selrofen_u_tmp_orderdish model, string kind, IDbTransaction transaction)
        {
            // The check text comes from operdate and the dish number, and GetCheckText returns a
            // plain fallback if the external routine fails, so this line does not stop the order.
            string chekText = GetCheckText(model.dishno, model.operdate);
            // The flag mapping is: special "P" with a price above zero gives consult "A"; "P" with
            // a price of zero or less gives presentflag "Y" with consult "0"; "Y" gives consult
            // "3"; anything else keeps consult "0" and presentflag "N". For example, special "P"
            // with price 0 and price_org 18 is sent as a presented line priced at 18.
            string consult = "0";
            string presentflag = "N";
            if (model.special == "P")
            {
                if (model.price > 0)
                {
                    consult = "A";
                }
                else
                {
                    presentflag = "Y";
                }
            }
            if (model.special == "Y")
            {
                consult = "3";
            }

            // An empty table number becomes "Q000". The model itself is changed, so the caller's
            // object keeps the new value.
            if (string.IsNullOrEmpty(model.tableno))
                model.tableno = "Q000";
            
            DynamicParameters parm = new DynamicParameters();
            parm.Add("@billno", model.billno);
            parm.Add("@tableno", model.tableno);
            parm.Add("@id", model.id);
            parm.Add("@dishno", model.dishno);
            parm.Add("@spec", model.spec);
            parm.Add("@num", model.num);
            // A presented line is sent with its original price in place of the zero price it
            // arrived with. Paid lines keep model.price.
            parm.Add("@price", presentflag == "Y" ? model.price_org : model.price);
            parm.Add("@price_org", model.price_org);
            parm.Add("@amt_change", model.amt_change);
            parm.Add("@amt_add", model.amt_add);
            parm.Add("@change_dish", model.change_dish);
            parm.Add("@suitflag", model.suitflag);
            parm.Add("@suitno", model.suitno);
            parm.Add("@presentflag", presentflag);
            parm.Add("@consult", consult);
            parm.Add("@seatflag", model.seatflag);
            parm.Add("@dishflag", model.dishflag);
            parm.Add("@weigh", model.weigh);
            parm.Add("@operdate", model.operdate);
            parm.Add("@chektext", chekText);
            // @discount is always sent as "100" and model.discount is not passed to the procedure,
            // although the debug log below prints model.discount.
            parm.Add("@discount", "100");
            parm.Add("@kind", kind);
            parm.Add("@vch_waiter2", "");
            // The booth id is read on every call but is sent only in the Isplazav5 branch below.
            var boothid = ClientContext.GetBoothId();
            
            //增加boothid
            if (ClientContext.Current.Isplazav5)
            {
                var vch_print_memo = model.vch_print_memo;
                //增加长度检查
                if (vch_print_memo.ToStr("").Length > 50)
                {
                    vch_print_memo = vch_print_memo.Substring(0, 50);
                }
                // These names have no "@" prefix. Dapper's DynamicParameters strips a leading "@",
                // so both spellings bind to the same procedure parameter.
                parm.Add("vch_print_memo", vch_print_memo);
                parm.Add("boothid", boothid );
                
            }
            // The Isissrestv8 parameter is independent of the Isplazav5 block, so both sets are
            // added when both flags are on.
            if (ClientContext.Current.Isissrestv8)
            {
                parm.Add("dytickets", model.dytickets);
            }

            // When the IsDebug app setting equals "1", a readable EXEC statement with the values
            // filled in is logged. The setting is read again on every line written.
            string isDebug = ConfigurationManager.AppSettings["IsDebug"].ToStr("");
            if (isDebug == "1")
            {
                // The statement is built only for the log, with values inserted as text, and is
                // never run against the database.
                var b = string.Format(@"EXEC dbo.pr_wct_orderdish
                @billno = '{0}', --varchar(20)
                @tableno = '{1}', --varchar(4)
                @id = {2}, --int
                @dishno = N'{3}', --nvarchar(10)
                @spec = N'{4}', --nvarchar(100)
                @num = {5}, --numeric
                @price = {6}, --numeric
                @price_org = {7}, --numeric
                @amt_change = {8}, --numeric
                @amt_add = {9}, --numeric
                @change_dish = '{10}', --varchar(10)
                @suitflag = '{11}', --char(1)
                @suitno = N'{12}', --nvarchar(10)
                @presentflag = '{13}', --char(1)
                @consult = '{14}', --char(1)
                @seatflag = '{15}', --char(1)
                @dishflag = '{16}', --char(1)
                @weigh = '{17}', --char(1)
                @operdate = '{18}', --datetime
                @chektext = N'{19}', --nvarchar(200)
                @discount = {20}, --int
                @kind = '{21}'-- char(1)"
                , model.billno, model.tableno, model.id, model.dishno, model.spec, model.num, model.price, model.price_org, model.amt_change, model.amt_add, model.change_dish, model.suitflag, model.suitno, presentflag, consult, model.seatflag, model.dishflag, model.weigh, model.operdate, chekText, model.discount, kind);
                if (ClientContext.Current.Isplazav5)
                {
                    b += " ,@vch_print_memo='" + model.vch_print_memo + "'";
                    b += " ,@boothid='" + boothid + "'";
                }
                if (ClientContext.Current.Isissrestv8)
                {
                    b += " ,@dytickets=" + model.dytickets;
                }
                ClientLogger.Info(b);
            }
            

            // The procedure runs on the caller's transaction, and a failure here throws so the
            // caller rolls back the whole batch.
            Conn.Execute("pr_wct_orderdish", parm, commandType: CommandType.StoredProcedure, transaction: transaction);
        }

        /// <summary>
        /// Writes one memo line through pr_wct_orderdish_memo inside the caller's transaction, with
        /// the same "Q000" default for an empty table number as dish lines. Exceptions are left for
        /// the caller, and Conn stays open for the next line.
        /// </summary>
        public void InsertOrderDishMemo(selrofen_u_orderdish_memo model, IDbTransaction transaction)
        {

            if (string.IsNullOrEmpty(model.tableno))
                model.tableno = "Q000";
            
            DynamicParameters parm = new DynamicParameters();
            parm.Add("@billno", model.billno);
            parm.Add("@tableno", model.tableno);
            parm.Add("@id", model.id);
            parm.Add("@int_pm_id", model.int_pm_id);
            parm.Add("@type", model.type);
            parm.Add("@no", model.no);
            parm.Add("@print_memo", model.print_memo);
            parm.Add("@num", model.num);
            parm.Add("@price", model.price);
            parm.Add("@qtyflag", model.qtyflag);
            parm.Add("@hand", model.hand);
            parm.Add("@weigh", model.weigh);

            string isDebug = ConfigurationManager.AppSettings["IsDebug"].ToStr("");
            // The readable EXEC text is logged only when IsDebug is "1", as for dish lines.
            if (isDebug == "1")
            {
                ClientLogger.Info(string.Format(@"EXEC dbo.pr_wct_orderdish_memo
                                                    @billno = '{0}', --varchar(20)
                                                    @tableno = '{1}', --varchar(10)
                                                    @id = {2}, --int
                                                    @int_pm_id = {3}, --int
                                                    @type = '{4}', --char(1)
                                                    @no = N'{5}', --nvarchar(10)
                                                    @print_memo = N'{6}', --nvarchar(200)
                                                    @num = {7}, --numeric
                                                    @price = {8}, --numeric
                                                    @qtyflag = '{9}', --char(1)
                                                    @hand = '{10}', --char(1)
                                                    @weigh = '{11}'-- char(1)"
                                                    , model.billno, model.tableno, model.id, model.int_pm_id,
                                                    model.type, model.no, model.print_memo, model.num, model.price,
                                                    model.qtyflag, model.hand, model.weigh));
            }
            
            Conn.Execute("pr_wct_orderdish_memo", parm, commandType: CommandType.StoredProcedure, transaction: transaction);
        }

        /// <summary>
        /// 验证下单数据
        /// </summary>
        /// <param name="itemNo"></param>
        /// <param name="operdate"></param>
        /// <returns></returns>
        public string GetCheckText(string itemNo, DateTime? operdate)
        {
            // This fallback check text is the trimmed item number, a tab, then operdate formatted
            // as yyyyMMddHHmmss. A null operdate formats DateTime's default value. The fallback is
            // returned whenever the external routine reports a non-zero code.
            string checkText = itemNo.Trim() + "\t" + operdate.GetValueOrDefault().ToString("yyyyMMddHHmmss");
            // The same length is used for the StringBuilder capacity and for the len argument, so
            // the routine is told how large the output buffer is.
            var len = 256;
            var outstr = new StringBuilder(len);
            // The routine gets mode 1, the trimmed item number, the formatted time and the
            // database name from InitialCatalog, and returns an int status; only 0 means the
            // buffer holds a result.
            int ret = IssO2O.of_cyorderstr(1, itemNo.Trim(), operdate.GetValueOrDefault().ToString("yyyyMMddHHmmss"), InitialCatalog, outstr, len);
            if (ret == 0)
            {
                // Trailing padding in the returned buffer is removed before the text is used.
                checkText = outstr.ToString().TrimEnd();
            }
            else
            {
                // A failure is only logged, and no exception is passed in; the fallback text is
                // used and the order goes on.
                ClientLogger.Error("点菜数据验证失败", null);
            }
            return checkText;
        }

        /// <summary>
        /// 获取微外卖单号
        /// </summary>
        /// <param name="kind">0：获取新单号 1：通过xml取全局共用单号</param>
        /// <returns></returns>
        public APIResult GetBillNo(string kind)
        {
            // There are two near-identical paths. With Isplazav5 a booth id is also sent, and old
            // dish lines under the new number are cleared only when kind is "0". Without it they
            // are cleared for every kind. Both paths take the number from the output parameter,
            // not from the result row.
            if (ClientContext.Current.Isplazav5)
            {
                try
                {
                    string strBillno = "";
                    DynamicParameters parm = new DynamicParameters();
                    string boothId = ClientContext.GetBoothId();
                    parm.Add("kind", kind);
                    // Dapper fills output parameters only after the reader has been consumed and
                    // closed, which is why the number is read through parm.Get after
                    // reader2.Close.
                    parm.Add("out_billno", strBillno, dbType: DbType.String, direction: ParameterDirection.Output);
                    parm.Add("query_type", "1");
                    parm.Add("boothid", boothId);
                    var reader2 = Conn.ExecuteReader("pr_wct_get_wm_billno", parm, commandType: CommandType.StoredProcedure);
                    string retmess = "";
                    while (reader2.Read())
                    {
                        // The first column of the row is read into strBillno but is replaced by
                        // the output parameter a few lines later; only retmess from the row
                        // reaches the log.
                        strBillno = reader2.GetString(0);
                        retmess = reader2.GetString(1);
                    }
                    reader2.Close();

                    strBillno = parm.Get<string>("out_billno");
                    ClientLogger.Info(string.Format("pr_wct_get_wm_billno '{0}','{1}','1','{2}' 结果：{3}:message:{4}",
                        kind, strBillno, boothId,strBillno, retmess));

                    //初始化时增加删除新生成的单号可能已经有的菜单，因为不能删除Q000，所以随意改了一个tableno
                    if (kind == "0")
                        DeleteDish(strBillno, "Q000");
                    // The bill number string is returned as Data. DeleteDish logs its own
                    // failures, so a failed cleanup still returns success here.
                    return new APIResult() { State = true, Data = strBillno };
                }
                catch (Exception ex)
                {
                    ClientLogger.Error("pr_wct_get_wm_billno", ex);
                    return new APIResult() { State = false, Msg = ex.Message };
                }
                finally
                {
                    // The finally runs after the return above, so the connection is closed on
                    // success and on error alike.
                    Conn.Close();
                }
            }
            try
            {
                // This path is taken when Isplazav5 is off; it sends no booth id.
                string strBillno = "";
                DynamicParameters parm = new DynamicParameters();
                parm.Add("kind", kind);
                parm.Add("out_billno", strBillno, dbType: DbType.String, direction: ParameterDirection.Output);
                parm.Add("query_type", "1");
                var reader2 = Conn.ExecuteReader("pr_wct_get_wm_billno", parm, commandType: CommandType.StoredProcedure);
                string retmess = "";
                while (reader2.Read())
                {
                    strBillno = reader2.GetString(0);
                    retmess = reader2.GetString(1);
                }
                reader2.Close();

                strBillno = parm.Get<string>("out_billno");
                ClientLogger.Info(string.Format("pr_wct_get_wm_billno '{0}','','1' 结果：{1}:message:{2}",
                    kind, strBillno, retmess));

                //初始化时增加删除新生成的单号可能已经有的菜单，因为不能删除Q000，所以随意改了一个tableno
                DeleteDish(strBillno, "Q000");
                // As in the other path, the cleanup result has no effect on the returned state.
                return new APIResult() { State = true, Data = strBillno };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_get_wm_billno", ex);
                return new APIResult() { State = false, Msg = ex.Message };
            }
            finally
            {
                Conn.Close();
            }
        }



        /// <summary>
        /// 清空现有菜单
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        public void DeleteDish(string billno, string tableno)
        {
            // Deletes the dish lines of a bill and table through pr_wct_orderdish_delete without a
            // transaction. Every error is caught and only logged, so callers cannot tell whether
            // the delete happened, and the connection is closed in the finally either way.
            try
            {
                DynamicParameters parm = new DynamicParameters();
                parm.Add("billno", billno);
                parm.Add("tableno", tableno);

                var reader2 = Conn.ExecuteReader("pr_wct_orderdish_delete", parm, commandType: CommandType.StoredProcedure);

                string retmess = "";
                string retcode = "";
                // The returned code and message are only logged; "N" is not treated as failure
                // here.
                while (reader2.Read())
                {
                    retcode = reader2.GetString(0);
                    retmess = reader2.GetString(1);
                }
                reader2.Close();
                ClientLogger.Info(string.Format("pr_wct_orderdish_delete '{0}','{1}' 结果：{2}:message:{3}",
                    billno, tableno, retcode, retmess));
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_orderdish_delete", ex);
            }
            finally
            {
                Conn.Close();
            }
        }

        /// <summary>
        /// 获取明细内部序号
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <returns></returns>
        public APIResult GetOrderIntId(string billno, string tableno)
        {
            // Asks pr_wct_get_orderintid for a single integer for the bill and table and returns
            // it as Data. There is no try, so a database error reaches the caller.
            DynamicParameters parm = new DynamicParameters();
            parm.Add("@billno", billno);
            parm.Add("@tableno", tableno);
            var reader = Conn.ExecuteScalar<int>("pr_wct_get_orderintid", parm, commandType: CommandType.StoredProcedure);
            // The close happens only on the success path, because an exception from the scalar
            // call skips it.
            Conn.Close();
            ClientLogger.Info(string.Format("pr_wct_get_orderintid '{0}','{1}' 结果:{2}", billno, tableno, reader));
            return new APIResult() { State = true, Data = reader };
        }

        /// <summary>
        /// 获取外卖订单状态
        /// </summary>
        /// <param name="billno"></param>
        /// <returns></returns>
        public APIResult GetOrderState(string billno)
        {
            // Reads the bill's takeaway state from pr_wct_get_wm_state into six fields and returns
            // them together as Data. State is true whenever no exception occurs, whatever retcode
            // says, so callers must read the codes in Data. Conn is not closed in this method.
            try
            {
                DynamicParameters parm = new DynamicParameters();
                parm.Add("@billno", billno);
                ClientLogger.Info(string.Format("pr_wct_get_wm_state '{0}'", billno));
                var reader = Conn.ExecuteReader("pr_wct_get_wm_state", parm, commandType: CommandType.StoredProcedure);

                string retorder = "", retcode = "", retmess = "", retstate = "",
                    ch_type = "", deliveryno = "";
                while (reader.Read())
                {
                    retorder = reader.GetString(0);
                    retcode = reader.GetString(1);
                    // The message column is read only when the first column is not "Y". For a "Y"
                    // row retmess keeps its earlier value, which is empty when only one row is
                    // returned.
                    if (!retorder.Equals("Y"))
                    {
                        retmess = reader.GetString(2);
                    }
                    retstate = reader.GetString(3);
                    ch_type = reader.GetString(4);
                    deliveryno = reader.GetString(5);
                }
                reader.Close();

                ClientLogger.Info("结果 retorder:" + retcode + "retcode:" + retorder + "retmess:" + retmess + "retstate:" + retstate + "ch_type:" + ch_type + "deliveryno:" + deliveryno);
                // Data is an anonymous object whose property names are the six local variable
                // names.
                return new APIResult() { State = true, Data = new { retorder, retcode, retmess, retstate, ch_type, deliveryno } };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_get_wm_state", ex);
                return new APIResult() { State = false, Msg = ex.Message };
            }
        }

        /// <summary>
        /// 外卖支付时，获取新单号
        /// </summary>
        /// <param name="kind">0：新单号 1：fzgetglobalinfo</param>
        /// <returns></returns>
        public APIResult GetPayNo(string kind)
        {
            // Asks pr_wct_get_wm_payno for a payment number and returns it as Data, in the same
            // shape as GetBillNo but without any cleanup. The value comes from the payno_out
            // output parameter, which Dapper fills only after the reader is closed.
            try
            {
                string payno_out = "";
                DynamicParameters parm = new DynamicParameters();
                parm.Add("kind", kind);
                parm.Add("payno_out", payno_out, dbType: DbType.String, direction: ParameterDirection.Output);
                parm.Add("query_type", "1");
                var reader = Conn.ExecuteReader("pr_wct_get_wm_payno", parm, commandType: CommandType.StoredProcedure);

                string retmess = "";
                while (reader.Read())
                {
                    payno_out = reader.GetString(0);
                    retmess = reader.GetString(1);
                }
                reader.Close();
                payno_out = parm.Get<string>("payno_out");
                ClientLogger.Info(string.Format("pr_wct_get_wm_payno '{0}','{1}','1' 结果：{2}:message:{3}",
                    kind, payno_out, payno_out, retmess));

                return new APIResult() { State = true, Data = payno_out };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_get_wm_payno", ex);
                return new APIResult() { State = false, Msg = ex.Message };
            }
            finally
            {
                Conn.Close();
            }

        }

        #endregion

        /// <summary>
        /// 检查菜品沽清状态
        /// </summary>
        /// <param name="dishes"></param>
        private APIResult DoWarnCheck(string billno, List<selrofen_u_tmp_orderdish> dishes)
        {
            // Packs the dish lines into one string, each as dishno^spec^num with "|" between
            // lines. For example dishno 1001 with spec "L" and num 2, followed by dishno 1002 with
            // no spec and num 1, gives "1001^L^2|1002^^1", assuming num is written as 2 and 1. A
            // null list throws here, before the try, to the caller.
            var builder = new StringBuilder();
            foreach (var dish in dishes)
            {
                if (builder.Length > 0)
                    builder.Append("|");
                builder.AppendFormat("{0}^{1}^{2}", dish.dishno, dish.spec.ToStr(""), dish.num.ToStr(""));
            }
            var dishesStr = builder.ToString();
            var ret = new APIResult();
            try
            {
                ClientLogger.Info(string.Format("pr_wct_check_order_detail_saleout '{0}','{1}'", billno, dishesStr));
                DynamicParameters parm = new DynamicParameters();
                parm.Add("@billno", billno);
                parm.Add("@dishes", dishesStr);

                var reader = Conn.ExecuteReader("pr_wct_check_order_detail_saleout", parm, commandType: CommandType.StoredProcedure);
                string retcode = "";
                string retmess = "";
                while (reader.Read())
                {
                    retcode = reader.GetString(0);
                    retmess = reader.GetString(1);
                }
                reader.Close();
                // Success here requires retcode to be exactly "Y", which is stricter than the "not
                // N" rule used elsewhere. No row, or any other code, fails with the returned
                // message.
                ret.State = (retcode == "Y");
                ret.Msg = retmess;
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_check_order_detail_saleout", ex);
                ret.State = false;
                ret.Msg = ex.Message;
            }
            return ret;

        }

        #region 餐前支付

        /// <summary>
        /// Runs the pay-before-eating order step. Inputs are parsed, DoWarnCheck checks the dishes,
        /// and the dish and memo lines are written in one transaction and committed. OrderDishDis
        /// then prices the bill in its own transaction, and ReturnOrder reads the resulting lines.
        /// Each stage returns its own failure at once, and ReturnOrder's result is the final
        /// answer. Nothing is rolled back across stages, so lines committed before a later stage
        /// fails stay in the database.
        /// </summary>
        public APIResult RequestOfflineDataV2(string midDishDetailJson, string midMemosJson
            , string memberJson, int addRessType
            )

        {
            try
            {
                var dishes = JsonConvert.DeserializeObject<List<selrofen_u_tmp_orderdish>>(midDishDetailJson);
                var memos = JsonConvert.DeserializeObject<List<selrofen_u_orderdish_memo>>(midMemosJson);

                // A null member from the JSON is replaced by an empty MemberInfo so later member
                // fields can be read without a null check.
                var member = JsonConvert.DeserializeObject<MemberInfo>(memberJson);
                if (member.IsNull()) member = new MemberInfo();
                string billno = "", tableno = "";
                // With no dishes, billno and tableno stay empty and are passed to DoWarnCheck as
                // they are.
                if (dishes != null)
                {
                    if (dishes.Count() > 0)
                    {
                        billno = dishes.FirstOrDefault().billno;
                        tableno = dishes.FirstOrDefault().tableno;
                    }
                }
                // The stock check runs before any write, so a rejected order leaves the database
                // unchanged.
                var ret = DoWarnCheck(billno, dishes);
                if (!ret.State)
                {
                    return ret;
                }
                Conn.Close();
                Conn.Open();
                var transaction = Conn.BeginTransaction();
                try
                {
                    // When Isplazav5 is off, existing memos for the bill and table are deleted
                    // first, so a repeated request does not pile up duplicates. Then a header memo
                    // with id 0, int_pm_id 0 and type "3" is written before the dish lines. An
                    // empty dish list makes FirstOrDefault return null, which throws and is rolled
                    // back.
                    if (!ClientContext.Current.Isplazav5)
                    {
                        DeleteDishMemo(dishes.FirstOrDefault().billno, dishes.FirstOrDefault().tableno, transaction);
                        var model = new selrofen_u_orderdish_memo() { billno = dishes.FirstOrDefault().billno, tableno = dishes.FirstOrDefault().tableno, id = 0, int_pm_id = 0, print_memo = "微外卖", type = "3" };
                        InsertOrderDishMemo(model, transaction);
                    }
                    dishes.ForEach(p =>
                    {
                        // Kind "0" is used here, unlike the "1" that Confirm passes.
                        InsertOrderDish(p, "0", transaction);
                    });

                    if (!ClientContext.Current.Isplazav5)
                    {
                        //优化：只有不是v5时再添加memo
                        memos.ForEach(p => { InsertOrderDishMemo(p, transaction); });
                    }
                    else
                    {
                        //此处针对v5立即预订兼容
                        //只记录一个字典，计算做法时，根据tableno标识进行计算,最后复写。
                        if (memos.Count() > 0)
                        {
                            // In Isplazav5 mode only the memo with id 0 is kept, in MemoDictUtil
                            // under its billno; CheckOutSum later reads it by the same billno and
                            // passes it to CheckOut as vch_memo. The other memos in this mode are
                            // not written to the database.
                            var memo = memos.FirstOrDefault(a => a.id == 0);
                            if (memo != null)
                            {
                                MemoDictUtil.Set(memo.billno, memo.print_memo);
                            }
                        }
                    }
                    // First() throws on an empty list, and the inner catch turns that into a
                    // rollback.
                    billno = dishes.First().billno;
                    tableno = dishes.First().tableno;
                    transaction.Commit();

                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    ClientLogger.Error("下单过程处理异常：", ex);
                    return new APIResult() { State = false, Msg = ex.Message };
                }
                finally
                {
                    Conn.Close();
                }

                // OrderDishDis opens its own connection and transaction, so it runs only after the
                // lines above are committed.
                var dtret = OrderDishDis(billno, memberJson, addRessType);
                if (!dtret.State)
                {
                    return dtret;
                }
                //退菜
                var retorder = ReturnOrder(billno, "0", tableno, member);
                return retorder;
            }
            catch (Exception ex)
            {
                // On an unexpected error the raw dish and memo JSON is logged along with the
                // exception, so the request can be rebuilt from the log.
                ClientLogger.Info("餐前临时表数据:" + midDishDetailJson + "做法：" + midMemosJson);
                ClientLogger.Error("餐前支付请求线下菜品数据", ex);
                return new APIResult() { State = false, Msg = ex.Message };
            }
            finally
            {
                Conn.Close();
            }
        }


        /// <summary>
        /// Deletes all memo lines of a bill and table through pr_wct_orderdish_memo_delete inside
        /// the caller's transaction. Errors are not caught, so the caller's rollback covers them.
        /// </summary>
        public void DeleteDishMemo(string billno, string tableno, IDbTransaction transaction)
        {
            ClientLogger.Info(string.Format("pr_wct_orderdish_memo_delete '{0}','{1}'", billno, tableno));
            DynamicParameters parm = new DynamicParameters();
            parm.Add("@billno", billno);
            parm.Add("@tableno", tableno);
            Conn.Execute("pr_wct_orderdish_memo_delete", parm, commandType: CommandType.StoredProcedure, transaction: transaction);
        }

        /// <summary>
        /// 账单分析
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="memberJson"></param>
        /// <param name="addRessType"></param>
        /// <returns></returns>
        public APIResult OrderDishDis(string billno, string memberJson, int addRessType)
        {
            // Runs pr_wct_orderdish_dis for the bill under its own transaction, passing the
            // member's type, pricing, discount and birthday fields. Parsing the member JSON
            // happens inside the try, so bad JSON becomes a rollback and a failed result.
            Conn.Close();
            Conn.Open();
            var transaction = Conn.BeginTransaction();
            try
            {
                //会员信息
                var member = JsonConvert.DeserializeObject<MemberInfo>(memberJson);
                if (member.IsNull()) member = new MemberInfo();
                // The same hqflag rule is used across this class: HelperMode "3" gives "N", and
                // any other mode gives "Y".
                var hqflag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";
                DynamicParameters parm = new DynamicParameters();
                parm.Add("@billno", billno);
                parm.Add("@as_memberno", member.memberNo);
                parm.Add("as_hqflag", hqflag);
                parm.Add("ch_typeno", member.typeno);
                parm.Add("ch_attribute", member.ch_attribute);
                parm.Add("ch_favourable", member.ch_favourable);
                parm.Add("ch_pricekind", member.mprice_type);
                parm.Add("int_discount", member.vip_discount);
                parm.Add("ch_projectno", member.ch_projectno);
                parm.Add("dt_birthday", member.dt_birthday);
                parm.Add("bth_flag", member.bth_flag);

                // The EXEC text is built only for the log; the call below uses the Dapper
                // parameters.
                var strSql = string.Format("EXEC dbo.pr_wct_orderdish_dis '{0}', '{1}', '{2}', '{3}', '{4}', '{5}', '{6}', {7}, '{8}','{9}','{10}'"
                    , billno, member.memberNo, hqflag, member.typeno, member.ch_attribute, member.ch_favourable,
                    member.mprice_type, member.vip_discount, member.ch_projectno, member.dt_birthday, member.bth_flag);

                if (ClientContext.Current.Isissrestv8)
                {
                    // The plus id is sent only when plus_state is "1"; otherwise an empty string
                    // goes in its place.
                    parm.Add("plus_id", (member.plus_state == "1") ? member.plus_id : "");
                    parm.Add("@plus_fav_type", member.plus_fav_type);
                    parm.Add("@plus_projectno", member.plus_projectno);
                    parm.Add("@plus_fav_type2", member.plus_fav_type2);
                    parm.Add("@plus_projectno2", member.plus_projectno2);
                    parm.Add("@plus_projectno3", member.plus_projectno3);
                    // addRessType 0 is sent as type "3" and any other value as "2". For example
                    // addRessType 1 gives "2".
                    var lsType = addRessType == 0 ? "3" : "2";
                    parm.Add("type", lsType);
                    parm.Add("ch_wmpricekind", member.mwmprice_type);
                    parm.Add("@disfav_memo", "");
                    strSql += ",'" + (member.plus_state == "1" ? member.plus_id : "") + "'";
                    strSql += ",'" + member.plus_fav_type + "'";
                    strSql += ",'" + member.plus_projectno + "'";
                    strSql += ",'" + member.plus_fav_type2 + "'";
                    strSql += ",'" + member.plus_projectno2 + "'";
                    strSql += ",'" + lsType + "'";
                    strSql += ",'" + member.plus_projectno3 + "'";
                    strSql += ",'" + member.mwmprice_type + "'";
                }
                ClientLogger.Info(strSql);
                var reader = Conn.ExecuteReader("pr_wct_orderdish_dis", parm,
                   commandType: CommandType.StoredProcedure, transaction: transaction);

                string retcode = "";
                string retmess = "";
                while (reader.Read())
                {
                    retcode = reader.GetString(0);
                    retmess = reader.GetString(1);
                }
                reader.Close();

                // "N" rolls back the pricing and returns retmess. Any other code commits, and the
                // result is logged only on that path.
                if (retcode == "N")
                {
                    transaction.Rollback();
                    return new APIResult { State = false, Msg = retmess };
                }
                else
                {
                    transaction.Commit();
                    ClientLogger.Info("pr_wct_orderdish_dis: retcode:" + retcode + "||message:" + retmess);
                    return new APIResult { State = true };
                }
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                // The exception is joined into the message text, and null is passed as the
                // exception argument.
                ClientLogger.Error("pr_wct_orderdish_dis:" + ex, null);
                return new APIResult { State = false, Msg = ex.Message };
            }
            finally
            {
                Conn.Close();
            }


        }

        /// <summary>
        /// 退菜
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="kind"></param>
        /// <param name="tableno"></param>
        /// <param name="member"></param>
        /// <returns></returns>
        public APIResult ReturnOrder(string billno, string kind, string tableno, MemberInfo member)
        {
            try
            {
                // Calls pr_wct_returnorder outside any transaction and maps each row to
                // ReturnOrderDetailInfo, which is returned as Data. The same hqflag rule applies,
                // and member must not be null because its fields are read directly.
                var hqflag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";
                DynamicParameters parm = new DynamicParameters();
                parm.Add("@billno", billno);
                parm.Add("@kind", kind);
                
                parm.Add("@as_memberno", member.memberNo);
                parm.Add("@as_hqflag", hqflag);
                parm.Add("@ch_typeno", member.typeno);
                parm.Add("@dt_birthday", member.dt_birthday);
                parm.Add("@bth_flag", member.bth_flag);
                parm.Add("@tableno", tableno);
                
                ClientLogger.Info(string.Format("pr_wct_returnorder'{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}'",
                    billno, kind, member.memberNo, hqflag, member.typeno, member.dt_birthday, member.bth_flag, tableno));

                var lstOrderInfo = Conn.Query<ReturnOrderDetailInfo>("pr_wct_returnorder", parm, commandType: CommandType.StoredProcedure).ToList();
                lstOrderInfo.ForEach(p =>
                 {
                     // ch_dishno is trimmed directly, so a null value throws and the catch returns
                     // a failed result. The other two fields go through ToStr("") before trimming.
                     p.ch_dishno = p.ch_dishno.Trim();
                     p.vch_spec = p.vch_spec.ToStr("").Trim();
                     p.ch_typeno = p.ch_typeno.ToStr("").Trim();
                 });

                // In Isplazav5 mode the first returned row's payno is set to the bill number; the
                // other rows are left unchanged, and an empty list is returned without change.
                if (ClientContext.Current.Isplazav5)
                {
                    //赋值
                    if (lstOrderInfo.Count() > 0)
                    {
                        //增加变量
                        lstOrderInfo.FirstOrDefault().payno = billno;
                    }
                }
                return new APIResult { State = true, Data = lstOrderInfo };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_returnorder", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
            finally
            {
                Conn.Close();
            }
        }

        /// <param name="orderDishDishFavs"></param>
        /// <returns></returns>
        public APIResult OrderDishDishFav(List<OrderDishDishFav> orderDishDishFavs)
        {
            // Sends each dish discount record to pr_wct_orderdish_dishfav under one shared
            // transaction. A record that returns "N" does not stop the loop: every record is still
            // sent, the messages from each "N" are joined without a separator, and then the whole
            // batch is rolled back. For example, with three records where only the second returns
            // "N" and "X", all three run, everything is rolled back and Msg is "X".
            bool isSuccess = true; string msg = "";
            Conn.Close();
            Conn.Open();
            var transaction = Conn.BeginTransaction();
            var hqflag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";
            try
            {
                orderDishDishFavs.ForEach(p =>
                {
                    DynamicParameters parm = new DynamicParameters();

                    // A new parameter set is built for each record, so no values carry over
                    // between records.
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

                    ClientLogger.Info(string.Format("pr_wct_orderdish_dishfav '{0}','{1}','{2}','{3}',{4},'{5}',{6},'{7}',{8},{9},'{10}','{11}','{12}','{13}','{14}'",
                        p.memberno, hqflag, p.billno, p.tableno, p.int_id, p.fav_type, p.ticket_amt, p.ch_dishfavno, p.int_id_fav, p.num_buyprice, p.membername, p.vch_typeno, p.vch_typename, p.vch_tel, p.branchno));


                    var reader = Conn.ExecuteReader("pr_wct_orderdish_dishfav", parm, commandType: CommandType.StoredProcedure, transaction: transaction);

                    string retcode = "";
                    string retmess = "";
                    while (reader.Read())
                    {
                        retcode = reader.GetString(0);
                        retmess = reader.GetString(1);
                    }
                    reader.Close();

                    ClientLogger.Info(string.Format("pr_wct_orderdish_dishfav 结果：retcode:{0}:message:{1}",
                        retcode, retmess));
                    if (retcode == "N")
                    {
                        isSuccess = false;
                        msg += retmess;
                    }
                });

                // Commit happens only when no record returned "N"; an exception in any record
                // rolls back all of them.
                if (!isSuccess)
                {
                    transaction.Rollback();
                    return new APIResult { State = false, Msg = msg };
                }
                else
                {
                    transaction.Commit();
                    return new APIResult { State = true };
                }
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                ClientLogger.Error("pr_wct_orderdish_dishfav", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
            finally
            {
                Conn.Close();
            }
        }

        /// <summary>
        /// 确认使用菜品赠送券
        /// </summary>
        /// <param name="checkOutDishFavTicket"></param>
        /// <returns></returns>
        public APIResult CheckOutDishFavTicket(List<CheckOutDishFavTicket> checkOutDishFavTicket)
        {

            // For the product codes isscyms3 and isshsk9 this returns success with Data 0 without
            // touching the database.
            if (ClientContext.Current.ProductCode == "isscyms3" || ClientContext.Current.ProductCode == "isshsk9")
            {
                //现有存储过程容易死锁，改用在外层统一操作：
                return new APIResult() { State = true, Data = 0 };
            }

            // The rest follows the same batch pattern as OrderDishDishFav: each ticket goes to
            // pr_wct_m_checkout_dishfav_ticket in one transaction, "N" messages are gathered, and
            // any "N" rolls back the whole list.
            bool isSuccess = true;
            string msg = "";
            Conn.Close();
            Conn.Open();
            var transaction = Conn.BeginTransaction();
            var hqflag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";
            try
            {
                checkOutDishFavTicket.ForEach(p =>
                {
                    DynamicParameters parm = new DynamicParameters();

                    parm.Add("@payno", p.payno);
                    parm.Add("@memberno", p.memberno);
                    parm.Add("@hqflag", hqflag);

                    parm.Add("@ch_dishfavno", p.ch_dishfavno);
                    parm.Add("@ch_branchno", p.ch_branchno);

                    parm.Add("@al_flowid", p.al_flowid);
                    parm.Add("@al_dishfavid", p.al_dishfavid);

                    ClientLogger.Info(string.Format("pr_wct_m_checkout_dishfav_ticket '{0}','{1}','{2}','{3}','{4}','{5}',{6}", p.payno, p.memberno, hqflag, p.ch_dishfavno, p.ch_branchno, p.al_flowid, p.al_dishfavid));

                    var reader = Conn.ExecuteReader("pr_wct_m_checkout_dishfav_ticket", parm, commandType: CommandType.StoredProcedure, transaction: transaction);

                    string retcode = "";
                    string retmess = "";
                    while (reader.Read())
                    {
                        retcode = reader.GetString(0);
                        retmess = reader.GetString(1);
                    }
                    reader.Close();

                    ClientLogger.Info(string.Format("pr_wct_m_checkout_dishfav_ticket  结果：retcode:{0}:message:{1}",
                        retcode, retmess));

                    if (retcode == "N")
                    {
                        isSuccess = false;
                        msg += retmess;
                    }
                });
                if (!isSuccess)
                {
                    transaction.Rollback();
                    return new APIResult { State = false, Msg = msg };
                }
                else
                {
                    transaction.Commit();
                    return new APIResult { State = true };
                }
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                ClientLogger.Error("pr_wct_m_checkout_dishfav_ticket", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
            finally
            {
                Conn.Close();
            }
        }


        /// <param name="payno"></param>
        /// <param name="memberno"></param>
        /// <param name="ticketno"></param>
        /// <param name="amt"></param>
        /// <param name="ch_branchno"></param>
        /// <returns></returns>
        public APIResult CheckOutTicket(string payno, string memberno, string ticketno, decimal amt, string ch_branchno)
        {
            // For the product codes isscyms3 and isshsk9 this returns success at once and never
            // calls the procedure.
            if (ClientContext.Current.ProductCode == "isscyms3" || ClientContext.Current.ProductCode == "isshsk9")
            {
                //现有存储过程容易死锁，改用在外层统一操作：
                return new APIResult() { State = true};
            }
            try
            {

                var hqflag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";
                DynamicParameters parm = new DynamicParameters();
                parm.Add("@payno", payno);
                parm.Add("@memberno", memberno);
                parm.Add("@hqflag", hqflag);

                parm.Add("@ticketno", ticketno);
                parm.Add("@amt", amt);

                parm.Add("@ch_branchno", ch_branchno);

                ClientLogger.Info(string.Format("pr_wct_m_checkout_ticket '{0}','{1}','{2}','{3}',{4},'{5}'", payno, memberno, hqflag, ticketno, amt, ch_branchno));

                // This call runs without a transaction. A single "N" returns retmess, and any
                // other code is success.
                var reader = Conn.ExecuteReader("pr_wct_m_checkout_ticket", parm, commandType: CommandType.StoredProcedure);

                string retcode = "";
                string retmess = "";
                while (reader.Read())
                {
                    retcode = reader.GetString(0);
                    retmess = reader.GetString(1);
                }
                reader.Close();

                ClientLogger.Info(string.Format("pr_wct_m_checkout_ticket  结果:{0},{1}", retcode, retmess));

                if (retcode == "N")
                {
                    return new APIResult { State = false, Msg = retmess };
                }
                else
                {
                    return new APIResult { State = true };
                }
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_m_checkout_ticket", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
            finally
            {
                Conn.Close();
            }
        }


        #endregion
        #region 结账

        /// <summary>
        /// 结账主控
        /// </summary>
        /// <param name="billno">账单号</param>
        /// <param name="payno">付款单号</param>
        /// <param name="tableno">台位号</param>
        /// <param name="kind">付款类别</param>
        /// <param name="cost">消费金额</param>
        /// <param name="present">赠送金额</param>
        /// <param name="discount">折扣金额</param>
        /// <param name="memberno">会员折扣编号</param>
        /// <param name="out_trade_no">微支付单号</param>
        /// <param name="membername">会员名称</param>
        /// <param name="cardno">WCT会员编号</param>
        /// <returns></returns>
        public APIResult CheckOutSum(string billno, string payno, string tableno, string kind, decimal cost,
            decimal present, decimal discount, string memberno, string out_trade_no, string membername, string cardno, string paymode
            , decimal card_remain, decimal card_point
            , int personnum, decimal MJJE, string ticketno, decimal ticketamt, decimal num_payrealamount, bool isRetry, string addRessType
            , string sxid, string cancelmemdis, decimal mlje
            , string vch_cardnumber
            , string typeno, string typename, decimal num_buyprice, string vch_tel
            , string wx_sub_openid, decimal intducpoint, decimal intducamt, string plusid, MemberInfo secmember, decimal memamt
            , decimal dishticketamt
            )
        {
            // An empty table number becomes "Q000", the same default used when the dish lines were
            // written.
            if (string.IsNullOrEmpty(tableno))
            {
                tableno = "Q000";
            }
            // UploadWran is called before the checkout starts, so it runs whether or not the
            // checkout later succeeds.
            APIUtil.Instance.UploadWran();
            Conn.Close();
            Conn.Open();
            // This one transaction is shared by CheckOut, every CheckOutDetail line and
            // ChechOutBalance. Any failing step rolls back all of them, closes the connection and
            // then records the failure through CheckOutBalanceError, which runs outside the
            // transaction so the record is kept.
            var transaction = Conn.BeginTransaction();
            
            // The amount checked by CheckOut is the paid cost plus every discount and voucher
            // part, with MJJE, present and discount taken as absolute values. For example cost 80,
            // ticketamt 10, MJJE -5, discount 3, mlje 2 and the rest zero give 80 + 10 + 5 + 3 + 2
            // = 100. The same total is written as num_amount when a failure is recorded.
            var checkAmt = cost + ticketamt + Math.Abs(MJJE) + Math.Abs(present) + Math.Abs(discount) + mlje + intducamt + memamt + dishticketamt;
            // The memo stored by RequestOfflineDataV2 for this billno in Isplazav5 mode is read
            // here and passed to CheckOut.
            var memo = MemoDictUtil.Get(billno);
            var checkret = CheckOut(billno, payno, tableno, kind, checkAmt, present, discount, memberno, transaction, sxid, cancelmemdis, cardno, vch_cardnumber, membername, typeno, typename, card_point, memo, plusid);

            if (!checkret.State)
            {
                transaction.Rollback();
                Conn.Close();
                CheckOutBalanceError(billno, payno, tableno, checkAmt, checkret.Msg, addRessType);
                return checkret;
            }

            //WM为微支付
            if (ClientContext.Current.Isplazav5 && paymode == "WM")
            {
               //不需要检查，存储过程中有
            }
            else
            {
                // When a second member with a member number is given, the main payment line uses
                // that member's number, name, card, balance and points in place of the member
                // fields passed separately.
                if (secmember.IsNotNull() && (secmember.memberNo.IsNotNull()))
                {
                    // The main payment line carries cost as its amount, no change and no voucher,
                    // and passes num_payrealamount, which CheckOutDetail forwards only for paymode
                    // "WM".
                    var retDetail = CheckOutDetail(payno, paymode, cost,
                        decimal.Zero, "", secmember.memberNo, out_trade_no, secmember.vip_name, secmember.memberCard,
                        secmember.amount, secmember.point, decimal.Zero, vch_tel, billno, num_payrealamount, transaction, wx_sub_openid, decimal.Zero);
                    if (!retDetail.State)
                    {
                        transaction.Rollback();
                        Conn.Close();
                        CheckOutBalanceError(billno, payno, tableno, checkAmt, retDetail.Msg, addRessType);
                        return retDetail;
                    }
                }
                else
                {
                    var retDetail = CheckOutDetail(payno, paymode, cost,
                        decimal.Zero, "", memberno, out_trade_no, membername, cardno,
                        card_remain, card_point, decimal.Zero, vch_tel, billno, num_payrealamount, transaction, wx_sub_openid, decimal.Zero);
                    if (!retDetail.State)
                    {
                        transaction.Rollback();
                        Conn.Close();
                        CheckOutBalanceError(billno, payno, tableno, checkAmt, retDetail.Msg, addRessType);
                        return retDetail;
                    }
                }

            }

            // A points line with paymode "Z3" is added only when both the points and their cash
            // value are positive, and the points go through as the point change.
            if (intducpoint > 0 && intducamt > 0)
            {
                var retDetail = CheckOutDetail(payno, "Z3", intducamt,
                       decimal.Zero, "", memberno, "", membername, cardno,
                       card_remain, card_point, decimal.Zero, vch_tel, billno, decimal.Zero, transaction, wx_sub_openid, intducpoint);
                if (!retDetail.State)
                {
                    transaction.Rollback();
                    Conn.Close();
                    CheckOutBalanceError(billno, payno, tableno, checkAmt, retDetail.Msg, addRessType);
                    return retDetail;
                }
            }

            // Only a negative MJJE adds a "YY" line, using its absolute value. A positive MJJE
            // adds no line, although it is still counted in checkAmt.
            if (MJJE < 0)
            {
                var retDetail = CheckOutDetail(payno, "YY", Math.Abs(MJJE),
                      decimal.Zero, "", memberno, "", membername, cardno,
                      card_remain, card_point, decimal.Zero, vch_tel, billno, decimal.Zero, transaction, wx_sub_openid, decimal.Zero) ;
                if (!retDetail.State)
                {
                    transaction.Rollback();
                    Conn.Close();
                    CheckOutBalanceError(billno, payno, tableno, checkAmt, retDetail.Msg, addRessType);
                    return retDetail;
                }
            }

            // A voucher line needs both a ticket number and a positive amount, and it is the only
            // line that passes num_buyprice.
            if (!string.IsNullOrEmpty(ticketno) && ticketamt > 0)
            {
                var retDetail = CheckOutDetail(payno, "WW", ticketamt,
                       decimal.Zero, ticketno, memberno, "", membername, cardno,
                       card_remain, card_point, num_buyprice, vch_tel, billno,  decimal.Zero, transaction, wx_sub_openid, decimal.Zero);
                if (!retDetail.State)
                {
                    transaction.Rollback();
                    Conn.Close();
                    CheckOutBalanceError(billno, payno, tableno, checkAmt, retDetail.Msg, addRessType);
                    return retDetail;
                }
            }
            // Any non-zero mlje adds an "XX" line, including a negative one, which goes through
            // with its sign.
            if (mlje != 0)
            {
                var retDetail = CheckOutDetail(payno, "XX", mlje, decimal.Zero, "", memberno, "",
                    membername, cardno, card_remain, card_point, decimal.Zero, vch_tel, billno, decimal.Zero, transaction, wx_sub_openid, decimal.Zero);
                if (!retDetail.State)
                {
                    transaction.Rollback();
                    Conn.Close();
                    CheckOutBalanceError(billno, payno, tableno, checkAmt, retDetail.Msg, addRessType);
                    return retDetail;
                }

            }

            // A positive memamt adds a second "WM" line, which again carries num_payrealamount and
            // the trade number.
            if (memamt > 0)
            {
                var retDetail = CheckOutDetail(payno, "WM", memamt, decimal.Zero, "", memberno, out_trade_no, membername, cardno,
                    card_remain, card_point, decimal.Zero, vch_tel, billno, num_payrealamount, transaction, wx_sub_openid, decimal.Zero);

                if (!retDetail.State)
                {
                    transaction.Rollback();
                    Conn.Close();
                    CheckOutBalanceError(billno, payno, tableno, checkAmt, retDetail.Msg, addRessType);
                    return retDetail;
                }
            }


            //CheckOutDetail 金额未验证，会导致checkout balance有些数据是null，
            //需要增加CheckOutDetail的验证，但现实中金额是可以不同的，
            //验证是已有算法之一，不可强制验证
            var ret = ChechOutBalance(payno, kind, personnum, addRessType, transaction, isRetry);
            if (!ret.State)
            {
                transaction.Rollback();
                Conn.Close();
                CheckOutBalanceError(billno, payno, tableno, checkAmt, ret.Msg, addRessType);
                return ret;
            }
            // Commit happens only after every step has succeeded, and the balance result, whose
            // Data holds the pickup number, is returned.
            transaction.Commit();
            Conn.Close();
            return ret;
        }


        /// <summary>
        /// 结账失败存储异常数据
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="payno"></param>
        /// <param name="tableno"></param>
        /// <param name="num_amount"></param>
        /// <param name="retmess"></param>
        public void CheckOutBalanceError(string billno, string payno, string tableno, decimal num_amount, string retmess, string addRessType)
        {
            // Records a failed checkout through pr_wxsf_bill_abn_write_wct with no transaction, so
            // the record does not depend on the rolled-back checkout. Errors here are only logged,
            // so the caller's original failure result is still returned. In Isplazav5 mode the
            // address type and booth id are also sent.
            try
            {
                DynamicParameters parm = new DynamicParameters();
                parm.Add("@ch_billno", billno);
                parm.Add("@ch_payno", payno);
                parm.Add("@ch_tableno", tableno);

                parm.Add("@num_amount", num_amount);
                parm.Add("@memo", retmess);
                if (ClientContext.Current.Isplazav5)
                {
                    parm.Add("@type", addRessType);
                    var boothid = ClientContext.GetBoothId();
                    parm.Add("@boothid", boothid);
                }
                Conn.Execute("pr_wxsf_bill_abn_write_wct", parm, commandType: CommandType.StoredProcedure);
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wxsf_bill_abn_write_wct", ex);
            }

        }

        /// <summary>
        /// 支付会员卡余额
        /// </summary>
        /// <param name="payno"></param>
        /// <param name="amt"></param>
        /// <param name="memberJson"></param>
        /// <param name="branchno"></param>
        /// <returns></returns>
        public APIResult CheckOutPay(string payno, decimal amt, string memberJson, string branchno)
        {
            //现有存储过程容易死锁，改用在外层统一操作：
            if (ClientContext.Current.ProductCode == "isscyms3" || ClientContext.Current.ProductCode == "isshsk9")
            {
                // For the product codes isscyms3 and isshsk9 this returns success with Data 0
                // without charging the card.
                return new APIResult() { State = true, Data = 0 };
            }
            MemberInfoMini member = null;
            decimal realamt;
            //获取会员信息
            try
            {
                // Loads the member through IMemberClientService by member number, then asks
                // f_m_get_price for the real amount to charge. With Isplazav5 the function takes
                // two arguments, and otherwise it also takes the card's amount and real amount.
                // Any error in this block returns one fixed failure message, and the exception is
                // not logged.
                var jm = JsonConvert.DeserializeObject<MemberInfo>(memberJson);
                var memberclientSvc = ClientServiceContainer.Instance.GetService<IMemberClientService>() as MemberClientService;
                member = memberclientSvc.GetMemberMini(phoneCoded:"", openId:"", memberno: jm.memberNo, cardno: "");

                //获取金额后直接计算
                if (ClientContext.Current.Isplazav5)
                {
                    realamt = Conn.ExecuteScalar<decimal>("SELECT dbo.f_m_get_price(@memberno,@amt)",
                       new { memberno = member.memberno, amt }, commandType: CommandType.Text);
                }
                else
                {
                    realamt = Conn.ExecuteScalar<decimal>("SELECT dbo.f_m_get_price(@memberno,@amt,@amount,@realamount)",
                       new { memberno = member.memberno, amt, amount = member.amount, realamount = member.realamount }, commandType: CommandType.Text);
                }
            }
            catch (Exception)
            {
                return new APIResult { State = false, Msg = "会员信息处理失败，无法支付！" };
            }

            Conn.Close();
            Conn.Open();
            var tran = Conn.BeginTransaction();
            try
            {
                // The new balances are worked out here and sent encrypted: card amount minus amt,
                // and real amount minus realamt. For example a card amount of 100 with amt 30
                // sends the encrypted form of 70. The previous money value goes in as pre_amount.
                var money = DESHelper.MemAmountEncrypt(member.amount - amt);
                var realmoney = DESHelper.MemAmountEncrypt(member.realamount - realamt);
                var hqflag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";
                DynamicParameters parm = new DynamicParameters();
                parm.Add("@payno", payno);
                parm.Add("@memberno", member.memberno);
                parm.Add("@amt", amt);
                parm.Add("@realamt", realamt);
                parm.Add("@as_hqflag", hqflag);
                parm.Add("@card_amount", money);
                parm.Add("@card_realamount", realmoney);
                parm.Add("@branchno", branchno);
                parm.Add("@pre_amount", member.money);
                var boothid = "";
                if (ClientContext.Current.Isplazav5)
                {
                    boothid = ClientContext.GetBoothId();
                    parm.Add("@boothid", boothid);
                }

                var reader = Conn.ExecuteReader("pr_wct_m_checkout_pay", parm, commandType: CommandType.StoredProcedure,
                    transaction: tran);

                string retcode = "";
                string retmess = "";
                while (reader.Read())
                {
                    retcode = reader.GetString(0);
                    retmess = reader.GetString(1);
                }
                reader.Close();
                ClientLogger.Info(string.Format("pr_wct_m_checkout_pay '{0}','{1}',{2},{3},'{4}','{5}','{6}','{7}','{10}'{11} 结果：retcode:{8}:message:{9}",
                    payno, member.memberno, amt, realamt, hqflag, money, realmoney, branchno, retcode, retmess, member.money,
                    ClientContext.Current.Isplazav5 ? string.Format("'{0}'", boothid) : ""));

                // "N" rolls back the charge. Success commits and returns realamt as Data, so the
                // caller learns how much real balance was used.
                if (retcode == "N")
                {
                    tran.Rollback();
                    return new APIResult { State = false, Msg = retmess };
                }
                else
                {
                    tran.Commit();
                    return new APIResult() { State = true, Data = realamt };
                }
            }
            catch (Exception ex)
            {
                tran.Rollback();
                ClientLogger.Error("pr_wct_m_checkout_pay", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
            finally
            {
                Conn.Close();
            }
        }

        /// <summary>
        /// 处理支付信息表
        /// </summary>
        /// <param name="payno"></param>
        /// <param name="kind"></param>
        /// <param name="personnum"></param>
        public APIResult ChechOutBalance(string payno, string kind, int personnum, string type, IDbTransaction transaction, bool isRetry)
        {
            try
            {
                // Closes the payment record through pr_wct_checkout_balance on the caller's
                // transaction, and never closes Conn itself. The caller commits or rolls back and
                // closes. Errors are caught and returned as failure so the caller can roll back.
                DynamicParameters parm = new DynamicParameters();
                parm.Add("@payno", payno);
                parm.Add("@kind", kind);
                parm.Add("@int_people", personnum);
                parm.Add("@type", type);
                parm.Add("@balance_type", isRetry ? "1" : "0");
                ClientLogger.Info(string.Format("pr_wct_checkout_balance '{0}','{1}',{2},'{4}','{3}'", payno, kind,
                            personnum, isRetry ? "1" : "0", type));
                string retcode = "";
                string retmess = "";
                string billno = "";
                string tableno = "";
                string getfoodno = "";
                string cost = "";
                string plusdiscount = "";
                using (var reader = Conn.ExecuteReader("pr_wct_checkout_balance", parm, commandType: CommandType.StoredProcedure, transaction: transaction))
                {
                    while (reader.Read())
                    {
                        retcode = reader.GetString(0);
                        retmess = reader.GetString(1);
                        billno = reader.GetString(2);
                        tableno = reader.GetString(3);
                        // The payno argument is overwritten by the value the procedure returns,
                        // and from here on it is used only in the log line.
                        payno = reader.GetString(4);
                        // GetValue with ToStr("") reads the pickup number whatever the column
                        // type, while the first five columns must be strings for GetString to
                        // work.
                        getfoodno = reader.GetValue(5).ToStr("");
                        if (ClientContext.Current.Isissrestv8)
                        {
                            cost = reader.GetValue(6).ToStr("");
                            plusdiscount = reader.GetValue(7).ToStr("");
                        }
                    }
                    reader.Close();
                }
                var logsql = string.Format("pr_wct_checkout_balance 返回值 retcode:{0},retmess:{1}:billno:{2},tableno:{3},payno:{4},getfoodno:{5}", retcode, retmess, billno, tableno, payno, getfoodno);
                var retval = getfoodno;
                // With Isissrestv8 the returned Data joins the pickup number, cost and plus
                // discount with "|". For example pickup "012", cost "88" and discount "5" give
                // "012|88|5"; otherwise Data is the pickup number alone.
                if (ClientContext.Current.Isissrestv8)
                {
                    logsql += ",cost:" + cost;
                    logsql += ",plusdis:" + plusdiscount;
                    retval += "|" + cost + "|" + plusdiscount;
                }
                ClientLogger.Info(logsql);
                if (retcode == "N")
                {
                    return new APIResult { State = false, Msg = retmess };
                }
                else
                {
                    return new APIResult { State = true, Data = retval };
                }
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_checkout_balance", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }

        }

        /// <summary>
        /// 确认账单明细
        /// </summary>
        /// <param name="billno">账单号</param>
        /// <param name="payno">付款单号</param>
        /// <param name="tableno">台位号</param>
        /// <param name="kind">付款类别00=未付款01=会员卡结账02=微支付03=其它支付0 4=微支付会员折3</param>
        /// <param name="cost">消费金额</param>
        /// <param name="present">赠送金额</param>
        /// <param name="discount">折扣总金额</param>
        /// <param name="memberno">会员折扣编号</param>
        /// <returns></returns>
        public APIResult CheckOut(string billno, string payno, string tableno
            , string kind, decimal cost, decimal present, decimal discount, string memberno, IDbTransaction transaction,
            string sxid, string cancelmemdis, string vch_cardno_m, string vch_cardnumber_m
    , string vch_member_m, string ch_cardtypeno_m, string vch_cardtype_m, decimal num_card_point_m, string memo, string plusid)
        {
            try
            {
                // Sends the bill totals and member card details to pr_wct_checkout on the caller's
                // transaction. Isplazav5 adds the booth id and the memo, and Isissrestv8 adds the
                // plus id. Conn is left open for the next step of CheckOutSum.
                var hqflag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";
                DynamicParameters parm = new DynamicParameters();
                parm.Add("billno", billno);
                parm.Add("payno", payno);
                parm.Add("tableno", tableno);
                parm.Add("kind", kind);
                parm.Add("cost", cost);
                parm.Add("present", present);
                parm.Add("discount", discount);
                parm.Add("hqflag", hqflag);
                parm.Add("memberno", memberno);

                parm.Add("vch_openid", sxid);
                parm.Add("cancelmemdis", cancelmemdis);

                parm.Add("vch_cardno_m", vch_cardno_m);//vip卡编码
                parm.Add("vch_cardnumber_m", vch_cardnumber_m);//vip会员卡号码
                parm.Add("vch_member_m", vch_member_m);//会员名称4
                parm.Add("ch_cardtypeno_m", ch_cardtypeno_m);//会员等级
                parm.Add("vch_cardtype_m", vch_cardtype_m);//会员等级名称
                parm.Add("num_card_point_m", num_card_point_m);//会员潜力分
                if (ClientContext.Current.Isplazav5)
                {
                    var boothid = ClientContext.GetBoothId();
                    parm.Add("boothid", boothid);
                    parm.Add("vch_memo", memo);
                }

                if (ClientContext.Current.Isissrestv8)
                {
                    parm.Add("plus_id", plusid);
                }

                string retcode = "", retmess = "";
                // The using block disposes the reader even if reading a row throws; the explicit
                // Close inside it has the same effect earlier.
                using (var reader = Conn.ExecuteReader("pr_wct_checkout", parm, commandType: CommandType.StoredProcedure, transaction: transaction))
                {
                    while (reader.Read())
                    {
                        retcode = reader.GetString(0);
                        retmess = reader.GetString(1);
                    }
                    reader.Close();
                }

                // This log text is built after the call, so it records the values actually sent
                // together with the returned code.
                var logsql = string.Format("pr_wct_checkout '{0}','{1}','{2}','{3}',{4},{5},{6},{7},'{8}','{9}','{10}','{11}','{12}','{13}','{14}','{15}','{16}'",
                    billno, payno, tableno, kind,
                    cost, present, discount, hqflag,
                    memberno, sxid, cancelmemdis,
                    vch_cardno_m, vch_cardnumber_m, vch_member_m, ch_cardtypeno_m, vch_cardtype_m, num_card_point_m);
                if (ClientContext.Current.Isplazav5)
                {
                    var boothid = ClientContext.GetBoothId();
                    logsql += ",'"+boothid+"'";
                    logsql += ",'" + memo + "'";
                }
                if (ClientContext.Current.Isissrestv8)
                {
                    logsql += ",'" + plusid + "'";
                }
                logsql += string.Format(" 结果：retcode:{0}:message:{1}",
                        retcode, retmess);

                ClientLogger.Info(logsql);
                // Only "N" counts as failure, and its message is returned to CheckOutSum.
                if (retcode == "N")
                {
                    return new APIResult { State = false, Msg = retmess };
                }
                return new APIResult { State = true };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_checkout", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        /// <summary>
        /// 添加付款方式
        /// </summary>
        /// <param name="payno"></param>
        /// <param name="paymode"></param>
        /// <param name="payamount"></param>
        /// <param name="change"></param>
        /// <param name="voucherno"></param>
        /// <param name="memberno"></param>
        /// <param name="ch_trade_no"></param>
        public APIResult CheckOutDetail(string payno, string paymode, decimal payamount, decimal change, string voucherno
            , string memberno, string ch_trade_no, string membername, string cardno,
            decimal card_remain, decimal card_point, decimal num_buyprice, string vch_tel
            , string billno, decimal num_payrealamount = 0, IDbTransaction transaction = null
            , string wx_sub_openid = "", decimal intducpoint = 0)
        {
            try
            {
                // Writes one payment line through pr_wct_checkout_detail. First it turns the
                // caller's paymode into the procedure's paymodeno, then it sends the amounts, card
                // and member details on the given transaction, or without one when transaction is
                // null. "N" or an exception gives a failed result, and any other code is success.
                decimal payrealamount = 0, payvoucherdetail = payamount;
                var hqflag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";
                string paymodeno = "";
                // "WM" maps to "Z2" when hqflag is "Y" and to "02" otherwise, and it is the only
                // mode that forwards num_payrealamount; every other mode sends 0 in its place.
                if (paymode == "WM")//微会员卡支付
                {
                    //WM 09类型已经随微信折扣调整，为了处理方便，用02财务类型替代
                    if (hqflag == "Y")
                        paymodeno = "Z2";
                    else
                        paymodeno = "02";
                    payrealamount = num_payrealamount;
                }
                // WX becomes "ZW" and ALI becomes "ZA", while YY, WW, WP and XX pass through
                // unchanged. A paymode not listed leaves paymodeno empty, and the line is still
                // sent.
                if (paymode == "WX") paymodeno = "ZW";//微信
                if (paymode == "ALI") paymodeno = "ZA";//支付宝
                if (paymode == "YY") paymodeno = "YY";//会员折扣
                if (paymode == "WW") paymodeno = "WW";//电子券
                if (paymode == "WP") paymodeno = "WP";//微支付
                if (paymode == "XX") paymodeno = "XX";//减免
                // "Z3" becomes "Z4" when hqflag is "Y"; for example any HelperMode other than "3"
                // sends "Z4".
                if (paymode == "Z3")
                {
                    paymodeno = "Z3";
                    if (hqflag == "Y")
                    {
                        paymodeno = "Z4";
                    }

                }
                DynamicParameters parm = new DynamicParameters();
                parm.Add("@payno", payno);
                parm.Add("@paymodeno", paymodeno);
                parm.Add("@payamount", payamount);
                parm.Add("@change", change);
                parm.Add("@voucherno", voucherno);

                parm.Add("@cardno", cardno);
                parm.Add("@card_remain", card_remain);
                parm.Add("@card_point", card_point);

                parm.Add("@hqflag", hqflag);
                // kind is always sent as 0 for these lines.
                parm.Add("@kind", 0);

                parm.Add("@num_payrealamount", payrealamount);
                parm.Add("@memberno", memberno);
                parm.Add("@membername", membername);
                parm.Add("@ch_trade_no", ch_trade_no);

                parm.Add("@num_buyprice", num_buyprice);
                parm.Add("@vch_tel", vch_tel);
                parm.Add("@billno", billno);

                // The branch comes from ClientContext.Current.RealBranchNo, not from the caller,
                // so every line is booked to this client's branch.
                parm.Add("@branchno", ClientContext.Current.RealBranchNo);


                parm.Add("@wx_sub_openid", wx_sub_openid);
                // intducpoint is passed as the point change, and is non-zero only for the points
                // line that CheckOutSum adds.
                parm.Add("@num_point_change", intducpoint);
                string retcode = "";
                string retmess = "";
                using (var reader = Conn.ExecuteReader("pr_wct_checkout_detail", parm, commandType: CommandType.StoredProcedure, transaction: transaction))
                {
                    while (reader.Read())
                    {
                        retcode = reader.GetString(0);
                        retmess = reader.GetString(1);
                    }
                    reader.Close();
                }

                ClientLogger.Info(string.Format("pr_wct_checkout_detail '{0}','{1}',{2},{3},'{4}','{5}',{6},{7},'{8}','{9}',{12},'{13}','{14}','{15}','{16}','{17}','{18}','{19}','{20}','{21}' 结果：retcode:{10}:message:{11}",
                    payno, paymodeno, payamount, change, voucherno, cardno, card_remain, card_point, hqflag, 0, retcode, retmess, payrealamount, memberno, membername, ch_trade_no, num_buyprice, vch_tel, billno, ClientContext.Current.RealBranchNo, wx_sub_openid, intducpoint));

                if (retcode == "N")
                {
                    return new APIResult { State = false, Msg = retmess };
                }
                else
                {
                    return new APIResult { State = true };
                }
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_check", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }
        #endregion

        #region 惠享礼销售账单核查


        /// <summary>
        /// 获取惠享礼金额
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <param name="payno"></param>
        /// <returns></returns>
        public APIResult GetGiftAmount(string billno, string tableno, string payno)
        {
            try
            {
                // This formatted text is only for the log. The query below passes the three values
                // as parameters, with the fourth argument fixed at '1', and returns the gift
                // amount as Data.
                string strSql = string.Format("SELECT dbo.f_ub_giftamount('{0}','{1}','{2}','1')",
                    billno, tableno, payno);
                decimal giftAmount = Conn.ExecuteScalar<decimal>("SELECT dbo.f_ub_giftamount(@billno,@tableno,@payno,'1')",
                    new { billno, tableno, payno }, commandType: CommandType.Text);
                ClientLogger.Info(strSql + " 计算结果：" + giftAmount.ToString());
                return new APIResult { State = true, Data = giftAmount };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("f_ub_giftamount", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        /// <summary>
        /// 确认开销售券
        /// </summary>
        /// <param name="memberno"></param>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <param name="payno"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public APIResult SaleSendTicket(string memberno, string billno, string tableno, string payno, string branchNo, decimal idec_gift)
        {
            // Issues the sale vouchers for a paid bill through pr_wct_m_sale_send_ticket under its
            // own transaction. "N" rolls back and returns retmess, any other code commits, and an
            // exception rolls back and returns its message.
            Conn.Close();
            Conn.Open();
            var transaction = Conn.BeginTransaction();
            try
            {
                var hqflag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";
                DynamicParameters parmBase = new DynamicParameters();
                parmBase.Add("@memberno", memberno);
                parmBase.Add("@as_hqflag", hqflag);
                parmBase.Add("@billno", billno);
                parmBase.Add("@tableno", tableno);
                parmBase.Add("@payno", payno);
                parmBase.Add("@branchno", branchNo);
                parmBase.Add("@query_type", "0");
                parmBase.Add("@out_mess", tableno, dbType: DbType.String, direction: ParameterDirection.Output);
                parmBase.Add("@idec_gift", idec_gift);

                string retDepositno = parmBase.Get<string>("out_mess");
                ClientLogger.Info(string.Format("pr_wct_m_sale_send_ticket '{0}',{1},'{2}','{3}','{4}','{5}','0','{6}',{7} ",
                    memberno, hqflag, billno, tableno, payno, branchNo, "", idec_gift
                    ));
                // The call runs on the transaction opened above, so the commit or rollback below
                // covers everything the procedure wrote.
                var reader = Conn.ExecuteReader("pr_wct_m_sale_send_ticket", parmBase,
                   commandType: CommandType.StoredProcedure, transaction: transaction);

                string retcode = "";
                string retmess = "";
                while (reader.Read())
                {
                    retcode = reader.GetString(0);
                    retmess = reader.GetString(1);
                }
                reader.Close();

                ClientLogger.Info("结果 retcode:" + retcode + "retmess:" + retmess);

                if (retcode == "N")
                {
                    transaction.Rollback();
                    return new APIResult { State = false, Msg = retmess };
                }
                else
                {
                    transaction.Commit();
                    return new APIResult { State = true };
                }
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                ClientLogger.Error("pr_wct_m_sale_send_ticket", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
            finally
            {
                Conn.Close();
            }
        }

        /// <summary>
        /// 检查是否允许首次赠送销售券
        /// </summary>
        /// <param name="memberno"></param>
        /// <param name="billno"></param>
        /// <returns></returns>
        public APIResult SaleFirstSendTicketCheck(string memberno, string billno)
        {

            try
            {
                // Calls pr_wct_m_first_sale_send_ticket_check outside any transaction and returns
                // retcode as Data with State true whatever the code is. The caller decides from
                // Data, and State false means only that an exception occurred. Conn is not closed
                // here.
                var hqflag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";
                DynamicParameters parmBase = new DynamicParameters();
                parmBase.Add("@memberno", memberno);
                parmBase.Add("@as_hqflag", hqflag);
                parmBase.Add("@billno", billno);
                ClientLogger.Info(string.Format("pr_wct_m_first_sale_send_ticket_check '{0}',{1},'{2}' ",
                    memberno, hqflag, billno
                    ));
                var reader = Conn.ExecuteReader("pr_wct_m_first_sale_send_ticket_check", parmBase,
                   commandType: CommandType.StoredProcedure);

                string retcode = "";
                string retmess = "";
                while (reader.Read())
                {
                    retcode = reader.GetString(0);
                    retmess = reader.GetString(1);
                }
                reader.Close();

                ClientLogger.Info("结果 retcode:" + retcode + "retmess:" + retmess);
                return new APIResult { State = true, Data = retcode };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_m_first_sale_send_ticket_check", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }
        /// <summary>
        /// 首次消费促销赠送销售券
        /// </summary>
        /// <param name="memberno"></param>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <param name="payno"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public APIResult SaleFirstSendTicket(string memberno, string billno, string tableno, string payno, string branchNo)
        {
            // Issues the first-purchase sale vouchers through pr_wct_m_first_sale_send_ticket
            // under its own transaction, following the same commit and rollback rules as
            // SaleSendTicket but without the gift amount.
            Conn.Close();
            Conn.Open();
            var transaction = Conn.BeginTransaction();
            try
            {
                var hqflag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";
                DynamicParameters parmBase = new DynamicParameters();
                parmBase.Add("@memberno", memberno);
                parmBase.Add("@as_hqflag", hqflag);
                parmBase.Add("@billno", billno);
                parmBase.Add("@tableno", tableno);
                parmBase.Add("@payno", payno);
                parmBase.Add("@branchno", branchNo);
                parmBase.Add("@query_type", "0");
                parmBase.Add("@out_mess", tableno, dbType: DbType.String, direction: ParameterDirection.Output);
                string retDepositno = parmBase.Get<string>("out_mess");
                ClientLogger.Info(string.Format("pr_wct_m_first_sale_send_ticket '{0}','{1}','{2}','{3}','{4}','{5}','0','{6}' ",
                    memberno, hqflag, billno, tableno, payno, branchNo, ""
                    ));
                var reader = Conn.ExecuteReader("pr_wct_m_first_sale_send_ticket", parmBase,
                   commandType: CommandType.StoredProcedure, transaction: transaction);

                string retcode = "";
                string retmess = "";
                while (reader.Read())
                {
                    retcode = reader.GetString(0);
                    retmess = reader.GetString(1);
                }
                reader.Close();

                ClientLogger.Info("结果 retcode:" + retcode + "retmess:" + retmess);

                if (retcode == "N")
                {
                    transaction.Rollback();
                    return new APIResult { State = false, Msg = retmess };
                }
                else
                {
                    transaction.Commit();
                    return new APIResult { State = true };
                }
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                ClientLogger.Error("pr_wct_m_first_sale_send_ticket", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
            finally
            {
                Conn.Close();
            }
        }

        #endregion

        /// <summary>
        /// 检查账单是否支付
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <param name="kind"></param>
        /// <returns></returns>
        public APIResult CheckPay(string billno, string tableno, string kind)
        {

            try
            {
                // Asks pr_wct_check whether the bill has been paid; "N" returns retmess as a
                // failure, and any other code, including no row, is success. The connection is
                // closed in the finally.
                DynamicParameters parm = new DynamicParameters();
                parm.Add("billno", billno);
                parm.Add("tableno", tableno);
                parm.Add("kind", kind);
                var reader = Conn.ExecuteReader("pr_wct_check", parm, commandType: CommandType.StoredProcedure);

                string retcode = "";
                string retmess = "";
                while (reader.Read())
                {
                    retcode = reader.GetString(0);
                    retmess = reader.GetString(1);
                }
                reader.Close();
                ClientLogger.Info(string.Format("pr_wct_check '{0}','{1}','{2}' 结果：retcode:{3}:message:{4}",
                    billno, tableno, kind, retcode, retmess));
                if (retcode == "N")
                    return new APIResult { State = false, Msg = retmess };
                else
                    return new APIResult { State = true };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_check", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
            finally
            {
                Conn.Close();
            }

        }


        /// <summary>
        /// 添加菜品明细赠送券记录
        /// </summary>
        /// <param name="dishFavTicketChecks"></param>
        /// <returns></returns>
        public APIResult DishFavTicketsCheck(List<DishFavTicketCheck> dishFavTicketChecks)
        {
            // Runs pr_wct_m_checkout_dishfav_ticket_check for each record under one transaction,
            // using the batch pattern of OrderDishDishFav. Every record runs, the messages from
            // each "N" are joined, and any "N" or exception rolls back the whole list.
            bool isSuccess = true;
            string msg = "";
            Conn.Close();
            Conn.Open();
            var transaction = Conn.BeginTransaction();
            var hqflag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";
            try
            {
                dishFavTicketChecks.ForEach(p =>
                {
                    DynamicParameters parm = new DynamicParameters();

                    parm.Add("@memberno", p.memberno);
                    parm.Add("@hqflag", hqflag);

                    parm.Add("@ch_dishfavno", p.ch_dishfavno);
                    parm.Add("@dishno", p.dishno);
                    parm.Add("@vch_spec", p.vch_spec);

                    parm.Add("@al_dishfavid", p.al_dishfavid);
                    parm.Add("@vch_branchno", p.vch_branchno);

                    ClientLogger.Info(string.Format("pr_wct_m_checkout_dishfav_ticket_check '{0}','{1}','{2}','{3}','{4}',{5}",
                        p.memberno, hqflag, p.ch_dishfavno, p.dishno, p.vch_spec, p.al_dishfavid));

                    var reader = Conn.ExecuteReader("pr_wct_m_checkout_dishfav_ticket_check", parm, commandType: CommandType.StoredProcedure, transaction: transaction);

                    string retcode = "";
                    string retmess = "";
                    while (reader.Read())
                    {
                        retcode = reader.GetString(0);
                        retmess = reader.GetString(1);
                    }
                    reader.Close();

                    ClientLogger.Info(string.Format("pr_wct_m_checkout_dishfav_ticket_check 结果：retcode:{0}:message:{1}",
                        retcode, retmess));
                    if (retcode == "N")
                    {
                        isSuccess = false;
                        msg += retmess;
                    }
                });
                if (!isSuccess)
                {
                    transaction.Rollback();
                    return new APIResult { State = false, Msg = msg };
                }
                else
                {
                    transaction.Commit();
                    return new APIResult { State = true };
                }
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                ClientLogger.Error("pr_wct_m_checkout_dishfav_ticket_check", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
            finally
            {
                Conn.Close();
            }
        }

        #region 8.0 销售券增强
        public APIResult SaleTicketGetDepositNo(string memberno, string branchNo)
        {
            // For the product codes isscyms3 and isshsk9 this returns success with no Data and no
            // database call.
            if (ClientContext.Current.ProductCode == "isscyms3" || ClientContext.Current.ProductCode == "isshsk9")
            {
                //现有存储过程容易死锁，改用在外层统一操作：
                return new APIResult() { State = true };
            }
            try
            {
                var hqflag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";
                string depositno = "";
                DynamicParameters parmBase = new DynamicParameters();
                parmBase.Add("@memberno", memberno);
                parmBase.Add("@as_hqflag", hqflag);
                parmBase.Add("@branchno", branchNo);
                parmBase.Add("@query_type", "0");
                parmBase.Add("@depositno", depositno, dbType: DbType.String, direction: ParameterDirection.Output);
                depositno = parmBase.Get<string>("depositno");
                ClientLogger.Info(string.Format("pr_wct_m_sale_ticket_getdepositno '{0}','{1}','{2}','0','' ",
                    memberno, hqflag, branchNo
                    ));
                // Data is the first column of the first row that the procedure returns, as a
                // scalar; the depositno output parameter is not part of the result.
                var retcode = Conn.ExecuteScalar<string>("pr_wct_m_sale_ticket_getdepositno", parmBase,
                    commandType: CommandType.StoredProcedure);

                ClientLogger.Info("结果 retcode:" + retcode);
                return new APIResult() { State = true, Data = retcode };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_m_sale_ticket_getdepositno", ex);
                return new APIResult() { State = false, Msg = ex.Message };
            }
        }


        /// <summary>
        /// 获取销售卷销售状态
        /// </summary>
        /// <param name="ch_depositno"></param>
        /// <returns></returns>
        public APIResult GetSaleTicketUseType(string ch_depositno)
        {
            // For the product codes isscyms3 and isshsk9 this returns success with null Data, so
            // callers must allow for an empty use type.
            if (ClientContext.Current.ProductCode == "isscyms3" || ClientContext.Current.ProductCode == "isshsk9")
            {
                //现有存储过程容易死锁，改用在外层统一操作：
                return new APIResult() { State = true };
            }
            try
            {
                string strSql = string.Format("SELECT [dbo].f_get_saleticket_usetype('{0}')",
                    ch_depositno);
                ClientLogger.Info(strSql);
                // The deposit number is passed as a parameter. The formatted strSql above is only
                // for the log.
                string usetype = Conn.ExecuteScalar<string>("SELECT [dbo].f_get_saleticket_usetype(@ch_depositno)",
                    new { ch_depositno }, commandType: CommandType.Text);
                return new APIResult { State = true, Data = usetype };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("f_get_saleticket_usetype", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }


        public APIResult SaleTicketDishTypeAmt(TicketDishTypeAmt model)
        {
            try
            {
                // Calls pr_wct_m_sale_ticket_dishtype_amt outside any transaction and maps each
                // row back into TicketDishTypeAmt, the same type as the request, returning the
                // list as Data.
                var hqflag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";

                DynamicParameters parmBase = new DynamicParameters();
                parmBase.Add("@memberno", model.memberno);
                parmBase.Add("@as_hqflag", hqflag);
                parmBase.Add("@branchno", model.branchno);
                parmBase.Add("@depositno", model.depositno);
                parmBase.Add("@as_tableno", model.tableno);
                parmBase.Add("@payno", model.payno);
                parmBase.Add("@as_billno", model.billno);
                parmBase.Add("@ticket_usetype", model.ticket_usetype);

                ClientLogger.Info(string.Format("pr_wct_m_sale_ticket_dishtype_amt '{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}' ",
                    model.memberno, hqflag, model.branchno, model.depositno, model.tableno, model.payno, model.billno, model.ticket_usetype
                    ));
                var dishTypeAmts = Conn.Query<TicketDishTypeAmt>("pr_wct_m_sale_ticket_dishtype_amt", parmBase,
                 commandType: CommandType.StoredProcedure).ToList();
                return new APIResult { State = true, Data = dishTypeAmts };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_m_sale_ticket_dishtype_amt", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        public APIResult SaleTicketTask(List<TicketDishTypeAmt> models)
        {
            // Records a voucher sale task under one transaction. Each model sends one detail row
            // to pr_wct_ticket_sale_ticket_task_detail, then a single
            // pr_wct_ticket_sale_ticket_task call uses the first model's deposit, member, bill and
            // pay numbers, so all models are expected to belong to the same deposit. An empty list
            // makes curmodel null, which throws and rolls back.
            Conn.Close();
            Conn.Open();
            var transaction = Conn.BeginTransaction();
            try
            {
                var hqflag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";
                models.ForEach(model =>
                {
                    DynamicParameters parmBase = new DynamicParameters();
                    parmBase.Add("@ch_depositno", model.depositno);
                    parmBase.Add("@as_hqflag", hqflag);
                    parmBase.Add("@branchno", model.branchno);
                    parmBase.Add("@payno", model.payno);
                    // oper_type "0" is sent on both the detail rows and the task call.
                    parmBase.Add("@oper_type", "0");

                    parmBase.Add("@ch_typeno", model.dishtypeno);
                    parmBase.Add("@num_amount", model.num_amout);
                    parmBase.Add("@ticket_usetype", model.ticket_usetype);
                    ClientLogger.Info(string.Format("pr_wct_ticket_sale_ticket_task_detail '{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}' ",
                        model.depositno, hqflag, model.branchno, model.payno, "0", model.dishtypeno, model.num_amout, model.ticket_usetype
                        ));

                    Conn.Execute("pr_wct_ticket_sale_ticket_task_detail", parmBase, commandType: CommandType.StoredProcedure, transaction: transaction);
                });
                var curmodel = models.FirstOrDefault();
                DynamicParameters parm = new DynamicParameters();
                parm.Add("@ch_depositno", curmodel.depositno);
                parm.Add("@memberno", curmodel.memberno);
                parm.Add("@as_hqflag", hqflag);
                parm.Add("@branchno", curmodel.branchno);
                parm.Add("@billno", curmodel.billno);
                parm.Add("@payno", curmodel.payno);
                parm.Add("@oper_type", "0");
                ClientLogger.Info(string.Format("pr_wct_ticket_sale_ticket_task '{0}','{1}','{2}','{3}','{4}','{5}','{6}' ",
                    curmodel.depositno, curmodel.memberno, hqflag, curmodel.branchno, curmodel.billno, curmodel.payno, "0"
                    ));
                Conn.Execute("pr_wct_ticket_sale_ticket_task", parm, commandType: CommandType.StoredProcedure, transaction: transaction);
                // Commit comes only after every detail row and the task call have succeeded; no
                // return code is read, so only exceptions count as failure.
                transaction.Commit();
                return new APIResult { State = true };
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                ClientLogger.Error("pr_wct_ticket_sale_ticket_task_detail,pr_wct_ticket_sale_ticket_task", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
            finally
            {
                Conn.Close();
            }

        }


        #endregion

        #region 冲产量
        public APIResult SaleSendTicketProd()
        {
            // Calls pr_wct_m_sale_send_ticket_prod with query_type "0" and an empty out_mess
            // passed as a plain input, without a transaction. "N" returns retmess before the
            // result is logged, so only non-failing codes reach the log. Conn is not closed here.
            try
            {
                DynamicParameters parmBase = new DynamicParameters();
                parmBase.Add("@query_type", "0");
                parmBase.Add("@out_mess", "");
                ClientLogger.Info("pr_wct_m_sale_send_ticket_prod '0',''");
                var reader = Conn.ExecuteReader("pr_wct_m_sale_send_ticket_prod", parmBase,
                    commandType: CommandType.StoredProcedure);

                string retcode = "";
                string retmess = "";
                while (reader.Read())
                {
                    retcode = reader.GetString(0);
                    retmess = reader.GetString(1);
                }
                reader.Close();

                if (retcode == "N")
                {
                    return new APIResult { State = false, Msg = retmess };
                }

                ClientLogger.Info("结果 retcode:" + retcode + "retmess:" + retmess);
                return new APIResult { State = true };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_m_sale_send_ticket_prod", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }
        #endregion

    }
}
