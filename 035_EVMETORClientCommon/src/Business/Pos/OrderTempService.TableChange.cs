/*
 * Writes order-taking changes for a restaurant bill to the database: saving and swapping ordered
 * dishes, moving a bill between tables or seats, locking and unlocking tables, marking a pre-bill
 * print, attaching an extra table to an open bill, and updating the head count on an added table.
 * The validating methods first read current rows to check lock and open-bill state. Each method
 * then collects its SQL statements in a dictionary keyed by SQL text and hands the whole
 * dictionary to one ExecuteNonQuery call. Literal values enter the SQL through EscapeSqlText, and
 * every statement that uses ifnull is rewritten to coalesce when the client is not on SQLite.
 * Successful writes set ClientConfig flags such as IsSplitTable or IsDataChange, and some also
 * recalculate table cost or print receipts.
 */
using AutoMapper;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Sys;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;

namespace EVMETOR.Client.Common.Business.Pos
{
    /// <summary>
    /// 提供点菜操作服务接口以及实现。
    /// </summary> 
    public partial class OrderTempService : IOrderTempService
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlText(object value)
        {
            // Doubles every single quote so the value can sit inside a quoted SQL literal, and
            // turns null into an empty string; for example O'Neil becomes O''Neil. Because null
            // becomes empty, a null seat number matches the ifnull(ch_wayno,'') = '' filters used
            // below.
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 保存点菜
        /// </summary>
        /// <param name="orderDish"></param>
        /// <returns></returns>
        public bool SaveOrderDish(List<OrderDishModel> orderDish)
        {
            // The batch is a dictionary from SQL text to its parameters, so identical statements
            // would collide as keys. The loop below prefixes each update with one more leading
            // space than the last (one space, then two, and so on), which keeps the keys distinct
            // while the SQL itself runs unchanged.
            IDictionary<string, DbParameter[]> sqls = new Dictionary<string, DbParameter[]>();
            EntityMapping mapping = EntityMappingCollection.Mappings[typeof(OrderTempDish).FullName];
            var tempDishes = Mapper.Map<List<OrderTempDish>>(orderDish);
            int maxLen = 1;
            foreach (OrderTempDish orderTempDish in tempDishes)
            {
                // Parameters are filled from each entity for the mapping's update statement, so
                // each dish row is updated with its own values.
                DbParameter[] parameters = _masterRepository.GetParametersFromEntity(orderTempDish, mapping.GetUpdateSql());
                sqls.Add("".PadLeft(maxLen, ' ') + mapping.GetUpdateSql(), parameters);
                maxLen++;
            }
            // With an empty list the dictionary is empty, and whatever ExecuteNonQuery returns is
            // passed back; the block below is skipped because Count is zero.
            bool RetFlag = _masterRepository.DatabaseHelper.ExecuteNonQuery(sqls);
            if (RetFlag && orderDish.Count > 0)
            {
                // Cost is recalculated once, using only the bill number of the first dish, so the
                // dishes passed in are expected to belong to one bill.
                ReCalcTableCost(orderDish[0].ChBillno);
                // The shared ClientConfig flag is raised only after a successful write.
                ClientConfig.Current.IsSplitTable = true;
            }

            return RetFlag;
        }

        /// <summary>
        /// 更改菜式
        /// </summary>
        /// <param name="oldDish"></param>
        /// <param name="newDish"></param>
        /// <returns></returns>
        public bool SaveChangeDish(OrderDishModel oldDish, OrderDishModel newDish)
        {
            IDictionary<string, DbParameter[]> sqls = new Dictionary<string, DbParameter[]>();

            // The new dish takes the old dish's flow id, so the update statement generated from
            // newDish carries the identity of the existing row rather than a new one.
            newDish.IntFlowID = oldDish.IntFlowID;
            EntityMapping mapping = EntityMappingCollection.Mappings[typeof(OrderTempDish).FullName];
            OrderTempDish odishNew = Mapper.Map<OrderTempDish>(newDish);
            OrderTempDish odishOld = Mapper.Map<OrderTempDish>(oldDish);
            int maxLen = 1;

            DbParameter[] parameters = _masterRepository.GetParametersFromEntity(odishNew, mapping.GetUpdateSql());
            sqls.Add("".PadLeft(maxLen, ' ') + mapping.GetUpdateSql(), parameters);
            List<OrderDishModel> lstDst = new List<OrderDishModel>();
            lstDst.Add(newDish);
            // UpdateDishWarn is called with true for the new dish and false for the old one, and
            // it receives the same sqls dictionary, so anything it adds runs in the same
            // ExecuteNonQuery call as the dish update. The one-item list is cleared and reused
            // between the two calls.
            _commonService.UpdateDishWarn(true, lstDst, sqls);
            lstDst.Clear();
            lstDst.Add(oldDish);
            _commonService.UpdateDishWarn(false, lstDst, sqls);
            bool RetFlag = _masterRepository.DatabaseHelper.ExecuteNonQuery(sqls);
            if (RetFlag && newDish != null)
            {
                ReCalcTableCost(newDish.ChBillno);
                ClientConfig.Current.IsSplitTable = true;
            }
            return RetFlag;
        }

        /// <summary>
        /// 转台处理
        /// </summary>
        /// <param name="formTableModel"></param>
        /// <param name="toTableModel"></param>
        /// <param name="powerId"></param>
        /// <param name="strError"></param>
        /// <returns></returns>
        public bool ChangeTable(DiningTableModel formTableModel, DiningTableModel toTableModel, string powerId, ref string strError)
        {
            #region 校验状态
            // Both source and target are checked before any statement is built, and every failure
            // sets strError and returns false with nothing written.
            IDictionary<string, DbParameter[]> sqls = new Dictionary<string, DbParameter[]>();
            string strSql = string.Empty;
            // With no seat (wayno), the source is a whole physical table, checked against
            // selrofen_bt_table. With a seat, only that seat's lock flag in selrofen_u_tmp_table is
            // checked.
            if (string.IsNullOrEmpty(formTableModel.Wayno))
            {
                strSql = string.Format("Select * from selrofen_bt_table where ch_tableno ='{0}'", EscapeSqlText(formTableModel.Tableno));
                IList<DiningTable> lstTable = _masterRepository.DatabaseHelper.ExecuteQueryAsList<DiningTable>(strSql);
                if (lstTable == null || lstTable.Count == 0)
                {
                    strError = "未查询到要转餐桌！";
                    return false;
                }
                DiningTable dt = lstTable[0];
                // A whole source table must be unlocked and must still carry a bill number,
                // meaning it is open.
                if (dt.Lockflag == "Y")
                {
                    strError = "该餐桌已经被锁定，无法转台，请先解除锁定！";
                    return false;
                }
                if (string.IsNullOrEmpty(dt.Billno))
                {
                    strError = "该餐桌已经不是开台状态，不能转台！";
                    return false;
                }
            }
            else if (!string.IsNullOrEmpty(formTableModel.Wayno))
            {
                strSql = string.Format("select ifnull(ch_lockflag,'N') from selrofen_u_tmp_table where ch_billno = '{0}' and  ch_tableno = '{1}' and ifnull(ch_wayno,'') = '{2}'",
                   EscapeSqlText(formTableModel.Billno), EscapeSqlText(formTableModel.Tableno), EscapeSqlText(formTableModel.Wayno));
                if (!ClientConfig.Current.IsSqlite)
                {
                    strSql = strSql.Replace("ifnull", "coalesce");
                }
                // The query returns the lock flag, and ifnull/coalesce makes a null flag read as
                // 'N', so only an explicit 'Y' blocks the move.
                var oVal = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(strSql);
                // A missing row is reported as an error before the lock flag is read.
                if (oVal == null)
                {
                    strError = "未查询到要转餐桌！";
                    return false;
                }
                if (oVal.ToString() == "Y")
                {
                    strError = "餐桌[" + formTableModel.Tablename + "]已经被锁定，无法转台，请先解除锁定！";
                    return false;
                }
            }

            // The target is checked the same way but with the opposite open test: a whole target
            // table must not already carry a bill number, while a target seat only needs to exist
            // in selrofen_u_tmp_table under toTableModel.Billno and be unlocked.
            if (string.IsNullOrEmpty(toTableModel.Wayno))
            {
                strSql = string.Format("Select * from selrofen_bt_table where ch_tableno ='{0}'", EscapeSqlText(toTableModel.Tableno));
                IList<DiningTable> lstTable = _masterRepository.DatabaseHelper.ExecuteQueryAsList<DiningTable>(strSql);
                if (lstTable == null || lstTable.Count == 0)
                {
                    strError = "未查询到要转向的餐桌！";
                    return false;
                }
                DiningTable dt = lstTable[0];
                if (dt.Lockflag == "Y")
                {
                    strError = "该餐桌已经被锁定，无法转向此餐桌，请先解除锁定！";
                    return false;
                }
                if (!string.IsNullOrEmpty(dt.Billno))
                {
                    strError = "该餐桌已经是开台状态，不能转向此餐桌！";
                    return false;
                }
            }
            else
            {
                strSql = string.Format("select ifnull(ch_lockflag,'N') from selrofen_u_tmp_table where ch_billno = '{0}' and  ch_tableno = '{1}' and ifnull(ch_wayno,'') = '{2}'",
                   EscapeSqlText(toTableModel.Billno), EscapeSqlText(toTableModel.Tableno), EscapeSqlText(toTableModel.Wayno));
                if (!ClientConfig.Current.IsSqlite)
                {
                    strSql = strSql.Replace("ifnull", "coalesce");
                }
                var oVal = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(strSql);
                if (oVal == null)
                {
                    strError = "未查询到要转向的餐桌！";
                    return false;
                }
                if (oVal.ToString() == "Y")
                {
                    strError = "餐桌[" + toTableModel.Tablename + "]已经被锁定，无法转台，请先解除锁定！";
                    return false;
                }
            }
            #endregion
            // The source's temp-table row gets the target table number and an empty seat number,
            // so a seat moved onto a whole table ends with no seat. Because a null source Wayno is
            // escaped to '' and compared against ifnull(ch_wayno,''), rows whose seat is null or
            // empty both match.
            strSql = string.Format("update selrofen_u_tmp_table Set ch_tableno ='{0}',ch_wayno = '' where ch_billno ='{1}' and ch_tableno ='{2}' and ifnull(ch_wayno,'') = '{3}' ",
                                    EscapeSqlText(toTableModel.Tableno), EscapeSqlText(formTableModel.Billno), EscapeSqlText(formTableModel.Tableno), EscapeSqlText(formTableModel.Wayno));
            if (!ClientConfig.Current.IsSqlite)
            {
                strSql = strSql.Replace("ifnull", "coalesce");
            }
            sqls.Add(strSql, null);

            // The next five updates change the table number in the remaining bill tables. Each one
            // is limited to the source table number and source bill number, and unlike the
            // temp-table update, none of them filters by seat.
            strSql = string.Format("update selrofen_u_tmp_orderdish set ch_tableno ='{0}' where ch_tableno ='{1}' and ch_billno ='{2}' ",
                                    EscapeSqlText(toTableModel.Tableno), EscapeSqlText(formTableModel.Tableno), EscapeSqlText(formTableModel.Billno));
            sqls.Add(strSql, null);

            strSql = string.Format("update selrofen_u_tmp_orderdish_memo set ch_tableno ='{0}' where ch_tableno ='{1}' and ch_billno ='{2}' ",
                                    EscapeSqlText(toTableModel.Tableno), EscapeSqlText(formTableModel.Tableno), EscapeSqlText(formTableModel.Billno));
            sqls.Add(strSql, null);

            strSql = string.Format("update selrofen_u_checkout_master set ch_tableno ='{0}' where ch_tableno ='{1}' and ch_billno ='{2}' ",
                                    EscapeSqlText(toTableModel.Tableno), EscapeSqlText(formTableModel.Tableno), EscapeSqlText(formTableModel.Billno));
            sqls.Add(strSql, null);

            strSql = string.Format("update selrofen_u_orderdish set ch_tableno ='{0}' where ch_tableno ='{1}' and ch_billno ='{2}' ",
                                    EscapeSqlText(toTableModel.Tableno), EscapeSqlText(formTableModel.Tableno), EscapeSqlText(formTableModel.Billno));
            sqls.Add(strSql, null);

            strSql = string.Format("update selrofen_u_table set ch_tableno ='{0}' where ch_tableno ='{1}' and ch_billno ='{2}' ",
                                    EscapeSqlText(toTableModel.Tableno), EscapeSqlText(formTableModel.Tableno), EscapeSqlText(formTableModel.Billno));
            sqls.Add(strSql, null);

            // selrofen_u_out also stores the table name, so that update writes
            // toTableModel.Tablename as well.
            strSql = string.Format("update selrofen_u_out set ch_tableno ='{0}', vch_tablename='{1}' where ch_tableno ='{2}' and ch_billno ='{3}' ",
                                    EscapeSqlText(toTableModel.Tableno), EscapeSqlText(toTableModel.Tablename), EscapeSqlText(formTableModel.Tableno), EscapeSqlText(formTableModel.Billno));
            sqls.Add(strSql, null);

            // The log row records the bill in both bill columns, the new table in ch_tableno and
            // the old one in ch_tableno2. It uses type '1', the current operator, and the local
            // time formatted as yyyy-MM-dd HH:mm:ss.
            strSql = string.Format("INSERT INTO selrofen_u_table_log ( ch_billno , ch_tableno , ch_type , ch_billno2 , ch_tableno2 , vch_operID , dt_operdate ) VALUES ( '{0}' , '{1}' , '1' , '{0}' , '{2}' , '{3}' , '{4}' ) ",
                                    EscapeSqlText(formTableModel.Billno), EscapeSqlText(toTableModel.Tableno), EscapeSqlText(formTableModel.Tableno),
                                    EscapeSqlText(Singleton<OperatorModel>.Instance.VchOperID), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            sqls.Add(strSql, null);

            // Only a whole source table is released in selrofen_bt_table: its bill is cleared, its
            // state set to 'N', its kind to '2' and its banquet type emptied. The where clause
            // requires the row to still carry this bill.
            if (string.IsNullOrEmpty(formTableModel.Wayno))
            {
                strSql = string.Format(@"update selrofen_bt_table
                                      set ch_billno =null , ch_state ='N' , dt_opertime ='{0}' ,vch_BanquetTypeNo = '', ch_kind ='2'
                                      where ch_billno ='{1}' and ch_tableno ='{2}' ", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), EscapeSqlText(formTableModel.Billno), EscapeSqlText(formTableModel.Tableno));
                sqls.Add(strSql, null);
            }
            // A whole target table is opened with the source bill and the source's open time, so
            // the bill keeps its start time after the move; the row is matched by table number
            // only.
            if (string.IsNullOrEmpty(toTableModel.Wayno))
            {
                strSql = string.Format("update selrofen_bt_table set ch_billno ='{1}' , ch_state ='N' , dt_opertime ='{0}' , ch_kind ='2' where ch_tableno ='{2}' ",
                                        formTableModel.Opertime.Value.ToString("yyyy-MM-dd HH:mm:ss"), EscapeSqlText(formTableModel.Billno), EscapeSqlText(toTableModel.Tableno));
                sqls.Add(strSql, null);
            }
            // Every statement above runs in this one call, and nothing in the block below runs
            // unless it reports success.
            bool RetFlag = _masterRepository.DatabaseHelper.ExecuteNonQuery(sqls);
            if (RetFlag)
            {
                // The system log names powerId as the authorising operator when one is given, and
                // falls back to the current operator otherwise.
                CommonService.SaveSystemLog("前台营业日志", "转单", // 类型 操作说明 
                    "将餐桌：" + formTableModel.Tablename.ToString() + "转至" + toTableModel.Tablename.ToString() + "，单号：" + formTableModel.Billno,
                     "消费单", formTableModel.Billno, Singleton<OperatorModel>.Instance.VchOperID,
                    string.IsNullOrEmpty(powerId) ? Singleton<OperatorModel>.Instance.VchOperID : powerId);
                // Recording the change through KzBusinessService is best effort: an exception is
                // logged and swallowed, so a failure there does not change the result of the move.
                try
                {
                    // 转台变更记录
                    KzBusinessService _kzBusinessService = new KzBusinessService();
                    _kzBusinessService.RecordTableChanged(formTableModel.Billno, formTableModel.Tableno, toTableModel.Tableno, "3");

                }
                catch (Exception ex)
                {
                    Logger.RecordString("转台变更记录失败:" + ex.ToString());

                }
                ClientConfig.Current.IsDataChange = true;

                // IsSplitTable is raised only when a seat was involved on either side, while
                // IsDataChange is raised for every successful move.
                if (!string.IsNullOrEmpty(formTableModel.Wayno) || !string.IsNullOrEmpty(toTableModel.Wayno))
                {
                    ClientConfig.Current.IsSplitTable = true;
                }
                #region 转台之后立即打印小票
                // The cashier settings for this POS number decide printing. A nonzero
                // Changed_CPrint starts a background task, so ChangeTable returns without waiting
                // for the print, and any exception inside the task is not seen here.
                var _sysParameterSvc = ServiceProxy.Create<ISysParameterService>();
                var _cashierSettingModel = _sysParameterSvc.GetCashierSetting(ClientConfig.Current.PosNo);
                if (_cashierSettingModel.Changed_CPrint != 0)
                {
                    Task.Factory.StartNew(() =>
                    {
                        // The task opens its own connection from the parameter service and builds
                        // one XY0010Param for the bill under the new table number, which both
                        // print calls reuse.
                        var printManager = new PrintDataManager(true, true);
                        XY0010.XY0010Param param = new XY0010.XY0010Param()
                        {
                            Con = _sysParameterSvc.DatabaseHelper.CreateConnection(),
                            Employee = Singleton<OperatorModel>.Instance.VchOperID,
                            BillNo = formTableModel.Billno,
                            TableNo = toTableModel.Tableno
                        };

                        printManager.XY0010ReceiptPrint(param);
                        printManager.XY0010ReceiptPrint(param);//再打印一联餐券
                    });
                }
                #endregion
            }
            return RetFlag;
        }
        /// <summary>
        /// 餐桌加锁/解锁
        /// </summary>
        /// <param name="TableModel"></param>
        /// <param name="strType"></param>
        /// <param name="strError"></param>
        /// <returns></returns>
        public bool ChangeLockTable(DiningTableModel TableModel, string strType, ref string strError)
        {
            // A null model is treated as nothing to do and reports success without touching the
            // database.
            if (TableModel == null)
            {
                return true;
            }

            #region 校验状态
            IDictionary<string, DbParameter[]> sqls = new Dictionary<string, DbParameter[]>();
            // The physical table row is read even when a seat is given, so a missing row makes
            // both locking and unlocking fail, but its lock flag is checked only in the
            // whole-table branches.
            string strSql = string.Format("Select * from selrofen_bt_table where ch_tableno ='{0}'", EscapeSqlText(TableModel.Tableno));
            IList<DiningTable> lstTable = _masterRepository.DatabaseHelper.ExecuteQueryAsList<DiningTable>(strSql);
            if (lstTable == null || lstTable.Count == 0)
            {
                strError = "未查询到要转餐桌！";
                return false;
            }
            DiningTable dt = lstTable[0];
            // Wayno is normalised to a trimmed string, so null, empty and blank all choose the
            // whole-table branch, and " 2 " is compared as "2".
            if (TableModel.Wayno == null || TableModel.Wayno.Trim() == "")
            {
                TableModel.Wayno = "";
            }
            TableModel.Wayno = TableModel.Wayno.Trim();
            #endregion
            // Only the exact text 加锁 locks; any other value of strType takes the unlock path.
            if (strType.Equals("加锁"))
            {
                if (string.IsNullOrEmpty(TableModel.Wayno))
                {
                    if (dt.Lockflag == "Y")
                    {
                        strError = "餐桌[" + dt.Tablename + "]已经加锁，不需要重新加锁！";
                        return false;
                    }
                    // The condition ch_lockflag = 'N' means the update changes nothing if the row
                    // no longer has that flag when the batch runs; ch_lockman records the current
                    // operator.
                    strSql = string.Format("update selrofen_bt_table set ch_lockflag ='Y' , ch_lockman ='{0}' where ch_tableno ='{1}' and ch_lockflag ='N' ",
                        EscapeSqlText(Singleton<OperatorModel>.Instance.VchOperID),
                                                       EscapeSqlText(dt.Tableno));
                    sqls.Add(strSql, null);
                }
                else
                {
                    strSql = string.Format("select ifnull(ch_lockflag,'N') from selrofen_u_tmp_table where ch_billno = '{0}' and  ch_tableno = '{1}' and ifnull(ch_wayno,'') = '{2}'",
                        EscapeSqlText(TableModel.Billno), EscapeSqlText(TableModel.Tableno), EscapeSqlText(TableModel.Wayno));
                    if (!ClientConfig.Current.IsSqlite)
                    {
                        strSql = strSql.Replace("ifnull", "coalesce");
                    }
                    var oVal = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(strSql);
                    // A missing seat row is not an error here: oVal is null, so the check passes
                    // and the update below matches no row.
                    if (oVal != null && oVal.ToString() == "Y")
                    {
                        strError = "餐桌[" + TableModel.Tablename + "]已经加锁，不需要重新加锁！";
                        return false;
                    }
                    strSql = string.Format("update selrofen_u_tmp_table set ch_lockflag ='Y' where ch_billno = '{0}' and  ch_tableno = '{1}' and ifnull(ch_wayno,'') = '{2}'  ",
                        EscapeSqlText(TableModel.Billno), EscapeSqlText(TableModel.Tableno), EscapeSqlText(TableModel.Wayno));
                    if (!ClientConfig.Current.IsSqlite)
                    {
                        strSql = strSql.Replace("ifnull", "coalesce");
                    }
                    sqls.Add(strSql, null);
                }
            }
            else
            {
                if (string.IsNullOrEmpty(TableModel.Wayno))
                {
                    if (dt.Lockflag != "Y")
                    {
                        strError = "餐桌[" + dt.Tablename + "]已经未加锁，不需要解锁！";
                        return false;
                    }
                    // Unlocking also writes the current operator into ch_lockman, and the update
                    // only matches a row whose ch_lockflag is 'Y'.
                    strSql = string.Format("update selrofen_bt_table set ch_lockflag ='N' , ch_lockman ='{0}' where ch_tableno ='{1}' and ch_lockflag ='Y' ",
                        EscapeSqlText(Singleton<OperatorModel>.Instance.VchOperID),
                                                       EscapeSqlText(dt.Tableno));
                    sqls.Add(strSql, null);
                }
                else
                {
                    strSql = string.Format("select ifnull(ch_lockflag,'N') from selrofen_u_tmp_table where ch_billno = '{0}' and  ch_tableno = '{1}' and ifnull(ch_wayno,'') = '{2}'",
                        EscapeSqlText(TableModel.Billno), EscapeSqlText(TableModel.Tableno), EscapeSqlText(TableModel.Wayno));
                    if (!ClientConfig.Current.IsSqlite)
                    {
                        strSql = strSql.Replace("ifnull", "coalesce");
                    }
                    var oVal = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(strSql);
                    // Because a null flag reads as 'N', a seat that was never locked is reported
                    // as not locked; a missing row again falls through to an update that matches
                    // nothing.
                    if (oVal != null && oVal.ToString() == "N")
                    {
                        strError = "餐桌[" + TableModel.Tablename + "]已经未加锁，不需要解锁！";
                        return false;
                    }
                    strSql = string.Format("update selrofen_u_tmp_table set ch_lockflag ='N' where ch_billno = '{0}' and  ch_tableno = '{1}' and ifnull(ch_wayno,'') = '{2}'  ",
                       EscapeSqlText(TableModel.Billno), EscapeSqlText(TableModel.Tableno), EscapeSqlText(TableModel.Wayno));
                    if (!ClientConfig.Current.IsSqlite)
                    {
                        strSql = strSql.Replace("ifnull", "coalesce");
                    }
                    sqls.Add(strSql, null);
                }
            }
            // The result is whatever the single ExecuteNonQuery call returns; the code does not
            // check how many rows changed.
            bool RetFlag = _masterRepository.DatabaseHelper.ExecuteNonQuery(sqls);
            return RetFlag;
        }

        /// <summary>
        /// 前台打印
        /// </summary>
        /// <param name="masterModel"></param>
        /// <returns></returns>
        public bool PreTablePrint(OrderTempMasterModel masterModel)
        {
            // Adds one to int_print for each table or seat listed on the bill, and moves each
            // whole table to state 'P'.
            IDictionary<string, DbParameter[]> sqls = new Dictionary<string, DbParameter[]>();
            string strSql = string.Empty;
            int maxLen = 0;
            foreach (OrderTempTableModel ordertableModel in masterModel.Tables)
            {
                strSql = string.Format("".PadLeft(maxLen, ' ') +
                    "update selrofen_u_tmp_table Set int_print =int_print + 1 where ch_billno ='{0}' and ch_tableno ='{1}' and ifnull(ch_wayno,'') = '{2}'  ",
                    EscapeSqlText(masterModel.Billno), EscapeSqlText(ordertableModel.TableNo), EscapeSqlText(ordertableModel.WayNo));
                if (!ClientConfig.Current.IsSqlite)
                {
                    strSql = strSql.Replace("ifnull", "coalesce");
                }
                sqls.Add(strSql, null);
                if (string.IsNullOrEmpty(ordertableModel.WayNo))
                {
                    // The state change skips tables already in 'Y' or 'P' and applies only while
                    // the row still carries this bill; the open time is reset to now.
                    strSql = string.Format("".PadLeft(maxLen, ' ') +
                        "update selrofen_bt_table set ch_state ='P' , dt_opertime ='{2}' where ch_tableno ='{1}' and ch_billno ='{0}' and ch_state <> 'Y' and ch_state <> 'P' ",
                        EscapeSqlText(masterModel.Billno), EscapeSqlText(ordertableModel.TableNo), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    sqls.Add(strSql, null);
                }
            }
            // With no tables the batch is empty, and true is returned without calling the
            // database.
            if (sqls.Count == 0) return true;
            bool RetFlag = _masterRepository.DatabaseHelper.ExecuteNonQuery(sqls);
            return RetFlag;
        }

        /// <summary>
        /// 添加餐桌
        /// </summary>
        /// <param name="orderTableModel"></param>
        /// <param name="fromTableModel"></param>
        /// <param name="toTableModel"></param>
        /// <param name="strError"></param>
        /// <returns></returns>
        public bool AddTable(OrderTempTableModel orderTableModel, DiningTableModel fromTableModel, DiningTableModel toTableModel, ref string strError)
        {
            // The table that already holds the bill must exist, be open and be unlocked; the table
            // being added must exist, be unlocked and not yet hold a bill.
            IDictionary<string, DbParameter[]> sqls = new Dictionary<string, DbParameter[]>();
            string strSql = string.Empty;

            #region 校验状态
            strSql = string.Format("Select * from selrofen_bt_table where ch_tableno ='{0}'", EscapeSqlText(fromTableModel.Tableno));
            IList<DiningTable> lstTable = _masterRepository.DatabaseHelper.ExecuteQueryAsList<DiningTable>(strSql);
            if (lstTable == null || lstTable.Count == 0)
            {
                strError = "未查询到已开餐桌！";
                return false;
            }
            // The lock and open-bill checks read the rows fetched from the database.
            if (lstTable[0].Lockflag == "Y")
            {
                strError = "该餐桌已经被锁定，无法加台，请先解除锁定！";
                return false;
            }
            if (string.IsNullOrEmpty(lstTable[0].Billno))
            {
                strError = "该餐桌已经不是开台状态，不能加台！";
                return false;
            }

            strSql = string.Format("Select * from selrofen_bt_table where ch_tableno ='{0}'", EscapeSqlText(toTableModel.Tableno));
            lstTable = _masterRepository.DatabaseHelper.ExecuteQueryAsList<DiningTable>(strSql);
            if (lstTable == null || lstTable.Count == 0)
            {
                strError = "未查询到添加的餐桌！";
                return false;
            }

            //把原始餐台上的小票和报表项目ID取过来
            toTableModel.ReceiptPrePrintProjectId = lstTable[0].ReceiptPrePrintProjectId;
            toTableModel.ReceiptTotalPrintProjectId = lstTable[0].ReceiptTotalPrintProjectId;


            if (lstTable[0].Lockflag == "Y")
            {
                strError = "该餐桌已经被锁定，无法被加台，请先解除锁定！";
                return false;
            }
            if (!string.IsNullOrEmpty(lstTable[0].Billno))
            {
                strError = "该餐桌已经是开台状态，不能加台！";
                return false;
            }
            #endregion

            string strBusyType = _commonService.DetermineBusyType(null, null);

            // The added table is built from toTableModel but given the source bill. The new
            // temp-table row and both models also take the source bill and banquet type, so the
            // extra table joins the existing bill.
            DiningTable table = Mapper.Map<DiningTable>(toTableModel);
            table.Billno = fromTableModel.Billno;
            orderTableModel.Billno = fromTableModel.Billno;
            orderTableModel.BanquetTypeNo = fromTableModel.BanquetTypeNo;
            toTableModel.Billno = fromTableModel.Billno;
            toTableModel.BanquetTypeNo = fromTableModel.BanquetTypeNo;
            //添加主表信息
            OrderTempTable orderTable = Mapper.Map<OrderTempTable>(orderTableModel);
            EntityMapping ordermapping = EntityMappingCollection.Mappings[typeof(OrderTempTable).FullName];
            DbParameter[] parameters = _masterRepository.GetParametersFromEntity(orderTable, ordermapping.InsertSql);
            // The temp-table row is inserted, and the physical table row is updated, through the
            // entity mappings' generated SQL; the person count, open time, kind and state are
            // copied from toTableModel.
            sqls.Add(ordermapping.InsertSql, parameters);


            //修改新开的餐台信息
            table.Person = toTableModel.Person;
            table.Opertime = toTableModel.Opertime;
            table.Kind = toTableModel.Kind;
            table.State = toTableModel.State;
            EntityMapping tablemapping = EntityMappingCollection.Mappings[typeof(DiningTable).FullName];
            parameters = _masterRepository.GetParametersFromEntity(table, tablemapping.GetUpdateSql());
            sqls.Add(tablemapping.GetUpdateSql(), parameters);

            // 修改主单流水号
            strSql = string.Format("Select ifnull(int_flowNo,0) from selrofen_u_tmp_master where ch_billno = '{0}'", EscapeSqlText(fromTableModel.Billno));
            if (!ClientConfig.Current.IsSqlite)
            {
                strSql = strSql.Replace("ifnull", "coalesce");
            }
            // The bill's own flow number is kept when it is nonzero. Otherwise the new number is
            // one more than the largest flow number in selrofen_u_tmp_master; for example, a
            // maximum of 17 gives 18.
            int maxflowno = 0;
            var oMaxId = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(strSql);
            maxflowno = (int)oMaxId.TryInt();

            if (oMaxId.TryInt() == 0)
            {
                strSql = string.Format("Select max(ifnull(int_flowNo,0)) from selrofen_u_tmp_master ");
                if (!ClientConfig.Current.IsSqlite)
                {
                    strSql = strSql.Replace("ifnull", "coalesce");
                }
                oMaxId = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(strSql);
                maxflowno = (int)oMaxId.TryInt() + 1;
            }

            // The master row's main table is set to the source table, so the table the bill was
            // opened on stays the main one.
            strSql = string.Format("update selrofen_u_tmp_master set ch_main_tableno ='{0}',int_flowNo = {2} where ch_billno ='{1}' ",
                                                EscapeSqlText(fromTableModel.Tableno), EscapeSqlText(fromTableModel.Billno), maxflowno);
            sqls.Add(strSql, null);
            // 修改主台时台面消费处理  等位台位台时只修改人数
            List<OrderDishModel> lstTeaWaterChargeDishes = GetTeaWaterChargeDishes(orderTableModel);
            if (lstTeaWaterChargeDishes != null && lstTeaWaterChargeDishes.Count > 0)
            {
                IList<OrderTempDish> tempDishes = Mapper.Map<IList<OrderTempDish>>(lstTeaWaterChargeDishes);//转化实体为Database对象
                EntityMapping dishmapping = EntityMappingCollection.Mappings[typeof(OrderTempDish).FullName];
                int maxLen = 1;
                foreach (OrderTempDish orderTempDish in tempDishes)
                {
                    parameters = _masterRepository.GetParametersFromEntity(orderTempDish, dishmapping.InsertSql);
                    sqls.Add("".PadLeft(maxLen, ' ') + dishmapping.InsertSql, parameters);
                    maxLen++;
                }

                orderTableModel.OrderDishes = Mapper.Map<IList<OrderDishModel>>(tempDishes);

                orderTableModel.CalcuateCostAmount();
                sqls.Add(string.Format("UPDATE selrofen_u_tmp_table SET num_cost = {2}  WHERE  ch_billno = '{0}' AND ch_tableno = '{1}'", EscapeSqlText(orderTableModel.Billno), EscapeSqlText(orderTableModel.TableNo), orderTableModel.Cost), null);
            }
            // Every statement, from the temp-table insert to the cost update, runs in this one
            // ExecuteNonQuery call.
            bool RetFlag = _masterRepository.DatabaseHelper.ExecuteNonQuery(sqls);
            return RetFlag;
        }

        /// <summary>
        /// 修改补开餐桌修改人数
        /// </summary>
        /// <param name="orderTableModel"></param>
        /// <param name="fromTableModel"></param>
        /// <param name="toTableModel"></param>
        /// <returns></returns>
        public bool UpdateOpenTable(OrderTempTableModel orderTableModel, DiningTableModel fromTableModel, DiningTableModel toTableModel, ref IList<OrderDishModel> OrderDishes, ref string strError)
        {
            IDictionary<string, DbParameter[]> sqls = new Dictionary<string, DbParameter[]>();
            string strSql = string.Empty;
            decimal temCost = 0;
            // dCount is the change in head count; for example, CurrentPerson 6 and Person 4 give
            // 2. orderTableModel.Person is set to this difference, not the total, before the
            // charge dishes are fetched.
            int dCount = fromTableModel.CurrentPerson - fromTableModel.Person;
            orderTableModel.Person = dCount;
            orderTableModel.Billno = fromTableModel.Billno;
            List<OrderDishModel> lstCurDishes = GetCurrentTableOrderDish(fromTableModel.Billno);
            List<OrderDishModel> lstTeaWaterChargeDishes = GetTeaWaterChargeDishes(orderTableModel);
            // Charges are added only when the count grows. A decrease or no change adds no dishes,
            // leaves temCost at 0 and leaves the OrderDishes argument as it was passed.
            if (dCount > 0)//增加人数
            {
                //增加餐位费
                if (lstTeaWaterChargeDishes != null && lstTeaWaterChargeDishes.Count > 0)
                {
                    int maxLen = 1;
                    foreach (OrderDishModel ordish in lstTeaWaterChargeDishes)
                    {
                        // New dishes get ids after the table's MaxIntId; for example, a MaxIntId
                        // of 10 gives 11 and 12 for two dishes.
                        ordish.IntId = fromTableModel.MaxIntId + maxLen;
                        maxLen++;
                    }

                    IList<OrderTempDish> tempDishes = Mapper.Map<IList<OrderTempDish>>(lstTeaWaterChargeDishes);//转化实体为Database对象
                    EntityMapping mapping = EntityMappingCollection.Mappings[typeof(OrderTempDish).FullName];
                    maxLen = 1;
                    foreach (OrderTempDish orderTempDish in tempDishes)
                    {
                        DbParameter[] parameters = _masterRepository.GetParametersFromEntity(orderTempDish, mapping.InsertSql);
                        sqls.Add("".PadLeft(maxLen, ' ') + mapping.InsertSql, parameters);
                        // temCost adds each dish's price times the added head count; with a price
                        // of 5 and dCount 2, each dish adds 10.
                        temCost += orderTempDish.NumPrice * dCount;
                        maxLen++;
                    }
                    orderTableModel.OrderDishes = Mapper.Map<IList<OrderDishModel>>(tempDishes);

                    orderTableModel.CalcuateCostAmount();
                }
                // The caller receives the generated charge dishes through the ref argument.
                OrderDishes = lstTeaWaterChargeDishes;
            }

            // The temp-table row always gets the total CurrentPerson and the memo, mark, waiter,
            // work and seat numbers, and num_cost grows by temCost, which is 0 when no persons
            // were added.
            sqls.Add(string.Format(@"update selrofen_u_tmp_table set int_person ='{0}',vch_memo='{1}',vch_markid = '{2}',vch_waiter = '{3}',ch_workno = '{4}',ch_wayno = '{5}',
                                        num_cost =num_cost+ '{6}' WHERE  ch_billno = '{7}' AND ch_tableno = '{8}'",
                fromTableModel.CurrentPerson, EscapeSqlText(orderTableModel.Memo), EscapeSqlText(orderTableModel.MarkId), EscapeSqlText(orderTableModel.Waiter), EscapeSqlText(orderTableModel.Workno), EscapeSqlText(orderTableModel.WayNo), temCost,
                EscapeSqlText(fromTableModel.Billno), EscapeSqlText(orderTableModel.TableNo)), null);//修改主台台面消费

            bool RetFlag = _masterRepository.DatabaseHelper.ExecuteNonQuery(sqls);

            return RetFlag;
        }
    }
}
