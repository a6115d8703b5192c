/*
 * Runs the table-booking and pre-order operations as SQL Server stored procedures through Dapper
 * on the shared Conn. Each public method builds named parameters, writes a readable exec line to
 * ClientLogger, runs the procedure and wraps either the result or the exception message in an
 * APIResult, so callers get State false instead of an exception. The booking save, query and
 * cancel procedures return a row with a flag in one column and a message in the other, and only
 * the flag "Y" counts as success. Confirm is the only method that manages the connection and a
 * transaction itself: it runs DeleteDish, then InsertOrderDish for each dish and
 * InsertOrderDishMemo for each memo, all on one transaction, and either commits or rolls back.
 * InsertOrderDish derives its gift and consult flags from the dish data and gets a check code from
 * GetCheckText.
 */
using Dapper;
using Newtonsoft.Json;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.SocketMiddleware.Model.Reserve;
using JalviNo.Dinner.WCT3.KZClientService.Common;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;

namespace JalviNo.Dinner.WCT3.ClientService.Services
{
    public class ReserveClientService : BaseService, IReserveClientService
    {
        /// <summary>
        /// Runs pr_wct_book_get_period for one date and turns each returned row into its own
        /// ReseveTimeList, with Bustype from ch_state and a one-element TimeList holding begintime;
        /// rows are not grouped, so two rows with the same ch_state give two entries.
        /// </summary>
        public APIResult GetShiBie(string ReserveDateTime)
        {
            try
            {
                DynamicParameters dynamicParameters = new DynamicParameters();
                dynamicParameters.Add("@Date", ReserveDateTime);
                // The logged text is only for reading; the procedure receives the date through the
                // @Date parameter, not through this string.
                ClientLogger.Info(string.Format(@"exec pr_wct_book_get_period '{0}'", ReserveDateTime));
                // Passing buffered true reads every row into the list before the conversion below
                // starts.
                var p = Conn.Query<ReseveTime>("pr_wct_book_get_period", dynamicParameters, null, true, null, CommandType.StoredProcedure).ToList();
                List<ReseveTimeList> ReseveTypeList = new List<ReseveTimeList>();
                p.ForEach(P =>
                {
                    ReseveTimeList r = new ReseveTimeList();
                    r.Bustype = P.ch_state;
                    r.TimeList = new List<string>();
                    r.TimeList.Add(P.begintime);
                    ReseveTypeList.Add(r);
                });

                // A date with no periods still succeeds, with an empty list as Data.
                return new APIResult { State = true, Data = ReseveTypeList };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_book_get_period", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        /// <summary>
        /// Uses plain exec text with no parameters; the whole result list is serialized to JSON for
        /// the log before it is returned unchanged.
        /// </summary>
        public APIResult GetTableType()
        {
            try
            {
                var tableTypeList = Conn.Query<ClientTableType>("exec pr_wct_get_iteminfo_all").ToList();
                ClientLogger.Info(string.Format("pr_wct_get_iteminfo_all 执行结果：{0}", JsonConvert.SerializeObject(tableTypeList)));
                return new APIResult { State = true, Data = tableTypeList };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_get_iteminfo_all", ex);
                return new APIResult { State = false, Msg = ex.Message };

            }
        }

        public APIResult SubmitReserve(ReserveTableInfo tableInfo)
        {
            try
            {
                // The ten parameters map ReserveTableInfo onto the procedure's column-style names;
                // @openid carries JalviNoId and is the only one UpdateReserve does not send.
                DynamicParameters dynamicParameters = new DynamicParameters();
                dynamicParameters.Add("@orderno", tableInfo.ReserveId);//主键ID
                dynamicParameters.Add("@dt_book", tableInfo.ReserveDateTime);
                dynamicParameters.Add("@ch_bustype", tableInfo.ShiBie);
                dynamicParameters.Add("@dt_come", tableInfo.ReserveTime);
                dynamicParameters.Add("@ch_tabletype", tableInfo.TableType);
                dynamicParameters.Add("@int_person", tableInfo.ReserveNumber);
                dynamicParameters.Add("@vch_booker", tableInfo.ReserveName);
                dynamicParameters.Add("@vch_tel", tableInfo.ReservePhone);
                dynamicParameters.Add("@vch_memo", tableInfo.Remarks);
                dynamicParameters.Add("@openid", tableInfo.JalviNoId);
                ClientLogger.Info(string.Format(@"exec pr_wct_book_save '{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}'"
            , tableInfo.ReserveId, tableInfo.ReserveDateTime, tableInfo.ShiBie, tableInfo.ReserveTime, tableInfo.TableType, tableInfo.ReserveNumber, tableInfo.ReserveName, tableInfo.ReservePhone, tableInfo.Remarks, tableInfo.JalviNoId));
                // The procedure answers with a result row whose column 0 is the success flag and
                // column 1 the message.
                var reader = Conn.ExecuteReader("pr_wct_book_save", dynamicParameters, null, null, CommandType.StoredProcedure);
                string issuccess = "";
                string message = "";
                // Only the last row read is kept; if no row comes back, issuccess stays empty and
                // the call reports failure with an empty Msg.
                while (reader.Read())
                {
                    // IsDBNull checks turn null columns into empty strings, so a null flag is
                    // treated as failure rather than throwing.
                    issuccess = reader.IsDBNull(0) ? "" : reader.GetString(0);
                    message = reader.IsDBNull(1) ? "" : reader.GetString(1);
                }
                reader.Close();
                ClientLogger.Info(string.Format("pr_wct_book_save 执行结果：{0}，message：{1}", issuccess, message));
                // The test is an exact, case-sensitive match, so values such as "y" or "Y " count
                // as failure.
                if (issuccess == "Y")
                {
                    return new APIResult { State = true };
                }
                else
                {
                    return new APIResult { State = false, Msg = message };
                }

            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_book_save", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        /// <summary>
        /// 修改预订单信息
        /// </summary>
        /// <param name="tableInfo"></param>
        /// <returns></returns>
        public APIResult UpdateReserve(ReserveTableInfo tableInfo)
        {
            try
            {
                // Calls the same pr_wct_book_save procedure as SubmitReserve with the same first
                // nine parameters; @openid is not added here, so the procedure gets nine
                // parameters instead of ten.
                DynamicParameters dynamicParameters = new DynamicParameters();
                dynamicParameters.Add("@orderno", tableInfo.ReserveId);//主键ID
                dynamicParameters.Add("@dt_book", tableInfo.ReserveDateTime);
                dynamicParameters.Add("@ch_bustype", tableInfo.ShiBie);
                dynamicParameters.Add("@dt_come", tableInfo.ReserveTime);
                dynamicParameters.Add("@ch_tabletype", tableInfo.TableType);
                dynamicParameters.Add("@int_person", tableInfo.ReserveNumber);
                dynamicParameters.Add("@vch_booker", tableInfo.ReserveName);
                dynamicParameters.Add("@vch_tel", tableInfo.ReservePhone);
                dynamicParameters.Add("@vch_memo", tableInfo.Remarks);
                ClientLogger.Info(string.Format(@"exec pr_wct_book_save '{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}'"
            , tableInfo.ReserveId, tableInfo.ReserveDateTime, tableInfo.ShiBie, tableInfo.ReserveTime, tableInfo.TableType, tableInfo.ReserveNumber, tableInfo.ReserveName, tableInfo.ReservePhone, tableInfo.Remarks));
                var reader = Conn.ExecuteReader("pr_wct_book_save", dynamicParameters, null, null, CommandType.StoredProcedure);
                string issuccess = "";
                string message = "";
                while (reader.Read())
                {
                    issuccess = reader.IsDBNull(0) ? "" : reader.GetString(0);
                    message = reader.IsDBNull(1) ? "" : reader.GetString(1);
                }
                reader.Close();
                ClientLogger.Info(string.Format("pr_wct_book_save 执行结果：{0}，message：{1}", issuccess, message));
                // Success and failure are decided by the same "Y" flag rule as in SubmitReserve.
                if (issuccess == "Y")
                {
                    return new APIResult { State = true };
                }
                else
                {
                    return new APIResult { State = false, Msg = message };
                }
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_book_save", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        /// <summary>
        /// Queries one booking by its order number and returns column 0 of the last row as Data;
        /// column 1 is only written to the log.
        /// </summary>
        public APIResult GetReserveState(string ReserveId)
        {
            try
            {
                DynamicParameters dynamicParameters = new DynamicParameters();
                dynamicParameters.Add("@orderno", ReserveId);
                ClientLogger.Info(string.Format(@"exec pr_wct_book_qry '{0}'", ReserveId));
                var reader = Conn.ExecuteReader("pr_wct_book_qry", dynamicParameters, null, null, CommandType.StoredProcedure);
                string issuccess = "";
                string ch_state = "";
                // These GetString calls have no IsDBNull check, so a null column throws and ends
                // in the catch, which returns State false.
                while (reader.Read())
                {
                    issuccess = reader.GetString(0);
                    ch_state = reader.GetString(1);
                }
                reader.Close();
                ClientLogger.Info(string.Format("pr_wct_book_qry 执行结果：{0}，message：{1}", issuccess, ch_state));
                // State is true whenever the query runs, even with no rows, in which case Data is
                // an empty string.
                return new APIResult { State = true, Data = issuccess };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_book_qry", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        /// <summary>
        /// Cancels a booking; column 1 of the result is returned as Data when the flag is "Y" and
        /// as Msg otherwise, so the caller always sees the procedure's text.
        /// </summary>
        public APIResult CancelReserve(string ReserveId)
        {
            try
            {
                DynamicParameters dynamicParameters = new DynamicParameters();
                dynamicParameters.Add("@orderno", ReserveId);
                ClientLogger.Info(string.Format(@"exec pr_wct_book_cancel '{0}'", ReserveId));
                var reader = Conn.ExecuteReader("pr_wct_book_cancel", dynamicParameters, null, null, CommandType.StoredProcedure);
                string issuccess = "";
                string ch_state = "";
                while (reader.Read())
                {
                    issuccess = reader.GetString(0);
                    ch_state = reader.GetString(1);
                }
                reader.Close();
                ClientLogger.Info(string.Format("pr_wct_book_cancel 执行结果：{0}，message：{1}", issuccess, ch_state));
                if (issuccess == "Y")
                {
                    return new APIResult { State = true, Data = ch_state };
                }
                else
                {
                    return new APIResult { State = false, Msg = ch_state };
                }
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_book_cancel", ex);

                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        /// <summary>
        /// Returns every first-column value from pr_wct_book_statelist_qry for bookings from the
        /// given start date, as a list of strings.
        /// </summary>
        public APIResult GetReserveStateList(DateTime begin)
        {
            try
            {
                List<string> issuccessList = null;
                DynamicParameters dynamicParameters = new DynamicParameters();
                dynamicParameters.Add("@beginDate", begin);
                // The interpolated date in the log uses the current culture's format; the
                // procedure gets the DateTime itself as @beginDate.
                ClientLogger.Info($"exec pr_wct_book_statelist_qry '{begin}'");
                // With buffered false Dapper streams rows, and ToList reads them all before the
                // method returns.
                issuccessList = Conn.Query<string>("pr_wct_book_statelist_qry", dynamicParameters, null, false, null, CommandType.StoredProcedure).ToList();
                return new APIResult { State = true, Data = issuccessList };
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_book_statelist_qry", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        /// <summary>
        /// Replaces the dishes and dish memos of one booking as a single unit: either the delete
        /// and every insert commit together, or the transaction is rolled back and the error
        /// message is returned.
        /// </summary>
        public APIResult Confirm(List<selrofen_u_tmp_orderdish> list, List<selrofen_u_orderdish_memo> memos, string ReserveId)
        {
            // Closing and then reopening leaves Conn open whatever state it was in before, which
            // BeginTransaction needs; every command inside must then pass this transaction.
            Conn.Close();
            Conn.Open();
            IDbTransaction transaction = Conn.BeginTransaction();
            try
            {
                // DeleteDish logs and rethrows its own exceptions, so a failed delete rolls back
                // the transaction before any insert runs.
                DeleteDish(ReserveId, transaction);
                // InsertOrderDish and InsertOrderDishMemo catch nothing, so the first failing row
                // goes straight to the catch and no later rows are sent.
                list.ForEach(p =>
                {
                    InsertOrderDish(p, ReserveId, transaction);

                });

                memos.ForEach(p =>
                {
                    InsertOrderDishMemo(p, ReserveId, transaction);
                });
                // With empty lists only the delete is committed; a null list throws inside the try
                // and is rolled back like any other failure.
                transaction.Commit();

            }
            catch (Exception ex)
            {
                ClientLogger.Error("下单过程处理异常：", ex);
                transaction.Rollback();
                return new APIResult { State = false, Msg = ex.Message };
            }
            finally
            {
                // The connection is closed on both paths, after Commit or Rollback has finished.
                Conn.Close();
            }
            // The success result is only reached when the try block ran to Commit without an
            // exception.
            return new APIResult { State = true };
        }


        /// <summary>
        /// Deletes the booking's existing dish rows inside the caller's transaction; here column 0
        /// is read as the message and column 1 as the flag, the reverse of the booking procedures.
        /// </summary>
        public void DeleteDish(string ReserveId, IDbTransaction transaction)
        {
            try
            {
                DynamicParameters dynamicParameters = new DynamicParameters();
                dynamicParameters.Add("@orderno", ReserveId);
                var reader = Conn.ExecuteReader("pr_wct_orderdish_delete_forbook", dynamicParameters, transaction, null, CommandType.StoredProcedure);
                string issuccess = "";
                string message = "";
                while (reader.Read())
                {
                    message = reader.IsDBNull(0) ? "" : reader.GetString(0);
                    issuccess = reader.IsDBNull(1) ? "" : reader.GetString(1);
                }
                // The reader has to be closed before the inserts run on the same connection,
                // because an open data reader blocks further commands on that connection unless
                // multiple active result sets are enabled.
                reader.Close();
                // The returned flag is only logged; Confirm goes on to the inserts whatever flag
                // comes back, and only an exception stops it.
                ClientLogger.Info(string.Format("pr_wct_orderdish_delete_forbook '{0}' 结果：{1}:message:{2}", ReserveId, message, issuccess));
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_orderdish_delete_forbook", ex);
                // Rethrowing with a bare throw keeps the original stack trace and lets Confirm
                // roll back.
                throw;
            }
        }

        public void InsertOrderDish(selrofen_u_tmp_orderdish model, string ReserveId,
            IDbTransaction transaction)
        {
            // The check code is worked out per dish from its dish number and operation time before
            // any parameters are built.
            string Check_Text = GetCheckText(model.dishno, model.operdate);
            string Consult = "0";//是否咨询
            string Present_Text = "N";//是否赠送
            // Example: special "P" with price 12 gives consult "A" and presentflag "N"; special
            // "P" with price 0 gives presentflag "Y" and leaves consult "0"; special "Y" gives
            // consult "3"; any other value keeps "0" and "N".
            if (model.special == "P")
            {
                if (model.price > 0)
                {

                    Consult = "A";


                }
                else
                {
                    Present_Text = "Y";
                }
            }
            // This test is independent of the one above, but special holds one value, so at most
            // one of the two branches changes the flags.
            if (model.special == "Y")
            {

                Consult = "3";//时价菜
            }



            DynamicParameters dynamicParameters = new DynamicParameters();
            dynamicParameters.Add("@orderno", ReserveId);//主键ID
            dynamicParameters.Add("@id", model.id);//编号
            dynamicParameters.Add("@dishno", model.dishno);//菜良编号
            dynamicParameters.Add("@spec", model.spec);//规格
            dynamicParameters.Add("@num", model.num);//数量
            // A gift dish is sent with its original price rather than its zero price; for example,
            // price 0 and price_org 38 send @price 38 with presentflag "Y".
            dynamicParameters.Add("@price", Present_Text == "Y" ? model.price_org : model.price);
            dynamicParameters.Add("@price_org", model.price_org);
            dynamicParameters.Add("@amt_change", model.amt_change);//价格变动值
            dynamicParameters.Add("@amt_add", model.amt_add);//加价余额
            dynamicParameters.Add("@change_dish", model.change_dish);//换菜单号
            dynamicParameters.Add("@suitflag", model.suitflag);// 套菜标识
            dynamicParameters.Add("@suitno", model.suitno);//套菜编号
            dynamicParameters.Add("@presentflag", Present_Text);//赠送标识（Y/N)
            dynamicParameters.Add("@consult", Consult);//是否咨询
            dynamicParameters.Add("@seatflag", model.seatflag);//是否叫起（Y/N）
            dynamicParameters.Add("@dishflag", model.dishflag);//是否已打菜（Y/N）
            dynamicParameters.Add("@weigh", model.weigh);//是否称重（Y或NULL）
            dynamicParameters.Add("@operdate", model.operdate);
            dynamicParameters.Add("@chektext", Check_Text);//校验码
            dynamicParameters.Add("@discount", model.discount);
            // The setting is read on every call, and only the exact value "1" turns on the long
            // debug log below.
            string IsDebug = ConfigurationManager.AppSettings["IsDebug"].ToStr("");
            if (IsDebug=="1")
            {
                // This text is only written to the log; the procedure itself receives the values
                // through dynamicParameters.
                var str = string.Format(@"EXEC dbo.pr_wct_orderdish_forbook 
                @orderno = '{0}', --varchar(20)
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
                @discount = {20} --int "
, ReserveId, model.tableno, model.id, model.dishno, model.spec, model.num, Present_Text == "Y" ? model.price_org : model.price, model.price_org, model.amt_change, model.amt_add, model.change_dish, model.suitflag, model.suitno, Present_Text, Consult, model.seatflag, model.dishflag, model.weigh, model.operdate, Check_Text, model.discount);
                ClientLogger.Info(str);
            }
            // Runs inside the Confirm transaction; any exception goes up to Confirm, which rolls
            // back.
            Conn.Execute("pr_wct_orderdish_forbook", dynamicParameters, transaction, null, CommandType.StoredProcedure);
        }

        /// <summary>
        /// Sends one dish memo for the booking inside the Confirm transaction; the table number is
        /// always the fixed value "G000", not a value from the model.
        /// </summary>
        public void InsertOrderDishMemo(selrofen_u_orderdish_memo model, string ReserveId, IDbTransaction transaction)
        {
           
            DynamicParameters dynamicParameters = new DynamicParameters();
            dynamicParameters.Add("@orderno", ReserveId);//主键ID
            dynamicParameters.Add("@tableno", "G000");//台位号
            dynamicParameters.Add("@id", model.id);//服务员菜品编号
            dynamicParameters.Add("@int_pm_id", model.int_pm_id);//菜品编号
            dynamicParameters.Add("@type", model.type);//备注类型1堂食2外卖3外送4长包房5单点备注
            dynamicParameters.Add("@no", model.no);//菜品编号（菜品备注1/口味标识4存储 no）
            dynamicParameters.Add("@print_memo", model.print_memo);//备注说明
            dynamicParameters.Add("@num", model.num);//数量
            dynamicParameters.Add("@price", model.price);//价格加幅
            dynamicParameters.Add("@qtyflag", model.qtyflag);//叠加标志（Y/N）
            dynamicParameters.Add("@hand", model.hand);//是否手工书写备注类型
            dynamicParameters.Add("@weigh", model.weigh);//称重标识
            string IsDebug = ConfigurationManager.AppSettings["IsDebug"].ToStr("");
            // Only the exact setting "1" writes the debug exec text, which mirrors the parameters
            // above with "G000" for the table.
            if (IsDebug == "1")
            {
                ClientLogger.Info(string.Format(@"EXEC dbo.pr_wct_book_orderdish_memo
                                                    @orderno = '{0}', --varchar(20)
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
                                                    @weigh = '{11}'-- char(1)", ReserveId, "G000", model.id, model.int_pm_id, model.type, model.no, model.print_memo, model.num, model.price, model.qtyflag, model.hand, model.weigh));

            }
            // Errors are not caught here, so a failing memo rolls back the whole Confirm.
            Conn.Execute("pr_wct_book_orderdish_memo", dynamicParameters, transaction, null, CommandType.StoredProcedure);
        }

        /// <summary>
        /// Builds the dish check code: it asks IssO2O.of_cyorderstr for a value and falls back to
        /// the trimmed item number, a tab and the time as yyyyMMddHHmmss when that call does not
        /// return 0.
        /// </summary>
        public string GetCheckText(string itemNo, DateTime? operdate)
        {
            // A null operdate becomes DateTime.MinValue, so the fallback for item " 1001 " is
            // "1001\t00010101000000"; a null itemNo throws at Trim.
            string ss = itemNo.Trim() + "\t" + operdate.GetValueOrDefault().ToString("yyyyMMddHHmmss");
            int maxSyscheckTextLength = 256;
            // The buffer's capacity and the length passed to the call are the same 256, so the
            // call is told how much room pchInfo has.
            StringBuilder pchInfo = new StringBuilder(maxSyscheckTextLength);
            int returnvalue = IssO2O.of_cyorderstr(1, itemNo.Trim(), operdate.GetValueOrDefault().ToString("yyyyMMddHHmmss"), InitialCatalog, pchInfo, maxSyscheckTextLength);
            if (returnvalue == 0)
            {
                // Trailing padding from the filled buffer is removed before the code is used.
                ss = pchInfo.ToString().TrimEnd();
            }
            else
            {
                // A failed check call is only logged, and the fallback text is still returned and
                // saved with the dish.
                ClientLogger.Error("点菜数据验证失败", null);
            }
            return ss;
        }

              

        /// <summary>
        /// Fetches the dishes already stored for a booking; if any row has issuccess "N" the result
        /// is State true with null Data, so callers must tell "no dishes" apart by the null.
        /// </summary>
        public APIResult ReturnOrder(string ReserveId)
        {
            try
            {
                DynamicParameters dynamicParameters = new DynamicParameters();
                dynamicParameters.Add("@orderno", ReserveId);
                ClientLogger.Info($"pr_wct_returnorder_forbook'{ReserveId}'");
                List<ReturnOrderDetailInfo> list = Conn.Query<ReturnOrderDetailInfo>("pr_wct_returnorder_forbook", dynamicParameters, null, true, null, CommandType.StoredProcedure).ToList();
                // An empty result contains no "N" row, so it returns an empty list rather than
                // null.
                if (list.Count(p => p.issuccess == "N") > 0)
                {
                    return new APIResult { State = true, Data = null };
                }
                else
                {
                    // The code fields are trimmed before returning; ch_dishno is trimmed directly,
                    // so a null dish number throws and the catch returns State false.
                    list.ForEach(p =>
                    {
                        p.ch_dishno = p.ch_dishno.Trim();
                        p.vch_spec = p.vch_spec.ToStr("").Trim();
                        p.ch_typeno =
                        p.ch_typeno.ToStr("").Trim();
                    });
                    return new APIResult { State = true, Data = list };
                }
            }
            catch (Exception ex)
            {
                ClientLogger.Error("pr_wct_returnorder_forbook", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
            finally
            {
                // Conn is closed on every path, including the early null-data return.
                Conn.Close();
            }
        }
    }
}
