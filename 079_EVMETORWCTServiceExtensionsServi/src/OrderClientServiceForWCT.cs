/*
 * Handles checkout of member tickets and member payments through stored procedures on the base
 * class's shared connection Conn, and hands out bill numbers and next order-line ids for
 * scan-to-order tables. Payment calls close Conn when they finish, and CheckOutPay wraps its price
 * lookup and checkout procedure in a single transaction. The two bill-number methods take the same
 * _lockerwct monitor, so only one of them runs at a time. Both read the wct_shopmode and
 * wct_paymode system parameters to decide whether to reuse a table's open bill, open the table, or
 * generate a number. In paymode "1" a bill number gets a leading "T", which GetOrderIntId maps
 * back to "B" before it looks up order lines.
 */
using Dapper;
using Newtonsoft.Json;
using Npgsql;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.ClientService;
using System;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Services;
using EVMETOR.Middleware.Services.Pos;
using System.Configuration;
using EVMETOR.PGSQLServer;
using JalviNo.Dinner.WCT3.KZClientService.Common;
using EVMETOR.Client.Common.Business;
using EVMETOR.Middleware.Models.BaseData;
using System.Threading;
using EVMETOR.Client.Common.Business.BaseData;
using EVMETOR.Client.Common;
using EVMETOR.Middleware.Models.Sys;

namespace EVMETOR.WCTServiceExtensions.Service
{
    public partial class OrderClientServiceForWCT : JalviNo.Dinner.WCT3.ClientService.Services.BaseService, IOrderClientService
    {
        private VipDishTicketModel _CurUseVipDishTicketModel = null;

        /// <summary>
        /// Reads an appSettings value from the running executable's config file, or returns
        /// defaultValue when no stored key matches.
        /// </summary>
        public T GetConfigValue<T>(string keyName, T defaultValue)
        {
            // A null, empty or blank key is rejected before the config file is opened.
            if (string.IsNullOrWhiteSpace(keyName))
            {
                throw new ArgumentException("参数keyName不正确");
            }
            // The config file is opened again on every call, so a value read here reflects the
            // file as it is now.
            System.Configuration.Configuration configuration = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
            keyName = keyName.Trim();
            // Both the requested key and each stored key are trimmed before comparison, which is
            // case-sensitive. For example, " Port" finds a stored "Port ". If two stored keys trim
            // to the same text, the first one wins.
            string storedKey = configuration.AppSettings.Settings.AllKeys.FirstOrDefault(x => x.Trim().Equals(keyName));
            if (storedKey == null)
            {
                return defaultValue;
            }
            // The stored string is converted to T by the TryConvert extension; this method does no
            // conversion of its own.
            return configuration.AppSettings.Settings[storedKey].Value.TryConvert<T>();
        }

        /// <summary>
        /// Runs the ticket checkout procedure and turns its return code into an APIResult;
        /// exceptions become a failed result carrying the exception message.
        /// </summary>
        public APIResult CheckOutTicket(string payno, string memberno, string ticketno, decimal amt, string ch_branchno)
        {
            try
            {

                // HelperMode "3" passes hqflag "N" to the procedure; every other mode passes "Y".
                string hqflag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";
                DynamicParameters dynamicParameters = new DynamicParameters();
                dynamicParameters.Add("@payno", payno);
                dynamicParameters.Add("@memberno", memberno);
                dynamicParameters.Add("@hqflag", hqflag);
                dynamicParameters.Add("@ticketno", ticketno);
                dynamicParameters.Add("@amt", amt);
                dynamicParameters.Add("@ch_branchno", ch_branchno);


                // The call is logged before it runs, so the attempt is recorded even when the
                // procedure throws.
                Logger.WriteWCT3Log(string.Format("pr_wct_m_checkout_ticket '{0}','{1}','{2}','{3}',{4},'{5}'", payno, memberno, hqflag, ticketno, amt, ch_branchno));

                var reader = Conn.ExecuteReader("pr_wct_m_checkout_ticket", dynamicParameters, commandType: CommandType.StoredProcedure);
                string retcode = "";
                string message = "";
                // If the procedure returns several rows, the last row's code and message win. If
                // it returns no rows, retcode stays empty.
                while (reader.Read())
                {
                    retcode = reader.GetString(0);
                    message = reader.GetString(1);
                }

                reader.Close();

                Logger.WriteWCT3Log(string.Format("pr_wct_m_checkout_ticket  结果:{0},{1}", retcode, message));

                // Only the exact code "N" counts as failure. An empty code (no rows) or any other
                // value is reported as success.
                if (retcode == "N")
                {
                    return new APIResult { State = false, Msg = message };
                }
                else
                {
                    return new APIResult { State = true };
                }
            }
            catch (Exception ex)
            {
                Logger.WriteWCT3Log("pr_wct_m_checkout_ticket", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
            finally
            {
                // Conn is closed on every path, including failures.
                Conn.Close();
            }
        }
        /// <summary>
        /// Charges a member's balance: the member's real-money price for amt is worked out, new
        /// encrypted balances are computed, and the checkout procedure runs, all in one
        /// transaction. On success the real amount goes back in Data.
        /// </summary>
        public APIResult CheckOutPay(string payno, decimal amt, string memberJson)
        {
            // Closing first and then opening gives an open connection whatever state an earlier
            // call left it in; BeginTransaction needs an open connection.
            Conn.Close();
            Conn.Open();
         
            IDbTransaction transaction = Conn.BeginTransaction();
            try
            {

                // Null or malformed JSON throws here, inside the try, so the transaction is rolled
                // back and the error message is returned.
                MemberInfo memberInfo = JsonConvert.DeserializeObject<MemberInfo>(memberJson);

                // The price function runs in the same transaction as the checkout procedure, so
                // both see the same data.
                decimal realAmt = Conn.ExecuteScalar<decimal>("SELECT f_m_get_price(@memberNo,@amt,@amount,@realamount)", new { memberNo = memberInfo.memberNo, amt = amt, amount = memberInfo.amount, realamount = memberInfo.realamount }, transaction: transaction);

                // The new balances are the current balances minus this charge. For example, amount
                // 100 and amt 30 give 70, and realamount 80 with realAmt 24 gives 56; each is
                // encrypted before it is stored.
                string card_amount = DESHelper.MemAmountEncrypt(memberInfo.amount - amt);
                string card_realamount = DESHelper.MemAmountEncrypt(memberInfo.realamount - realAmt);
                string hqflag = ClientContext.Current.HelperMode == "3" ? "N" : "Y";

                DynamicParameters dynamicParameters = new DynamicParameters();
                dynamicParameters.Add("@payno", payno);
                dynamicParameters.Add("@memberno", memberInfo.memberNo);
                dynamicParameters.Add("@amt", amt);
                dynamicParameters.Add("@realamt", realAmt);
                dynamicParameters.Add("@as_hqflag", hqflag);
                dynamicParameters.Add("@card_amount", card_amount);
                dynamicParameters.Add("@card_realamount", card_realamount);
                dynamicParameters.Add("@branchno", base.BranchNo);

                // Because the procedure is enlisted in the transaction, anything it writes is
                // undone by either rollback below.
                var reader = Conn.ExecuteReader("pr_wct_m_checkout_pay", dynamicParameters, transaction, commandType: CommandType.StoredProcedure);
                string retcode = "";
                string message = "";
                while (reader.Read())
                {
                    retcode = reader.GetString(0);
                    message = reader.GetString(1);
                }

                // The reader is closed before the transaction is committed or rolled back, because
                // the connection cannot run another command while a reader is open on it.
                reader.Close();

                Logger.WriteWCT3Log(string.Format("pr_wct_m_checkout_pay '{0}','{1}',{2},{3},'{4}','{5}','{6}','{7}' 结果：retcode:{10}:message:{11}", payno, memberInfo.memberNo, amt, realAmt, hqflag, card_amount, card_amount, card_realamount, hqflag, base.BranchNo, retcode, message));

                // A procedure result of "N" rolls back both the price lookup and any writes by the
                // procedure.
                if (retcode == "N")
                {
                    transaction.Rollback();
                    return new APIResult { State = false, Msg = message };
                }
                transaction.Commit();

                return new APIResult { State = true, Data = realAmt };
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                Logger.WriteWCT3Log("pr_wct_m_checkout_pay", ex);
                return new APIResult { State = false, Msg = ex.Message };
            }
            finally
            {
                Conn.Close();
            }
        }


        /// <summary>
        /// Returns the bill number a scan-to-order request should use. It reuses the table's open
        /// bill, or generates a new number; in shopmode "1" with any paymode other than "1", it
        /// also opens the table on the new bill.
        /// </summary>
        public APIResult GetBillNo(string tableno, string kind, int personnum)
        {
            var _ret = new APIResult();
            _ret.State = false;
            string billno = "";
            bool lockTaken = false;
            try
            {
                Logger.WriteWCT3Log($"【G001】GetBillNo加锁，超时时间15秒 ");

                // Waits up to 15 seconds for the lock shared with GetBillNoForGetOrder, so two
                // requests cannot both find a table free and each open it.
                Monitor.TryEnter(_lockerwct, 15000, ref lockTaken);

                if (lockTaken)
                {
                    Logger.WriteWCT3Log($"【G001-1】GetBillNo --- tableno:{tableno}  kind(0先结模式 1后结模式) :{kind}  personnum:{personnum}");

                    PGSqlHelper pGSqlHelper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings);

                    // COALESCE makes a null parameter value read as "0".
                    var shopmode = pGSqlHelper.ExecuteQueryAsSingle("Select COALESCE(vch_value,'0') from selrofen_sys_parameter where vch_parameter = 'wct_shopmode'", System.Data.CommandType.Text).ToStr("0");

                    // A null value reads as "1" in SQL, which is the prefix-"T" mode below.
                    var paymode = pGSqlHelper.ExecuteQueryAsSingle("Select COALESCE(vch_value,'1') from selrofen_sys_parameter where vch_parameter = 'wct_paymode'	", System.Data.CommandType.Text).ToStr("0");



                    DataTable dt;
                    // Together with the inner test, the table's existing bill is looked up exactly
                    // when shopmode is not "0", whatever kind is. Trace: kind "1" and shopmode "0"
                    // pass this test but fail the inner one, so no lookup happens.
                    if (!(kind == "0" && shopmode == "0"))
                    {
                        if (shopmode != "0")
                        {
                            // The LEFT JOIN keeps tables with no temp row, and COALESCE turns a
                            // missing bill into "", so a free table falls through to number
                            // generation.
                            dt = pGSqlHelper.ExecuteQueryAsDataTable(@"SELECT COALESCE(a.ch_billno,''),COALESCE(b.int_person,1) FROM selrofen_bt_table a
                                                                                LEFT JOIN selrofen_u_tmp_table b ON  b.ch_billno =a.ch_billno AND a.ch_tableno=b.ch_tableno 
                                                                                WHERE a.ch_tableno = @tableno limit 1", CommandType.Text, new NpgsqlParameter("tableno", tableno ?? string.Empty));
                            if (dt != null && dt.Rows.Count != 0)
                            {
                                dt.Rows[0][1].TryInt();
                                billno = dt.Rows[0][0].ToString();
                            }
                        }
                    }

                    if (string.IsNullOrEmpty(billno))
                    {
                        var service = new CommonService();
                        // Generates a new opening-sheet number with a yyMMdd date part and a
                        // 4-digit sequence.
                        billno = service.GenerateNewNum(SheetType.开台, "yyMMdd", string.Empty, 4);
                        // Only this mode ties the new number to the table. Otherwise the generated
                        // number is returned without changing any table.
                        if (shopmode == "1" && paymode != "1")
                        {
                            DiningTableModel table = _tableService.GetTableByNo(tableno);
                            if (table == null)
                            {
                                Logger.WriteWCT3Log($"【G001-2】WCT 正餐 获取单号成功【billno:{billno}】   但是获取餐桌信息失败！");
                                return new APIResult { State = false, Msg = "无法获取到当前扫码餐桌信息，请退出重新扫码点餐！有疑问请咨询服务员！" };

                            }
                            Logger.WriteWCT3Log($"【G001-3】WCT 正餐 获取到单号【{billno}】 同时获取餐桌信息：{JsonConvert.SerializeObject(table)}");

                            // The table already carries some other bill, so this request's view of
                            // the table is out of date and it is refused rather than ordering onto
                            // the wrong bill.
                            if (!string.IsNullOrWhiteSpace(table.Billno) && table.Billno != billno)
                            {
                                return new APIResult { State = false, Msg = $"当前餐桌【{table.Tablename}】状态有变化，请退出重新扫码点餐！" };
                            }
                            var wct3Operator = GetWct3Operator();                           
                            // The table is opened only when it has no bill. If it already carries
                            // this same number, billno is returned unchanged.
                            if (string.IsNullOrWhiteSpace(table.Billno))
                            {
                                // A reservation on the table for the current business period
                                // blocks opening it from a scan.
                                var busyTye = service.DetermineBusyType();
                                var reservationData = _tableService.GetTableReservationData(tableno, busyTye);
                                if (reservationData != null && reservationData.Rows.Count > 0)
                                {
                                    Logger.WriteWCT3Log($"【G001-2】WCT 正餐 检查餐桌【tableno:{tableno}】 在市别[{busyTye}]存在预订信息，不能开台");
                                    return new APIResult
                                    {
                                        State = false,
                                        Msg = $"当前餐桌【{table.Tablename}】存在预订，无法进行扫码点餐，请咨询服务员！"
                                    };
                                }

                                // These fields fill the table model that OpenTable receives by
                                // ref, with one timestamp shared by the table and the temp-table
                                // record.
                                DateTime now = DateTime.Now;
                                table.Billno = billno;
                                table.CurrentPerson = personnum;
                                table.Opertime = now;
                                table.Kind = "1";
                                table.State = "N";
                                table.IsWctOpenTable = true;

                                OrderTempTableModel orderTempTableModel = new OrderTempTableModel();
                                orderTempTableModel.Billno = billno;
                                orderTempTableModel.Memo = "【微餐厅扫码点餐开台】";
                                orderTempTableModel.Person = personnum;
                                orderTempTableModel.TableNo = tableno;
                                orderTempTableModel.Workno = "";
                                orderTempTableModel.OperID = wct3Operator.VchOperID;
                                orderTempTableModel.DtOperdate = now;
                                orderTempTableModel.MarkId = "";
                                orderTempTableModel.Waiter = "";
                                orderTempTableModel.BanquetTypeNo = "";
                                string ex = "";

                                Logger.WriteWCT3Log($"【G001-4】执行开台  billno:{billno}   tableno:{tableno}");

                                // OpenTable reports failure through its return value and,
                                // optionally, a reason in ex, which is added to the message.
                                if (!this._tableTempService.OpenTable(orderTempTableModel, false, ref table, ref ex))
                                {

                                    string msg = $"扫码点餐：餐桌【{table.Tablename}】开台失败！";

                                    if (!string.IsNullOrWhiteSpace(ex))
                                    {
                                        msg += "原因：" + ex;
                                    }
                                    return new APIResult { State = false, Msg = msg };
                                }
                                // the table is opened on a bill number of its own: the order goes on that bill
                                billno = table.Billno;
                            }
                        }
                    }
                    // Replaces the first character with "T". For example, "B2401010001" becomes
                    // "T2401010001"; GetOrderIntId turns it back.
                    if (paymode == "1")
                    {
                        billno = "T" + billno.Substring(1);
                    }
                }
                else
                {
                    Logger.WriteWCT3Log($"GetBillNo加锁超时");
                    return new APIResult { State = false, Msg = "当前请求过多，请稍后重试！" };
                }
            }
            catch (Exception ex)
            {
                Logger.WriteWCT3Log($"GetBillNo返回异常: {ex.ToString()}");
                return new APIResult { State = false, Msg = ex.Message };
            }
            finally
            {
                // The monitor is released only when it was acquired, since Exit on an unowned lock
                // throws.
                if (lockTaken)
                {
                    Logger.WriteWCT3Log($"【G002】GetBillNo解锁");
                    System.Threading.Monitor.Exit(_lockerwct);
                }
            }
            // Reached only after the lock block has finished without returning early.
            Logger.WriteWCT3Log($"【G003】GetBillNo返回:  billno :{billno}");

            return new APIResult { State = true, Data = billno };
        }


        /// <summary>
        /// Bill-number lookup for fetching orders: it reuses the table's open bill like GetBillNo
        /// but never opens a table or writes a new number anywhere.
        /// </summary>
        public APIResult GetBillNoForGetOrder(string tableno, string kind)
        {
            APIResult _ret = new APIResult();
            _ret.State = false;
            string billno = "";
            bool lockTaken = false;
            try
            {
                Logger.WriteWCT3Log($"【G001】GetBillNoForGetOrder加锁，超时时间15秒 ");

                // Uses the same lock as GetBillNo, so it cannot run while GetBillNo is opening a
                // table.
                Monitor.TryEnter(_lockerwct, 15000, ref lockTaken);

                if (lockTaken)
                {
                    Logger.WriteWCT3Log($"GetBillNoForGetOrder : tableno:{tableno}  kind :{kind}");

                    PGSqlHelper pGSqlHelper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings);

                    var shopmode = pGSqlHelper.ExecuteQueryAsSingle("Select COALESCE(vch_value,'0') from selrofen_sys_parameter where vch_parameter = 'wct_shopmode'", System.Data.CommandType.Text).ToStr("0");

                    var paymode = pGSqlHelper.ExecuteQueryAsSingle("Select COALESCE(vch_value,'1') from selrofen_sys_parameter where vch_parameter = 'wct_paymode'	", System.Data.CommandType.Text).ToStr("0");

                    DataTable dt;
                    if (!(kind == "0" && shopmode == "0"))
                    {
                        if (shopmode != "0")
                        {
                            dt = pGSqlHelper.ExecuteQueryAsDataTable(@"SELECT COALESCE(a.ch_billno,''),COALESCE(b.int_person,1) FROM selrofen_bt_table a
                                                                                LEFT JOIN selrofen_u_tmp_table b ON  b.ch_billno =a.ch_billno AND a.ch_tableno=b.ch_tableno 
                                                                                WHERE a.ch_tableno = @tableno limit 1", CommandType.Text, new NpgsqlParameter("tableno", tableno ?? string.Empty));
                            if (dt != null && dt.Rows.Count != 0)
                            {
                                dt.Rows[0][1].TryInt();
                                billno = dt.Rows[0][0].ToString();
                            }
                        }
                    }

                    if (string.IsNullOrEmpty(billno))
                    {
                        // In shopmode "1" with paymode "2", an order fetch needs an already opened
                        // table, so a table without a bill is refused instead of getting a fresh
                        // number.
                        if (shopmode == "1" && paymode == "2")
                        {
                            Logger.WriteWCT3Log($"GetBillNoForGetOrder 正餐后结  餐桌[{tableno}]未开台");
                            return new APIResult { State = false, Msg = $"餐桌[{tableno}]未开台,请重新扫码!" };
                        }

                        var service = new CommonService();
                        // This number is generated only to return it; no table or bill record is
                        // created here.
                        billno = service.GenerateNewNum(SheetType.开台, "yyMMdd", string.Empty, 4);

                    }
                    if (paymode == "1")
                    {
                        // Uses the same "T" form as GetBillNo so both methods return matching
                        // numbers for the same table.
                        billno = "T" + billno.Substring(1);
                    }
                }
                else
                {
                    Logger.WriteWCT3Log($"GetBillNoForGetOrder加锁超时");
                    return new APIResult { State = false, Msg = "当前请求过多，请稍后重试！" };
                }
            }
            catch (Exception ex)
            {
                Logger.WriteWCT3Log($"GetBillNoForGetOrder返回异常 : {ex.ToString()}");
                return new APIResult { State = false, Msg = ex.Message };
            }
            finally
            {
                if (lockTaken)
                {
                    Logger.WriteWCT3Log($"【G002】GetBillNoForGetOrder解锁");
                    System.Threading.Monitor.Exit(_lockerwct);
                }
            }
            Logger.WriteWCT3Log($"GetBillNoForGetOrder返回 :  billno :{billno}");

            return new APIResult { State = true, Data = billno };
        }

        /// <summary>
        /// Returns the next order-line id for a bill on a table: the highest existing int_id plus
        /// one. In shopmode "1" it first refuses locked tables.
        /// </summary>
        public APIResult GetOrderIntId(string billno, string tableno)
        {
            using (var pg = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings))
            {
                var sourceBill = billno;
                // A "T" number is looked up in its "B" form, while sourceBill keeps the number as
                // given for the paymode "1" query.
                if (billno.StartsWith("T"))
                {
                    billno = "B" + billno.Substring(1);
                }
                var shopmode = pg.ExecuteQueryAsSingle("Select COALESCE(vch_value,'0') from selrofen_sys_parameter where vch_parameter = 'wct_shopmode'", System.Data.CommandType.Text).ToStr("0");

                var paymode = pg.ExecuteQueryAsSingle("Select COALESCE(vch_value,'1') from selrofen_sys_parameter where vch_parameter = 'wct_paymode'	", System.Data.CommandType.Text).ToStr("0");

                if (shopmode == "1")
                {
                    // Convert.ToString turns a missing row into "", so a bill or table not found
                    // in selrofen_bt_table counts as unlocked.
                    string lockFlag = Convert.ToString(pg.ExecuteQueryAsSingle(@"Select ch_lockflag 	from selrofen_bt_table 	where ch_billno = @billno AND ch_tableno = @tableno", CommandType.Text, new NpgsqlParameter("billno", billno), new NpgsqlParameter("tableno", tableno ?? string.Empty)));
                    if (lockFlag == "Y")
                    {
                        string _msg = $"GetOrderIntId 失败！原因：当前桌台已经被锁定，请问询服务员！";

                        Logger.WriteWCT3Log($"【GetOrderIntId #001】 【'{billno}','{tableno}'】, 结果：{_msg}");
                        return new APIResult { State = false, Msg = _msg };
                    }
                }



                string sql = "SELECT max(int_id) FROM v_u_orderdish WHERE ch_billno =  @billno AND ch_tableno = @tableno";

                // In this mode order lines may be stored under either form of the number, so both
                // the "B" form and the original are searched.
                if (shopmode == "1" && paymode == "1")
                {
                    sql = "SELECT max(int_id) FROM v_u_orderdish WHERE ch_billno in (@billno,@sourceBill) AND ch_tableno = @tableno ";
                }

                object val1 = pg.ExecuteQueryAsSingle(sql, CommandType.Text, new NpgsqlParameter("billno", billno), new NpgsqlParameter("tableno", tableno ?? string.Empty), new NpgsqlParameter("sourceBill", sourceBill));

                int _id = 0;
                // When val1 is null, _id stays 0, so the first line on a bill gets id 1.
                if (val1 != null)
                {
                    _id = val1.TryInt();
                }

                // For example, an existing maximum of 7 returns 8.
                _id += 1;
                Logger.WriteWCT3Log($"GetOrderIntId '{billno}','{tableno}' 结果:{_id}");

                return new APIResult { State = true, Data = _id };
            }
        }
    }
}
