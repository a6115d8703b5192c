/*
 * Serves the POS client with kitchen mark-out, new-order alerts, network checks, re-upload flags,
 * order reversal and string trimming, plus thin wrappers over the dish and red-envelope services.
 * The two mark-out methods copy matching rows from selrofen_u_out into selrofen_u_out_log and then
 * delete them, passing both statements together to the database helper's ExecuteNonQuery. SQL is
 * built by string formatting; every caller-supplied value is first run through EscapeSqlText, or
 * through ToSqlInList for IN lists. The static methods UploadExceptionDataOperation and
 * CostRedSend share the static _staticDbHelper, which the first of them to run creates: SQLite
 * when ClientType is "0", PostgreSQL otherwise. The other database work uses _localDbHelper or a
 * PostgreSQL helper opened for one call.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Core.Utils;

using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;

using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models;
using EVMETOR.Client.Common.Business.Pos;
using EVMETOR.Middleware.Services.Vip;
using EVMETOR.Win;


namespace EVMETOR.Client.Common.Business
{
    public partial class CommonService
    {
        /// <summary>
        /// 寰单
        /// </summary>
        /// <param name="requestJson"></param>
        /// <returns></returns>
        public string SaveMakeOutDishForPGsql(string requestJson)
        {
            // Declared outside the try so that the finally block can reach it and dispose it, even
            // when an early return or an exception leaves the try.
            PGSqlHelper PsoDB = null;
            try
            {
                // This method always opens a PostgreSQL connection. The IsSqlite flag below only
                // changes the SQL function name and never picks the database.
                PsoDB = new PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings); 
                // The helper is already open at this point, so this early return still goes
                // through the finally block that disposes it.
                if (string.IsNullOrEmpty(requestJson))
                {
                    return "划单失败：没有获得要出单的数据！"; 
                }
                // The argument is plain comma-separated text, not JSON, in the order bill no,
                // table no, dish no, e.g. "B001,T12,D07". With fewer than three parts the indexing
                // throws, and the catch turns that into the failure message.
                string[] arrInfo = requestJson.Split(',');
                // Single quotes are doubled before the values go inside SQL literals, so a value
                // such as O'K is sent as O''K.
                string ChBillno = EscapeSqlText(arrInfo[0]);
                string ChTableno = EscapeSqlText(arrInfo[1]);
                string ChDishno = EscapeSqlText(arrInfo[2]);
                // The placeholders are out of text order: {1} is the table, {0} the bill and {2}
                // the dish. The columns are trimmed so padded char values still match. Rows whose
                // ch_dishflag is 'T' are excluded, and a null flag counts as 'S', so those rows
                // are kept.
                string sql = string.Format( "select int_flowID From selrofen_u_out Where trim(ch_tableno) ='{1}' And trim(ch_billno) ='{0}' and trim(ch_dishno) ='{2}'  And ifnull ( ch_dishflag , 'S' ) <> 'T'", ChBillno, ChTableno,ChDishno);
                if(!ClientConfig.Current.IsSqlite)
                {
                    // SQLite spells the null-default function ifnull and PostgreSQL spells it
                    // coalesce. Replace rewrites every occurrence in the statement.
                    sql = sql.Replace("ifnull", "coalesce");
                }
                int intFlowID = 0;
                object objIntFlowID = PsoDB.ExecuteQueryAsSingle(sql, System.Data.CommandType.Text, null);
                // A null or empty result leaves intFlowID at 0: the dish has no open row, so the
                // mark-out fails.
                if (objIntFlowID != null)
                {
                    if (!string.IsNullOrEmpty(objIntFlowID.ToString()))
                    {
                        // Convert.ToInt32 throws on a value that is not numeric. The outer catch
                        // then reports failure.
                        intFlowID = Convert.ToInt32(objIntFlowID);
                    }
                }
                if (intFlowID == 0)
                {
                    return "划单失败！";
                }
                 
                // Each key is one SQL statement and its value is a null parameter array. The
                // insert is added before the delete because the insert selects the very row that
                // the delete then removes.
                IDictionary<string, DbParameter[]> dictionary = new Dictionary<string, DbParameter[]>();
                // Here {2} is the numeric flow id found above and {3} is the local time of the
                // call. The log's vch_operID gets the literal '0000', and the log's dt_ordertime
                // gets the source row's dt_operdate.
                sql = string.Format("Insert Into selrofen_u_out_log ( ch_billno , ch_tableno , int_id , ch_dishno , vch_spec , num_num , num_price , vch_operID , dt_operdate , dt_ordertime , dt_warn , dt_warn2 ,    int_barcode , vch_memo,vch_tablename,vch_dishname,vch_print_memo ) \r\n              Select ch_billno , ch_tableno , int_id , ch_dishno , vch_spec , num_num , num_price , '0000' , '{3}' , dt_operdate , dt_warn , dt_warn2 , int_barcode , vch_memo,vch_tablename,vch_dishname,vch_print_memo From selrofen_u_out Where ch_tableno ='{1}' And ch_billno ='{0}' and int_flowID = {2}  And ifnull ( ch_dishflag , 'S' ) <> 'T'", ChBillno,ChTableno,intFlowID,DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                if (!ClientConfig.Current.IsSqlite)
                {
                    sql = sql.Replace("ifnull", "coalesce");
                }
                dictionary.Add(sql, null);
                // Deletes by flow id alone within the bill and table, with no dish-flag filter. It
                // removes the row just copied.
                sql = string.Format("delete FROM selrofen_u_out WHERE ch_tableno ='{1}' And ch_billno ='{0}' and int_flowID = {2}  ", ChBillno, ChTableno,intFlowID);
                dictionary.Add(sql, null);
                 
                // The result of the helper's ExecuteNonQuery decides between the success and
                // failure text.
                bool isSuccess = PsoDB.ExecuteNonQuery(dictionary);

                // The helper is disposed in the finally block on every path.

                return isSuccess ? "划单成功！" : "划单失败！";
                
            }
            catch
            {
                // Any exception, including short input, a bad flow id or a database error, gives
                // the same failure text and nothing is logged.
                return "划单失败！";
            }
            finally
            {
                if (PsoDB != null)
                {
                    PsoDB.Dispose();
                }
            } 
        }

        /// <summary>
        /// 获取是否需要语音提示的新单
        /// </summary>
        /// <returns></returns>
        public int GetNeedAlertMircroNewOrder(string lastReminderTime)
        {
            try
            {
                // Counts queue rows whose ch_print is 'N' or 'O' and whose ch_state is '0'.
                // Without a last reminder time, every such row counts.
                string sql = "SELECT count(0) FROM t_u_tmp_orderdish_qu a where ch_print in ('N','O') and ch_state='0' ";
                if (!string.IsNullOrEmpty(lastReminderTime))
                {
                    // ParseExact throws a FormatException for any text not in exactly this
                    // pattern, such as a slash-separated date. That input reaches the catch and
                    // returns 0 before the database is queried.
                    DateTime t1 = DateTime.ParseExact(lastReminderTime, "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
                    // The comparison is strict, so a row stamped exactly at the last reminder time
                    // is not counted again on the next call.
                    sql += string.Format(" AND dt_operdate > '{0}' ", lastReminderTime);
                }
                object obj = _localDbHelper.ExecuteQueryAsSingle(sql, System.Data.CommandType.Text, null);
                return obj.TryInt();
            }
            catch (Exception ex)
            {
                // A failure is logged and reported as zero, so the caller sees it the same way as
                // "no new orders".
                Logger.Error(ex, true);
                return 0;
            }
        }


        /// <summary>
        /// 寰单
        /// </summary>
        /// <returns></returns>
        public string SaveMakeOutDCB(string info)
        {
            // Unlike SaveMakeOutDishForPGsql, this method has no try/catch, so short input and
            // database errors are thrown to the caller.
            if (string.IsNullOrEmpty(info)) 
            {
                return "没有获得要出单的数据";
            }
            // Expects five comma-separated fields: bill no, table no, dish no, the value written
            // into the log's vch_operID, and the production mode, e.g.
            // "B001,T12,D07,1001,PerDish".
            string[] arrInfo = info.Split(',');
            string ChBillno = EscapeSqlText(arrInfo[0]);
            string ChTableno = EscapeSqlText(arrInfo[1]);
            string ChDishno = EscapeSqlText(arrInfo[2]);
            string OutOrderAll = EscapeSqlText(arrInfo[3]);
            // The mode is only compared and never placed in SQL, so it is not escaped.
            string ProductionMode = arrInfo[4];
            IDictionary<string, DbParameter[]> dictionary = new Dictionary<string, DbParameter[]>();
            string sql = string.Empty;
            // The match is exact and case-sensitive. Any other mode, including an empty one, marks
            // out every open dish of the bill and table.
            if (ProductionMode == "PerDish")
            {
                //此处获取某项品项流水号
                int intFlowID = 0;
                // The statements in this method use coalesce and date_trunc('second', now()),
                // which are PostgreSQL functions, and no SQLite rewrite is applied.
                object objIntFlowID = _localDbHelper.ExecuteQueryAsSingle(string.Format("select int_flowID From selrofen_u_out Where trim(ch_tableno) ='{1}' And trim(ch_billno) ='{0}' and trim(ch_dishno) ='{2}'  And coalesce ( ch_dishflag , 'S' ) <> 'T'", ChBillno,ChTableno,ChDishno), System.Data.CommandType.Text, null);
                // Only a null result rejects the dish. An empty non-null result leaves intFlowID
                // at 0, and the insert and delete below then target int_flowID = 0.
                if (objIntFlowID != null)
                {
                    if (!string.IsNullOrEmpty(objIntFlowID.ToString()))
                    {
                        intFlowID = Convert.ToInt32(objIntFlowID);
                    }
                }
                else
                {
                    return "指定品项不存在出品程序中，不能出品！";
                }
                // The log row gets the caller's operator value in {3} and the current server time
                // truncated to whole seconds. It also copies ch_getfoodno, which the whole-table
                // branch does not.
                sql = string.Format("Insert Into selrofen_u_out_log ( ch_billno , ch_tableno , int_id , ch_dishno , vch_spec , num_num , num_price , vch_operID , dt_operdate , dt_ordertime , dt_warn , dt_warn2 ,    int_barcode , vch_memo,vch_tablename,vch_dishname,vch_print_memo,ch_getfoodno ) \r\n              Select ch_billno , ch_tableno , int_id , ch_dishno , vch_spec , num_num , num_price , '{3}' , date_trunc('second', now()) , dt_operdate , dt_warn , dt_warn2 , int_barcode , vch_memo,vch_tablename,vch_dishname,vch_print_memo,ch_getfoodno From selrofen_u_out Where ch_tableno ='{1}' And ch_billno ='{0}' and int_flowID = {2}  And coalesce ( ch_dishflag , 'S' ) <> 'T'", ChBillno, ChTableno,intFlowID,OutOrderAll);
                dictionary.Add(sql, null);
                sql = string.Format("delete FROM selrofen_u_out WHERE ch_tableno ='{1}' And ch_billno ='{0}' and int_flowID = {2}  ", ChBillno, ChTableno, intFlowID);
                dictionary.Add(sql, null);
            }
            else
            {
                // Counts the open, non-'T' rows of the bill and table. A count of zero stops here
                // with a message naming the table.
                object objIntFlowID = _localDbHelper.ExecuteQueryAsSingle(string.Format("select count(1) From selrofen_u_out Where trim(ch_tableno) ='{1}' And trim(ch_billno) ='{0}'  And coalesce ( ch_dishflag , 'S' ) <> 'T'", ChBillno, ChTableno), System.Data.CommandType.Text, null);
                if (objIntFlowID.TryInt() == 0)
                {
                    return string.Format("{0}桌没有可出品的品项，不能出品！",ChTableno);
                }
                // The column list includes int_flowID, so these log rows keep the source flow ids,
                // whereas the per-dish insert leaves that column out.
                sql = string.Format("Insert Into selrofen_u_out_log (int_flowID, ch_billno , ch_tableno , int_id , ch_dishno , vch_spec , num_num , num_price , vch_operID , dt_operdate , dt_ordertime , dt_warn , dt_warn2 , int_barcode , vch_memo,vch_tablename,vch_dishname,vch_print_memo ) \r\nSelect int_flowID, ch_billno , ch_tableno , int_id , ch_dishno , vch_spec , num_num , num_price , '{2}' , date_trunc('second', now()) , dt_operdate , dt_warn , dt_warn2 , int_barcode , vch_memo,vch_tablename,vch_dishname ,vch_print_memo  From selrofen_u_out Where ch_tableno ='{1}' And ch_billno ='{0}' And coalesce ( ch_dishflag , 'S' ) <> 'T'", ChBillno, ChTableno, OutOrderAll);
                dictionary.Add(sql, null);
                // The delete has no dish-flag filter, so rows flagged 'T' are removed too,
                // although the insert above did not copy them.
                sql = string.Format("delete FROM selrofen_u_out WHERE ch_tableno ='{1}' And ch_billno ='{0}' ", ChBillno, ChTableno);
                dictionary.Add(sql, null);
            }
            return _localDbHelper.ExecuteNonQuery(dictionary) ? "出品成功" : "出品失败";
        }

        /// <summary>
        /// 转义SQL文本中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlText(string value)
        {
            // A null value stays null. Otherwise each single quote is doubled, e.g. O'Brien
            // becomes O''Brien.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 将逗号分隔的值列表重新生成为SQL IN列表
        /// </summary>
        /// <param name="value"></param>
        /// <param name="numeric"></param>
        /// <returns></returns>
        private static string ToSqlInList(string value, bool numeric)
        {
            // Rebuilds a caller's comma list so that each item is either a parsed number or a
            // freshly quoted and escaped literal.
            List<string> items = new List<string>();
            foreach (string part in value.Split(','))
            {
                string item = part.Trim();
                // Items that arrive already quoted lose their outer quotes and their doubled
                // quotes are undone, so they are not escaped twice. For example, 'A''B' becomes
                // A'B and then 'A''B' again. A lone quote is too short to strip and is escaped
                // instead.
                if (item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'"))
                {
                    item = item.Substring(1, item.Length - 2).Replace("''", "'");
                }
                if (numeric)
                {
                    // Numeric mode keeps only what long.Parse accepts: " 12,'34'" gives 12,34,
                    // while an empty or non-numeric item throws a FormatException to the caller.
                    items.Add(long.Parse(item, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
                else
                {
                    // In text mode an empty item, as in "a,,b", becomes ''.
                    items.Add("'" + EscapeSqlText(item) + "'");
                }
            }
            return string.Join(",", items.ToArray());
        }


        #region 网络检测方法
        /// <summary>
        /// Ping检测方法
        /// </summary>
        /// <param name="host"></param>
        /// <returns></returns>
        public static bool PingMethod(string host)
        {
            
            // host must not be null: this check runs before the try, so a null host throws to the
            // caller. The comparison ignores case, so LOCALHOST is mapped as well.
            if (host.Equals("localhost", StringComparison.CurrentCultureIgnoreCase))
            {
                host = "127.0.0.1";
            }

            bool flag = false;
            try
            {
                using (System.Net.NetworkInformation.Ping myPing = new System.Net.NetworkInformation.Ping())
                {
                    // Waits at most 120 ms. Any status other than Success, such as TimedOut, gives
                    // false, and an exception such as an unresolvable name also gives false.
                    System.Net.NetworkInformation.PingReply pingReply = myPing.Send(host, 120);   //传入ip地址，设置连接时间
                    if (pingReply.Status == System.Net.NetworkInformation.IPStatus.Success)
                    {
                        flag = true;
                    }
                    else
                    {
                        flag = false;
                    }
                }
            }
            catch
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// 获取延迟时间
        /// </summary>
        /// <param name="host"></param>
        /// <returns></returns>
        public static System.Net.NetworkInformation.PingReply PingNetworkInfo(string host)
        {

            // As in PingMethod, a null host throws here, outside the try.
            if (host.Equals("localhost", StringComparison.CurrentCultureIgnoreCase))
            {
                host = "127.0.0.1";
            }

            try
            {
                using (System.Net.NetworkInformation.Ping myPing = new System.Net.NetworkInformation.Ping())
                {
                    System.Net.NetworkInformation.PingReply pingReply = myPing.Send(host, 120);   //传入ip地址，设置连接时间
                    // The reply is returned whatever its status. The caller must check Status, and
                    // null means the ping itself threw.
                    return pingReply;
                }
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// 判断是否正常
        /// </summary>
        /// <returns></returns>
        public static bool CheckNetWorkDelay(){

            try
            {
                // Returns false only when the ping succeeds and is slower than the configured
                // limit. A failed ping, a null reply or an exception all count as normal and
                // return true.
                System.Net.NetworkInformation.PingReply info = PingNetworkInfo(ClientConfig.Current.ServiceIP);
                if (info != null && info.Status == System.Net.NetworkInformation.IPStatus.Success)
                {
                    // The comparison is strict: with a limit of 100 ms, a round trip of 150 is
                    // logged and returns false, while exactly 100 returns true.
                    if (info.RoundtripTime > ClientConfig.Current.NetWorkDelay)
                    {
                        Logger.UploadLog(string.Format("连接总部服务网络延时: {0} ms", info.RoundtripTime));
                        return false;
                    }
                    else {
                        return true;
                    }
                }
                else {
                    return true;
                }
            }
            catch {

                return true;
            }
        }


        /// <summary>
        /// 尝试连接Telnet命令
        /// </summary>
        /// <param name="ipAddress">IP地址</param>
        /// <param name="port">端口</param>
        /// <returns></returns>
        public static CommonKeyValueModel TelNet(string ipAddress, int port)
        {
            // Name carries the string "true" or "false" and Value carries the message to show the
            // user.
            CommonKeyValueModel objCkm = new CommonKeyValueModel();
            IPAddress ip = null;
            IPAddress ipaddr = null;
            try
            {
                if (ipAddress.Equals("localhost", StringComparison.CurrentCultureIgnoreCase))
                {
                    ipAddress = "127.0.0.1";
                }
                 
                // A literal address is used as parsed. Otherwise the name goes to DNS and the
                // first address returned is taken.
                ipaddr = IPAddress.TryParse(ipAddress, out ip) ? ip : GetIP(ipAddress); //判断是输入的ip 还是主机名
                
                //使用指定的 IP 和端口号初始化 IPEndPoint 类的新实例。
                IPEndPoint netPoint = new IPEndPoint(ipaddr, port);

                // The socket uses the address family of the resolved address.
                using (Socket client = new Socket(ipaddr.AddressFamily, SocketType.Stream, ProtocolType.Tcp))
                {
                    // These timeouts apply to later send and receive calls and do not limit the
                    // connect. The connect is limited by the 2000 ms WaitOne below.
                    client.ReceiveTimeout = 2000;//接收数据超时时间，单位ms  
                    client.SendTimeout = 2000;
                    IAsyncResult result = client.BeginConnect(netPoint, CallBackMethod, client);
                    // WaitOne returns false when the connect has not finished within 2000 ms.
                    // Close then abandons the pending attempt and the port-error result stands.
                    bool connectSucess = result.AsyncWaitHandle.WaitOne(2000, false);
                    if (!connectSucess)
                    {
                        client.Close();
                        objCkm.Name = "false";
                        objCkm.Value = "端口异常";
                    }
                    else
                    {
                        // EndConnect throws when the attempt finished with an error such as a
                        // refused connection. The catch then fills in the message.
                        client.EndConnect(result);
                        client.Close();
                        objCkm.Name = "true";
                        objCkm.Value = "网络连接正常";
                        // A working TCP connection returns at once and skips the ping stage, so
                        // the ping stage below runs only after a timeout or an exception.
                        return objCkm;
                    }
                }
            }
            catch (Exception e)
            {
                // The match uses the exception message text, so it only hits when the message
                // contains these exact words. Any other message is shown as is.
                if (e.Message.Contains("无法连接"))
                {
                    objCkm.Value = "服务连接失败，请确保网络连接正常且门店服务已开启的情况下，重新检测！";
                }
                else{
                    objCkm.Value = e.Message;
                }                
                objCkm.Name = "false"; 
            }
            //最后用Ping检测网络是否连通
            try
            {
                bool o = false;
                int count = 0;
                // Pings up to three times and stops at the first success, so the wait is a few
                // hundred milliseconds at most plus resolution time.
                while (true)
                {
                    o = PingMethod(ipAddress);
                    count += 1;
                    if (count >= 3 || o)
                    {
                        break;
                    }
                }
                // A successful ping keeps the port or connection message and Name stays "false".
                // Only three failed pings replace it with the general network message.
                if (!o)
                {
                    objCkm.Name = "false";
                    objCkm.Value = "网络连接异常，请确保网络连接正常且门店服务已开启的情况下，重新检测！";
                }

            }
            catch
            {
                // Also covers a null ipAddress: the first stage catches its exception, and
                // PingMethod then throws on null here.
                objCkm.Name = "false";
                objCkm.Value = "网络检测过程中出现异常，请确保网络连接正常且门店服务已开启的情况下，重新检测！";
                return objCkm;
            }
            return objCkm;
        }

        /// <summary>
        /// 网络检测
        /// </summary>
        /// <param name="asyncresult"></param>
        private static void CallBackMethod(IAsyncResult asyncresult)
        {
            // Serves as the completion callback for BeginConnect and has an empty body. TelNet
            // observes completion through the wait handle and EndConnect instead.
            try
            {
            }
            catch (Exception)
            {
            }
            finally
            {
            }
        }

        /// <summary>
        /// 获取ip地址
        /// </summary>
        /// <param name="import"></param>
        /// <returns></returns>
        private static IPAddress GetIP(string import)
        {
            // GetHostEntry throws for a name that cannot be resolved, and an empty address list
            // makes the indexing throw. TelNet catches both. The first address may be IPv6.
            System.Net.IPHostEntry he = System.Net.Dns.GetHostEntry(import);
            return he.AddressList[0];
        } 
        #endregion


        /// <summary>
        /// 上传失败数据回写操作
        /// </summary>
        /// <param name="listException"></param>
        public static bool UploadExceptionDataOperation(List<CommonKeyValueModel> listException)
        {
            try
            {
                // An empty or null list needs no rewrite and counts as success.
                if (listException == null || listException.Count <= 0)
                {
                    return true;
                }
                string strSql = "";
                IDictionary<string, DbParameter[]> dictionary = new Dictionary<string, DbParameter[]>();

                // Each entry's Key names a table, compared without case, and its Value is a comma
                // list of row keys. Only the first entry per table is used, and keys for other
                // tables are ignored.
                CommonKeyValueModel objCkm = listException.Where(p => p.Key.ToLower().Equals("selrofen_u_master")).FirstOrDefault();
                if (objCkm != null && !string.IsNullOrWhiteSpace(objCkm.Value))
                {
                    // Setting ch_upflag to 'T' on the listed bills marks them for re-upload. Bill
                    // numbers are text, so the list is quoted.
                    strSql = string.Format(" update selrofen_u_master set ch_upflag = 'T' where ch_billno in ({0}) ", ToSqlInList(objCkm.Value, false));
                    Logger.UploadLog(string.Format(" 表名：selrofen_u_master 上传出现异常   更新补传状态：{0} ", strSql));
                    dictionary.Add(strSql, null);
                }

                objCkm = listException.Where(p => p.Key.ToLower().Equals("selrofen_u_table")).FirstOrDefault();
                if (objCkm != null && !string.IsNullOrWhiteSpace(objCkm.Value))
                {
                    // uuid is cast to text and lowered, and the list is lowered too, so GUIDs in
                    // either case match.
                    strSql = string.Format(" update selrofen_u_table set ch_upflag = 'T' where lower(cast(uuid AS text)) in ({0}) ", ToSqlInList(objCkm.Value.ToLower(), false));
                    Logger.UploadLog(string.Format(" 表名：selrofen_u_table 上传出现异常   更新补传状态：{0} ", strSql));
                    dictionary.Add(strSql, null);
                }

                objCkm = listException.Where(p => p.Key.ToLower().Equals("selrofen_u_orderdish")).FirstOrDefault();
                if (objCkm != null && !string.IsNullOrWhiteSpace(objCkm.Value))
                {
                    // Flow ids are numeric, so any non-numeric item throws inside ToSqlInList. The
                    // whole method then returns false with no update run.
                    strSql = string.Format(" update selrofen_u_orderdish set ch_upflag = 'T' where int_flowID in ({0}) ", ToSqlInList(objCkm.Value, true));
                    Logger.UploadLog(string.Format(" 表名：selrofen_u_orderdish 上传出现异常   更新补传状态：{0} ", strSql));
                    dictionary.Add(strSql, null);
                }

                objCkm = listException.Where(p => p.Key.ToLower().Equals("selrofen_u_checkout_master")).FirstOrDefault();
                if (objCkm != null && !string.IsNullOrWhiteSpace(objCkm.Value))
                {
                    strSql = string.Format(" update selrofen_u_checkout_master set ch_upflag = 'T' where ch_payno in ({0}) ", ToSqlInList(objCkm.Value, false));
                    Logger.UploadLog(string.Format(" 表名：selrofen_u_checkout_master 上传出现异常   更新补传状态：{0} ", strSql));
                    dictionary.Add(strSql, null);
                }


                objCkm = listException.Where(p => p.Key.ToLower().Equals("selrofen_u_checkout_detail")).FirstOrDefault();
                if (objCkm != null && !string.IsNullOrWhiteSpace(objCkm.Value))
                {
                    // Same numeric rule as for selrofen_u_orderdish, applied to payment detail
                    // flow ids.
                    strSql = string.Format(" update selrofen_u_checkout_detail set ch_upflag = 'T' where int_flowID in ({0}) ", ToSqlInList(objCkm.Value, true));
                    Logger.UploadLog(string.Format(" 表名：selrofen_u_checkout_detail 上传出现异常   更新补传状态：{0} ", strSql));
                    dictionary.Add(strSql, null);
                }

                // The shared static helper is created on first use here or in CostRedSend and is
                // then reused by both. ClientType "0" selects the SQLite data file with its
                // password, and any other value selects PostgreSQL.
                if (_staticDbHelper == null)
                {
                    if (ClientConfig.Current.ClientType == "0")
                    {
                        _staticDbHelper = new SqliteHelper(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
                    }
                    else
                    {
                        _staticDbHelper = new PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings);
                    }
                }

                // All collected updates go to a single ExecuteNonQuery call.
                bool isSuccess = _staticDbHelper.ExecuteNonQuery(dictionary);
                return isSuccess;

            }catch{
            }
            // Reached only after an exception, which is swallowed without logging, including one
            // from a null Key.
            return false;
        }

        /// <summary>
        /// 口碑退单
        /// </summary>
        /// <param name="operModel">退单信息</param>
        /// <returns></returns>
        public static bool KBReturnOrder(UTmpOrderdishQuModel operModel)
        {
            // Reverses a paid order: it refuses one already reversed, one closed by handover and
            // one before the last settlement, then negates quantities and amounts and saves both
            // models.
            IOrderMasterService _srv = new OrderMasterService();
            // Billnoold is the original bill number. Payno is trimmed without a null check and
            // there is no try/catch, so a null Payno throws to the caller.
            string orderno = operModel.Billnoold;
            string memo ="线下商户退单";
            if (string.IsNullOrEmpty(orderno))
            {
                return false;
            }
            var masterModel = _srv.GetOrderMasterModelByPayNo(orderno.Trim(), operModel.Payno.Trim());
            var checkout = _srv.GetCheckOutMaster(operModel.Payno.Trim()); ;
            if (masterModel == null || checkout == null) {
                MsgBox.Information("付款数据获取失败,请退出重新进入！", "");
                return false;
            }
            // An order already reversed returns true after logging, so repeating the call does not
            // reverse it twice.
            bool isReturn = _srv.HasReturnOrder(checkout.Payno);
            if (isReturn)
            {
                string msg = "原单号：" + checkout.Payno + "已执行过退单，不再处理门店数据";
                SaveSystemLog("前台营业日志", "手动同意退单", msg, "消费单", checkout.Billno, Singleton<OperatorModel>.Instance.VchOperID, Singleton<OperatorModel>.Instance.VchOperID);
                return true;
            }
            //交班后不允许退单
            var handoverService = ServiceProxy.Create<IHandoverService>();
            // The last handover time is looked up for the operator in operModel. A checkout at or
            // before it is refused: with a handover at 18:00, a checkout at 17:30 returns false
            // without a message.
            DateTime? dtLastHandover = handoverService.GetHandoverTime(operModel.Operid);

            if(dtLastHandover.HasValue)
            {
                if (checkout.DtOperdate <= dtLastHandover)
                {
                    return false;
                }
            }

            var settleService = ServiceProxy.Create<ILocalSettlementService>();
            // A checkout that falls before the last settlement is also refused silently.
            bool isSettime = settleService.CheckSettime(checkout.DtOperdate);
            if (isSettime)                                                             //上次结账之前的单不允许退单
            {
                return false;
            }
            var _orderModel = masterModel;
            var lstOrderDish = new List<OrderDishModel>(); //订单商品集合
            // Collects the dishes of every table of the order into one list so they can be
            // reversed together.
            _orderModel.Tables.ToList().ForEach(x => { lstOrderDish.AddRange(x.OrderDishes); }); //获得所有已点菜品
            foreach (OrderDishModel item in lstOrderDish)
            {
                //部分退单后做退单操作
                decimal diffNum = item.NumNum - item.NumBack; //点菜数量与已退数量的差价
                item.ChUpflag = "N";
                item.NumNum = 0;
                item.NumBack = diffNum;
                item.NumPriceAddSuit = -item.NumPriceAddSuit; //退单算已退单品项的订单价格
                if (item.Memo != null && item.Memo.Count > 0)
                {
                    foreach (var memoItem in item.Memo)
                    {
                        // A positive remainder is moved into NumBack as for the dish. Otherwise
                        // NumBack becomes 0 and NumNum takes the zero or negative remainder: with
                        // NumNum 1 and NumBack 1, both end at 0.
                        decimal diffqty = memoItem.NumNum - memoItem.NumBack;
                        if (diffqty > 0)
                        {
                            memoItem.NumNum = 0;
                            memoItem.NumBack = diffqty;
                        }
                        else
                        {
                            memoItem.NumBack = 0;
                            memoItem.NumNum = diffqty;
                        }
                        memoItem.ChUpflag = "N";
                    }
                }

                item.NumAllowance = -item.NumAllowance; //折让金额,需要退单
                // The count amount is negated only for the flags 'Y' and 'C'. Other dishes keep
                // NumMcount as it is.
                if (item.ChMcountflag == "Y" || item.ChMcountflag == "C") //count金额处理
                {
                    item.NumMcount = -item.NumMcount;
                }
                item.vch_impower = Singleton<OperatorModel>.Instance.VchOperID; //为空，则退单需要操作員授权
                // The log's Qty is computed after the fields above were changed, so it is 0 minus
                // NumBack: with the earlier example it records -2.
                item.Logs.Add(new OrderDishLogModel()
                {
                    OrderDishId = item.UUID,
                    Operdate = DateTime.Now,
                    OperID = Singleton<OperatorModel>.Instance.VchOperID,
                    Upflag = "N",
                    Memo = "退单",
                    Qty = item.NumNum - item.NumBack, //记录退菜数量,
                    Impower = Singleton<OperatorModel>.Instance.VchOperID, //为空，则退单需要操作員授权
                    Reason = memo, //退单原因
                    Type = Convert.ToInt32 (OrderDishLogType.退菜).ToString()
                });
            }
            //订单头表中的更新字段.
            var _ch = checkout;
            // Unpayno keeps the original payment number. The amount fields are negated so that the
            // reversal offsets the original totals.
            _ch.Unpayno = checkout.Payno; //源付款单号
            _ch.Discount = -checkout.Discount;
            _ch.Cost = -checkout.Cost;
            _ch.Present = -checkout.Present;
            _ch.PayDiscount = -checkout.PayDiscount;
            _ch.Allowance = -checkout.Allowance;
            _ch.State = "T";
            _ch.Upflag = "N";
            _ch.OperID = Singleton<OperatorModel>.Instance.VchOperID;
            // The operation time is reset only after the handover and settlement checks have used
            // the original checkout time.
            _ch.DtOperdate = System.DateTime.Now;
            foreach (var item in _ch.Details)
            {
                item.Upflag = "N";
                item.Payamount = -item.Payamount;
                item.Change = -item.Change;
                item.ChangeRmb = -item.ChangeRmb;
                item.RealAmount = -item.RealAmount;
                item.Face = -item.Face;
            }
            string msgTip = string.Empty;
            _orderModel.Upflag = "N";
            
            // Every dish and payment detail is tagged with the "口碑:" prefix and this computer's
            // name.
            foreach (var table in _orderModel.Tables)
            {
                foreach (var dish in table.OrderDishes)
                {
                    dish.VchComputer = $"口碑:{Computer.Instance.ComputerName}";
                }
            }
            foreach (var detail in _ch.Details)
            {
                detail.Computer = $"口碑:{Computer.Instance.ComputerName}";
            }
            
            // Saves the order and the checkout together. The models are passed by ref, so the log
            // below reads _ch as the save left it. On failure the service's message is shown and
            // false is returned.
            if (_srv.SaveOrderAndCheckout("1", ref _orderModel, ref _ch, ref msgTip))
            {
                string msg = "原单号：" + _ch.Unpayno;
                SaveSystemLog("前台营业日志", "退单", msg, "消费单", _ch.Billno, Singleton<OperatorModel>.Instance.VchOperID, Singleton<OperatorModel>.Instance.VchOperID);
            }
            else
            {
                MsgBox.Information(msgTip, "");
                return false;
            }

            return true;
        }


        /// <summary>
        /// 根据字节截取文本字符串
        /// </summary>
        /// <param name="str">文本字符串</param>
        /// <param name="i">字节数量</param>
        /// <param name="ascCut">是否从左开始，true从左开始，false从右开始</param>
        /// <returns></returns>
        public static string CutString(string str, int i, bool ascCut = true)
        {
            try
            {
                // A null or empty text, or a byte limit of zero or less, gives "".
                if (string.IsNullOrEmpty(str) || i <= 0)
                {
                    return "";
                }
                // Byte counts come from Encoding.Default. Text already within the limit is
                // returned unchanged.
                int len = Encoding.Default.GetBytes(str).Length;
                if (len > i)
                {
                    string c = "";
                    string cutStr = "";
                    int jg = 0;
                    int sumLen = 0;
                    if (ascCut)
                    {
                        // Takes whole characters from the left until the next one would exceed i
                        // bytes, so a multi-byte character is never split. For "ab中c" with i = 3,
                        // where 中 takes two bytes, it gives "ab".
                        for (int a = 0; a < str.Length; a++)
                        {
                            c = str[a].ToString();
                            jg = Encoding.Default.GetBytes(c).Length;
                            if (jg > 1)
                            {
                                sumLen += jg;
                                if (sumLen <= i)
                                {
                                    cutStr += c;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                sumLen++;
                                if (sumLen <= i)
                                {
                                    cutStr += c;
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Walks from the right and appends in reverse. For "ab中c" with i = 3 it
                        // collects "c中", which the reversal below turns back into "中c".
                        for (int b = str.Length - 1; b >= 0; b--)
                        {
                            c = str[b].ToString();
                            jg = Encoding.Default.GetBytes(c).Length;
                            if (jg > 1)
                            {
                                sumLen += jg;
                                if (sumLen <= i)
                                {
                                    cutStr += c;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                sumLen++;
                                if (sumLen <= i)
                                {
                                    cutStr += c;
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }

                        string arr = new string(Enumerable.Reverse(cutStr.ToCharArray()).ToArray<Char>());
                        cutStr = arr;
                    }

                    return cutStr;

                }

                return str;
            }
            catch{
                // Any exception gives "" rather than a partial result.
                return "";
            }
        }


        /// <summary>
        /// Reads a payment's bill, operator, net amount and guest count, then passes them to the
        /// red-envelope service. It returns silently when no payment with a positive cost exists,
        /// and logs any exception.
        /// </summary>
        public static void CostRedSend(string branchNo,string payNo, string memberNo, string redEmpNo = "")
        {
            try
            {
               
                if (_staticDbHelper == null)
                {
                    if (ClientConfig.Current.ClientType == "0")
                    {
                        _staticDbHelper = new SqliteHelper(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
                    }
                    else
                    {
                        _staticDbHelper = new PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings);
                    }
                     
                }
                string sql = string.Empty;
                string billNo = string.Empty;
                string emp = string.Empty;

                decimal total= 0;
                int  people = 1;
                // num_pay is cost minus discount minus present. The num_cost > 0 filter leaves out
                // reversed payments, whose costs were negated.
                sql = string.Format(@"select ch_billno,vch_operid,(num_cost  - num_discount - num_present)as num_pay
	                                 from selrofen_u_checkout_master where ch_payno='{0}' and num_cost>0", EscapeSqlText(payNo));

                DataTable _dt = _staticDbHelper.ExecuteQueryAsDataTable(sql, System.Data.CommandType.Text, null);
                if (_dt == null) return;
                if (_dt.Rows.Count == 0) return;
                
                    // Only the first row is used if several payments share the pay no.
                    billNo=_dt.Rows[0]["ch_billno"].ToString();
                    emp =_dt.Rows[0]["vch_operid"].ToString();
                    total =Convert.ToDecimal( _dt.Rows[0]["num_pay"].ToString());
               


                sql = string.Format("select SUM(int_person) from selrofen_u_table where ch_payno='{0}'", EscapeSqlText(payNo));
                // SUM over no rows yields a database null, whose text is empty, so people falls
                // back to 1. A sum of 0 is passed on as 0.
                object objPeopleNo = _staticDbHelper.ExecuteQueryAsSingle(sql, System.Data.CommandType.Text, null);
                if (objPeopleNo != null)
                {
                    if (!string.IsNullOrEmpty(objPeopleNo.ToString()))
                    {
                        people = Convert.ToInt32(objPeopleNo.ToString());
                    }
                    else
                    {
                        people = 1;
                    }
                }
                // The franchisee number of the owning branch is passed along, and the last
                // argument is always "".
                _redEnvelopeMarketingService.CostRedSend(branchNo, billNo, emp, payNo, total, people, memberNo, ClientConfig.Current.OwnerBranch.FranchiseesNo, "");
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
            }
        }


        #region 2022-11-2 判断账单是否存在付现金红包数据
        /// <summary>
        /// Asks the red-envelope service whether the bill already has red-envelope data. An
        /// exception is swallowed and reported as false, the same as "no data".
        /// </summary>
        public static bool CheckIsCostRedData(string branchNo, string payNo, string memberNo,string billno)
        {
            try
            {
                bool isExist = _redEnvelopeMarketingService.CheckIsCostRedData(branchNo, payNo, memberNo,billno);
                return isExist;
            }
            catch
            {
                return false;

            }

        }
        #endregion

        #region 2022-6-6 加载wct3外卖必选菜品信息
        /// <summary>
        /// 加载wct3外卖必选菜品信息
        /// </summary>
        public static List<Dish> GetWct3MustDishList(string branchNo)
        {
            List<Dish> mustDishList = new List<Dish>();
            try
            {

                // Replaces the empty default with the service's result. Only an exception leaves
                // the empty list, and that case is logged.
                mustDishList = _dishService.GetWct3MustDishList(branchNo);
                
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
            }

            return mustDishList;
        }
        #endregion

        #region 2022-9-28 加载wct3外卖必选菜品信息
        /// <summary>
        /// 加载wct3外卖必选菜品信息
        /// </summary>
        public static List<Dish> GetWct3WmMustDishList(string branchNo)
        {
            List<Dish> mustDishList = new List<Dish>();
            try
            {

                // Same pattern as GetWct3MustDishList, but for the service's takeaway list.
                mustDishList = _dishService.GetWct3WmMustDishList(branchNo);

            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
            }

            return mustDishList;
        }
        #endregion

        #region 2022-12-2 添加
        /// <summary>
        /// 加载会员+参考规则
        /// </summary>
        /// <returns></returns>
        public static PlusMemberTypeModel GetPMReference()
        {
            try
            {

                // The owning branch's franchisee number selects the rules. An error is logged and
                // returns null.
                PlusMemberTypeModel mustDishList = _dishService.GetPMReference(ClientConfig.Current.OwnerBranch.FranchiseesNo);
                return mustDishList;

            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return null;
            }
        }
        #endregion
        #region 2022-12-2 添加
        /// <summary>
        /// 获取计折扣方案
        /// </summary>
        /// <param name="ProjectNO"></param>
        /// <returns></returns>
        public static IList<PlusMemberTypeModel> GetPMDisProject(string ProjectNO)
        {
            try
            {
                // Returns null on error, whereas the dish-list methods return an empty list.
                IList<PlusMemberTypeModel> mustDishList = _dishService.GetPMDisProject(ProjectNO);
                 return mustDishList;

            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return null;
            }

          
        }
        #endregion
        #region 2022-12-2 添加
        /// <summary>
        /// 获取计特价方案
        /// </summary>
        /// <param name="ProjectNO"></param>
        /// <returns></returns>
        public static IList<PlusMemberTypeModel> GetPMSpeProject(string ProjectNO)
        {
            try
            {
                // Same null-on-error behaviour as GetPMDisProject.
                IList<PlusMemberTypeModel> mustDishList = _dishService.GetPMSpeProject(ProjectNO);
                return mustDishList;

            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return null;
            }        
        }
        #endregion

        #region 2023-11-1 加载wct3常用参数
        /// <summary>
        /// 获取wct3门店餐饮类型
        /// </summary>
        public static string GetWct3CanDianType(string branchNo)
        {
            string canDianType = string.Empty;
            try
            {
                // Errors are swallowed without logging and leave string.Empty as the result.
                canDianType = _dishService.GetWct3CanDianType(branchNo);
            }
            catch (Exception)
            {
            }
            return canDianType;
        }
        #endregion
    }
}
