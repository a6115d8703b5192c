/*
 * Sends an order's dishes to up to three kitchen dish-out machines, and sends a shift handover or
 * day-close time to the same machines. DishOutCommand reads the machine settings, turns each
 * table's dishes into DishOutModel items, and then either writes them straight to a PostgreSQL
 * database (any client type other than "0") or posts each machine's share over HTTP through
 * DishOutCommandAction. DaySumUpOrHandOver uses the same split: DaySumUpForPGSql upserts a system
 * parameter row, and DaySumUpOrHandOverAction posts the value to each open machine. Failures from
 * the machines are joined into one message box; exceptions are logged rather than thrown to the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Win;
using EVMETOR.Middleware.Data;
using System.Data.Common;
using System.Data;
using Npgsql;
namespace EVMETOR.Client.Common
{
    public static partial class GKitchenLabelPrinter
    {
        /// <summary>
        /// Builds the dish-out list for every dish in every table of the order and routes it. When
        /// isAdd is true, each item's Hurry flag is "Y" instead of "N". Any exception, including
        /// one from a service call or a bad bill number, is logged by the outer catch, and no
        /// message box is shown for it.
        /// </summary>
        public static void DishOutCommand(OrderMasterModel order, bool isAdd = false)
        {
            try
            {
                ISysParameterService parameterService = ServiceProxy.Create<ISysParameterService>();
                // The bill settings for this POS supply FlowNoDec, which is the number of digits
                // kept in the pickup number further down.
                var set = parameterService.GetBillSetting(ClientConfig.Current.PosNo);
                // A FlowNoDec of zero is treated as four digits. Without this, the trimming step
                // below would cut the pickup number down to its prefix alone.
                if (set.FlowNoDec == 0)
                {
                    set.FlowNoDec = 4;
                }

                string message = string.Empty;
                string messageoutMachineOne = string.Empty;
                string ipOne = string.Empty;
                string portOne = string.Empty;

                string messageoutMachineTwo = string.Empty;
                string ipTwo = string.Empty;
                string portTwo = string.Empty;

                string messageoutMachineThree = string.Empty;
                string ipThree = string.Empty;
                string portThree = string.Empty;

                // A machine counts as open only when its status setting is exactly "Open",
                // compared case-sensitively. Its IP and port are read only in that case, so a
                // closed machine's address stays empty.
                string outMachineOneStatus = ClientConfig.Current.GetSetting("DishOut.MachineOneStatus");
                if (!string.IsNullOrEmpty(outMachineOneStatus) && outMachineOneStatus.Equals("Open"))
                {
                    ipOne = ClientConfig.Current.GetSetting("DishOut.IP");
                    portOne = ClientConfig.Current.GetSetting("DishOut.Port");

                    if (string.IsNullOrEmpty(ipOne))
                    {
                        // A missing IP or port on any open machine aborts the whole call before
                        // any dish is built or sent, so the other machines get nothing either.
                        Logger.Error(new Exception("出品机器1出品失败：请先设置服务IP地址！"), true);
                        return;
                    }

                    if (string.IsNullOrEmpty(portOne))
                    {
                        Logger.Error(new Exception("出品机器1出品失败：请先设置服务端口地址！"), true);
                        return;
                    }
                }

                string outMachineTwoStatus = ClientConfig.Current.GetSetting("DishOut.MachineTwoStatus");
                if (!string.IsNullOrEmpty(outMachineTwoStatus) && outMachineTwoStatus.Equals("Open"))
                {
                    ipTwo = ClientConfig.Current.GetSetting("DishOut.IP2");
                    portTwo = ClientConfig.Current.GetSetting("DishOut.Port2");

                    if (string.IsNullOrEmpty(ipTwo))
                    {
                        Logger.Error(new Exception("出品机器2出品失败：请先设置服务IP地址！"), true);
                        return;
                    }

                    if (string.IsNullOrEmpty(portTwo))
                    {
                        Logger.Error(new Exception("出品机器2出品失败：请先设置服务端口地址！"), true);
                        return;
                    }
                }

                string outMachineThreeStatus = ClientConfig.Current.GetSetting("DishOut.MachineThreeStatus");
                if (!string.IsNullOrEmpty(outMachineThreeStatus) && outMachineThreeStatus.Equals("Open"))
                {
                    ipThree = ClientConfig.Current.GetSetting("DishOut.IP3");
                    portThree = ClientConfig.Current.GetSetting("DishOut.Port3");

                    if (string.IsNullOrEmpty(ipThree))
                    {
                        Logger.Error(new Exception("出品机器3出品失败：请先设置服务IP地址！"), true);
                        return;
                    }

                    if (string.IsNullOrEmpty(portThree))
                    {
                        Logger.Error(new Exception("出品机器3出品失败：请先设置服务端口地址！"), true);
                        return;
                    }
                }
                ICpDishPrintService cpDishPrintService = ServiceProxy.Create<ICpDishPrintService>();
                // All dish print settings are loaded once. Each dish is matched against this list
                // in memory rather than queried one at a time.
                List<CpDishPrintModel> cpDishPrintList = cpDishPrintService.QueryCpDishPrint("", "", 0);
                string clientType = ClientConfig.Current.ClientType;
                List<DishOutModel> listDishOut = new List<DishOutModel>();
                foreach (OrderTableModel table in order.Tables)
                {
                    foreach (OrderDishModel dish in table.OrderDishes)
                    {
                        // Find returns the first setting whose dish number equals the trimmed
                        // order dish number and whose CPOutFlag is set. Dishes with no such
                        // setting are left out of the list.
                        CpDishPrintModel cpDishPrintModel = cpDishPrintList.Find(x => x.Dishno == dish.ChDishno.Trim() && x.CPOutFlag == true);

                        // For client type "0" a dish is sent only when at least one of its two
                        // machine numbers is not "0". Every other client type takes each matched
                        // dish, because those items go to the database rather than to a machine.
                        if (cpDishPrintModel != null && (clientType != "0" || (!cpDishPrintModel.OutMachineNo.Equals("0") || !cpDishPrintModel.OutMachineNo2.Equals("0"))))
                        {
                            //添加到打印列表
                            DishOutModel disOut = new DishOutModel
                            {
                                Operdate = dish.DtOperdate.ToString("yyyy-MM-dd HH:mm:ss"),
                                Billno = table.Billno,
                                Dishflag = dish.NumNum - dish.NumBack > 0 ? "W" : "T",
                                DishName = dish.ChDishName,
                                Dishno = dish.ChDishno,
                                IntId = dish.IntId,
                                Memo = "",
                                Num = dish.NumNum - dish.NumBack,
                                Out = 0,
                                Price = dish.NumPrice,
                                Spec = dish.VchSpec,
                                TableName = string.IsNullOrEmpty(table.TableName) ? table.TableNo : table.TableName,
                                Tableno = table.TableNo,
                                Warn = dish.DtOperdate.AddMinutes(cpDishPrintModel.Outminute.TryInt()).ToString("yyyy-MM-dd HH:mm:ss"),
                                Warn2 = dish.DtOperdate.AddMinutes(cpDishPrintModel.Outminute2.TryInt()).ToString("yyyy-MM-dd HH:mm:ss"),
                                OutMachineNo = cpDishPrintModel.OutMachineNo,
                                OutMachineNo2 = cpDishPrintModel.OutMachineNo2,
                                PrintMemo = ""
                                ,
                                Hurry = isAdd ? "Y" : "N"
                                ,
                                IntBarCode = dish.IntBarCode
                            };

                            // Each memo is appended with a trailing ";". A memo whose ChQtyflag is
                            // "N", in any case, adds only its print text. Any other memo also adds
                            // its net quantity, so the text "less salt" with 3 ordered and 1
                            // returned gives "less salt,2;".
                            if (dish.Memo != null && dish.Memo.Count > 0)
                            {
                                foreach (var m in dish.Memo)
                                {
                                    if (m.ChQtyflag.Equals("N", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        disOut.PrintMemo += m.VchPrintMemo + ";";
                                    }
                                    else
                                    {
                                        // Quantity memos append the net amount after a comma with no
                                        // group separator, so 1234.5 gives "1234.5" and 2 gives "2". Each memo
                                        // ends with ";".
                                        disOut.PrintMemo += m.VchPrintMemo + "," + (m.NumNum - m.NumBack).ToString(",##0.##") + ";";
                                    }
                                }
                            }


                            // The ?? operator binds more loosely than +, so the fallback is "A"
                            // followed by the last four characters of the first table's bill
                            // number. For example, bill "B1230007" gives "A0007". A bill number
                            // shorter than four characters makes Substring throw.
                            disOut.GetFoodNo = order.GetFoodNo ?? "A" + order.Tables[0].Billno.Substring(order.Tables[0].Billno.Length - 4, 4);
                            // With FlowNoDec 4, "A000123" keeps its "A", trims "000123" to the
                            // last four characters "0123", and becomes "A0123". "123456" has no
                            // prefix and becomes "3456". Numbers no longer than FlowNoDec are kept
                            // as they are.
                            if (disOut.GetFoodNo.Length > set.FlowNoDec)
                            {
                                string prefix = "";
                                string orderSequece = disOut.GetFoodNo;
                                // Only a leading "A" or "B" (case-sensitive) or a "Z" in either
                                // case is treated as a prefix. The prefix is kept out of the digit
                                // count and put back afterwards.
                                if (orderSequece.StartsWith("A") || orderSequece.StartsWith("B") || orderSequece.StartsWith("Z", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    prefix = orderSequece.Substring(0, 1);
                                    orderSequece = orderSequece.Substring(1);
                                }

                                orderSequece = orderSequece.Substring(orderSequece.Length - set.FlowNoDec, set.FlowNoDec);
                                disOut.GetFoodNo = prefix + orderSequece;
                            }


                            listDishOut.Add(disOut);
                        }

                    }
                }

                // When no dish matched, the method returns before any database write, HTTP call or
                // message box.
                if (listDishOut.Count == 0)
                    return;

                // Client types other than "0" write to PostgreSQL and return there. The machine
                // routing and the message box below apply only to client type "0".
                if (clientType != "0")
                {
                    DishOutSaveForPGsql(listDishOut);
                    return;
                }

                //出菜房1
                if (!string.IsNullOrEmpty(outMachineOneStatus) && outMachineOneStatus.Equals("Open"))
                {
                    // A dish goes to machine 1 when either of its two machine numbers is "1". A
                    // dish whose two numbers name different machines therefore appears in two of
                    // these lists.
                    List<DishOutModel> outMachineOne = listDishOut.Where(p => p.OutMachineNo.Equals("1") || p.OutMachineNo2.Equals("1")).ToList();
                    if (outMachineOne != null && outMachineOne.Count > 0)
                    {
                        // A non-empty return value is that machine's failure text. The machines
                        // are tried one after another, and a failure on one does not stop the
                        // next.
                        messageoutMachineOne = DishOutCommandAction(outMachineOne, ipOne, portOne, "出品机器1");
                        if (!string.IsNullOrEmpty(messageoutMachineOne))
                        {
                            message += messageoutMachineOne + Environment.NewLine;
                        }
                    }
                }
                if (!string.IsNullOrEmpty(outMachineTwoStatus) && outMachineTwoStatus.Equals("Open"))
                {
                    List<DishOutModel> outMachineTwo = listDishOut.Where(p => p.OutMachineNo.Equals("2") || p.OutMachineNo2.Equals("2")).ToList();
                    if (outMachineTwo != null && outMachineTwo.Count > 0)
                    {
                        messageoutMachineTwo = DishOutCommandAction(outMachineTwo, ipTwo, portTwo, "出品机器2");
                        if (!string.IsNullOrEmpty(messageoutMachineTwo))
                        {
                            message += messageoutMachineTwo + Environment.NewLine;
                        }
                    }
                }

                if (!string.IsNullOrEmpty(outMachineThreeStatus) && outMachineThreeStatus.Equals("Open"))
                {
                    List<DishOutModel> outMachineThree = listDishOut.Where(p => p.OutMachineNo.Equals("3") || p.OutMachineNo2.Equals("3")).ToList();
                    if (outMachineThree != null && outMachineThree.Count > 0)
                    {
                        messageoutMachineThree = DishOutCommandAction(outMachineThree, ipThree, portThree, "出品机器3");
                        if (!string.IsNullOrEmpty(messageoutMachineThree))
                        {
                            message += messageoutMachineThree + Environment.NewLine;
                        }
                    }
                }

                // All machine failures are shown together in a single box, one per line, only
                // after every open machine has been tried.
                if (!string.IsNullOrEmpty(message))
                {
                    MsgBox.Information(message, "");
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
            }
        }

        /// <summary>
        /// Posts one machine's items as JSON and returns an empty string on success or a failure
        /// text naming outMachineName. Success requires the response to be "ok" in any letter case.
        /// Only then is each item's Memo set to "Y" and the list saved through SaveDishOut. Any
        /// other response, or any exception, returns before the save.
        /// </summary>
        private static string DishOutCommandAction(List<DishOutModel> listDishOut, string ip, string port, string outMachineName)
        {
            try
            {
                // The service address is plain HTTP on the configured IP and port, with a fixed
                // path.
                string requestAddress = $"http://{ip}:{port}/MakeOutService/UploadOutData";
                string jsonString = WebHelper.ObjectToJsonString(listDishOut);

                try
                {
                    string returnMessage = WebHelper.InovkeQuery(jsonString, requestAddress, "POST");
                    if (returnMessage != null && returnMessage.ToLower() == "ok")
                    {
                        //出品成功，把菜品的打印标志设置为已打
                        listDishOut.ForEach(p => p.Memo = "Y");
                    }
                    else
                    {
                        string message = outMachineName + "，出品服务访问失败：" + returnMessage;
                        return message;
                    }
                }
                catch (Exception ex)
                {
                    // The type is compared exactly, so only a WebException itself is logged with
                    // the request address. Its subclasses and every other exception are logged as
                    // the exception alone.
                    if (ex.GetType() == typeof(System.Net.WebException))
                    {
                        Logger.Error(string.Format("出品失败：{0},出品服务地址：{1}", ex.Message, requestAddress), null, true);

                    }
                    else
                    {
                        Logger.Error(ex, true);
                    }
                    string message = outMachineName + "，出品服务访问失败：" + ex.Message;
                    return message;
                }

                //save CpDishPrint
                ICpDishPrintService cpDishPrintService = ServiceProxy.Create<ICpDishPrintService>();
                // The result of SaveDishOut is not checked. An exception from it is caught below
                // and reported as a failure of this machine.
                bool sresult = cpDishPrintService.SaveDishOut(listDishOut);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return outMachineName + "，出品失败：" + ex.Message;
            }
            return "";
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil. A null value stays null, and string.Format then writes it as an
        /// empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Writes the items straight into selrofen_u_out and sets each dish's barcode in the
        /// order-dish table. The statements are gathered into one collection and executed together
        /// at the end. An item is identified by dish number, bill number, int_id and table number,
        /// all compared as text.
        /// </summary>
        private static void DishOutSaveForPGsql(List<DishOutModel> listDishOut)
        {
            PGSqlHelper helper = new PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings);

            if (listDishOut != null && listDishOut.Count > 0)
            {
                IDictionary<string, DbParameter[]> listSql = new Dictionary<string, DbParameter[]>();
                // Both tables are read in full once, before the loop. Rows queued during this
                // batch are not seen by later items.
                var dishoutdata = helper.ExecuteQueryAsDataTable(@"select * from selrofen_u_out ");
                var dishoutlogdata = helper.ExecuteQueryAsDataTable(@"select * from selrofen_u_out_log ");
                foreach (var item in listDishOut)
                {
                    // A dish that already has a row in selrofen_u_out_log is skipped entirely.
                    // SingleOrDefault throws when more than one row matches, and that exception
                    // ends the whole batch in the caller's catch.
                    var outlog = dishoutlogdata.Rows.OfType<DataRow>().Where(p => p["ch_dishno"].ToString() == item.Dishno && p["ch_billno"].ToString() == item.Billno && p["int_id"].ToString() == item.IntId.ToString() && p["ch_tableno"].ToString() == item.Tableno).ToList().SingleOrDefault<DataRow>();
                    // A dish already recorded in selrofen_u_out_log gets no delete, no insert and
                    // no barcode update.
                    if (null == outlog)
                    {
                        var dishout = dishoutdata.Rows.OfType<DataRow>().Where(p => p["ch_dishno"].ToString() == item.Dishno && p["ch_billno"].ToString() == item.Billno && p["int_id"].ToString() == item.IntId.ToString() && p["ch_tableno"].ToString() == item.Tableno).ToList().SingleOrDefault<DataRow>();
                        if (null != dishout)
                        {
                            // An existing pending row for the same dish is deleted before the new
                            // insert, so the dish is replaced rather than duplicated. The
                            // statement text is the dictionary key, so two items that produce
                            // identical SQL make Add throw and nothing in the batch is run.
                            listSql.Add(string.Format(@"DELETE FROM selrofen_u_out WHERE ch_dishno = '{0}' AND ch_billno = '{1}' AND int_id = {2} AND ch_tableno = '{3}'", SqlText(item.Dishno), SqlText(item.Billno), item.IntId, SqlText(item.Tableno)), null);
                        }
                        // The print memo is cut to at most 50 bytes as counted by
                        // Encoding.Default, adding one character at a time and stopping before the
                        // first one that would pass the limit. If that encoding is UTF-8, where
                        // each Chinese character takes 3 bytes, 16 such characters (48 bytes) are
                        // kept and the 17th (51) is dropped.
                        if (Encoding.Default.GetByteCount(item.PrintMemo) > 50)
                        {
                            string printMemo = string.Empty;
                            for (int i = 0; i < item.PrintMemo.Length; i++)
                            {
                                char ch = item.PrintMemo[i];
                                if (Encoding.Default.GetByteCount(printMemo + ch.ToString()) > 50)
                                {
                                    break;
                                }
                                else
                                {
                                    printMemo += ch.ToString();
                                }
                            }
                            item.PrintMemo = printMemo;
                        }
                        // Text values are quoted and escaped with SqlText, while the numeric
                        // fields are written without quotes. ch_printflag is always inserted as
                        // "N".
                        string cmdText = string.Format(@"INSERT INTO selrofen_u_out
                                                ( ch_billno ,
                                                  ch_tableno ,
                                                  int_id ,
                                                  ch_dishno ,
                                                  vch_spec ,
                                                  num_num ,
                                                  num_out ,
                                                  num_price ,
                                                  dt_operdate ,
                                                  dt_warn ,
                                                  dt_warn2 ,
                                                  int_barcode ,
                                                  vch_memo ,
                                                  ch_printflag ,
                                                  ch_hurry ,
                                                  ch_dishflag,vch_tablename,vch_dishname,vch_print_memo,ch_getfoodno
                                                )
                                        VALUES  ( '{0}' ,
                                                  '{1}' , 
                                                 {2} , 
                                                  '{3}' ,
                                                  '{4}' , 
                                                  {5} ,
                                                  {6} , 
                                                  {7} ,
                                                  '{8}' , 
                                                  '{9}' , 
                                                  '{10}' , 
                                                  {11} ,
                                                  '{12}' ,
                                                  '{13}' , 
                                                  '{14}' , 
                                                  '{15}'  ,'{16}','{17}','{18}','{19}'
                                                )",
                                                    SqlText(item.Billno),
                                                     SqlText(item.Tableno),
                                                     item.IntId,
                                                     SqlText(item.Dishno),
                                                     SqlText(item.Spec),
                                                     item.Num,
                                                     item.Out,
                                                     item.Price,
                                                     SqlText(item.Operdate),
                                                     SqlText(item.Warn),
                                                     SqlText(item.Warn2),
                                                     item.IntBarCode,
                                                     SqlText(item.Memo),
                                                     "N",
                                                     SqlText(item.Hurry),
                                                     SqlText(item.Dishflag),
                                                    SqlText(item.TableName), SqlText(item.DishName), SqlText(item.PrintMemo), SqlText(item.GetFoodNo)
                                                    );
                        listSql.Add(cmdText, null);
                        // In "Table" sale mode the barcode goes to the temporary order-dish table.
                        // In every other mode it goes to selrofen_u_orderdish.
                        if (ClientConfig.Current.SaleMode.Equals("Table", StringComparison.CurrentCultureIgnoreCase))
                        {
                            listSql.Add(string.Format(@" update selrofen_u_tmp_orderdish set int_barcode = {0} where ch_billno ='{1}' and ch_dishno = '{2}' and int_id = {3} and ch_tableno = '{4}' ", item.IntBarCode, SqlText(item.Billno), SqlText(item.Dishno), item.IntId, SqlText(item.Tableno)), null);
                        }
                        else
                        {
                            listSql.Add(string.Format(@" update selrofen_u_orderdish set int_barcode = {0} where ch_billno ='{1}' and ch_dishno = '{2}' and int_id = {3} and ch_tableno = '{4}' ", item.IntBarCode, SqlText(item.Billno), SqlText(item.Dishno), item.IntId, SqlText(item.Tableno)), null);
                        }

                    }
                }
                // Nothing is executed when every item was skipped. Otherwise all queued deletes,
                // inserts and updates are passed to the helper in one call.
                if (listSql.Count > 0) helper.ExecuteNonQuery(listSql);
            }
        }

        /// <summary>
        /// Expects list to hold exactly three entries: parameter name, value and explanation. Any
        /// other count writes nothing. The stored value is read as a date, and a row is written
        /// only when it is missing or its date differs from the new one.
        /// </summary>
        public static void DaySumUpForPGSql(List<string> list)
        {
            PGSqlHelper helper = new PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings);
            string seletSQL = "select vch_parameter,vch_value,vch_explain from selrofen_sys_parameter";
            // The whole parameter table is read and searched in memory. When several rows share
            // the name, the last one found is used.
            var dataset = helper.ExecuteQueryAsDataTable(seletSQL);
            DataRow row = null;
            string cmdText = null;
            DbParameter[] parameters = new DbParameter[0];
            if (list.Count == 3)
            {
                for (int i = 0; i < dataset.Rows.Count; i++)
                {
                    if (dataset.Rows[i]["vch_parameter"].ToString() == list[0])
                    {
                        row = dataset.Rows[i];
                    }
                }
                parameters = new DbParameter[]
                {
                    new NpgsqlParameter("vch_parameter", list[0].ToString()),
                    new NpgsqlParameter("vch_value", list[1].ToString()),
                    new NpgsqlParameter("vch_explain", list[2].ToString())
                };
                if (row == null)
                {
                    cmdText = "INSERT INTO selrofen_sys_parameter (vch_parameter,vch_value,vch_explain) VALUES (@vch_parameter,@vch_value,@vch_explain)";
                }
                else
                {
                    // An empty stored value is set to 1900/01/01 in the in-memory row only, so the
                    // date conversion below does not fail on it. Any real new date then differs
                    // from it and triggers the update.
                    if (row["vch_value"].ToString() == "")
                    {
                        row["vch_value"] = "1900/01/01 00:00:00";
                    }
                    // The two comparisons together mean "not equal". A stored "2020/01/01
                    // 08:00:00" with the same new value leaves cmdText null, and nothing runs. A
                    // new value that cannot be read as a date throws to the caller.
                    if (Convert.ToDateTime(row["vch_value"].ToString()) < Convert.ToDateTime(list[1]) || Convert.ToDateTime(row["vch_value"].ToString()) > Convert.ToDateTime(list[1]))
                        cmdText = "UPDATE selrofen_sys_parameter SET vch_value=@vch_value,vch_explain=@vch_explain where vch_parameter=@vch_parameter";
                }
            }
            if (cmdText != null)
            {
                helper.ExecuteNonQuery(cmdText, CommandType.Text, parameters);
            }
        }

        /// <summary>
        /// 上传交班或日结时间到出品程序
        /// </summary>
        public static void DaySumUpOrHandOver(string parameter, string date_time, string explain)
        {
            // The three arguments are packed in the order DaySumUpForPGSql expects: name, value,
            // explanation. The same list is also posted as JSON to each machine.
            try
            {
                List<string> listmachine = new List<string>();
                listmachine.Add(parameter);
                listmachine.Add(date_time);
                listmachine.Add(explain);
                // Client types other than "0" only update the database and skip the machines.
                if (ClientConfig.Current.ClientType != "0")
                {
                    DaySumUpForPGSql(listmachine);
                    return;
                }
                string message = string.Empty;
                string messageoutMachineOne = string.Empty;
                string ipOne = string.Empty;
                string portOne = string.Empty;

                string messageoutMachineTwo = string.Empty;
                string ipTwo = string.Empty;
                string portTwo = string.Empty;

                string messageoutMachineThree = string.Empty;
                string ipThree = string.Empty;
                string portThree = string.Empty;

                string outMachineOneStatus = ClientConfig.Current.GetSetting("DishOut.MachineOneStatus");
                if (!string.IsNullOrEmpty(outMachineOneStatus) && outMachineOneStatus.Equals("Open"))
                {
                    ipOne = ClientConfig.Current.GetSetting("DishOut.IP");
                    portOne = ClientConfig.Current.GetSetting("DishOut.Port");

                    // Unlike dish-out, a missing IP or port on an open machine makes the method
                    // return silently, with no log and no message, before any machine is called.
                    if (string.IsNullOrEmpty(ipOne) || string.IsNullOrEmpty(portOne))
                    {
                        return;
                    }
                }

                string outMachineTwoStatus = ClientConfig.Current.GetSetting("DishOut.MachineTwoStatus");
                if (!string.IsNullOrEmpty(outMachineTwoStatus) && outMachineTwoStatus.Equals("Open"))
                {
                    ipTwo = ClientConfig.Current.GetSetting("DishOut.IP2");
                    portTwo = ClientConfig.Current.GetSetting("DishOut.Port2");

                    if (string.IsNullOrEmpty(ipTwo) || string.IsNullOrEmpty(portTwo))
                    {
                        return;
                    }
                }


                string outMachineThreeStatus = ClientConfig.Current.GetSetting("DishOut.MachineThreeStatus");
                if (!string.IsNullOrEmpty(outMachineThreeStatus) && outMachineThreeStatus.Equals("Open"))
                {
                    ipThree = ClientConfig.Current.GetSetting("DishOut.IP3");
                    portThree = ClientConfig.Current.GetSetting("DishOut.Port3");

                    if (string.IsNullOrEmpty(ipThree) || string.IsNullOrEmpty(portThree))
                    {
                        return;
                    }
                }


                //出菜房1
                if (!string.IsNullOrEmpty(outMachineOneStatus) && outMachineOneStatus.Equals("Open"))
                {
                    // Each open machine is called in turn. Failure texts are collected and shown
                    // together in one box after all of them have been tried.
                    messageoutMachineOne = DaySumUpOrHandOverAction(listmachine, ipOne, portOne, "出品机器1");
                    if (!string.IsNullOrEmpty(messageoutMachineOne))
                    {
                        message += messageoutMachineOne + Environment.NewLine;
                    }
                }
                //出菜房2
                if (!string.IsNullOrEmpty(outMachineTwoStatus) && outMachineTwoStatus.Equals("Open"))
                {
                    messageoutMachineTwo = DaySumUpOrHandOverAction(listmachine, ipTwo, portTwo, "出品机器2");
                    if (!string.IsNullOrEmpty(messageoutMachineTwo))
                    {
                        message += messageoutMachineTwo + Environment.NewLine;
                    }
                }
                //出菜房3
                if (!string.IsNullOrEmpty(outMachineThreeStatus) && outMachineThreeStatus.Equals("Open"))
                {
                    messageoutMachineThree = DaySumUpOrHandOverAction(listmachine, ipThree, portThree, "出品机器3");
                    if (!string.IsNullOrEmpty(messageoutMachineThree))
                    {
                        message += messageoutMachineThree + Environment.NewLine;
                    }
                }
                if (!string.IsNullOrEmpty(message))
                {
                    MsgBox.Information(message, "");
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
            }
        }

        /// <summary>
        /// Posts the three-entry list as JSON to the machine's handover and day-close endpoint. The
        /// response content is ignored, so any call that does not throw counts as success and
        /// returns an empty string. An exception is logged and turned into a failure text naming
        /// outMachineName.
        /// </summary>
        private static string DaySumUpOrHandOverAction(List<string> list, string outIP, string outPort, string outMachineName)
        {
            string requestAddress = $"http://{outIP}:{outPort}/MakeOutService/UploadDaySumUpOrHandOverdate";
            string jsonString = WebHelper.ObjectToJsonString(list);

            try
            {
                string returnMessage = WebHelper.InovkeQuery(jsonString, requestAddress, "POST");
                return "";
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return outMachineName + "，上传交班或日结时间到出品程序失败：" + ex.Message;
            }
        }
    }
}
