/*
 * Saves and reads the restaurant ordering settings, checks whether a bill can be paid, reports a
 * table's state and service-fee dishes, confirms orders one table at a time, records waiter
 * confirmation tips and works out bill amounts. Settings are kept as named rows in
 * selrofen_sys_parameter and, after the local commit, are also sent to the server's parameter
 * service. Order confirmation takes a per-table lock from the shared _wctlocks dictionary before
 * calling ConfirmNew, then runs the waiter tip, sound and counter steps that WaiterConfirm also
 * uses. Each database method opens its own PGSqlHelper, and several wrap their statements in
 * BeginTransaction and CompleteTransaction, with AbortTransaction in the catch. The payment and
 * ticket methods near the end of the region return fixed results without touching the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Models.BaseData;
using System.Data.Common;
using System.Data;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware;
using EVMETOR.PGSQLServer;
using EVMETOR.Client.Common;
using Newtonsoft.Json;

using JALVINO.BCP;
using JalviNo.Dinner.SocketMiddleware.Interface;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.WCT3.ClientService.Services;
using Newtonsoft.Json.Linq;
using Npgsql;
using JalviNo.Dinner.WCT3.KZClientService.Common;


using JalviNo.Dinner.WCT3.ClientService;

namespace EVMETOR.WCTServiceExtensions.Service
{
    /// <summary>
    /// 微餐厅订单业务层
    /// </summary>
    public partial class OrderClientServiceForWCT : JalviNo.Dinner.WCT3.ClientService.Services.BaseService, JalviNo.Dinner.SocketMiddleware.Interface.IOrderClientService, JALVINO.BCP.ISocketServiceBase
    {
        #region 微餐厅业务代码

        /// <summary>
        /// Replaces the five settings rows by deleting each row by name and inserting the new
        /// value, all inside one transaction. After the commit, the same values are sent to the
        /// server with keys that end in the branch number. Because the local commit comes first, a
        /// failure in the remote save still returns State = false with ex.Message, even though the
        /// local rows are already written.
        /// </summary>
        public APIResult SaveConfig(string shopmode, string paymode, string fastmode, string qucantip, bool isempcheck)
        {
            using (EVMETOR.Middleware.Data.PGSqlHelper helper = new EVMETOR.Middleware.Data.PGSqlHelper(EVMETOR.PGSQLServer.PgConfig.Current.PGSQLConnectionStrings))
            {
                try
                {
                    // Every delete and insert below runs in this transaction. An exception before
                    // CompleteTransaction goes to the catch, which calls AbortTransaction and
                    // returns the exception message.
                    helper.BeginTransaction();

                    //删除原有数据

                    //删除微餐厅支付方式
                    string sql_deleteold = string.Format(" DELETE from  selrofen_sys_parameter\r\n        WHERE   vch_parameter = 'wct_paymode' ");
                    // Deleting by name before inserting keeps one row per parameter name, because
                    // the inserts that follow do not check for an existing row.
                    helper.Execute(sql_deleteold);
                    //删除快餐模式
                    sql_deleteold = string.Format(" DELETE  from selrofen_sys_parameter\r\n        WHERE   vch_parameter = 'wct_fastmode'");
                    helper.Execute(sql_deleteold);
                    //删除营业模式
                    sql_deleteold = string.Format(" DELETE from selrofen_sys_parameter\r\n        WHERE   vch_parameter = 'wct_shopmode' ");
                    helper.Execute(sql_deleteold);
                    //删除取餐号叫餐提示信息
                    sql_deleteold = string.Format(" DELETE from selrofen_sys_parameter\r\n        WHERE   vch_parameter = 'wct_qucantip' ");
                    helper.Execute(sql_deleteold);
                    //删除餐后点餐是否需要服务员确认
                    sql_deleteold = string.Format(" DELETE from selrofen_sys_parameter\r\n                        WHERE   vch_parameter = 'wct_isempcheck' ");
                    helper.Execute(sql_deleteold);

                    //保存支付方式
                    string sql_saveconfig = "  INSERT  INTO selrofen_sys_parameter\r\n                ( vch_parameter ,\r\n                  vch_value ,\r\n                  vch_explain\r\n\t\t        )\r\n        VALUES  ( 'wct_paymode' , -- vch_parameter - varchar(20)\r\n                  @value , -- vch_value - varchar(255)\r\n                  '微餐厅支付方式'  -- vch_explain - varchar(40)\r\n\t\t        );  ";
                    // A null argument is stored as an empty string through the @value parameter.
                    // The remote save below passes the argument as it was received, without this
                    // replacement.
                    helper.ExecuteQueryAsSingle(sql_saveconfig, CommandType.Text, new NpgsqlParameter("@value", paymode ?? ""));
                    sql_saveconfig = "INSERT  INTO selrofen_sys_parameter\r\n                ( vch_parameter ,\r\n                  vch_value ,\r\n                  vch_explain\r\n\t\t        )\r\n        VALUES  ( 'wct_fastmode' , -- vch_parameter - varchar(20)\r\n                  @value , -- vch_value - varchar(255)\r\n                  '微餐厅快餐模式详细'  -- vch_explain - varchar(40)\r\n\t\t        ); ";
                    helper.ExecuteQueryAsSingle(sql_saveconfig, CommandType.Text, new NpgsqlParameter("@value", fastmode ?? ""));
                    sql_saveconfig = "INSERT  INTO selrofen_sys_parameter\r\n                ( vch_parameter ,\r\n                  vch_value ,\r\n                  vch_explain\r\n\t\t        )\r\n        VALUES  ( 'wct_shopmode' , -- vch_parameter - varchar(20)\r\n                  @value, -- vch_value - varchar(255)\r\n                  '微餐厅营业模式'  -- vch_explain - varchar(40)\r\n\t\t        ); ";
                    helper.ExecuteQueryAsSingle(sql_saveconfig, CommandType.Text, new NpgsqlParameter("@value", shopmode ?? ""));
                    sql_saveconfig = "INSERT  INTO selrofen_sys_parameter\r\n                ( vch_parameter ,\r\n                  vch_value ,\r\n                  vch_explain\r\n\t\t        )\r\n        VALUES  ( 'wct_qucantip' , -- vch_parameter - varchar(20)\r\n                   @value , -- vch_value - varchar(255)\r\n                  '微餐厅取餐号叫餐提示信息'  -- vch_explain - varchar(40)\r\n\t\t        );";
                    helper.ExecuteQueryAsSingle(sql_saveconfig, CommandType.Text, new NpgsqlParameter("@value", qucantip ?? ""));
                    // The value is put into the SQL text with string.Format, and it can only ever
                    // be the literal '1' or '0', chosen from the bool.
                    sql_saveconfig = string.Format("INSERT  INTO selrofen_sys_parameter\r\n                ( vch_parameter ,\r\n                  vch_value ,\r\n                  vch_explain\r\n\t\t        )\r\n        VALUES  ( 'wct_isempcheck' , -- vch_parameter - varchar(20)\r\n                   '{0}' , -- vch_value - varchar(255)\r\n                  '餐后点餐是否需要服务员确认'  -- vch_explain - varchar(40)\r\n\t\t        );", isempcheck ? "1" : "0");
                    helper.Execute(sql_saveconfig);
                    //写日志                                                                              
                    EVMETOR.Middleware.Logger.WriteWCT3Log(string.Format("pr_wct_saveconfig '{0}','{1}','{2}','{3}','{4}'", paymode, fastmode, shopmode, qucantip, isempcheck), null);

                    //调用总部接口，保存参数
                    helper.CompleteTransaction();
                    // Each key gets the branch number appended. For example, a BranchNo of "001"
                    // gives "wct_shopmode_001". The bool is sent as "1" or "0", the same as in the
                    // local row.
                    List<EVMETOR.Middleware.Models.CommonKeyValueModel> hqParams = new List<EVMETOR.Middleware.Models.CommonKeyValueModel>() { 
                     new EVMETOR.Middleware.Models.CommonKeyValueModel(){ Key="wct_shopmode_"+ EVMETOR.Client.Common.ClientConfig.Current.BranchNo, Value=shopmode},
                     new EVMETOR.Middleware.Models.CommonKeyValueModel(){Key ="wct_fastmode_"+EVMETOR.Client.Common.ClientConfig.Current.BranchNo, Value=fastmode},
                     new EVMETOR.Middleware.Models.CommonKeyValueModel(){Key="wct_paymode_"+EVMETOR.Client.Common.ClientConfig.Current.BranchNo, Value=paymode},
                     new EVMETOR.Middleware.Models.CommonKeyValueModel(){Key="wct_qucantip_"+EVMETOR.Client.Common.ClientConfig.Current.BranchNo, Value=qucantip},
                     new EVMETOR.Middleware.Models.CommonKeyValueModel(){Key="wct_isempcheck_"+EVMETOR.Client.Common.ClientConfig.Current.BranchNo, Value=isempcheck ? "1" : "0"}
                    };
                    // The proxy is created for ClientConfig.Current.ServerAddress, so these keys
                    // are saved on that server and not in the local database.
                    EVMETOR.Middleware.Services.Sys.ISysParameterService syssevr = EVMETOR.Middleware.ServiceProxy.Create<EVMETOR.Middleware.Services.Sys.ISysParameterService>(EVMETOR.Client.Common.ClientConfig.Current.ServerAddress);
                    syssevr.SaveHqSysParamters(hqParams);
                }
                catch (Exception ex)
                {
                    // This is reached for database errors and for errors from the remote save. In
                    // both cases the caller gets State = false and the exception message.
                    helper.AbortTransaction();
                    EVMETOR.Middleware.Logger.WriteWCT3Log("GetConfig", ex);
                    return new APIResult() { State = false, Msg = ex.Message };
                }
                // This is returned only after the local commit and the remote save have both
                // finished without an exception.
                return new APIResult() { State = true };
            }
        }

        /// <summary>
        /// Only zalreno_id is read. If the row is missing, ZalreNoMerchantCode is left as
        /// whatever ExecuteScalar returns for no row.
        /// </summary>
        public APIResult GetHQConfig()
        {
            using (EVMETOR.Middleware.Data.PGSqlHelper helper = new EVMETOR.Middleware.Data.PGSqlHelper(EVMETOR.PGSQLServer.PgConfig.Current.PGSQLConnectionStrings))
            {
                try
                {
                    helper.BeginTransaction();
                    JalviNo.Dinner.SocketMiddleware.Model.ClientConfigModel clientconfig = new ClientConfigModel();
                    // lower() matches the parameter name whatever its case, and limit 1 takes a
                    // single row if more than one matches.
                    string sqlgethqsiss = "select vch_value from selrofen_sys_parameter  where lower(vch_parameter) = 'zalreno_id' limit 1";
                    string hqsissno = helper.ExecuteScalar<string>(sqlgethqsiss);
                    clientconfig.ZalreNoMerchantCode = hqsissno;

                    // The transaction covers only this one read. It is committed before the result
                    // is built.
                    helper.CompleteTransaction();
                    return new JalviNo.Dinner.SocketMiddleware.Model.APIResult() { State = true, Data = clientconfig };
                }
                catch (Exception ex)
                {
                    helper.AbortTransaction();
                    EVMETOR.Middleware.Logger.WriteWCT3Log("GetConfig", ex);
                    return new APIResult() { State = false, Msg = ex.Message };
                }
            }
        }

        /// <summary>
        /// Runs its checks in a fixed order and stops at the first one that fails: the bill has
        /// order lines, then (unless kind is "0") the table is open under this bill, then the table
        /// is not locked. Each exit writes a log line tagged #001 to #005 with the arguments and
        /// the result. State = true means every check that applied passed.
        /// </summary>
        public APIResult CheckPay(string billno, string tableno, string kind)
        {
            APIResult res = new APIResult() { State = false };
            using (EVMETOR.Middleware.Data.PGSqlHelper helper = new EVMETOR.Middleware.Data.PGSqlHelper(EVMETOR.PGSQLServer.PgConfig.Current.PGSQLConnectionStrings))
            {
                //判断账单是否存在
                var bill_count = helper.ExecuteQueryAsSingle("SELECT 1 FROM selrofen_u_tmp_orderdish where ch_billno = @billno", CommandType.Text, new NpgsqlParameter("@billno", billno ?? ""));
                // SELECT 1 returns a value only when at least one order line has this bill number.
                // A null or blank result is taken to mean the bill has no lines.
                if (bill_count==null||string.IsNullOrWhiteSpace(bill_count.ToString()))
                {
                    res.State = false;
                    res.Msg = "没有消费明细，请刷新后再试!";
                    EVMETOR.Middleware.Logger.WriteWCT3Log(string.Format(("【WCT3 CheckPay #001】CheckPay '{0}','{1}','{2}' 结果：retcode:{3}:message:{4}"), billno, tableno, kind, res.State, res.Msg));
                    return res;
                }
                // When kind is "0", success is returned right after the bill check and the table
                // checks are skipped. Any other kind, including null, goes on to the table checks.
                if (kind == "0")
                {
                    res.State = true;
                    res.Msg = "成功";
                    EVMETOR.Middleware.Logger.WriteWCT3Log(string.Format(("【WCT3 CheckPay #002】CheckPay '{0}','{1}','{2}' 结果：retcode:{3}:message:{4}"), billno, tableno, kind, res.State, res.Msg));
                    return res;
                }


                //1 判断桌台是否开台
                var table_isopen = helper.ExecuteQueryAsSingle(@"Select COUNT(ch_billno)
	                                                                from selrofen_u_tmp_table 
	                                                                where ch_billno = @billno AND ch_tableno = @tableno and ch_state = '1'", CommandType.Text,
                                                                    new NpgsqlParameter("@billno", billno ?? ""), new NpgsqlParameter("@tableno", tableno ?? ""));
                // The count includes only rows where the bill, the table and ch_state '1' all
                // match. For example, a table open under a different bill number gives 0 and fails
                // here.
                if (EVMETOR.Core.Extensions.TryInt(table_isopen) == 0)
                {
                    res.State = false;
                    res.Msg = "指定桌台没有开台或者不存在";
                    EVMETOR.Middleware.Logger.WriteWCT3Log(string.Format(("【WCT3 CheckPay #003】CheckPay '{0}','{1}','{2}' 结果：retcode:{3}:message:{4}"), billno, tableno, kind, res.State, res.Msg));
                    return res;
                }
                //2 判断桌台是否锁定
                var table_lockflag = helper.ExecuteQueryAsSingle(@"Select ch_lockflag
	                                                                from selrofen_u_tmp_table 
	                                                                where ch_billno = @billno AND ch_tableno = @tableno and ch_state = '1'", CommandType.Text,
                                                                    new NpgsqlParameter("@billno", billno ?? ""), new NpgsqlParameter("@tableno", tableno ?? ""));
                // Only a flag of "Y", in either case because of ToUpper, blocks payment. Any other
                // value lets the check pass.
                if (EVMETOR.Core.Extensions.TryStr(table_lockflag).ToUpper() == "Y")
                {
                    res.State = false;
                    res.Msg = "指定桌台已经锁定";
                    EVMETOR.Middleware.Logger.WriteWCT3Log(string.Format(("【WCT3 CheckPay #004】CheckPay '{0}','{1}','{2}' 结果：retcode:{3}:message:{4}"), billno, tableno, kind, res.State, res.Msg));
                    return res;
                }
                res.State = true;
                res.Msg = "";
                EVMETOR.Middleware.Logger.WriteWCT3Log(string.Format(("【WCT3 CheckPay #005】CheckPay '{0}','{1}','{2}' 结果：retcode:{3}:message:{4}"), billno, tableno, kind, res.State, res.Msg));
                return res;
            }
        }

        /// <summary>
        /// 获取餐台状态。
        /// </summary>
        /// <param name="tableno"></param>
        /// <returns></returns>
        public APIResult GetTableState(string tableno)
        {
            try
            {
                using (EVMETOR.Middleware.Data.PGSqlHelper helper = new EVMETOR.Middleware.Data.PGSqlHelper(EVMETOR.PGSQLServer.PgConfig.Current.PGSQLConnectionStrings))
                {
                    helper.BeginTransaction();
                    // The left join gives an empty bill number when the table's current ch_billno
                    // has no matching row in selrofen_u_tmp_table. When there is no row for the
                    // table at all, Convert.ToString of a null result also gives an empty string.
                    string sqlbillno = @"select COALESCE(b.ch_billno,'') from selrofen_bt_table a
                                                                      left join selrofen_u_tmp_table b on a.ch_tableno = b.ch_tableno and a.ch_billno = b.ch_billno
                                                                      where a.ch_tableno = @tableno ";
                    string billno = Convert.ToString(helper.ExecuteQueryAsSingle(sqlbillno, CommandType.Text, new NpgsqlParameter("@tableno", tableno ?? "")));
                    var int_customer = 0;
                    List<JalviNo.Dinner.SocketMiddleware.Model.TeaFee> listTea = new List<TeaFee>();

                    // A failure while loading the person count or the fee dishes is only logged.
                    // The method still returns, with int_customer left at 0 and listTea holding
                    // whatever was added before the error.
                    try
                    {
                        //获取餐台人数。
                        EVMETOR.Middleware.Services.Pos.IOrderTempService orderTempService = EVMETOR.Middleware.ServiceProxy.Create<EVMETOR.Middleware.Services.Pos.IOrderTempService>();
                        // If the lookup returns no table, reading CurrentPerson throws, and the
                        // inner catch handles it as above.
                        EVMETOR.Middleware.Models.BaseData.DiningTableModel schemaTable = EVMETOR.Middleware.ServiceProxy.Create<EVMETOR.Middleware.Services.BaseData.IDiningTableService>().GetTableByNo(tableno, "");

                        int_customer = schemaTable.CurrentPerson;

                        // The dining table is copied into a temporary table model because the fee
                        // lookup takes that model type.
                        EVMETOR.Middleware.Models.Pos.OrderTempTableModel schemaTableModel = new EVMETOR.Middleware.Models.Pos.OrderTempTableModel()
                        {
                            TableNo = schemaTable.Tableno,
                            TableName = schemaTable.Tablename,
                            Person = int_customer,
                            Billno = schemaTable.Billno,
                            Memo = schemaTable.Memo,
                            MarkId = schemaTable.MarkId,
                            Waiter = schemaTable.Waiter,
                            OperID = schemaTable.OperID,
                            DtOperdate = schemaTable.DtOperdate,
                            WayNo = schemaTable.Wayno
                        };

                        // Dishes returned for "2" are marked with teefeetype "Y", and dishes
                        // returned for "1" below are marked "N", so both lists go to the caller
                        // together in one list.
                        var teashuifei = orderTempService.GetTeaWaterChargeDishes(schemaTableModel, "2");

                        if (teashuifei != null)
                        {
                            teashuifei.ForEach(item =>
                            {
                                // A dish with no Unit gets empty strings for the unit number and
                                // name. Price is taken from NumPrice1.
                                listTea.Add(new TeaFee
                                {
                                    ch_dishno = item.ChDishno,
                                    dishname = item.ChDishName,
                                    dishtypename = item.Dish.ChTypeName,
                                    dishtypeno = item.Dish.ChTypeno,
                                    dish_spec = item.Dish.VchSpec,
                                    dish_unit = item.Dish.Unit == null ? "" : item.Dish.Unit.UnitNo,
                                    dish_unitname = item.Dish.Unit == null ? "" : item.Dish.Unit.UnitName,
                                    num_price = item.Dish.NumPrice1,
                                    teefeetype = "Y"
                                });
                            });
                        }
                        var yinliaofei = orderTempService.GetTeaWaterChargeDishes(schemaTableModel, "1");

                        if (yinliaofei != null)
                        {
                            yinliaofei.ForEach(item =>
                            {
                                listTea.Add(new TeaFee
                                {
                                    ch_dishno = item.ChDishno,
                                    dishname = item.ChDishName,
                                    dishtypename = item.Dish.ChTypeName,
                                    dishtypeno = item.Dish.ChTypeno,
                                    dish_spec = item.Dish.VchSpec,
                                    dish_unit = item.Dish.Unit == null ? "" : item.Dish.Unit.UnitNo,
                                    dish_unitname = item.Dish.Unit == null ? "" : item.Dish.Unit.UnitName,
                                    num_price = item.Dish.NumPrice1,
                                    teefeetype = "N"
                                });
                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        EVMETOR.Middleware.Logger.WriteWCT3Log("GetTableState", ex);
                    }

                    // Whether the table is reported as opened depends only on the bill number from
                    // the first query, not on whether the fee lookup worked. A closed table's
                    // result leaves out totalPersons and billno.
                    if (!string.IsNullOrEmpty(billno))
                    {
                        return new JalviNo.Dinner.SocketMiddleware.Model.APIResult() { State = true, Data = new { opened = true, teashuilist = listTea, totalPersons=int_customer, billno=billno } };
                    }
                    else
                    {
                        return new JalviNo.Dinner.SocketMiddleware.Model.APIResult() { State = true, Data = new { opened = false, teashuilist = listTea } };
                    }
                }
            }
            catch (Exception ex)
            {
                // This catch covers errors from the bill-number query and from opening the
                // connection. For these the caller gets State = false and no data.
                EVMETOR.Middleware.Logger.WriteWCT3Log("GetTableState", ex);
                
                return new JalviNo.Dinner.SocketMiddleware.Model.APIResult() { State = false, Data = null, Msg = ex.Message };
            }
        }


        /// <summary>
        /// Serializes confirmations per table: it takes that table's lock, calls ConfirmNew, and
        /// when an employee number is given records a waiter tip of type "2". It may then play the
        /// order sound and refresh the waiting-order count. The table number comes from the first
        /// dish in the JSON, and this happens before the try block. An empty dish list therefore
        /// makes First throw to the caller, and no lock is taken.
        /// </summary>
        public APIResult Confirm(string midDishDetailJson, string midMemosJson, int int_people, string empno, string uid, string memberno, string sxid)
        {
            // This message is what the caller gets when the table lock is not taken within the
            // timeout, because res is only replaced once the lock is held.
            APIResult res = new APIResult() { State = false, Msg = "当前请求过多，请稍后重试！" };
            string str_tableno = JsonConvert.DeserializeObject<List<JalviNo.Dinner.SocketMiddleware.Model.selrofen_u_tmp_orderdish>>(midDishDetailJson).First().tableno;
            // The outer lock only guards adding to and reading from _wctlocks. The per-table
            // string created here is the object that Monitor waits on, so orders for different
            // tables do not block each other.
            object tableLock;
            lock (_wctlocks)
            {
                if (!_wctlocks.ContainsKey(str_tableno))
                {
                    EVMETOR.Middleware.Logger.WriteWCT3Log(string.Format("【C001】Confirm落单，餐桌号：{0}", str_tableno));
                    // A new Guid string is a distinct object per table entry, so the lock object
                    // is not shared with any other string that has the same text as the table
                    // number.
                    _wctlocks.Add(str_tableno, Guid.NewGuid().ToString());
                }
                tableLock = _wctlocks[str_tableno];
            }

            var lockTaken = false;
            try
            {
                // Waits up to 15000 ms (15 seconds) for the same table. If the lock is not taken
                // in that time, none of the ordering below runs and res keeps its initial State =
                // false.
                Monitor.TryEnter(tableLock, 15000, ref lockTaken);
                if (lockTaken)
                {
                    EVMETOR.Middleware.Logger.WriteWCT3Log(string.Format("【C002】Confirm落单，加锁，超时时间15秒，餐桌号：{0}", str_tableno));

                    EVMETOR.Middleware.Logger.WriteWCT3Log(string.Format("Confirm落单，餐桌号：{0}", str_tableno));

                    //检查状态
                    res = ConfirmNew(midDishDetailJson, midMemosJson, int_people, empno, uid, memberno ?? "", sxid);
                    // Returning here still runs the finally block, so the table lock is released
                    // on a failed confirmation as well.
                    if (!res.State)
                    {
                        EVMETOR.Middleware.Logger.WriteWCT3Log(string.Format("【C003】Confirm落单，加锁，超时时间15秒，餐桌号：{0}", str_tableno));
                        return res;
                    }

                    //落满单且人不为空时，通知服务员呼叫加单
                    if (!string.IsNullOrEmpty(empno))
                    {
                        // Any exception in the notification steps is swallowed, so once ConfirmNew
                        // has succeeded its result is returned whatever happens with the tip, the
                        // sound or the count.
                        try
                        {
                            //先获取是否要通知的确认状态。  
                            string old_flag = GetConfirmFlag(str_tableno);
                            if (AddOrUpdateWaiterConfirmTip("2", str_tableno, empno, ""))
                            {
                                if (old_flag != "1")
                                {
                                    // The sound is played only when the parameter, trimmed and
                                    // compared without regard to case, equals "true".
                                    string str_voiceOrder = EVMETOR.Middleware.ServiceProxy.Create<EVMETOR.Middleware.Services.Sys.ISysParameterService>().GetSysParmsValue("sys_IsSMOrderSound");
                                    if (!string.IsNullOrWhiteSpace(str_voiceOrder) && str_voiceOrder.Trim().ToLower() == "true")
                                    {
                                        VoiceAlert();
                                    }
                                }   
                                // The count is refreshed only when it is already above zero. A
                                // count of 0 stays 0 here and is set again by WaiterConfirm.
                                if (EVMETOR.Client.Common.ClientConfig.Current.CurrentWct3WaterOrderCount>0)
                                {
                                    EVMETOR.Client.Common.ClientConfig.Current.CurrentWct3WaterOrderCount = WCT3AppContext.GetWaterConfirmOrderData().Rows.Count;
                                }
                            }

                        }
                        catch { }
                    }

                }


            }
            catch (Exception ex)
            {

                // An exception from ConfirmNew or the logging calls is turned into State = false
                // with its message. The finally block still releases the lock.
                EVMETOR.Middleware.Logger.WriteWCT3Log("微餐厅3：Confirm落单时发生异常！", ex);
                res.State = false;
                res.Msg = ex.Message;
            }
            finally
            {
                // Exit runs only for the thread that holds the table lock. The entry is kept, so
                // every Confirm for this table waits on the same lock object.
                if (lockTaken)
                {
                    EVMETOR.Middleware.Logger.WriteWCT3Log(string.Format("【C004】Confirm落单执行完成，解锁，餐桌号：{0}", str_tableno));
                    Monitor.Exit(tableLock);
                }
            }

            return res;
        }

        /// <summary>
        /// Records a waiter confirmation tip of the given type. When the type, trimmed, is "1", it
        /// plays the voice alert. It then always refreshes the waiting-order count from
        /// WCT3AppContext. When AddOrUpdateWaiterConfirmTip returns false, neither the alert nor
        /// the count update runs.
        /// </summary>
        public APIResult WaiterConfirm(string type, string tableno, string empno, string memo)
        {
            if (AddOrUpdateWaiterConfirmTip(type, tableno, empno, memo))
            {
                if (!string.IsNullOrWhiteSpace(type) && type.Trim() == "1")
                {
                    VoiceAlert();
                }
               
                EVMETOR.Client.Common.ClientConfig.Current.CurrentWct3WaterOrderCount = WCT3AppContext.GetWaterConfirmOrderData().Rows.Count;
                
                return new JalviNo.Dinner.SocketMiddleware.Model.APIResult() { State = true, Msg = "操作成功！" };
            }
            return new JalviNo.Dinner.SocketMiddleware.Model.APIResult() { State = false, Msg = "失败！" };

        }

        /// <summary>
        /// Returns a new APIResult with its default property values, without any database or
        /// service call.
        /// </summary>
        public APIResult GetMaxCheckDate(string tableno)
        {
            return new APIResult();


        }

        /// <summary>
        /// Returns a new APIResult with its default property values, without any database or
        /// service call.
        /// </summary>
        public APIResult CheckOutPay(string payno, decimal amt, string memberJson, string branchno)
        {
            return new APIResult();
        }

        /// <summary>
        /// Returns State = true for any list, including null, without reading it.
        /// </summary>
        public APIResult CheckOutDishFavTicket(List<CheckOutDishFavTicket> checkOutDishFavTicket)
        {
            return new APIResult() { State = true };
        }

        /// <summary>
        /// Returns State = true for any list, including null, without reading it.
        /// </summary>
        public APIResult DishFavTicketsCheck(List<DishFavTicketCheck> dishFavTicketChecks)
        {
            return new APIResult() { State = true };
        }


        /// <summary>
        /// 获取赠送金额
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <param name="payno"></param>
        /// <returns></returns>
        public APIResult GetGiftAmount(string billno, string tableno, string payno)
        {
            // Always reports a gift amount of 0 with State = true.
            return new APIResult() { State = true, Data = 0 };
        }


        /// <summary>
        /// 加载福利院免单情况
        /// </summary>
        /// <param name="memberno"></param>
        /// <param name="billno"></param>
        /// <returns></returns>
        public APIResult SaleFirstSendTicket(string memberno, string billno, string tableno, string payno, string branchNo)
        {
            // Returns State = true without any database or service call.
            return new APIResult() { State = true };
        }


        public APIResult SaleFirstSendTicketCheck(string memberno, string billno)
        {

            // Always returns Data = "N" with State = true.
            return new APIResult() { State = true, Data = "N" };
        }

        /// <summary>
        /// 一单一免逻辑
        /// 提供卡号，账单号，台号，支付单号，分店编号，和该单收款赠送给会员的赠送券面额
        /// </summary>
        /// <param name="memberno"></param>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <param name="payno"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public APIResult SaleSendTicket(string memberno, string billno, string tableno, string payno, string branchNo, decimal idec_gift)
        {
            // Returns State = true without any database or service call.
            return new APIResult() { State = true };

        }
        #endregion

        /// <summary>
        /// 根据账单信息查询账单总金额信息
        /// </summary>
        /// <param name="billno">账单号</param>
        /// <param name="kind">-1：已点，0：已结</param>
        /// <param name="tableno">台号</param>
        /// <returns></returns>
        private decimal GetOrderCostAmt(string billno, string kind, string tableno)
        {
            // amt stays 0 only if neither the queries nor the subtraction below run, because every
            // exception is rethrown.
            decimal amt = new decimal();
            using (EVMETOR.Middleware.Data.PGSqlHelper helper = new EVMETOR.Middleware.Data.PGSqlHelper(EVMETOR.PGSQLServer.PgConfig.Current.PGSQLConnectionStrings))
            {
                var pgsql = GetConfig().Data;
                var schema = new List<JalviNo.Dinner.SocketMiddleware.Model.ReturnOrderDetailInfo>();
                try
                {
                    int count = 0;
                    decimal totalAmt = 0;
                    decimal present = 0;
                    string sql = string.Empty;
                    // Counts checkout rows for this bill and table whose state is 'N' or 'T' and
                    // whose pay number matches the order lines' pay number. The result decides
                    // which order lines are summed below.
                    sql = "select count(1) From selrofen_u_checkout_master ma\r\n\t\t                               left join selrofen_u_tmp_orderdish tor on ma.ch_billno=tor.ch_billno \r\n\t\t                               WHERE ma.ch_billno = @billno AND ma.ch_tableno = @tableno and ch_state in('N','T') and ma.ch_payno=tor.ch_payno ";
                    object obj = helper.ExecuteQueryAsSingle(sql, CommandType.Text, new NpgsqlParameter("@billno", billno ?? ""), new NpgsqlParameter("@tableno", tableno ?? ""));
                    if (obj != null)
                    {
                        count = Convert.ToInt32(obj);
                    }
                    // When matching checkout rows exist, every order line of the bill is summed.
                    // Otherwise only lines with no pay number are summed. For example, a bill with
                    // one paid line and one unpaid line, and no matching checkout row, counts only
                    // the unpaid line.
                    if (count > 0)
                    {
                        sql = "SELECT sum ( ( num_num - COALESCE( num_back,0))* num_price + num_price_add )" +
                               "\r\n\t\t                  FROM selrofen_u_tmp_orderdish WHERE ch_billno = @billno AND ch_tableno = @tableno  ";

                        // The gross is, per line, (num_num minus num_back, with null counted as 0)
                        // times num_price, plus num_price_add. For example, 3 ordered, 1 returned,
                        // at 10 with 2 added gives 22.
                        totalAmt = EVMETOR.Core.Extensions.TryDec(helper.ExecuteQueryAsSingle(sql, CommandType.Text, new NpgsqlParameter("@billno", billno ?? ""), new NpgsqlParameter("@tableno", tableno ?? "")).ToStr());
                        // This sum gives the discounted price of each line, with gifted lines
                        // ('Y') counted as 0. For example, 2 items at 10 with int_discount 20 give
                        // a gross of 20 and a discounted price of 20 * 0.8 = 16, so the result is
                        // 4. A null num_back counts as 0 here as well.
                        sql = "SELECT  sum ( case when ch_presentflag = 'Y' then 0 else( ( num_num - COALESCE( num_back,0) ) *  num_price + num_price_add ) * ( 1 - int_discount * 0.01) end)" +
                            "\r\n\t\t            FROM selrofen_u_tmp_orderdish WHERE ch_billno =  @billno AND ch_tableno =  @tableno ";
                        present = EVMETOR.Core.Extensions.TryDec(helper.ExecuteQueryAsSingle(sql, CommandType.Text, new NpgsqlParameter("@billno", billno ?? ""), new NpgsqlParameter("@tableno", tableno ?? "")).ToStr());
                    }
                    else
                    {
                        // COALESCE makes a null pay number and an empty one count the same, so
                        // both kinds of unpaid lines are included.
                        sql = "SELECT sum ( ( num_num - COALESCE( num_back,0))* num_price + num_price_add )" +
                               "\r\n\t\t                  FROM selrofen_u_tmp_orderdish WHERE ch_billno = @billno AND ch_tableno = @tableno AND COALESCE( ch_payno,'') = '' ";

                        totalAmt = EVMETOR.Core.Extensions.TryDec(helper.ExecuteQueryAsSingle(sql, CommandType.Text, new NpgsqlParameter("@billno", billno ?? ""), new NpgsqlParameter("@tableno", tableno ?? "")).ToStr());
                        sql = "SELECT  sum ( case when ch_presentflag = 'Y' then 0 else( ( num_num - COALESCE( num_back,0) ) *  num_price + num_price_add ) * ( 1 - int_discount * 0.01) end)" +
                            "\r\n\t\t            FROM selrofen_u_tmp_orderdish WHERE ch_billno =  @billno AND ch_tableno =  @tableno AND COALESCE( ch_payno,'') = '' ";
                        present = EVMETOR.Core.Extensions.TryDec(helper.ExecuteQueryAsSingle(sql, CommandType.Text, new NpgsqlParameter("@billno", billno ?? ""), new NpgsqlParameter("@tableno", tableno ?? "")).ToStr());
                    }
                    //金额保留2位数
                    decimal numdigitsanddecimals = new decimal(0, 0, 0, false, 2);
                    // The constructed decimal is 0 with two decimal places, so it leaves the value
                    // unchanged but gives it at least two decimal places. For example, a totalAmt
                    // of 20 and a present of 16 give 4.00.
                    amt = totalAmt - present - numdigitsanddecimals;
                }
                catch (Exception ex)
                {
                    EVMETOR.Middleware.Logger.WriteWCT3Log("GetOrderCostAmt", ex);
                    // Unlike the public methods above, this one logs and then rethrows, so the
                    // caller has to handle the exception.
                    throw;
                }
            }
            return amt;
        }



        /// <summary>
        /// 根据会员、账单信息查询账单总金额信息
        /// </summary>
        /// <param name="billno">账单号</param>
        /// <param name="kind">-1：已点，0：已结</param>
        /// <param name="tableno">台号</param>
        /// <param name="member">会员</param>
        /// <returns></returns>
        public decimal GetOrderCostAmt(string billno, string kind, string tableno, MemberInfo member)
        {
            // The operator ID from here is stamped on both the temporary master and the checkout
            // master below.
            EVMETOR.Middleware.Models.Sys.OperatorModel opModel = GetWct3Operator();
            DiningTableModel dining = new DiningTableModel() { Tableno = tableno, Billno = billno, Opertime = System.DateTime.Now };

            // When no temporary master is found for this table and bill, the method returns 0
            // without any calculation.
            EVMETOR.Middleware.Models.Pos.OrderTempMasterModel tmpMasterModel = GetOrderTempMasterByBillNo_WCT3(dining, "");
            EVMETOR.Middleware.Models.Pos.CheckoutMasterModel checkOutMaster = null;
            if (tmpMasterModel != null)
            {
                tmpMasterModel.OperID = opModel.VchOperID;
                VipMemberModel vip = null;
                // The checkout master starts with zero discount, present, pay discount and gift,
                // so the values read after Calcuate come only from that calculation.
                checkOutMaster = new EVMETOR.Middleware.Models.Pos.CheckoutMasterModel()
                {
                    OperID = opModel.VchOperID,
                    DtOperdate = DateTime.Now,
                    Discount = 0,
                    Present = 0,
                    PayDiscount = 0,
                    State = "Y",
                    Computer = EVMETOR.Core.Utils.Computer.Instance.ComputerName,
                    PosNo = ClientConfig.Current.PosNo,
                    Gift = 0,
                    Giftflag = "N",
                    Upflag = "N",
                    DtDate = ClientConfig.Current.CurrentSettime,
                    IsExitChcekout = false
                };
                // The member is looked up on the server only when a member number is given. When
                // several members come back, the first one is used.
                if (member != null && !string.IsNullOrEmpty(member.memberNo))
                {
                    var memberProxy = EVMETOR.Middleware.ServiceProxy.Create<EVMETOR.Middleware.Services.Vip.IVipMember>(ClientConfig.Current.ServerAddress);
                    var getMembers = memberProxy.GetMultMember(member.memberNo, ClientConfig.Current.OwnerBranch.ChBranchno, true);
                    if (getMembers != null && getMembers.Count > 0)
                    {
                        vip = getMembers[0];
                    }
                }
                // With a member, the member discount is applied and the member number is written
                // on every dish of every table. Without one, the marketing discount project is
                // applied instead.
                if (vip != null)
                {
                    string msg = string.Empty;
                    CalcMemberDiscount(vip, ref tmpMasterModel, ref msg);
                    tmpMasterModel.Tables.ToList().ForEach(t => t.OrderDishes.ToList().ForEach(d => d.VchMemberno = vip.Memberno));
                }
                else
                {
                    InitUseMarketingDisProject(tmpMasterModel, checkOutMaster, opModel.VchOperID);

                }
                // The temporary master, with its discounts already applied, is converted to an
                // order master, because Calcuate takes that type.
                EVMETOR.Middleware.Models.Pos.OrderMasterModel orderMaster = EVMETOR.Client.Common.Business.Wct3BusinessService.OrderTmpTOMaster(tmpMasterModel);
                if (vip != null)
                {
                    checkOutMaster.VipMember = vip;
                }
                var cashierSetting = EVMETOR.Middleware.Models.Sys.SysSettingModel.CashierSettingModel.GetCashierSetting(ClientConfig.Current.PosNo);
                // The cashier settings are loaded for the current POS number before the
                // calculation.
                checkOutMaster.Calcuate(orderMaster, cashierSetting, "ZU");

                var totalPrice = checkOutMaster.Cost;

                var discount = checkOutMaster.Discount;
                var present = checkOutMaster.Present;

                // For example, a cost of 100 with a discount of 10 and a present of 5 gives 85.
                return totalPrice - discount - present;

            }

            return 0M;
        }


    }
}
