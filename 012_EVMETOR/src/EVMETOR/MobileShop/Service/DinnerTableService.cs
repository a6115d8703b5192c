/*
 * Carries out a mobile client's table operations against the restaurant database: opening,
 * changing, merging and cancelling tables, locking, listing ordered dishes, calling up held
 * dishes, urging, and confirming weights. Every public method answers with an APIResult whose
 * State, Msg, Code and Data carry the outcome. Each method first runs checks through the shared
 * _dbHelper. It then either writes the rows itself or builds a JObject for NORVANIXHelper, whose
 * empty-string reply counts as success. The plain methods find the bill open on a table's main
 * party, which is the row with an empty ch_wayno. The Share variants instead name a bill and way
 * number, so one table can carry several parties.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using EVMETOR.Core;
using EVMETOR.MobileShop.Common;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Pos;
using System;
using ProductCodes = EVMETOR.Mobile.Common.ProductCodes;
using ProductFlagAttribute = EVMETOR.Mobile.Common.ProductFlagAttribute;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace EVMETOR.MobileShop.Service
{
    /// <summary>
    /// No state is kept between calls apart from the database helper, so every method reads the
    /// current rows again and two calls on the same table see each other's committed changes.
    /// </summary>
    [ProductFlag(ProductCodes.NORVANIX)]
    public class DinnerTableService : IDinnerTableService
    {
        /// <summary>
        /// Every query and update in the class goes through this helper, including the statement
        /// batches in the cancel methods and the parameter objects built by Param; it is protected,
        /// so a derived class can reach or replace it.
        /// </summary>
        protected EVMETOR.Core.Data.IDatabaseHelper _dbHelper = null;

        /// <summary>
        /// Each instance asks the factory for its own data provider, so the helper is ready before
        /// any public method runs and no method checks it for null.
        /// </summary>
        public DinnerTableService()
        {
            _dbHelper = DataProviderFactory.CreateDataProvider();
        }

        /// <summary>
        /// Doubles every single quote so caller text can sit inside a '...' literal in the
        /// interpolated SQL: O'Neil becomes O''Neil. A null input stays null, and C# interpolation
        /// turns null into empty text, so a null table number produces '' in the query.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 整单叫起
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <returns></returns>
        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult CallAllDishes(string uuid, string tableNo, string operId)
        {
            // A default result is replaced on every path below; the try turns any database or
            // conversion exception into a failed result carrying the exception message.
            JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult result = new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult();
            try
            {
                // Picks the newest in-use bill (ch_state '1') on the table whose way number is
                // empty, so on a shared table only the main party's bill is called up; limit 1
                // with dt_operdate descending chooses the latest when several rows qualify.
                string sqlBill = $@"  SELECT trim(b.ch_billno)
                                                     FROM selrofen_u_tmp_table b
                                                    WHERE trim(b.ch_tableno) = '{EscapeSql(tableNo)}' AND 
                                                          coalesce(b.ch_wayno, '') = '' and ch_state = '1' order by dt_operdate desc limit 1 
                                               ";
                // The helper returns the first column of the first row; null or a blank value
                // means the table has no such open bill, which falls to the failure branch at the
                // end.
                Object objBillno = _dbHelper.ExecuteQueryAsSingle(sqlBill, CommandType.Text, null);
                if (objBillno != null && !string.IsNullOrWhiteSpace(objBillno.ToString()))
                {
                    ///print 
                    Action task_print_callup = null;

                    // The SQL already trims, and trimming again after ToString keeps padding out
                    // of the later literals and the print payload.
                    string billno = objBillno.ToString().Trim();
                    // Collects the int_id values of the held dishes before the flag is cleared;
                    // the print task needs them, and after the update they can no longer be found
                    // by the hung flag.
                    List<string> dishIdList = new List<string>();

                    // Held dishes are those whose ch_hungflag is 'Y' in any letter case; coalesce
                    // turns a NULL flag into '', so unflagged rows never match.
                    string sqlDishs = $@"  SELECT ch_dishno, 
                                                       int_id
                                                  FROM selrofen_u_tmp_orderdish
                                                 WHERE ch_billno = '{billno}' AND 
                                                       ch_tableno = '{EscapeSql(tableNo)}' AND 
                                                       upper(coalesce(ch_hungflag, '')) = 'Y'
                                            ";
                    DataTable dtDishs = _dbHelper.ExecuteQueryAsDataTable(sqlDishs, CommandType.Text, null);
                    if (dtDishs != null && dtDishs.Rows.Count > 0)
                    {
                        foreach (DataRow row in dtDishs.Rows)
                        {
                            // Each id is stored as text through the TryStr helper, because the
                            // kitchen print payload carries dishIds as a list of strings.
                            dishIdList.Add(EVMETOR.Core.Extensions.TryStr(row["int_id"]));
                        }
                    }

                    // The update and the print run only when at least one held dish was found; a
                    // bill with no held dishes reports failure, so a second call right after a
                    // successful one fails because the first call already cleared every flag.
                    if (dishIdList != null && dishIdList.Count > 0)
                    {
                        // Clears the hung flag on every held dish of this bill and table in one
                        // statement, matching the same rows the select above listed; the cleared
                        // rows are then treated as released for cooking.
                        string sqlstr = $@"      UPDATE selrofen_u_tmp_orderdish
                                                       SET ch_hungflag = 'N'
                                                     WHERE trim(selrofen_u_tmp_orderdish.ch_billno) = '{billno}'  AND 
                                                           trim(selrofen_u_tmp_orderdish.ch_tableno) = '{EscapeSql(tableNo)}' AND 
                                                           upper(coalesce(ch_hungflag, '')) = 'Y'
                                                ";
                        _dbHelper.ExecuteNonQuery(sqlstr, CommandType.Text, null);
                        // The success result is set before the print task starts, so whatever
                        // happens in kitchen printing never changes the State returned to the
                        // caller.
                        result = new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                        {
                            State = true,
                            Msg = "整单叫起成功！"
                        };

                        if (task_print_callup == null)
                        {
                            // The lambda captures billno, tableNo and dishIdList, so the print
                            // payload holds exactly the ids read before the flags were cleared.
                            task_print_callup = new Action(() =>
                            {
                                JObject jsonParam = new JObject();
                                // The payload keys billno, tableno, dishIds and IsCallUp are the
                                // names KitchenPrint reads; IsCallUp 'Y' marks the ticket as a
                                // call-up of held dishes.
                                jsonParam.Add("billno", JToken.FromObject(billno));
                                jsonParam.Add("tableno", JToken.FromObject(tableNo));
                                jsonParam.Add("dishIds", JToken.FromObject(dishIdList));
                                jsonParam.Add("IsCallUp", JToken.FromObject("Y"));
                                NORVANIXHelper.KitchenPrint(jsonParam);
                            });
                        }
                        // The task is started and not awaited, so the method returns while
                        // printing runs on the thread pool; an exception inside the task is not
                        // seen by the surrounding catch.
                        var printTask = new System.Threading.Tasks.Task(task_print_callup);
                        printTask.Start();
                    }
                    else
                    {
                        // Reached when the bill exists but none of its dishes on this table is
                        // held.
                        result = new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                        {
                            State = false,
                            Msg = "无法获取叫起品项信息，整单叫起失败！"
                        };
                    }
                }
                else
                {
                    // Reached when the table has no in-use main-party bill, so there is nothing to
                    // call up.
                    result = new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                    {
                        State = false,
                        Msg = "无法获取叫起品项信息，整单叫起失败！"
                    };
                }
            }
            catch (Exception ex)
            {
                // Any exception from the queries or the update ends here, and its bare message
                // becomes Msg with no prefix.
                result = new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                {
                    State = false,
                    Msg = ex.Message
                };
            }
            return result;
        }

        /// <summary>
        /// 单品叫起
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <param name="dishInitId"></param>
        /// <param name="dishNo"></param>
        /// <returns></returns>
        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult CallDish(string uuid, string tableNo, string dishInitId, string dishNo, string operId)
        {
            JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult result = new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult();
            try
            {
                // The id is parsed before any query; a non-numeric value throws FormatException,
                // which the catch turns into a "单品叫起失败:" message, and the parsed int is what gets
                // embedded in both SQL statements.
                int intId = Convert.ToInt32(dishInitId);
                // Confirms that this exact order line (table, dish number and int_id) is still
                // held before anything changes; the bill number is not part of this check, only of
                // the update.
                string sqlCheck = $@"SELECT ch_dishno, int_id
                                           FROM selrofen_u_tmp_orderdish
                                           WHERE ch_tableno = '{EscapeSql(tableNo)}' and ch_dishNo = '{EscapeSql(dishNo)}' and int_id ={intId} and
                                                 upper(coalesce(ch_hungflag, '')) = 'Y'";
                DataTable dtCheck = _dbHelper.ExecuteQueryAsDataTable(sqlCheck, CommandType.Text, null);
                // A null table and an empty table both mean the line is not held, so both return
                // the same "not held, cannot call up" failure.
                if (dtCheck == null)
                {
                    return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                    {
                        State = false,
                        Msg = "当前菜品未挂起不能叫起"
                    };
                }
                if (dtCheck.Rows.Count == 0)
                {
                    return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                    {
                        State = false,
                        Msg = "当前菜品未挂起不能叫起"
                    };
                }

                // Uses the same bill lookup as CallAllDishes: the newest in-use bill on the table
                // with an empty way number.
                string sqlBill = $@"  SELECT trim(b.ch_billno)
                                                    FROM  selrofen_u_tmp_table b
                                                    WHERE trim(b.ch_tableno) = '{EscapeSql(tableNo)}' AND 
                                                          coalesce(b.ch_wayno, '') = '' and ch_state = '1' order by dt_operdate desc limit 1

                                               ";
                Object objBillno = _dbHelper.ExecuteQueryAsSingle(sqlBill, CommandType.Text, null);
                if (objBillno != null && !string.IsNullOrWhiteSpace(objBillno.ToString()))
                {
                    string billno = objBillno.ToString().Trim();

                    // The update needs no hung-flag condition because the check above already
                    // found the line held; it narrows by bill, table, int_id and dish number, so
                    // only that one line is released.
                    string sqlstr = $@"      UPDATE selrofen_u_tmp_orderdish
                                                       SET ch_hungflag = 'N'
                                                     WHERE trim(ch_billno) = '{billno}'  AND 
                                                           trim(ch_tableno) = '{EscapeSql(tableNo)}' AND 
                                                           int_id = {intId}             AND 
                                                           trim(ch_dishno) = '{EscapeSql(dishNo)}'
                                                ";
                    _dbHelper.ExecuteNonQuery(sqlstr, CommandType.Text, null);
                    // Success is decided once the update has run, without looking at its
                    // affected-row count.
                    result = new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                    {
                        State = true,
                        Msg = "单品叫起成功！"
                    };

                    // The payload always lists just this line's id, taken from the parsed int: a
                    // dishInitId of "0012" becomes 12 and is sent as "12".
                    List<string> dishIdList = new List<string>();
                    dishIdList.Add(intId.ToString());
                    // As in CallAllDishes, printing runs on a started task that is never awaited,
                    // so print failures do not reach the caller.
                    var printTask = new System.Threading.Tasks.Task(() =>
                    {
                        JObject jsonParam = new JObject();
                        jsonParam.Add("billno", JToken.FromObject(billno));
                        jsonParam.Add("tableno", JToken.FromObject(tableNo));
                        jsonParam.Add("dishIds", JToken.FromObject(dishIdList));
                        jsonParam.Add("IsCallUp", JToken.FromObject("Y"));
                        NORVANIXHelper.KitchenPrint(jsonParam);
                    });
                    printTask.Start();

                }
                else
                {
                    // The line was held but no main-party bill was found on the table, so nothing
                    // was updated.
                    result = new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                    {
                        State = false,
                        Msg = "无法获取叫起品项信息，单品叫起失败！"
                    };
                }
                // Success and the no-bill failure both leave through this return; the held-line
                // checks returned earlier.
                return result;
            }
            catch (Exception ex)
            {
                // The message gets the single-call-up failure prefix in front of the exception
                // message.
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                {
                    State = false,
                    Msg = ("单品叫起失败:" + ex.Message)

                };
            }
        }

        /// <summary>
        /// 消台
        /// </summary>
        /// <param name="tableNo"></param>
        /// <param name="billNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult CancelOpenedTable(string uuid, string tableNo, string billNo, string operId)
        {
            JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult result = new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult();
            //判断操作员权限
            string sqlstr = string.Format("Select coalesce(count(*),0)  from selrofen_sys_oper_purview where vch_operID = '{0}' and ch_purviewno = '0707' and ch_detailflag = 'Y'", EscapeSql(operId.Trim()));
            // Counts rows granting this operator the purview code in the query with ch_detailflag
            // 'Y'; the method has no try/catch, so a null operId or a database error propagates to
            // the caller as an exception.
            object objCount = _dbHelper.ExecuteQueryAsSingle(sqlstr, CommandType.Text);
            // A null scalar counts as zero, which denies the operation unless the exemption below
            // applies.
            int iCount = objCount == null ? 0 : Convert.ToInt32(objCount);
            // Operator id 0000 (after trimming) passes even without a purview row; any other
            // operator needs at least one matching row.
            if (iCount <= 0 && !operId.Trim().Equals("0000"))
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                {
                    State = false,
                    Msg = ("消台失败，登录操作员无消台权限！")
                };
            }

            //判断该桌位是否开台
            sqlstr = string.Format(@"Select trim(a.ch_billno) as ch_billno, b.ch_lockflag as ch_lockflag from selrofen_u_tmp_table a, selrofen_bt_table b 
                where trim(a.ch_billno) = trim(b.ch_billno) AND trim(a.ch_tableno) = trim(b.ch_tableno) AND trim(a.ch_tableno) = '{0}' AND b.ch_temp = 'N' AND a.ch_state = '1'  and  coalesce( ch_payno,'') = '' ", EscapeSql(tableNo.Trim()));
            // The table counts as open only when an in-use, unpaid tmp_table row and the
            // non-temporary bt_table row agree on both bill and table number.
            DataTable dtCheck = _dbHelper.ExecuteQueryAsDataTable(sqlstr, CommandType.Text); ;
            if (dtCheck == null || dtCheck.Rows.Count <= 0)
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                {
                    State = false,
                    Msg = ("消台失败，此台不存在或此台未开！")
                };
            }
            else
            {
                // The caller's billNo is replaced by the bill found on the table, so the later
                // checks and updates always act on the table's actual open bill.
                billNo = dtCheck.Rows[0]["ch_billno"].ToString().Trim();
            }
            //判断是否有菜品指定此桌位
            sqlstr = string.Format("Select coalesce(count(1),0) from selrofen_u_tmp_orderdish where trim(ch_billno) = '{0}' and trim(ch_tableno) = '{1}'", billNo, EscapeSql(tableNo.Trim()));
            // Any order-dish row for this bill and table blocks cancelling; rows are counted
            // whatever their remaining quantity, so a fully returned dish still blocks it.
            objCount = _dbHelper.ExecuteQueryAsSingle(sqlstr, CommandType.Text);
            iCount = objCount == null ? 0 : Convert.ToInt32(objCount);
            if (iCount > 0)
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                {
                    State = false,
                    Msg = ("消台失败，指定桌位存在菜品消费，不能取消开台！")
                };
            }

            sqlstr = string.Format("Select num_deposit from selrofen_u_tmp_table where trim(ch_billno) = '{0}' and trim(ch_tableno) = '{1}'", billNo, EscapeSql(tableNo.Trim()));
            objCount = _dbHelper.ExecuteQueryAsSingle(sqlstr, CommandType.Text);
            // Any nonzero deposit, positive or negative, blocks cancelling; a null scalar counts
            // as no deposit.
            decimal deposit = objCount == null ? 0M : Convert.ToDecimal(objCount);
            if (deposit != 0M)
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                {
                    State = false,
                    Msg = ("消台失败，存在押金,不能消台！")
                };
            }
            // A checkout_master row with ch_state 'Y' for this bill and table means the bill is
            // provisionally settled, which blocks cancelling.
            sqlstr = string.Format(@"SELECT COUNT(1) FROM selrofen_u_checkout_master WHERE ch_state='Y' AND trim(ch_billno)='{0}' AND trim(ch_tableno)='{1}'", billNo, EscapeSql(tableNo.Trim()));
            objCount = _dbHelper.ExecuteQueryAsSingle(sqlstr, CommandType.Text);
            iCount = objCount == null ? 0 : Convert.ToInt32(objCount);
            if (iCount > 0)
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                {
                    State = false,
                    Msg = "消台失败，已暂结，不能消台！"
                };
            }
            //check billno
            sqlstr = string.Format("Select count(1) from selrofen_u_tmp_table WHERE trim(ch_billno) = '{0}' and ch_state = '1'", billNo);
            // Counts every in-use tmp_table row of the bill across all tables, to decide whether
            // this table is the bill's last open one.
            objCount = _dbHelper.ExecuteQueryAsSingle(sqlstr, CommandType.Text);
            iCount = objCount == null ? 0 : Convert.ToInt32(objCount);

            // The statements are collected with null parameter arrays and passed together to the
            // helper's batch overload, which reports overall success as a bool.
            Dictionary<string, DbParameter[]> dictExcute = new Dictionary<string, DbParameter[]>();
            //只剩一台时,selrofen_u_master也应做消台处理
            if (iCount == 1)
            {
                // With exactly one open row left, cancelling this table closes the whole bill, so
                // the master row is cancelled too. For example, a bill open on A and B gives a
                // count of 2 when A is cancelled, leaving the master alone; cancelling B later
                // gives 1 and cancels it.
                dictExcute.Add(string.Format("Update selrofen_u_master set ch_state = '0',vch_cancel = '{0}',dt_cancel = now() where trim(ch_billno) = '{1}'", EscapeSql(operId.Trim()), billNo), null);
            }
            //临时表消台
            dictExcute.Add(string.Format("update selrofen_u_tmp_table SET ch_state = '0',vch_cancel = '{0}',dt_cancel = now() where trim(ch_billno) = '{1}' and trim(ch_tableno) = '{2}'", EscapeSql(operId.Trim()), billNo, EscapeSql(tableNo.Trim())), null);
            //餐桌表消台
            dictExcute.Add(string.Format("Update selrofen_bt_table set ch_billno = null,ch_kind = '9',dt_opertime = now(),ch_state = 'N' where trim(ch_tableno) = '{0}' AND ch_temp = 'N'", EscapeSql(tableNo.Trim())), null);

            // A false result from the batch becomes a generic failure message; the earlier checks
            // have already returned their own reasons.
            bool ok = _dbHelper.ExecuteNonQuery(dictExcute);
            if (!ok)
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                {
                    State = false,
                    Msg = ("消台失败, 不能消台！")
                };
            }
            else
            {
                // Success means the tmp_table row was closed, the bt_table row freed with ch_kind
                // '9' and ch_state 'N', and the master row also cancelled when this was the bill's
                // last table.
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                {
                    State = true,
                    Msg = ("消台成功")
                };
            }

        }

        /// <summary>
        /// 转台
        /// </summary>
        /// <param name="originalTableNo"></param>
        /// <param name="newTableNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult ChangeTable(string uuid, string originalTableNo, string newTableNo, string operId)
        {
            //判断操作员权限
            string sqlstr = string.Format("Select coalesce(count(*),0)  from selrofen_sys_oper_purview where vch_operID = '{0}' and ch_purviewno = '0704' and ch_detailflag = 'Y'", EscapeSql(operId.Trim()));
            // The transfer permission uses its own purview code with the same counting rule as
            // cancelling; no try/catch surrounds this method, so database errors propagate.
            object objCount = _dbHelper.ExecuteQueryAsSingle(sqlstr, CommandType.Text);
            int iCount = objCount == null ? 0 : Convert.ToInt32(objCount);
            // As in CancelOpenedTable, operator 0000 is exempt from the purview check.
            if (iCount <= 0 && !operId.Trim().Equals("0000"))
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                {
                    State = false,
                    Msg = ("转台失败，登录操作员无转台权限！")
                };
            }

            //判断原桌位是否开台
            sqlstr = string.Format(@"Select a.int_id as int_id, trim(b.ch_billno) as ch_billno,  trim(ch_typeno) as ch_typeno ,vch_tablename,
                a.ch_lockflag as ch_lockflag from selrofen_bt_table a,selrofen_u_tmp_table b where trim(b.ch_tableno) = '{0}' AND coalesce(a.ch_billno,'') = b.ch_billno 
                AND trim(a.ch_tableno) = trim(b.ch_tableno) AND a.ch_temp = 'N' and b.ch_state = '1' and coalesce( ch_payno,'') = ''", EscapeSql(originalTableNo.Trim()));
            // The source table must be open: a non-temporary bt_table row whose bill matches an
            // in-use, unpaid tmp_table row for that table.
            DataTable dtFrom = _dbHelper.ExecuteQueryAsDataTable(sqlstr, CommandType.Text);
            // A row with an empty bill number is treated the same as no row.
            if (dtFrom == null || dtFrom.Rows.Count <= 0 || string.IsNullOrEmpty(dtFrom.Rows[0]["ch_billno"].ToString()))
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                {
                    State = false,
                    Msg = "转出餐桌不存在或此台未开！"
                };
            }

            // The lock flag is trimmed and upper-cased, so a stored 'y ' also counts as locked.
            if (dtFrom.Rows[0]["ch_lockflag"].ToString().Trim().ToUpper().Equals("Y"))
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                {
                    State = false,
                    Msg = ("转台失败，转出餐桌已锁！")
                };
            }

            // The bill is used both for the merged-table check and, through the table rows, for
            // the transfer itself.
            string billNo = dtFrom.Rows[0]["ch_billno"].ToString().Trim();
            //判断目标桌位是否已经被待入账的桌位并掉了
            sqlstr = string.Format("select count(1) from v_u_table where trim(ch_billno) = '{0}' and trim(ch_tableno) = '{1}'", billNo, EscapeSql(newTableNo.Trim()));
            // Counts v_u_table rows linking this bill to the target table; a match means the
            // target already belongs to the same bill, so the transfer is refused.
            objCount = _dbHelper.ExecuteQueryAsSingle(sqlstr, CommandType.Text);
            iCount = objCount == null ? 0 : Convert.ToInt32(objCount);
            if (iCount > 0)
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                {
                    State = false,
                    Msg = ("转入桌台[" + newTableNo + "]是原并单中的餐桌,不能转入！")
                };
            }
            //判断目标桌位是否已开台
            sqlstr = string.Format(@"Select trim(b.ch_billno) as ch_billno from selrofen_bt_table a,selrofen_u_tmp_table b where trim(b.ch_tableno) = '{0}' 
                and trim(a.ch_tableno) = trim(b.ch_tableno) AND coalesce(trim(a.ch_billno),'') = trim(b.ch_billno) and b.ch_state = '1' AND a.ch_temp = 'N' 
                and coalesce( ch_payno,'') = '' limit 1", EscapeSql(newTableNo.Trim()));
            // Any bill returned for the target means a party is already open there, and the
            // transfer is refused; a null scalar is read as empty, meaning free.
            objCount = _dbHelper.ExecuteQueryAsSingle(sqlstr, CommandType.Text);
            string strBillNo = objCount == null ? string.Empty : objCount.ToString();
            if (!string.IsNullOrEmpty(strBillNo))
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                {
                    State = false,
                    Msg = ("转台失败，转入餐桌已开台！")
                };
            }
            //判断目标桌位是否存在且可用
            DataTable dtTo = _dbHelper.ExecuteQueryAsDataTable(string.Format("Select ch_typeno, vch_tablename, ch_lockflag FROM selrofen_bt_table where trim(ch_tableno) = '{0}' AND ch_temp = 'N'", EscapeSql(newTableNo.Trim())), CommandType.Text);
            // The target must exist as a non-temporary table; a missing row and a disabled table
            // get the same message because the query cannot tell them apart.
            if (dtTo == null || dtTo.Rows.Count <= 0)
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                {
                    State = false,
                    Msg = ("转台失败，转入餐桌号不存在或停用！")
                };
            }
            else
            {
                // A locked target is refused with the same normalised comparison used for the
                // source.
                if (dtTo.Rows[0]["ch_lockflag"].ToString().Trim().ToUpper().Equals("Y"))
                {
                    return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                    {
                        State = false,
                        Msg = ("转台失败，转入餐桌已锁！")
                    };
                }
            }
            // Loads the full display row for both tables. Tablename gets a '(反)' suffix when the
            // joined tmp_table row carries a pay number, and the join takes only the main party
            // (empty ch_wayno), so shared parties are not sent.
            sqlstr = string.Format(@"SELECT  a.ch_tableno AS Tableno ,
                    coalesce(e.int_print,0) as Int_print,
                    a.ch_temp AS Temp ,
                    a.int_id AS Id ,
                    case when coalesce(e.ch_payno,'') != '' then a.vch_tablename || '(' || '反' || ')'
                    else a.vch_tablename end as Tablename,
                    --a.vch_tablename AS Tablename ,
                    a.ch_typeno AS Typeno ,
                    a.ch_areano AS Areano ,
                    a.int_person AS Person ,
                    a.ch_billno AS Billno ,
                    a.ch_lockflag AS Lockflag ,
                    a.ch_state AS State ,
                    a.dt_opertime as OperTime,
                    ch_kind AS Kind ,
                    coalesce(e.ch_wayno,'') AS WayNo ,
                    '' as WayName,
                    ch_lockman AS Lockman ,
                    b.vch_areaname AS AreaName ,
                    c.vch_typename AS TypeName ,
                    c.vch_picname AS Picname,
		            coalesce(e.int_person,a.int_person) AS CurrentPerson,
		            coalesce(e.num_cost,0) * 1.00 AS Cost,
                    coalesce(d.int_flowNo,0) as  FlowNo 
            FROM    selrofen_bt_table AS a
                    LEFT JOIN selrofen_bt_table_area b ON a.ch_areano = b.ch_areano
                    LEFT JOIN selrofen_bt_table_type c ON a.ch_typeno = c.ch_typeno
		            LEFT JOIN selrofen_u_tmp_master d ON  a.ch_billno = d.ch_billno 
		            LEFT JOIN selrofen_u_tmp_table e ON e.ch_billno = a.ch_billno  AND a.ch_tableno = e.ch_tableno AND  coalesce(e.ch_wayno ,'') = '' 
            WHERE trim(a.ch_tableno) IN( '{0}', '{1}')", EscapeSql(originalTableNo.Trim()), EscapeSql(newTableNo.Trim()));
            // The SQL returns a.ch_tableno untrimmed, so the rows are split into source and target
            // in C# by comparing trimmed numbers.
            DataTable dt_tables = _dbHelper.ExecuteQueryAsDataTable(sqlstr, CommandType.Text);
            // CopyToDataTable throws when nothing matches, so this step depends on the earlier
            // checks having found both tables; with no try/catch here, such an exception reaches
            // the caller.
            DataTable from = (from o in dt_tables.AsEnumerable() where Convert.ToString(o["Tableno"]).Trim() == originalTableNo.Trim() select o).CopyToDataTable();
            DataTable to = (from o in dt_tables.AsEnumerable() where Convert.ToString(o["Tableno"]).Trim() == newTableNo.Trim() select o).CopyToDataTable();
            // Json.NET serialises each DataTable as an array of row objects under From and To,
            // which ChangeTable receives together with the trimmed operator id.
            JObject jsonParams = new Newtonsoft.Json.Linq.JObject();
            jsonParams.Add("From", JToken.FromObject(from));
            jsonParams.Add("To", JToken.FromObject(to));
            // ChangeTable reports success with an empty string; any other text is returned
            // unchanged as the failure message.
            string result = NORVANIXHelper.ChangeTable(jsonParams, operId.Trim());
            if (string.IsNullOrEmpty(result))
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = true, Msg = "转台成功!" };
            }
            else
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = false, Msg = result };

            }
        }

        /// <summary>
        /// 并台
        /// </summary>
        /// <param name="mainTableNo"></param>
        /// <param name="subTableNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult MergeTable(string uuid, string mainTableNo, string subTableNo, string operId)
        {
            //判断操作员权限
            string sqlstr = string.Format("Select coalesce(count(*),0)  from selrofen_sys_oper_purview where vch_operID = '{0}' and ch_purviewno = '0402' and ch_detailflag = 'Y'", EscapeSql(operId.Trim()));
            // The merge permission uses its own purview code.
            object objCount = _dbHelper.ExecuteQueryAsSingle(sqlstr, CommandType.Text);
            int iCount = objCount == null ? 0 : Convert.ToInt32(objCount);
            //判断当前操作员是否有并台权限
            if (iCount <= 0)
            {
                // Unlike cancelling and transferring, no operator id is exempt here: without a
                // matching purview row the merge is refused.
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                {
                    State = false,
                    Msg = ("登录操作员无并台权限！")
                };
            }

            // The comparison is exact and untrimmed, so "A1" and "A1 " pass this check as
            // different tables; the later queries, which do not trim the input, would then fail to
            // find "A1 ".
            if (mainTableNo.Equals(subTableNo))
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                {
                    State = false,
                    Msg = ("并台失败，主餐桌和目标餐桌不能一样！")
                };
            }


            //判断主桌位是否开台
            sqlstr = string.Format(@"Select a.int_id as int_id, trim(b.ch_billno) as ch_billno,  trim(ch_typeno) as ch_typeno ,vch_tablename,
                a.ch_lockflag as ch_lockflag from selrofen_bt_table a,selrofen_u_tmp_table b where trim(b.ch_tableno) = '{0}' AND coalesce(a.ch_billno,'') = b.ch_billno 
                AND trim(a.ch_tableno) = trim(b.ch_tableno) AND a.ch_temp = 'N' and b.ch_state = '1' and coalesce( ch_payno,'') = ''", EscapeSql(mainTableNo));
            // The main table must be open under the same join rule ChangeTable uses; mainTableNo
            // is escaped but not trimmed, so it has to equal the trimmed column value exactly.
            DataTable dtFrom = _dbHelper.ExecuteQueryAsDataTable(sqlstr, CommandType.Text);
            if (dtFrom == null || dtFrom.Rows.Count <= 0 || string.IsNullOrEmpty(dtFrom.Rows[0]["ch_billno"].ToString()))
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                {
                    State = false,
                    Msg = "主餐桌不存在或此台未开！"
                };
            }
            // A locked main table cannot take part in a merge.
            if (dtFrom.Rows[0]["ch_lockflag"].ToString().Trim().ToUpper().Equals("Y"))
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                {
                    State = false,
                    Msg = ("并台失败，主餐桌已锁！")
                };
            }
            //主餐桌暂结判断
            string strBillNo = dtFrom.Rows[0]["ch_billno"].ToString();
            // A provisionally settled main bill (checkout_master state 'Y') blocks the merge.
            sqlstr = string.Format(@"SELECT COUNT(1) FROM selrofen_u_checkout_master WHERE ch_state='Y' AND trim(ch_billno)='{0}' AND trim(ch_tableno)='{1}'", strBillNo, EscapeSql(mainTableNo));
            objCount = _dbHelper.ExecuteQueryAsSingle(sqlstr, CommandType.Text);
            iCount = objCount == null ? 0 : Convert.ToInt32(objCount);
            if (iCount > 0)
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                {
                    State = false,
                    Msg = ("并台失败，已暂结，不能并台！")
                };
            }
            //判断目标桌位是否已开台
            sqlstr = string.Format(@"Select a.int_id as int_id, trim(b.ch_billno) as ch_billno,  trim(ch_typeno) as ch_typeno ,vch_tablename,
                a.ch_lockflag as ch_lockflag from selrofen_bt_table a,selrofen_u_tmp_table b where trim(b.ch_tableno) = '{0}' AND coalesce(a.ch_billno,'') = b.ch_billno 
                AND trim(a.ch_tableno) = trim(b.ch_tableno) AND a.ch_temp = 'N' and b.ch_state = '1' and coalesce( ch_payno,'') = ''", EscapeSql(subTableNo));
            // The sub table must be open under the same rule as the main table.
            DataTable dtTo = _dbHelper.ExecuteQueryAsDataTable(sqlstr, CommandType.Text);
            if (dtTo == null || dtTo.Rows.Count <= 0 || string.IsNullOrEmpty(dtTo.Rows[0]["ch_billno"].ToString()))
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                {
                    State = false,
                    Msg = "目标餐桌不存在或此台未开！"
                };
            }

            // A locked sub table also blocks the merge.
            if (dtTo.Rows[0]["ch_lockflag"].ToString().Trim().ToUpper().Equals("Y"))
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                {
                    State = false,
                    Msg = ("并台失败，目标餐桌已锁！")
                };
            }
            //目标桌位暂结判断
            sqlstr = string.Format(@"SELECT COUNT(1) FROM selrofen_u_checkout_master WHERE ch_state='Y' AND trim(ch_billno)='{0}' AND trim(ch_tableno)='{1}'", dtTo.Rows[0]["ch_billno"].ToString(), EscapeSql(subTableNo));
            // The sub table's settlement is checked against its own bill, read from the row found
            // above.
            objCount = _dbHelper.ExecuteQueryAsSingle(sqlstr, CommandType.Text);
            iCount = objCount == null ? 0 : Convert.ToInt32(objCount);
            if (iCount > 0)
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                {
                    State = false,
                    Msg = "并台失败，已暂结，不能并台！"
                };
            }

            // Only the two table numbers and the operator are sent; MergeTable is left to work out
            // the bills itself.
            JObject jsonParams = new JObject();
            jsonParams.Add("MainTableNo", JToken.FromObject(mainTableNo));
            jsonParams.Add("SubTableNo", JToken.FromObject(subTableNo));
            jsonParams.Add("OperId", JToken.FromObject(operId));

            // As with ChangeTable, an empty reply means success and any text is passed back as the
            // failure message.
            string result = NORVANIXHelper.MergeTable(jsonParams);

            if (string.IsNullOrEmpty(result))
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = true, Msg = "并台成功!" };
            }
            else
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = false, Msg = result };
            }
        }

        /// <summary>
        /// 修改开台
        /// </summary>
        /// <param name="tableNo"></param>
        /// <param name="preson"></param>
        /// <param name="bookNo"></param>
        /// <param name="operId"></param>
        /// <param name="markid"></param>
        /// <param name="waiter"></param>
        /// <param name="memo"></param>
        /// <returns></returns>
        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult ModifyOpenedTable(string uuid, string tableNo, int preson, string bookNo, string operId, string markid, string waiter, string memo)
        {
            // A null or empty memo becomes "", so the Trim in the update never sees null.
            if (string.IsNullOrEmpty(memo))
            {
                memo = "";
            }

            //判断该桌位是否开台
            string sqlstr = string.Format(@"select a.ch_billno as ch_billno,b.ch_lockflag as ch_lockflag from selrofen_u_tmp_table a, selrofen_bt_table b
	            where trim(a.ch_billno) = trim(b.ch_billno) AND trim(a.ch_tableno) = trim(b.ch_tableno) AND b.ch_temp = 'N' AND trim(a.ch_tableno) = '{0}'
	            AND a.ch_state = '1'  and coalesce( ch_payno,'') = '' limit 1", EscapeSql(tableNo.Trim()));
            // Requires an open, unpaid main bill on the table; limit 1 keeps one row, and its bill
            // is trimmed only when it is read below.
            DataTable dtSql = _dbHelper.ExecuteQueryAsDataTable(sqlstr, CommandType.Text);
            if (dtSql == null || dtSql.Rows.Count <= 0)
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                {
                    State = false,
                    Msg = "开台修改失败，此台未开！"
                };
            }
            // Editing is refused while the table is locked, using the trimmed, upper-cased flag.
            if (dtSql.Rows[0]["ch_lockflag"].ToString().Trim().ToUpper().Equals("Y"))
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                {
                    State = false,
                    Msg = "开台修改失败，此台已锁！"
                };
            }
            //如果服务员编码有传入，则判断是否存在
            if (!string.IsNullOrWhiteSpace(waiter) && !waiter.Trim().Equals("0000"))
            {
                // A waiter given and not 0000 must exist as an employee joined to a branch
                // operator row; the input is escaped but not trimmed, while the column is trimmed,
                // so padded input is not found.
                sqlstr = string.Format(@"SELECT a.vch_empno as VchOperID,a.vch_empname as VchOperator from selrofen_sys_emp a ,
                                        selrofen_sys_oper_branchyg b   
                                        WHERE RTRIM(a.vch_empno)=RTRIM(b.vch_operID) and trim(vch_empno) = '{0}'", EscapeSql(waiter));
                // Only the first column is read; a null or blank value means no matching employee.
                Object objOper = _dbHelper.ExecuteQueryAsSingle(sqlstr, CommandType.Text);
                if (objOper == null || string.IsNullOrWhiteSpace(objOper.ToString()))
                {
                    return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                    {
                        State = false,
                        Msg = ("开台修改失败，服务员不存在！")
                    };
                }
            }

            //如果营销员编码有传入，则判断是否存在
            if (!string.IsNullOrWhiteSpace(markid) && !markid.Trim().Equals("0000"))
            {
                // A marketer must pass the same employee lookup and also carry ch_markflag 'Y'.
                sqlstr = string.Format(@"SELECT  a.vch_empno as VchOperID,a.vch_empname as VchOperator from selrofen_sys_emp a ,
                                        selrofen_sys_oper_branchyg b   
                                        WHERE RTRIM(a.vch_empno)=RTRIM(b.vch_operID) and a.ch_markflag='Y' and trim(vch_empno) = '{0}'", EscapeSql(markid));
                Object objMarket = _dbHelper.ExecuteQueryAsSingle(sqlstr, CommandType.Text);
                if (objMarket == null || string.IsNullOrWhiteSpace(objMarket.ToString()))
                {
                    return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                    {
                        State = false,
                        Msg = ("开台修改失败，营销员不存在！")
                    };
                }
            }
            //修改开台
            string billNo = dtSql.Rows[0]["ch_billno"].ToString().Trim();
            // Writes person count, memo, waiter and marketer onto the open row. A null waiter
            // becomes '', and a null markid also ends up as '', because EscapeSql keeps null and
            // interpolation prints it as empty. For example, preson 4 and memo " window " store 4
            // and 'window'.
            int result = _dbHelper.ExecuteNonQuery(string.Format("update selrofen_u_tmp_table set int_person = {0}, vch_memo = '{1}', vch_waiter= '{2}',vch_markid= '{5}' where trim(ch_tableno) = '{3}' and trim(ch_billno) = '{4}'", preson.ToString(), EscapeSql(memo.Trim()), EscapeSql((waiter ?? string.Empty).Trim()), EscapeSql(tableNo.Trim()), billNo, EscapeSql(markid)), CommandType.Text);
            // The affected-row count decides the result, so a row that vanished between the check
            // and the update reports failure.
            if (result > 0)
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                {
                    State = true,
                    Msg = ("开台修改成功！")
                };
            }
            else
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                {
                    State = false,
                    Msg = ("开台修改失败！")
                };
            }
        }

        /// <summary>
        /// 获取开台状态
        /// </summary>
        /// <param name="tableNo"></param>
        /// <returns></returns>
        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult OpenTableCheck(string uuid, string tableNo)
        {
            // Reads the table's current bill number and returns one of four IsOpened codes: N (no
            // such table), K (opened), Y (reserved) and E (free and unreserved); State is true in
            // every case, so callers read IsOpened.
            DataTable dt = _dbHelper.ExecuteQueryAsDataTable($@"SELECT ch_billno FROM selrofen_bt_table WHERE TRIM(ch_tableno) = '{EscapeSql(tableNo.Trim())}' AND ch_temp = 'N'", CommandType.Text);
            if (dt == null || dt.Rows.Count <= 0)
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                {
                    State = true,
                    Data = new
                    {
                        IsOpened = "N",
                        Msg = "餐桌不存在或已停用",
                        CountNum = string.Empty,
                        ReserveName = string.Empty,
                        Mobile = string.Empty,
                        ReserveTime = string.Empty
                    }
                };
            }
            // Field<string> yields null for a DBNull bill, which sends a table with no bill to the
            // reservation branch.
            var billno = dt.Rows[0].Field<string>("ch_billno");
            if (!string.IsNullOrEmpty(billno))
            {

                // Reads the party size from the table's tmp_table row; a missing or empty value
                // leaves person at 0, which is reported as "0".
                object objPerson = _dbHelper.ExecuteQueryAsSingle($@"select int_person From selrofen_u_tmp_table where trim(ch_billno)='{billno}' and trim(ch_tableno)='{EscapeSql(tableNo)}'", CommandType.Text, null);
                int person = 0;
                if (objPerson != null && !string.IsNullOrEmpty(objPerson.ToString()))
                {
                    person = Convert.ToInt32(objPerson);
                }
                // For an opened table, Msg carries the bill number rather than a text message.
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                {
                    State = true,
                    Data = new
                    {
                        IsOpened = "K",
                        Msg = billno,
                        CountNum = person.ToString(),
                        ReserveName = string.Empty,
                        Mobile = string.Empty,
                        ReserveTime = string.Empty
                    }
                };
            }
            else
            {
                // The reservation fields default to empty strings, so the E answer carries blanks
                // instead of nulls.
                string reserveName = string.Empty;
                string countNum = string.Empty;
                string mobile = string.Empty;
                string reserveTime = string.Empty;

                // E stays the answer unless the reservation query below finds a row.
                string isReserve = "E";
                string reserveID = string.Empty;
                // Finds the active reservation (ch_state '1') whose detail for this table is in
                // state '1' or '4'; ordering by int_id with limit 1 picks the lowest-numbered one
                // when several apply.
                string sql = $"select d.ch_tableno,r.int_id,r.ch_bookingperson,r.ch_time,r.ch_appointmentphone,r.ch_remark,b.vch_name from selrofen_bt_table_reservation r inner join selrofen_bt_table_reservationdetail d on r.int_id = d.ch_reservationid inner join selrofen_bt_bustype b on b.ch_bustype = r.ch_bustype where trim(d.ch_tableno)='{EscapeSql(tableNo)}' and r.ch_state = '1' and d.ch_state in ('1','4') order by r.int_id limit 1";
                dt = _dbHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
                if (dt != null && dt.Rows.Count > 0)
                {
                    reserveName = dt.Rows[0]["ch_bookingperson"].ToString();
                    mobile = dt.Rows[0]["ch_appointmentphone"].ToString();
                    reserveTime = dt.Rows[0]["ch_time"].ToString();
                    // CountNum here holds the booking-type name from selrofen_bt_bustype, not a
                    // head count, even though the opened case puts a number in the same field.
                    countNum = dt.Rows[0]["vch_name"].ToString();//选择的预订类型
                    reserveID = dt.Rows[0]["int_id"].ToString();//预订单id

                    isReserve = "Y";
                }

                // For a reservation, Msg carries the reservation id, which OpenTable later expects
                // after a caret in the table number.
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                {
                    State = true,
                    Data = new
                    {
                        IsOpened = isReserve,
                        Msg = reserveID,//返回预订单orderid
                        CountNum = countNum,//类型
                        ReserveName = reserveName,
                        Mobile = mobile,
                        ReserveTime = reserveTime
                    }
                };
            }
        }

        /// <summary>
        /// 餐桌加锁(设置CYBR_BT_TABLE.ch_lockflag字段)
        /// </summary>
        /// <param name="tableNo">餐桌代码</param>
        /// <param name="billNo">单据号</param>
        /// <returns></returns>
        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult TableLock(string uuid, string tableNo, string billNo)
        {
            string lockFlag = string.Empty;
            // Looks up the table by both table and bill number, so a wrong bill for the table
            // finds no row and reports the bill as not open.
            DataTable dtLockFlag = _dbHelper.ExecuteQueryAsDataTable($@"SELECT ch_lockflag FROM selrofen_bt_table WHERE trim(ch_tableno) = '{EscapeSql(tableNo.Trim())}' and trim(ch_billno) = '{EscapeSql(billNo.Trim())}'", CommandType.Text);
            // No row means the table is not open under this bill, and nothing is toggled.
            if (dtLockFlag.Rows.Count <= 0)
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult
                {
                    State = false,
                    Msg = "此单没开台或不存在!"
                };

            }
            // The method toggles the lock: a normalised flag of 'Y' gives "1" and leads to
            // unlocking, anything else gives "0" and leads to locking.
            lockFlag = Convert.ToString(dtLockFlag.Rows[0]["ch_lockflag"]).Trim().ToUpper().Equals("Y") ? "1" : "0";
            if (lockFlag.Equals("0"))
            {
                if (dtLockFlag.Rows[0].Field<string>("ch_lockflag").Equals("Y"))
                {
                    return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult
                    {
                        State = false,
                        Msg = "此单已锁定!"
                    };
                }
                // The coalesce condition lets a NULL flag count as unlocked, and the update only
                // applies while the row is still unlocked; if another client locked it after the
                // read, zero rows change and the call reports failure.
                string sql = $@"update selrofen_bt_table set ch_lockflag = 'Y' where trim(ch_tableno) = '{EscapeSql(tableNo.Trim())}' and trim(ch_billno) = '{EscapeSql(billNo.Trim())}' 
                    and coalesce(ch_lockflag,'N') = 'N'";
                // The affected-row count is the only success signal; zero rows return "餐桌加锁失败!".
                int result = _dbHelper.ExecuteNonQuery(sql, CommandType.Text);
                if (result <= 0)
                {
                    return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult
                    {
                        State = false,
                        Msg = "餐桌加锁失败!"
                    };
                }
                else
                {
                    return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult
                    {
                        State = true,
                        Msg = "成功锁定!"
                    };
                }
            }
            else
            {
                if (dtLockFlag.Rows[0].Field<string>("ch_lockflag").Equals("N"))
                {
                    return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult
                    {
                        State = false,
                        Msg = "此单没有加锁，不需解锁!"
                    };
                }
                // The unlock update only touches rows still holding 'Y', so a concurrent unlock
                // between the read and the write leaves zero rows and reports failure.
                string sql = $@"update selrofen_bt_table set ch_lockflag = 'N' where trim(ch_tableno) = '{EscapeSql(tableNo.Trim())}' and trim(ch_billno) = '{EscapeSql(billNo.Trim())}' 
                    and ch_lockflag = 'Y'";
                // As with locking, the affected-row count decides which message comes back.
                int result = _dbHelper.ExecuteNonQuery(sql, CommandType.Text);
                if (result <= 0)
                {
                    return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult
                    {
                        State = false,
                        Msg = "餐桌解锁失败!"
                    };
                }
                else
                {
                    return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult
                    {
                        State = true,
                        Msg = "成功解锁!"
                    };
                }

            }
        }

        /// <summary>
        /// 整桌催菜
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="tableNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult UrgeDishes(string uuid, string tableNo, string operId)
        {
            JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult result = new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult();
            try
            {
                // Only the table and operator are sent, so SetTableUrgent applies to the whole
                // table; the Urge helper further down adds bill, way and dish keys for the
                // narrower cases.
                JObject jsonParams = new JObject();
                jsonParams.Add("tableno", JToken.FromObject(tableNo));
                jsonParams.Add("operid", JToken.FromObject(operId));
                // An empty reply means success; any other text is appended to the failure prefix.
                string strResult = NORVANIXHelper.SetTableUrgent(jsonParams);
                if (string.IsNullOrEmpty(strResult))
                {
                    result.State = true;
                    result.Msg = "整桌催菜成功";
                }
                else
                {
                    result.State = false;
                    result.Msg = "整桌催菜失败:" + strResult;
                }
            }
            catch (Exception ex)
            {
                result.State = false;
                // ex.ToString() puts the exception type and stack trace into Msg, where most other
                // methods here use only Message.
                result.Msg = "整桌催菜失败:" + ex.ToString();
            }
            return result;
        }

        /// <summary>
        /// 获取餐桌消费菜品
        /// </summary>
        /// <param name="tableNo"></param>
        /// <returns></returns>
        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult GetTableDishs(string uuid, string tableNo, bool isAfter)
        {
            // Passing null for the bill makes GetBillDishs take the bill found open on the table.
            return GetBillDishs(tableNo, null, isAfter);
        }

        /// <summary>
        /// billNo null: the bill open on the table; the shared-table forms name theirs.
        /// </summary>
        private JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult GetBillDishs(string tableNo, string billNo, bool isAfter)
        {
            // All outcomes are filled into this one instance, except the early not-open return.
            JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult result = new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult();
            try
            {
                //判断该桌位是否开台
                string sqlstr = string.Format(@"Select trim(a.ch_billno) as ch_billno, b.ch_lockflag as ch_lockflag from selrofen_u_tmp_table a, selrofen_bt_table b 
                where trim(a.ch_billno) = trim(b.ch_billno) AND trim(a.ch_tableno) = trim(b.ch_tableno) AND trim(a.ch_tableno) = '{0}' AND b.ch_temp = 'N' AND a.ch_state = '1'  ", EscapeSql(tableNo.Trim()));
                // The table must be open (in-use tmp_table row matching bt_table); unlike the
                // cancel and modify checks, this one does not exclude paid rows.
                DataTable dtCheck = _dbHelper.ExecuteQueryAsDataTable(sqlstr, CommandType.Text); ;
                if (dtCheck == null || dtCheck.Rows.Count <= 0)
                {
                    return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                    {
                        State = false,
                        Msg = ("此台不存在或此台未开！")
                    };
                }
                // A bill given by the caller overrides the one found; the open-table check above
                // still runs either way, so a shared bill is listed only while the table's own
                // bill is open too.
                string billno = billNo ?? (dtCheck.Rows[0]["ch_billno"] == null ? "" : dtCheck.Rows[0]["ch_billno"].ToString().Trim());

                // cCount stays 0 when isAfter is true, because then no checkout_master check is
                // made.
                int cCount = 0;
                if (!isAfter)
                {
                    //换台之后（checkout_master表才更新），split表变成更新状态，判断下有无消费数据，没有直接返回空
                    string sql = $@"select count(0) from selrofen_u_checkout_master where ch_billno = '{billno}' and ch_state = 'Y' and num_cost != 0 ";
                    // Counts provisionally settled checkout_master rows (state 'Y') with a nonzero
                    // cost for the bill; without one, the isAfter false view has nothing to show.
                    object obj = _dbHelper.ExecuteQueryAsSingle(sql, CommandType.Text, null);
                    // TryInt turns the scalar into an int, so a null result counts as zero.
                    cCount = EVMETOR.Core.Extensions.TryInt(obj);
                }
                //假如不是 分单之前 && 没有分单记录 是空台 直接返回
                if (!isAfter && cCount <= 0)
                {
                    // With isAfter false and no settled row, the call still succeeds but Data is
                    // null, and callers must accept that in place of an empty list.
                    result.State = true;
                    result.Msg = "操作成功";
                    result.Data = null;
                    return result;
                }

                // The isAfter false branch reads selrofen_u_orderdish and its memo table; the else
                // branch reads the tmp_ versions of both.
                if (!isAfter && cCount > 0)
                {
                    // Lists lines with a positive net quantity (num_num − num_back) in int_id
                    // order; subqueries add the dish name and an isout flag that is 'Y' when an
                    // out_log row matches the bill, dish, spec and table.
                    sqlstr = $@"  SELECT  ch_billno ,
                                                int_id ,
                                                ch_dishno ,
                                                num_num ,
                                                num_back ,
                                                num_price ,
                                                num_price_add ,
                                                vch_spec ,
                                                ch_presentflag ,
                                                ch_suitflag ,
                                                COALESCE(ch_hungflag, 'N') AS ch_hungflag ,
                                                ( SELECT    vch_dishname
                                                  FROM      selrofen_bt_dish
                                                  WHERE     RTRIM(ch_dishno) = RTRIM(selrofen_u_orderdish.ch_dishno)
                                                ) AS vch_dishname ,
                                                ( SELECT    CASE WHEN COUNT(1) > 0 THEN 'Y'
                                                                 ELSE 'N'
                                                            END AS isout
                                                  FROM      selrofen_u_out_log
                                                  WHERE     ch_billno = selrofen_u_orderdish.ch_billno
                                                            AND ch_dishno = selrofen_u_orderdish.ch_dishno
                                                            AND vch_spec = selrofen_u_orderdish.vch_spec
                                                            AND ch_tableno = selrofen_u_orderdish.ch_tableno
                                                ) AS isout
                                        FROM    selrofen_u_orderdish
                                        WHERE   trim(ch_billno) = '{billno}'
                                                AND trim(ch_tableno) = '{EscapeSql(tableNo.Trim())}'
                                                AND ( num_num - num_back > 0 )   order by int_id asc ";
                    // A null DataTable leaves the list empty, so the result is still a success
                    // with no dishes.
                    DataTable dt_dishs = _dbHelper.ExecuteQueryAsDataTable(sqlstr, CommandType.Text, null);
                    List<object> list = new List<object>();
                    if (dt_dishs != null)
                    {
                        int intId = 0;

                        #region 加入厨打需求
                        // All memo rows of the bill are loaded once and matched to dishes in
                        // memory, which avoids one query per dish.
                        string sqlMemo = $@" SELECT ch_billno as ChBillno
		                                                            ,ch_tableno as ChTableno
		                                                            ,int_id as IntId
		                                                            ,int_pm_id as IntPmId
		                                                            ,vch_print_memo as VchPrintMemo
		                                                            ,num_price_add as NumPriceAdd
		                                                            ,num_num as NumNum
		                                                            ,num_back as NumBack
		                                                            ,ch_hand as ChHand
		                                                            ,ch_qtyflag as ChQtyflag
		                                                            ,ch_no as ChNo
		                                                            ,ch_upflag as ChUpflag
		                                                            ,ch_materialflag as ChMaterialflag
	                                                          FROM selrofen_u_orderdish_memo where trim(ch_billno)='{billno}' ";
                        // The mapper fills OrderTempDishMemoModel objects from the aliased
                        // columns, so the aliases must match the model's property names.
                        var dishMemos = _dbHelper.ExecuteQueryAsListWithMapper<OrderTempDishMemoModel>(sqlMemo, CommandType.Text);

                        string suitstr = "";
                        string memoStr = "";
                        foreach (DataRow row in dt_dishs.Rows)
                        {
                            // Both strings are reset for each row, so the suit prefix and memos of
                            // one dish never carry over to the next.
                            suitstr = "";
                            memoStr = "";
                            intId = EVMETOR.Core.Extensions.TryInt(row["int_id"]);

                            // Memos match on the dish's int_id and on ChTableno equal to the
                            // trimmed table number; the comparison is exact, so a padded stored
                            // table number finds no memos.
                            var memos = dishMemos.Where(x => x.IntId == intId && x.ChTableno == tableNo.Trim()).ToList();
                            if (memos != null && memos.Count > 0)
                            {
                                memos.ForEach(m =>
                                {
                                    // A memo whose quantity flag is Y or B (any case) gets its net
                                    // quantity appended: memo "Spicy" with NumNum 3 and NumBack 1
                                    // becomes "Spicy×2;". Other memos are appended plainly, so the
                                    // result is like "Spicy×2;Less salt;".
                                    if (!string.IsNullOrEmpty(m.ChQtyflag) && new[] { "Y", "B" }.Contains(m.ChQtyflag.ToUpper()))
                                    {
                                        memoStr += $@"{m.VchPrintMemo}×{(m.NumNum - m.NumBack).ToString("#0.##")}" + ";";
                                    }
                                    else
                                    {
                                        memoStr += m.VchPrintMemo + ";";
                                    }
                                });
                            }
                            //判断是否套餐
                            if (EVMETOR.Core.Extensions.TryStr(row["ch_suitflag"]).Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                            {
                                // Set meals are shown by prefixing "[套]" to the dish name.
                                suitstr = "[套]";
                            }

                            // CountNum is the net quantity, and Price adds the add-on price to the
                            // base price with two decimals: 2.5 + 18 gives "20.50". SpecPrice is
                            // the add-on price text, with "0.00" as TryStr's fallback value.
                            list.Add(new
                            {
                                BillNo = row["ch_billno"].ToString(),
                                IntId = intId.ToString(),
                                DishNo = row["ch_dishno"].ToString(),
                                SpecPrice = EVMETOR.Core.Extensions.TryStr(row["num_price_add"], "0.00"),
                                ExtNo = row["vch_spec"] == null ? "" : row["vch_spec"].ToString(),
                                DishName = suitstr + row["vch_dishname"].ToString(),
                                CountNum = (EVMETOR.Core.Extensions.TryDec(row["num_num"]) - EVMETOR.Core.Extensions.TryDec(row["num_back"])).ToString(),
                                Price = (EVMETOR.Core.Extensions.TryDec(row["num_price_add"]) + EVMETOR.Core.Extensions.TryDec(row["num_price"])).ToString("#0.00"),
                                PresentFlag = row["ch_presentflag"].ToString(),
                                HungFlag = row["ch_hungflag"].ToString(),
                                IsOut = row["isout"].ToString(),
                                Memos = memoStr
                            });
                        }
                        #endregion

                    }
                    // Reached even when dt_dishs was null, giving a successful empty list.
                    result.State = true;
                    result.Msg = "操作成功";
                    result.Data = list;
                }
                else
                {
                    // Same query shape against selrofen_u_tmp_orderdish; this branch runs whenever
                    // isAfter is true and needs no settled checkout_master row.
                    sqlstr = $@"  SELECT  ch_billno ,
                                                int_id ,
                                                ch_dishno ,
                                                num_num ,
                                                num_back ,
                                                num_price ,
                                                num_price_add ,
                                                vch_spec ,
                                                ch_presentflag ,
                                                ch_suitflag ,
                                                COALESCE(ch_hungflag, 'N') AS ch_hungflag ,
                                                ( SELECT    vch_dishname
                                                  FROM      selrofen_bt_dish
                                                  WHERE     RTRIM(ch_dishno) = RTRIM(selrofen_u_tmp_orderdish.ch_dishno)
                                                ) AS vch_dishname ,
                                                ( SELECT    CASE WHEN COUNT(1) > 0 THEN 'Y'
                                                                 ELSE 'N'
                                                            END AS isout
                                                  FROM      selrofen_u_out_log
                                                  WHERE     ch_billno = selrofen_u_tmp_orderdish.ch_billno
                                                            AND ch_dishno = selrofen_u_tmp_orderdish.ch_dishno
                                                            AND vch_spec = selrofen_u_tmp_orderdish.vch_spec
                                                            AND ch_tableno = selrofen_u_tmp_orderdish.ch_tableno
                                                ) AS isout
                                        FROM    selrofen_u_tmp_orderdish
                                        WHERE   trim(ch_billno) = '{billno}'
                                                AND trim(ch_tableno) = '{EscapeSql(tableNo.Trim())}'
                                                AND ( num_num - num_back > 0 )   order by int_id asc ";
                    // As above, a null table produces a successful empty list.
                    DataTable dt_dishs = _dbHelper.ExecuteQueryAsDataTable(sqlstr, CommandType.Text, null);
                    List<object> list = new List<object>();
                    if (dt_dishs != null)
                    {
                        int intId = 0;

                        #region 加入厨打需求
                        // Memos for this branch come from selrofen_u_tmp_orderdish_memo, keyed by
                        // the same bill.
                        string sqlMemo = $@" SELECT ch_billno as ChBillno
		                                                            ,ch_tableno as ChTableno
		                                                            ,int_id as IntId
		                                                            ,int_pm_id as IntPmId
		                                                            ,vch_print_memo as VchPrintMemo
		                                                            ,num_price_add as NumPriceAdd
		                                                            ,num_num as NumNum
		                                                            ,num_back as NumBack
		                                                            ,ch_hand as ChHand
		                                                            ,ch_qtyflag as ChQtyflag
		                                                            ,ch_no as ChNo
		                                                            ,ch_upflag as ChUpflag
		                                                            ,ch_materialflag as ChMaterialflag
	                                                          FROM selrofen_u_tmp_orderdish_memo where trim(ch_billno)='{billno}' ";
                        // The same model type maps both memo tables, since both queries use
                        // identical aliases.
                        var dishMemos = _dbHelper.ExecuteQueryAsListWithMapper<OrderTempDishMemoModel>(sqlMemo, CommandType.Text);

                        string suitstr = "";
                        string memoStr = "";
                        foreach (DataRow row in dt_dishs.Rows)
                        {
                            suitstr = "";
                            memoStr = "";
                            intId = EVMETOR.Core.Extensions.TryInt(row["int_id"]);

                            // Memo matching follows the same int_id and trimmed table rule as the
                            // other branch.
                            var memos = dishMemos.Where(x => x.IntId == intId && x.ChTableno == tableNo.Trim()).ToList();
                            if (memos != null && memos.Count > 0)
                            {
                                memos.ForEach(m =>
                                {
                                    // The same Y/B quantity rule builds the memo text here.
                                    if (!string.IsNullOrEmpty(m.ChQtyflag) && new[] { "Y", "B" }.Contains(m.ChQtyflag.ToUpper()))
                                    {
                                        memoStr += $@"{m.VchPrintMemo}×{(m.NumNum - m.NumBack).ToString("#0.##")}" + ";";
                                    }
                                    else
                                    {
                                        memoStr += m.VchPrintMemo + ";";
                                    }
                                });
                            }
                            //判断是否套餐
                            if (EVMETOR.Core.Extensions.TryStr(row["ch_suitflag"]).Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                            {
                                suitstr = "[套]";
                            }
                            // The same output shape as the other branch, so callers need not know
                            // which tables were read.
                            list.Add(new
                            {
                                BillNo = row["ch_billno"].ToString(),
                                IntId = intId.ToString(),
                                DishNo = row["ch_dishno"].ToString(),
                                SpecPrice = EVMETOR.Core.Extensions.TryStr(row["num_price_add"], "0.00"),
                                ExtNo = row["vch_spec"] == null ? "" : row["vch_spec"].ToString(),
                                DishName = suitstr + row["vch_dishname"].ToString(),
                                CountNum = (EVMETOR.Core.Extensions.TryDec(row["num_num"]) - EVMETOR.Core.Extensions.TryDec(row["num_back"])).ToString(),
                                Price = (EVMETOR.Core.Extensions.TryDec(row["num_price_add"]) + EVMETOR.Core.Extensions.TryDec(row["num_price"])).ToString("#0.00"),
                                PresentFlag = row["ch_presentflag"].ToString(),
                                HungFlag = row["ch_hungflag"].ToString(),
                                IsOut = row["isout"].ToString(),
                                Memos = memoStr
                            });
                        }
                        #endregion

                    }
                    result.State = true;
                    result.Msg = "操作成功";
                    result.Data = list;
                }
            }
            catch (Exception ex)
            {
                result.State = false;
                // As in UrgeDishes, the full exception text including the stack trace is returned.
                result.Msg = "获取餐桌菜品列表失败:" + ex.ToString();
            }
            return result;
        }

        /// <summary>
        /// 获取餐桌插菜列表
        /// </summary>
        /// <param name="tableNo"></param>
        /// <returns></returns>
        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult GetTableReadyDishs(string uuid, string tableNo, bool isAfter)
        {
            // A null bill again means the bill open on the table.
            return GetBillReadyDishs(tableNo, null, isAfter);
        }

        /// <summary>
        /// billNo null: the bill open on the table; the shared-table forms name theirs.
        /// </summary>
        private JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult GetBillReadyDishs(string tableNo, string billNo, bool isAfter)
        {
            // Lists the same columns as GetBillDishs, without memos and without the settled-bill
            // check.
            JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult result = new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult();

            try
            {
                //判断该桌位是否开台
                string sqlstr = string.Format(@"Select trim(a.ch_billno) as ch_billno, b.ch_lockflag as ch_lockflag from selrofen_u_tmp_table a, selrofen_bt_table b 
                where trim(a.ch_billno) = trim(b.ch_billno) AND trim(a.ch_tableno) = trim(b.ch_tableno) AND trim(a.ch_tableno) = '{0}' AND b.ch_temp = 'N' AND a.ch_state = '1'  ", EscapeSql(tableNo.Trim()));
                // The same open-table check as GetBillDishs, also run when the caller supplies a
                // bill.
                DataTable dtCheck = _dbHelper.ExecuteQueryAsDataTable(sqlstr, CommandType.Text); ;
                if (dtCheck == null || dtCheck.Rows.Count <= 0)
                {
                    return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                    {
                        State = false,
                        Msg = ("此台不存在或此台未开！")
                    };
                }
                // The caller's bill wins; otherwise the first open row's bill is trimmed and used.
                string billno = billNo ?? (dtCheck.Rows[0]["ch_billno"] == null ? "" : dtCheck.Rows[0]["ch_billno"].ToString().Trim());
                // A blank bill is refused here, while GetBillDishs would query with it.
                if (string.IsNullOrWhiteSpace(billno))
                {
                    return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult()
                    {
                        State = false,
                        Msg = "获取不到单据信息，请退出重试！"
                    };
                }
                List<object> list = new List<object>();
                #region MyRegion

                // isAfter true reads the live tmp_ order table; false reads selrofen_u_orderdish,
                // with no checkout_master gate in either case.
                if (isAfter == true)
                {
                    sqlstr = $@"  SELECT  ch_billno ,
                                                int_id ,
                                                ch_dishno ,
                                                num_num ,
                                                num_back ,
                                                num_price ,
                                                num_price_add ,
                                                vch_spec ,
                                                ch_presentflag ,
                                                ch_suitflag ,
                                                COALESCE(ch_hungflag, 'N') AS ch_hungflag ,
                                                ( SELECT    vch_dishname
                                                  FROM      selrofen_bt_dish
                                                  WHERE     RTRIM(ch_dishno) = RTRIM(selrofen_u_tmp_orderdish.ch_dishno)
                                                ) AS vch_dishname ,
                                                ( SELECT    CASE WHEN COUNT(1) > 0 THEN 'Y'
                                                                 ELSE 'N'
                                                            END AS isout
                                                  FROM      selrofen_u_out_log
                                                  WHERE     ch_billno = selrofen_u_tmp_orderdish.ch_billno
                                                            AND ch_dishno = selrofen_u_tmp_orderdish.ch_dishno
                                                            AND vch_spec = selrofen_u_tmp_orderdish.vch_spec
                                                            AND ch_tableno = selrofen_u_tmp_orderdish.ch_tableno
                                                ) AS isout
                                        FROM    selrofen_u_tmp_orderdish
                                        WHERE   trim(ch_billno) = '{billno}'
                                                AND trim(ch_tableno) = '{EscapeSql(tableNo.Trim())}'
                                                AND ( num_num - num_back > 0 ) 
                                        order by int_id asc ";
                }
                else
                {
                    sqlstr = $@"  SELECT  ch_billno ,
                                                int_id ,
                                                ch_dishno ,
                                                num_num ,
                                                num_back ,
                                                num_price ,
                                                num_price_add ,
                                                vch_spec ,
                                                ch_presentflag ,
                                                ch_suitflag ,
                                                COALESCE(ch_hungflag, 'N') AS ch_hungflag ,
                                                ( SELECT    vch_dishname
                                                  FROM      selrofen_bt_dish
                                                  WHERE     RTRIM(ch_dishno) = RTRIM(selrofen_u_orderdish.ch_dishno)
                                                ) AS vch_dishname ,
                                                ( SELECT    CASE WHEN COUNT(1) > 0 THEN 'Y'
                                                                 ELSE 'N'
                                                            END AS isout
                                                  FROM      selrofen_u_out_log
                                                  WHERE     ch_billno = selrofen_u_orderdish.ch_billno
                                                            AND ch_dishno = selrofen_u_orderdish.ch_dishno
                                                            AND vch_spec = selrofen_u_orderdish.vch_spec
                                                            AND ch_tableno = selrofen_u_orderdish.ch_tableno
                                                ) AS isout
                                        FROM    selrofen_u_orderdish
                                        WHERE   trim(ch_billno) = '{billno}'
                                                AND trim(ch_tableno) = '{EscapeSql(tableNo.Trim())}'
                                                AND ( num_num - num_back > 0 ) 
                                        order by int_id asc ";
                }

                // A null table again leaves the list empty while still reporting success.
                DataTable dt_dishs = _dbHelper.ExecuteQueryAsDataTable(sqlstr, CommandType.Text, null);

                if (dt_dishs != null)
                {
                    string suitstr = "";

                    foreach (DataRow row in dt_dishs.Rows)
                    {
                        // Reset per row so a set-meal prefix never leaks to the next dish.
                        suitstr = "";

                        int intId = EVMETOR.Core.Extensions.TryInt(row["int_id"]);

                        //判断是否套餐
                        if (EVMETOR.Core.Extensions.TryStr(row["ch_suitflag"]).Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                        {
                            suitstr = "[套]";
                        }

                        // Same fields and formatting as GetBillDishs, without Memos.
                        list.Add(new
                        {
                            BillNo = row["ch_billno"].ToString(),
                            IntId = intId.ToString(),
                            DishNo = row["ch_dishno"].ToString(),
                            SpecPrice = EVMETOR.Core.Extensions.TryStr(row["num_price_add"], "0.00"),
                            ExtNo = row["vch_spec"] == null ? "" : row["vch_spec"].ToString(),
                            DishName = suitstr + row["vch_dishname"].ToString(),
                            CountNum = (EVMETOR.Core.Extensions.TryDec(row["num_num"]) - EVMETOR.Core.Extensions.TryDec(row["num_back"])).ToString(),
                            Price = (EVMETOR.Core.Extensions.TryDec(row["num_price_add"]) + EVMETOR.Core.Extensions.TryDec(row["num_price"])).ToString("#0.00"),
                            PresentFlag = row["ch_presentflag"].ToString(),
                            HungFlag = row["ch_hungflag"].ToString(),
                            IsOut = row["isout"].ToString()
                        });
                    }
                }
                #endregion

                // Success is reported even for an empty list; only exceptions and the two early
                // checks fail.
                result.State = true;
                result.Msg = "操作成功";
                result.Data = list;
            }
            catch (Exception ex)
            {
                result.State = false;
                // The full exception text is appended, as in GetBillDishs.
                result.Msg = "获取餐桌菜品列表失败:" + ex.ToString();
            }
            return result;
        }

        /// <summary>
        /// 开台
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tableNo"></param>
        /// <param name="personNum"></param>
        /// <param name="remark"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult OpenTable(string uuid, string billno, string tableNo, int personNum, string remark, string operId, bool isReserve)
        {
            // The result starts as a success with Code "TeaFee". The table checks below leave
            // State true and only set Msg, beginning with "N\t" for refusals or "U\t" plus the
            // existing bill, so callers must read that prefix.
            JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult result = new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = true, Msg = "操作成功", Code = "TeaFee" };

            try
            {
                var reserveID = "";
                if (isReserve == true)
                {
                    // Reservations pass the table as "table^reservationId": "T01^57" gives table
                    // T01 and reservation 57. Text with two or more carets does not split into
                    // exactly two parts, so no id is taken and the call fails.
                    if (!string.IsNullOrWhiteSpace(tableNo) && tableNo.Contains("^"))
                    {
                        string[] atables = tableNo.Split('^');
                        if (atables.Length == 2)
                        {
                            tableNo = atables[0];
                            reserveID = atables[1];
                        }
                    }
                    // A reservation open without a recoverable reservation id is the one check
                    // here that sets State to false.
                    if (string.IsNullOrWhiteSpace(reserveID))
                    {
                        result.State = false;
                        result.Msg = ("操作失败，无法获取预订信息！");
                        return result;
                    }
                }

                // Loads the full bt_table row, because its values are copied into the
                // DiningTableModel sent for opening.
                DataTable tableInfo = _dbHelper.ExecuteQueryAsDataTable($"select ch_tableno,ch_temp,int_id,vch_tablename,ch_typeno,ch_areano,int_person,ch_billno,ch_lockflag,ch_state,dt_opertime,ch_kind,ch_wayno,ch_lockman from selrofen_bt_table where trim(ch_tableno) = '{EscapeSql(tableNo)}' AND ch_temp = 'N'", CommandType.Text);
                if (tableInfo == null || tableInfo.Rows.Count <= 0)
                {
                    result.Msg = "N\t开台失败，此台不存在或已被停用！";
                    return result;
                }
                // The lock comparison is exact and untrimmed here, and Field<string> throws on a
                // NULL flag, which the catch turns into a failure.
                if (tableInfo.Rows[0].Field<string>("ch_lockflag").Equals("Y", StringComparison.CurrentCulture))
                {
                    result.Msg = "N\t开台失败，此台已经锁定！";
                    return result;
                }
                // A table that already carries a bill is reported with "U\t" plus that bill, so
                // the client can continue on it instead of opening a new one.
                if (!string.IsNullOrEmpty(tableInfo.Rows[0].Field<string>("ch_billno")))
                {
                    result.Msg = "U\t" + tableInfo.Rows[0].Field<string>("ch_billno");
                    return result;
                }
                // The tmp_table model uses the caller's bill number, the current time and Version
                // "MB".
                var tempTableModel = new
                {
                    VchMemo = remark,
                    Person = EVMETOR.Core.Extensions.TryInt(personNum),
                    TableNo = tableNo,
                    VchOperId = operId,
                    DtBilltime = System.DateTime.Now,
                    Version = "MB",
                    BillNo = billno
                };
                // Builds the dining-table model from the single row. Field<int> throws on a NULL
                // int_id or int_person, so both must be set; BillNo, State "N", Kind "1" and the
                // current time replace the stored values.
                var model = tableInfo.AsEnumerable().Select
                    (r => new
                    {
                        Id = r.Field<int>("int_id"),
                        TableNo = r.Field<string>("ch_tableno").Trim(),
                        Temp = r.Field<string>("ch_temp"),
                        TableName = r.Field<string>("vch_tablename"),
                        TypeNo = r.Field<string>("ch_typeno"),
                        AreaNo = r.Field<string>("ch_areano"),
                        Person = r.Field<int>("int_person"),
                        BillNo = billno,
                        LockFlag = r.Field<string>("ch_lockflag").Trim(),
                        State = "N",
                        OperTime = System.DateTime.Now,
                        Kind = "1",
                        WayNo = r.Field<string>("ch_wayno"),
                        LockMan = r.Field<string>("ch_lockman"),
                        Version = "MB",
                        CurrentPerson = tempTableModel.Person
                    }
                    )
                    .FirstOrDefault();
                JObject jsonParams = new JObject();
                jsonParams.Add("OrderTempTableModel", JToken.FromObject(tempTableModel));
                jsonParams.Add("DiningTableModel", JToken.FromObject(model));
                // IsReserve and reserver_id tell OpenTable whether to tie the new bill to the
                // reservation parsed from the table number.
                jsonParams.Add("IsReserve", isReserve == true ? "Y" : "N");//是否餐台预订功能
                jsonParams.Add("reserver_id", reserveID);//餐台预订功能 ----预订单ID

                //判断是否吃饭前付款
                bool isCopayMent = false;
                // IsDinnerBefore is 'Y' only under BunessMode.Dinner_menu_waiter, taken from the
                // device matching uuid when it has a SettingModel, otherwise from the downloaded
                // settings; with no matching device, the downloaded settings decide as well.
                var drive = MobileCofingContext.Current.MobileConfig.DriveInfoList.FirstOrDefault(o => o.DeviceId == uuid);
                if (drive != null)
                {
                    if (drive.SettingModel != null)
                    {
                        if (drive.SettingModel.BunessMode == BunessMode.Dinner_menu_waiter)
                        {
                            isCopayMent = true;
                        }
                        else
                        {
                            isCopayMent = false;
                        }
                    }
                    else
                    {
                        if (MobileCofingContext.Current.MobileConfig.DownloadSetting.BunessMode == BunessMode.Dinner_menu_waiter)
                        {
                            isCopayMent = true;
                        }
                        else
                        {
                            isCopayMent = false;
                        }
                    }
                }
                else
                {
                    if (MobileCofingContext.Current.MobileConfig.DownloadSetting.BunessMode == BunessMode.Dinner_menu_waiter)
                    {
                        isCopayMent = true;
                    }
                }

                if (isCopayMent)
                {
                    jsonParams.Add("IsDinnerBefore", "Y");
                }
                else
                {
                    jsonParams.Add("IsDinnerBefore", "N");
                }
                // OpenTable's return value is not examined; only an exception turns the call into
                // a failure.
                NORVANIXHelper.OpenTable(jsonParams);
            }
            catch (Exception x)
            {
                // Exceptions are logged with the exception object, and then their message becomes
                // Msg with State false.
                EVMETOR.Middleware.Logger.WriteMobileShopLog("开台", x);
                result.State = false;
                result.Msg = x.Message;
            }
            // Only calls that reach this point, success or exception, are logged; the early
            // returns above skip the log.
            EVMETOR.Middleware.Logger.WriteMobileShopLog("开台:" + JsonConvert.SerializeObject(result));
            return result;
        }

        /// <summary>
        /// 开台(带来源)
        /// </summary>
        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult OpenTable(string uuid, string billno, string tableNo, int personNum, string remark, string operId, bool isReserve, string original)
        {
            // The extra source argument is not passed on, so both overloads behave the same.
            return OpenTable(uuid, billno, tableNo, personNum, remark, operId, isReserve);
        }

        /// <summary>
        /// Every parameter is an input, and a null value is sent as an empty string, so no
        /// statement here ever receives a DBNull through Param.
        /// </summary>
        private DbParameter Param(string name, object value)
        {
            return _dbHelper.CreateParameter(name, value ?? string.Empty, ParameterDirection.Input);
        }

        /// <summary>
        /// 餐台(及方)上未结账的单号
        /// </summary>
        private string GetOpenBillNo(string tableNo, string wayNo)
        {
            // Finds the newest in-use, unpaid bill for the table and way number; an empty way
            // number selects the main party. When no row exists, the method returns an empty
            // string, which the callers treat as not open.
            object obj = _dbHelper.ExecuteQueryAsSingle(@"SELECT trim(ch_billno) FROM selrofen_u_tmp_table
                WHERE trim(ch_tableno) = @tableno AND coalesce(ch_wayno, '') = @wayno AND ch_state = '1' AND coalesce(ch_payno, '') = ''
                ORDER BY dt_operdate DESC LIMIT 1", CommandType.Text, Param("@tableno", (tableNo ?? "").Trim()), Param("@wayno", (wayNo ?? "").Trim()));
            return obj == null ? string.Empty : obj.ToString().Trim();
        }

        /// <summary>
        /// 叫起挂起的菜品(单号下的餐桌; 可按菜品或菜品类别)
        /// </summary>
        private JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult CallUpDishes(string billno, string tableNo, string intId, string dishNo, string[] types)
        {
            try
            {
                // A blank bill, such as GetOpenBillNo's empty answer for a table that is not open,
                // fails before any query runs.
                if (string.IsNullOrWhiteSpace(billno))
                {
                    return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = false, Msg = "无法获取叫起品项信息，叫起失败！" };
                }
                // One WHERE clause serves both the select and the update, so the rows cleared are
                // exactly the rows whose ids go to the printer.
                string where = @" WHERE trim(ch_billno) = @billno AND trim(ch_tableno) = @tableno AND upper(coalesce(ch_hungflag, '')) = 'Y'";
                List<DbParameter> paras = new List<DbParameter> { Param("@billno", billno.Trim()), Param("@tableno", tableNo.Trim()) };
                // An int_id narrows the call-up to one line, which must also match the trimmed
                // dish number.
                if (!string.IsNullOrEmpty(intId))
                {
                    where += " AND int_id = @intid AND trim(ch_dishno) = @dishno";
                    // Convert.ToInt32 throws on a non-numeric id, which the catch reports as
                    // "叫起失败:".
                    paras.Add(Param("@intid", Convert.ToInt32(intId)));
                    paras.Add(Param("@dishno", (dishNo ?? "").Trim()));
                }
                // A type array limits the call-up to dishes whose bt_dish type is in the list; an
                // empty array matches no dish, so the call fails with the no-items message.
                if (types != null)
                {
                    where += " AND ch_dishno IN (SELECT ch_dishno FROM selrofen_bt_dish WHERE trim(ch_typeno) = ANY(@types))";
                    // The whole string array is bound to one parameter for the ANY(...)
                    // comparison, so it relies on the provider accepting array parameters.
                    paras.Add(Param("@types", types));
                }
                // Only int_id is read, because the ids are all the print payload needs.
                DataTable dtDishs = _dbHelper.ExecuteQueryAsDataTable("SELECT int_id FROM selrofen_u_tmp_orderdish" + where, CommandType.Text, paras.ToArray());
                List<string> dishIdList = new List<string>();
                foreach (DataRow row in dtDishs.Rows)
                {
                    dishIdList.Add(EVMETOR.Core.Extensions.TryStr(row["int_id"]));
                }
                // No held rows means nothing to release, and the update and print are skipped.
                if (dishIdList.Count == 0)
                {
                    return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = false, Msg = "无法获取叫起品项信息，叫起失败！" };
                }
                // The update receives fresh parameter objects built from each name and value
                // instead of the objects already attached to the select command.
                _dbHelper.ExecuteNonQuery("UPDATE selrofen_u_tmp_orderdish SET ch_hungflag = 'N'" + where, CommandType.Text, paras.Select(p => Param(p.ParameterName, p.Value)).ToArray());

                // Printing runs on a started, un-awaited task with the same payload keys as
                // CallAllDishes, so its outcome does not reach the result.
                var printTask = new System.Threading.Tasks.Task(() =>
                {
                    JObject jsonParam = new JObject();
                    jsonParam.Add("billno", JToken.FromObject(billno.Trim()));
                    jsonParam.Add("tableno", JToken.FromObject(tableNo));
                    jsonParam.Add("dishIds", JToken.FromObject(dishIdList));
                    jsonParam.Add("IsCallUp", JToken.FromObject("Y"));
                    NORVANIXHelper.KitchenPrint(jsonParam);
                });
                printTask.Start();
                // Success is returned once the update has run, without checking its affected-row
                // count.
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = true, Msg = "叫起成功！" };
            }
            catch (Exception ex)
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = false, Msg = "叫起失败:" + ex.Message };
            }
        }

        /// <summary>
        /// 共享整单叫起
        /// </summary>
        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult ShareCallAllDishes(string uuid, string tableNo, string wayNo, string billNo, string operId)
        {
            // No id and no types means every held dish of the given bill on this table.
            return CallUpDishes(billNo, tableNo, null, null, null);
        }

        /// <summary>
        /// 共享单品叫起
        /// </summary>
        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult ShareCallDish(string uuid, string tableNo, string wayNo, string billNo, string dishInitId, string dishNo, string operId)
        {
            // The given bill and line are passed straight through; the held check is part of the
            // shared WHERE clause rather than a separate query.
            return CallUpDishes(billNo, tableNo, dishInitId, dishNo, null);
        }

        /// <summary>
        /// 按菜品类别叫起(types: 类别编码,以逗号分隔)
        /// </summary>
        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult CallDishesByTypes(string uuid, string operId, string tableNo, string types)
        {
            // The main party's open bill is looked up first; a table that is not open gives a
            // blank bill and fails inside CallUpDishes.
            return CallUpDishes(GetOpenBillNo(tableNo, ""), tableNo, null, null, SplitTypes(types));
        }

        /// <summary>
        /// 共享按菜品类别叫起
        /// </summary>
        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult ShareCallDishesByTypes(string uuid, string operId, string tableNo, string wayNo, string billNo, string types)
        {
            // The shared form takes the caller's bill directly and applies the same type split.
            return CallUpDishes(billNo, tableNo, null, null, SplitTypes(types));
        }

        private static string[] SplitTypes(string types)
        {
            // Splits on commas, drops empty pieces and trims the rest: " 01, ,02 ," gives "01",
            // "", "02", because the lone space survives the split and becomes "" after trimming.
            // Null gives an empty array.
            return (types ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(t => t.Trim()).ToArray();
        }

        /// <summary>
        /// 催菜(单品或共享餐桌), 与整桌催菜同走厨打
        /// </summary>
        private JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult Urge(string tableNo, string wayNo, string billNo, string operId, string dishno, string dishIntId)
        {
            JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult result = new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult();
            try
            {
                // Missing way, bill, dish and id values are sent as empty strings, so
                // SetTableUrgent always receives all six keys.
                JObject jsonParams = new JObject();
                jsonParams.Add("tableno", JToken.FromObject(tableNo));
                jsonParams.Add("operid", JToken.FromObject(operId));
                jsonParams.Add("wayno", JToken.FromObject(wayNo ?? ""));
                jsonParams.Add("billno", JToken.FromObject(billNo ?? ""));
                jsonParams.Add("dishno", JToken.FromObject(dishno ?? ""));
                jsonParams.Add("intid", JToken.FromObject(dishIntId ?? ""));
                string strResult = NORVANIXHelper.SetTableUrgent(jsonParams);
                // An empty reply means success; otherwise the reply follows the failure prefix.
                result.State = string.IsNullOrEmpty(strResult);
                result.Msg = result.State ? "催菜成功" : "催菜失败:" + strResult;
            }
            catch (Exception ex)
            {
                result.State = false;
                // Unlike UrgeDishes, only the exception message is appended.
                result.Msg = "催菜失败:" + ex.Message;
            }
            return result;
        }

        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult UrgeOneDish(string uuid, string tableNo, string operId, string dishno, string dishIntId)
        {
            // Null way and bill become empty strings in the payload, which leaves SetTableUrgent
            // to pick the table's bill.
            return Urge(tableNo, null, null, operId, dishno, dishIntId);
        }

        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult ShareUrgeOneDish(string uuid, string tableNo, string wayNo, string billNo, string operId, string dishno, string dishIntId)
        {
            // Urges one line of a named party's bill on a shared table.
            return Urge(tableNo, wayNo, billNo, operId, dishno, dishIntId);
        }

        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult ShareUrgeDishes(string uuid, string tableNo, string wayNo, string billNo, string operId)
        {
            // Without a dish number or id, the whole named party is urged.
            return Urge(tableNo, wayNo, billNo, operId, null, null);
        }

        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult GetShareTableDishs(string uuid, string tableNo, string wayNo, string billNo, bool isAfter)
        {
            // The shared form names its bill, which skips the lookup of the table's bill but still
            // needs the table to be open.
            return GetBillDishs(tableNo, billNo, isAfter);
        }

        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult GetShareTableReadyDishs(string uuid, string tableNo, string wayNo, string billNo, bool isAfter)
        {
            // Same as GetShareTableDishs, for the list without memos.
            return GetBillReadyDishs(tableNo, billNo, isAfter);
        }

        /// <summary>
        /// 称重确认(可同时改价): 写入重量为数量, ch_WeighingFlag 置 'Y'
        /// </summary>
        private JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult SaveWeight(string tableNo, string billNo, string dishInitId, string dishNo, decimal weight, decimal? price)
        {
            try
            {
                // A blank bill, such as a missing open main bill, is reported as a table that is
                // not open.
                if (string.IsNullOrWhiteSpace(billNo))
                {
                    return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = false, Msg = "此台不存在或此台未开！" };
                }
                // The id is parsed while the parameters are built, so a non-numeric id throws into
                // the catch before any update.
                List<DbParameter> paras = new List<DbParameter> { Param("@weight", weight), Param("@billno", billNo.Trim()), Param("@tableno", tableNo.Trim()), Param("@intid", Convert.ToInt32(dishInitId)), Param("@dishno", (dishNo ?? "").Trim()) };
                // The measured weight replaces num_num as the line's quantity, and the weighing
                // flag records that it was confirmed.
                string sql = "UPDATE selrofen_u_tmp_orderdish SET num_num = @weight, ch_WeighingFlag = 'Y'";
                // A price is written only when one is supplied; otherwise num_price is left as it
                // was.
                if (price.HasValue)
                {
                    sql += ", num_price = @price";
                    paras.Add(Param("@price", price.Value));
                }
                sql += " WHERE trim(ch_billno) = @billno AND trim(ch_tableno) = @tableno AND int_id = @intid AND trim(ch_dishno) = @dishno";
                // Zero affected rows means no line matched the bill, table, id and dish number.
                if (_dbHelper.ExecuteNonQuery(sql, CommandType.Text, paras.ToArray()) <= 0)
                {
                    return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = false, Msg = "称重确认失败，菜品不存在！" };
                }
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = true, Msg = price.HasValue ? "称重确认并改价成功!" : "称重确认成功!" };
            }
            catch (Exception ex)
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = false, Msg = "称重确认失败:" + ex.Message };
            }
        }

        /// <summary>
        /// The plain form uses the main party's open bill, and no price is changed.
        /// </summary>
        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult ConfirmWeight(string uuid, string tableNo, string dishInitId, string dishNo, string operId, decimal weight)
        {
            return SaveWeight(tableNo, GetOpenBillNo(tableNo, ""), dishInitId, dishNo, weight, null);
        }

        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult ShareConfirmWeight(string uuid, string tableNo, string wayNo, string billNo, string dishInitId, string dishNo, string operId, decimal weight)
        {
            // The shared form weighs a line on the caller's bill without checking that the bill is
            // open.
            return SaveWeight(tableNo, billNo, dishInitId, dishNo, weight, null);
        }

        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult ConfirmWeightAndPrice(string uuid, string tableNo, string wayNo, string billNo, string dishInitId, string dishNo, string operId, decimal weight, decimal price)
        {
            // Also updates num_price, so one call sets both the quantity and the unit price.
            return SaveWeight(tableNo, billNo, dishInitId, dishNo, weight, price);
        }

        /// <summary>
        /// 餐台信息(转台所用的列); 共享餐台按单号取其方
        /// </summary>
        private DataTable QueryTables(string where, bool share, params DbParameter[] paras)
        {
            // Returns rows with the same column names ChangeTable uses. The share flag chooses the
            // tmp_table join: a named bill and way, or the table's own main-party bill. The where
            // text may also contain ORDER BY and LIMIT, since it is appended last.
            string sql = string.Format(@"SELECT  trim(a.ch_tableno) AS Tableno ,
                    coalesce(e.int_print,0) as Int_print,
                    a.ch_temp AS Temp ,
                    a.int_id AS Id ,
                    a.vch_tablename AS Tablename ,
                    a.ch_typeno AS Typeno ,
                    a.ch_areano AS Areano ,
                    a.int_person AS Person ,
                    coalesce(e.ch_billno, a.ch_billno) AS Billno ,
                    a.ch_lockflag AS Lockflag ,
                    a.ch_state AS State ,
                    a.dt_opertime as OperTime,
                    a.ch_kind AS Kind ,
                    coalesce(e.ch_wayno,'') AS WayNo ,
                    a.ch_lockman AS Lockman ,
                    b.vch_areaname AS AreaName ,
                    c.vch_typename AS TypeName ,
                    c.vch_picname AS Picname,
                    coalesce(e.int_person,a.int_person) AS CurrentPerson,
                    coalesce(e.num_cost,0) * 1.00 AS Cost
            FROM    selrofen_bt_table AS a
                    LEFT JOIN selrofen_bt_table_area b ON a.ch_areano = b.ch_areano
                    LEFT JOIN selrofen_bt_table_type c ON a.ch_typeno = c.ch_typeno
                    LEFT JOIN selrofen_u_tmp_table e ON e.ch_tableno = a.ch_tableno AND e.ch_state = '1' AND {0}
            WHERE a.ch_temp = 'N' AND {1}", share ? "trim(e.ch_billno) = @billno AND coalesce(e.ch_wayno, '') = @wayno" : "e.ch_billno = a.ch_billno AND coalesce(e.ch_wayno, '') = ''", where);
            // All values arrive as parameters; only the fixed where text becomes part of the SQL.
            return _dbHelper.ExecuteQueryAsDataTable(sql, CommandType.Text, paras);
        }

        /// <summary>
        /// 餐台列表: 每页 24 台, 按类型、状态(ch_kind)及台号/台名检索
        /// </summary>
        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult GetTablesByCondition(string uuid, string tableType, string tableState, string filterValue, int pageIndex)
        {
            JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult result = new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult();
            try
            {
                // An empty type, state or filter turns that condition off. The filter matches any
                // part of the number or name, and pages hold 24 rows: pageIndex 3 gives offset 48,
                // while 0 or 1 both give 0.
                DataTable dt = QueryTables(@"(@type = '' OR trim(a.ch_typeno) = @type) AND (@state = '' OR a.ch_kind = @state)
                    AND (@filter = '' OR a.ch_tableno LIKE '%' || @filter || '%' OR a.vch_tablename LIKE '%' || @filter || '%')
                    ORDER BY a.ch_tableno LIMIT 24 OFFSET @offset", false,
                    Param("@type", (tableType ?? "").Trim()), Param("@state", (tableState ?? "").Trim()), Param("@filter", (filterValue ?? "").Trim()), Param("@offset", Math.Max(pageIndex - 1, 0) * 24));
                result.State = true;
                // "end" means fewer than 24 rows came back; a page of exactly 24 says "notend"
                // even when nothing follows, and the next page then returns "end".
                result.Code = dt.Rows.Count < 24 ? "end" : "notend";
                // The DataTable itself is returned as Data, with the column aliases set in
                // QueryTables.
                result.Data = dt;
                result.Msg = "获取餐桌信息成功!";
            }
            catch (Exception ex)
            {
                result.State = false;
                result.Msg = "获取餐桌信息失败:" + ex.Message;
            }
            return result;
        }

        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult GetTableInfoByNo(string uuid, string tableno)
        {
            // The non-share join attaches only the main party's open row, so a free table still
            // returns its bt_table data.
            return TableInfo(QueryTables("trim(a.ch_tableno) = @tableno", false, Param("@tableno", (tableno ?? "").Trim())));
        }

        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult GetShareTableInfoByNo(string uuid, string tableno, string billNo, string wayNo)
        {
            // The share join attaches only the named bill and way, giving that party's person
            // count and cost.
            return TableInfo(QueryTables("trim(a.ch_tableno) = @tableno", true, Param("@tableno", (tableno ?? "").Trim()), Param("@billno", (billNo ?? "").Trim()), Param("@wayno", (wayNo ?? "").Trim())));
        }

        private JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult TableInfo(DataTable dt)
        {
            // No row, for a missing or temporary table, gives the same not-found message in both
            // forms.
            if (dt == null || dt.Rows.Count <= 0)
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = false, Msg = "餐桌不存在或已停用" };
            }
            return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = true, Msg = "获取餐桌信息成功!", Data = dt };
        }

        /// <summary>
        /// 已点菜品的类别
        /// </summary>
        private JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult GetDishTypes(string tableNo, string billNo, bool isAfter)
        {
            try
            {
                // Lists the distinct dish types on the bill that still have a positive net
                // quantity, treating a NULL num_back as 0; isAfter chooses the tmp_ order table,
                // as in the dish lists, and ORDER BY 1 sorts by type number.
                string sql = string.Format(@"SELECT DISTINCT trim(t.ch_typeno) AS TypeNo, t.vch_typename AS TypeName
                    FROM {0} o JOIN selrofen_bt_dish d ON trim(d.ch_dishno) = trim(o.ch_dishno) JOIN selrofen_bt_dish_type t ON t.ch_typeno = d.ch_typeno
                    WHERE trim(o.ch_billno) = @billno AND trim(o.ch_tableno) = @tableno AND (o.num_num - coalesce(o.num_back, 0)) > 0
                    ORDER BY 1", isAfter ? "selrofen_u_tmp_orderdish" : "selrofen_u_orderdish");
                // An unknown bill simply yields an empty table with State true.
                DataTable dt = _dbHelper.ExecuteQueryAsDataTable(sql, CommandType.Text, Param("@billno", (billNo ?? "").Trim()), Param("@tableno", (tableNo ?? "").Trim()));
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = true, Msg = "操作成功", Data = dt };
            }
            catch (Exception ex)
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = false, Msg = "获取菜品类别失败:" + ex.Message };
            }
        }

        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult GetTableDishTypes(string uuid, string tableNo, bool isAfter)
        {
            return GetDishTypes(tableNo, GetOpenBillNo(tableNo, ""), isAfter);
        }

        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult GetShareTableDishTypes(string uuid, string tableNo, string wayNo, string billNo, bool isAfter)
        {
            return GetDishTypes(tableNo, billNo, isAfter);
        }

        /// <summary>
        /// 餐台的单据状态(selrofen_u_tmp_table.ch_state: 1 在用, 0 已消台); 无单为 "0"
        /// </summary>
        private JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult TableState(string sql, params DbParameter[] paras)
        {
            try
            {
                object obj = _dbHelper.ExecuteQueryAsSingle(sql, CommandType.Text, paras);
                // No row or a NULL state both give "0"; any other value is trimmed and returned in
                // both Code and Data.
                string state = obj == null || obj == DBNull.Value ? "0" : obj.ToString().Trim();
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = true, Code = state, Data = state, Msg = "获取餐桌状态成功!" };
            }
            catch (Exception ex)
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = false, Msg = "获取餐桌状态失败:" + ex.Message };
            }
        }

        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult GetTableStateByNo(string uuid, string tableNo, bool isAfter)
        {
            // Follows bt_table.ch_billno to the main party's tmp_table row; a table with no bill
            // has no join match and reads as "0".
            return TableState(@"SELECT e.ch_state FROM selrofen_bt_table a JOIN selrofen_u_tmp_table e ON e.ch_billno = a.ch_billno AND e.ch_tableno = a.ch_tableno
                WHERE trim(a.ch_tableno) = @tableno AND a.ch_temp = 'N' LIMIT 1", Param("@tableno", (tableNo ?? "").Trim()));
        }

        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult GetShareTableStateByNo(string uuid, string tableNo, string wayNo, string billNo, bool isAfter)
        {
            // Looks up the named party's row directly, so a cancelled party reads "0" from its
            // stored state.
            return TableState(@"SELECT ch_state FROM selrofen_u_tmp_table WHERE trim(ch_tableno) = @tableno AND trim(ch_billno) = @billno AND coalesce(ch_wayno, '') = @wayno LIMIT 1",
                Param("@tableno", (tableNo ?? "").Trim()), Param("@billno", (billNo ?? "").Trim()), Param("@wayno", (wayNo ?? "").Trim()));
        }

        /// <summary>
        /// 餐桌解锁
        /// </summary>
        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult ReleaseTableLock(string tableNo)
        {
            try
            {
                // Clears the lock and its owner whoever set it, and reports success even when no
                // row matched.
                _dbHelper.ExecuteNonQuery("UPDATE selrofen_bt_table SET ch_lockflag = 'N', ch_lockman = null WHERE trim(ch_tableno) = @tableno AND ch_temp = 'N'", CommandType.Text, Param("@tableno", (tableNo ?? "").Trim()));
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = true, Msg = "餐桌解锁成功" };
            }
            catch (Exception ex)
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = false, Msg = "餐桌解锁接口异常：" + ex.Message };
            }
        }

        /// <summary>
        /// 餐桌锁台状态: 被他人锁定为 "201"(失败), 否则 "200"
        /// </summary>
        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult QueryTableLockState(string operId, string tableNo)
        {
            // A NULL flag reads as 'N' and a NULL owner as '', so unlocked tables never fail the
            // check below.
            DataTable dt = _dbHelper.ExecuteQueryAsDataTable("SELECT coalesce(ch_lockflag, 'N') AS ch_lockflag, trim(coalesce(ch_lockman, '')) AS ch_lockman FROM selrofen_bt_table WHERE trim(ch_tableno) = @tableno AND ch_temp = 'N'",
                CommandType.Text, Param("@tableno", (tableNo ?? "").Trim()));
            // Only a lock held by another operator fails with "201"; a lock held by the caller, an
            // unlocked table and an unknown table all return "200". For example, flag 'Y' with
            // owner 0007 fails for operator 0012 but passes for 0007.
            if (dt != null && dt.Rows.Count > 0 && dt.Rows[0]["ch_lockflag"].ToString().Trim().ToUpper() == "Y" && dt.Rows[0]["ch_lockman"].ToString() != (operId ?? "").Trim())
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = false, Code = "201", Msg = "餐桌已锁定！" };
            }
            return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = true, Code = "200", Data = "200" };
        }

        /// <summary>
        /// 多方开台: 已开餐台上另开一方(ch_wayno)的单
        /// </summary>
        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult OpenShareTable(string uuid, string billno, string tableNo, string wayNo, int personNum, string remark, string operId, bool isReserve, string original)
        {
            try
            {
                // Only bt_table's lock flag is checked; the main party need not be open before
                // another party opens.
                DataTable dt = _dbHelper.ExecuteQueryAsDataTable("SELECT ch_lockflag FROM selrofen_bt_table WHERE trim(ch_tableno) = @tableno AND ch_temp = 'N'", CommandType.Text, Param("@tableno", (tableNo ?? "").Trim()));
                if (dt == null || dt.Rows.Count <= 0)
                {
                    return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = false, Msg = "开台失败，此台不存在或已被停用！" };
                }
                if (dt.Rows[0]["ch_lockflag"].ToString().Trim().ToUpper() == "Y")
                {
                    return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = false, Msg = "开台失败，此台已经锁定！" };
                }
                // A way number is required, and a party already open under it on this table blocks
                // the new one.
                if (string.IsNullOrWhiteSpace(wayNo) || !string.IsNullOrEmpty(GetOpenBillNo(tableNo, wayNo)))
                {
                    return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = false, Msg = "开台失败，此方已开台！" };
                }
                // The new party row is inserted directly as in use ('1'), and a null memo is
                // stored as ''; the insert's row count is not checked.
                _dbHelper.ExecuteNonQuery(@"INSERT INTO selrofen_u_tmp_table (ch_billno, ch_tableno, ch_state, int_person, vch_memo, vch_operID, dt_operdate, ch_wayno)
                    VALUES (@billno, @tableno, '1', @person, @memo, @operid, now(), @wayno)", CommandType.Text,
                    Param("@billno", (billno ?? "").Trim()), Param("@tableno", tableNo.Trim()), Param("@person", personNum), Param("@memo", remark), Param("@operid", operId), Param("@wayno", wayNo.Trim()));
                // The success result uses the same "TeaFee" code as OpenTable.
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = true, Msg = "操作成功", Code = "TeaFee" };
            }
            catch (Exception ex)
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = false, Msg = ex.Message };
            }
        }

        /// <summary>
        /// 修改共享餐台的开台信息
        /// </summary>
        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult ModifyShareOpenedTable(string uuid, string tableNo, string wayNo, string billNo, int preson, string bookNo, string operId, string markid, string waiter, string memo, string manualBillNo)
        {
            // Updates only the named party's in-use row. Unlike ModifyOpenedTable, there are no
            // lock, waiter or marketer checks, and nulls are stored as ''.
            int result = _dbHelper.ExecuteNonQuery(@"UPDATE selrofen_u_tmp_table SET int_person = @person, vch_memo = @memo, vch_waiter = @waiter, vch_markid = @markid
                WHERE trim(ch_tableno) = @tableno AND trim(ch_billno) = @billno AND coalesce(ch_wayno, '') = @wayno AND ch_state = '1'", CommandType.Text,
                Param("@person", preson), Param("@memo", (memo ?? "").Trim()), Param("@waiter", (waiter ?? "").Trim()), Param("@markid", (markid ?? "").Trim()),
                Param("@tableno", (tableNo ?? "").Trim()), Param("@billno", (billNo ?? "").Trim()), Param("@wayno", (wayNo ?? "").Trim()));
            // Zero rows is reported as the table not being open, the only way a missing row shows
            // up here.
            return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = result > 0, Msg = result > 0 ? "开台修改成功！" : "开台修改失败，此台未开！" };
        }

        /// <summary>
        /// 撤销共享餐台的一方: 无菜品、无押金时消台
        /// </summary>
        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult CancelOpenedShareTable(string uuid, string tableNo, string wayNo, string billno, string operId)
        {
            // Bill, table and way together identify the one party row to cancel.
            DbParameter[] keys = { Param("@billno", (billno ?? "").Trim()), Param("@tableno", (tableNo ?? "").Trim()), Param("@wayno", (wayNo ?? "").Trim()) };
            // The party must be in use and unpaid; its deposit is read in the same query, with a
            // NULL read as 0.
            DataTable dt = _dbHelper.ExecuteQueryAsDataTable("SELECT coalesce(num_deposit, 0) AS num_deposit FROM selrofen_u_tmp_table WHERE trim(ch_billno) = @billno AND trim(ch_tableno) = @tableno AND coalesce(ch_wayno, '') = @wayno AND ch_state = '1' AND coalesce(ch_payno, '') = ''", CommandType.Text, keys);
            if (dt == null || dt.Rows.Count <= 0)
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = false, Msg = "消台失败，此台不存在或此台未开！" };
            }
            // Dish lines are counted by bill and table only, since the order table is not keyed by
            // way here.
            object objCount = _dbHelper.ExecuteQueryAsSingle("SELECT count(1) FROM selrofen_u_tmp_orderdish WHERE trim(ch_billno) = @billno AND trim(ch_tableno) = @tableno", CommandType.Text, Param("@billno", (billno ?? "").Trim()), Param("@tableno", (tableNo ?? "").Trim()));
            // A null scalar converts to 0, so a missing count lets the cancel go on.
            if (Convert.ToInt32(objCount) > 0)
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = false, Msg = "消台失败，指定桌位存在菜品消费，不能取消开台！" };
            }
            // Any nonzero deposit blocks cancelling, as in CancelOpenedTable.
            if (Convert.ToDecimal(dt.Rows[0]["num_deposit"]) != 0M)
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = false, Msg = "消台失败，存在押金,不能消台！" };
            }
            Dictionary<string, DbParameter[]> dictExcute = new Dictionary<string, DbParameter[]>();
            // Closes the party's row by bill and table, recording the operator and the time.
            dictExcute.Add("UPDATE selrofen_u_tmp_table SET ch_state = '0', vch_cancel = @operid, dt_cancel = now() WHERE trim(ch_billno) = @billno AND trim(ch_tableno) = @tableno",
                new[] { Param("@operid", (operId ?? "").Trim()), Param("@billno", (billno ?? "").Trim()), Param("@tableno", (tableNo ?? "").Trim()) });
            // The NOT EXISTS test is evaluated when this statement runs, so the master is
            // cancelled only if no in-use row of the bill remains after the update before it; it
            // is added second for that reason.
            dictExcute.Add("UPDATE selrofen_u_master SET ch_state = '0', vch_cancel = @operid, dt_cancel = now() WHERE trim(ch_billno) = @billno AND NOT EXISTS (SELECT 1 FROM selrofen_u_tmp_table WHERE trim(ch_billno) = @billno AND ch_state = '1')",
                new[] { Param("@operid", (operId ?? "").Trim()), Param("@billno", (billno ?? "").Trim()) });
            // The table row is freed only when it carries this bill, so cancelling a side party
            // leaves the main party's bill on the table.
            dictExcute.Add("UPDATE selrofen_bt_table SET ch_billno = null, ch_kind = '9', dt_opertime = now(), ch_state = 'N' WHERE trim(ch_tableno) = @tableno AND ch_temp = 'N' AND trim(ch_billno) = @billno",
                new[] { Param("@tableno", (tableNo ?? "").Trim()), Param("@billno", (billno ?? "").Trim()) });
            // The batch's bool is the whole result; no earlier check is repeated.
            bool ok = _dbHelper.ExecuteNonQuery(dictExcute);
            return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = ok, Msg = ok ? "消台成功" : "消台失败, 不能消台！" };
        }

        /// <summary>
        /// 共享并台: 两方的单都须在用, 交由收银端并台
        /// </summary>
        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult MergeShareTable(string uuid, string mainTableNo, string mainWayNo, string mainBillNo, string subTableNo, string subWayNo, string subBillNo, string operId)
        {
            // Each given bill must equal the open bill found for its table and way number, so a
            // stale or mistyped bill number is refused before anything is sent.
            if (GetOpenBillNo(mainTableNo, mainWayNo) != (mainBillNo ?? "").Trim() || GetOpenBillNo(subTableNo, subWayNo) != (subBillNo ?? "").Trim())
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = false, Msg = "并台失败，餐桌不存在或此台未开！" };
            }
            // Two parties on the same bill cannot be merged, even when the table numbers differ.
            if ((mainBillNo ?? "").Trim() == (subBillNo ?? "").Trim())
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = false, Msg = "并台失败，主餐桌和目标餐桌不能一样！" };
            }
            // Adds the way numbers and bill numbers to the payload MergeTable already gets from
            // the plain merge, so it can act on the named parties.
            JObject jsonParams = new JObject();
            jsonParams.Add("MainTableNo", JToken.FromObject(mainTableNo));
            jsonParams.Add("SubTableNo", JToken.FromObject(subTableNo));
            jsonParams.Add("OperId", JToken.FromObject(operId));
            jsonParams.Add("MainWayNo", JToken.FromObject(mainWayNo ?? ""));
            jsonParams.Add("MainBillNo", JToken.FromObject(mainBillNo));
            jsonParams.Add("SubWayNo", JToken.FromObject(subWayNo ?? ""));
            jsonParams.Add("SubBillNo", JToken.FromObject(subBillNo));
            // An empty reply means success, and any text becomes the failure message.
            string result = NORVANIXHelper.MergeTable(jsonParams);
            return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = string.IsNullOrEmpty(result), Msg = string.IsNullOrEmpty(result) ? "并台成功!" : result };
        }

        /// <summary>
        /// 共享换台: 该方的单移到空闲的目标餐桌, 交由收银端换台
        /// </summary>
        public JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult ChangeShareTable(string uuid, string tableNo, string wayNo, string billNo, string targetTableNo, string operId)
        {
            // The source rows come from the share join for the named party, and the bill must also
            // still be that party's open bill.
            DataTable from = QueryTables("trim(a.ch_tableno) = @tableno", true, Param("@tableno", (tableNo ?? "").Trim()), Param("@billno", (billNo ?? "").Trim()), Param("@wayno", (wayNo ?? "").Trim()));
            if (from == null || from.Rows.Count <= 0 || GetOpenBillNo(tableNo, wayNo) != (billNo ?? "").Trim())
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = false, Msg = "转出餐桌不存在或此台未开！" };
            }
            // The target is read with the non-share join, so its main-party bill, if any, is
            // attached.
            DataTable to = QueryTables("trim(a.ch_tableno) = @tableno", false, Param("@tableno", (targetTableNo ?? "").Trim()));
            if (to == null || to.Rows.Count <= 0)
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = false, Msg = "转台失败，转入餐桌号不存在或停用！" };
            }
            // Lockflag is the alias from QueryTables, normalised as in the other lock checks.
            if (to.Rows[0]["Lockflag"].ToString().Trim().ToUpper() == "Y")
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = false, Msg = "转台失败，转入餐桌已锁！" };
            }
            // A target whose main party is open is refused; the party moves only to a table
            // without an open main bill.
            if (!string.IsNullOrEmpty(GetOpenBillNo(targetTableNo, "")))
            {
                return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = false, Msg = "转台失败，转入餐桌已开台！" };
            }
            JObject jsonParams = new JObject();
            jsonParams.Add("From", JToken.FromObject(from));
            jsonParams.Add("To", JToken.FromObject(to));
            // Sends the same From/To shape as ChangeTable, so one ChangeTable call serves both
            // transfer forms, and an empty reply means success.
            string result = NORVANIXHelper.ChangeTable(jsonParams, (operId ?? "").Trim());
            return new JalviNo.Dinner.MobileShop.NetworkMiddleware.APIResult() { State = string.IsNullOrEmpty(result), Msg = string.IsNullOrEmpty(result) ? "转台成功!" : result };
        }
    }
}
