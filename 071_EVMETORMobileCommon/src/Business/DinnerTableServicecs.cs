/*
 * Implements the dinner-table operations of IDinnerTableService: opening, modifying, moving,
 * merging and cancelling an opened table, plus queries for free tables and for the full table
 * list. Each operation checks the request against selrofen_* tables through _dbHelper, using SQL
 * built with string.Format in which every spliced text value first goes through EscapeSql.
 * Opening, moving and merging pass a JObject of table rows to the matching MobileHelper delegate,
 * which performs the change. Modifying and cancelling write to the database directly. Every
 * returned reply carries Code = SystemCode.Successful, so callers can tell success from failure
 * only by whether Datas came from GetSuccessResponse or GetErrorResponse.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Mobile.Common.Services;
using System.Net.Sockets;
using EVMETOR.Mobile.Common.ServiceModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EVMETOR.Mobile.Common.Business
{
    /// <summary>
    /// Service class that runs one check after another and returns on the first check that fails.
    /// Each reply's Datas holds a message built by the ServiceBase helpers.
    /// </summary>
    [ProductFlag(ProductCodes.isshsk9)]
    public class DinnerTableServicecs : ServiceBase, IDinnerTableService
    {
        /// <summary>
        /// Data provider obtained from DataProviderFactory when the object is constructed. Every
        /// query and update in the class goes through it, so each service instance uses its own
        /// provider.
        /// </summary>
        private IDatabaseHelper _dbHelper;
        public DinnerTableServicecs()
        {
            _dbHelper = DataProviderFactory.CreateDataProvider();
        }

        #region IDinnerTableService 成员

        /// <summary>
        /// Opens a free table. The checks run in this order: POS mode, presence of the OpenTable
        /// delegate, the person count, that the table exists, that it is not locked, that it is not
        /// already open, and that the waiter exists. The delegate is called only after all of them
        /// pass. Its bool result decides between the success message and the failure message.
        /// </summary>
        public EVMETOR.Mobile.Common.ReturnModel OpenTable(EVMETOR.Mobile.Common.ServiceModel.TableManageOpenTable table)
        {
            // When GetPosMode returns false, the method stops here before touching the database,
            // so no other check runs in that mode.
            if (!MobileHelper.GetPosMode())
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("因系统设置您只能在快餐模式下点餐！") };
            }

            // MobileHelper.OpenTable is a delegate that may be unassigned. It is tested before any
            // query so that the call at the end cannot hit a null delegate.
            if (MobileHelper.OpenTable == null)
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("开台功能没有实现！") };
            }

            // A null or empty count is rejected before parsing, which gives it its own message
            // instead of the format error.
            if (string.IsNullOrEmpty(table.PersonCount))
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("人数不能为空！") };
            }


            int personCount;
            // TryParse rejects anything that is not a whole Int32, such as "3.5" or "abc". It also
            // rejects values too large for Int32, and those get the format message rather than the
            // range message.
            if (!int.TryParse(table.PersonCount, out personCount))
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("人数格式不正确！") };
            }

            // Only the upper bound is enforced. "10000" is rejected here, while "12", "0" and
            // negative values such as "-3" all pass on to the table lookup.
            if (personCount > 9999)
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("人数不能大于9999！") };
            }

            // Looks up the table by its trimmed number and only rows whose ch_temp is 'N'. A table
            // with any other ch_temp value is therefore reported as missing or disabled.
            var data = _dbHelper.ExecuteQueryAsDataTable(
                string.Format("select ch_tableno,ch_temp,int_id,vch_tablename,ch_typeno,ch_areano,int_person,ch_billno,ch_lockflag,ch_state,dt_opertime,ch_kind,ch_wayno,ch_lockman from selrofen_bt_table where trim(ch_tableno) = '{0}' AND ch_temp = 'N'", EscapeSql(table.TableNo.Trim())));
            if (data == null || data.Rows.Count <= 0)
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("此台不存在或已被停用！") };
            }


            // The lock flag is compared exactly to "Y". A null flag or any other value counts as
            // unlocked.
            if (data.Rows[0].Field<string>("ch_lockflag") == "Y")
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("此台已经锁定！") };
            }

            // A table that already holds a bill number is treated as opened. Only a null or empty
            // ch_billno lets opening continue.
            if (data.Rows[0].Field<string>("ch_billno") != null && data.Rows[0].Field<string>("ch_billno") != string.Empty)
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("此台已经开台！") };
            }


            // The waiter is optional. A blank value skips the employee check completely.
            if (!string.IsNullOrWhiteSpace(table.Waiter))
            {
                // Waiter number "0000" is accepted without a lookup. Any other number must match
                // an employee row with ch_state 'Y'.
                if (!((table.Waiter ?? "").Trim().Equals("0000")))
                {
                    var datas =
                            _dbHelper.ExecuteQueryAsSingle(
                                string.Format(
                                    "select coalesce(count(0), 0) from selrofen_sys_emp where   ch_state='Y' and trim(vch_empno) = '{0}'",
                                    EscapeSql(table.Waiter.Trim())));
                            // A null scalar or a count of zero both mean that no active employee
                            // has that trimmed vch_empno.
                            if (datas == null || Convert.ToInt32(datas) <= 0)
                            {
                                return new ReturnModel
                                {
                                    Code = SystemCode.Successful,
                                    Datas = GetErrorResponse("服务员不存在！")
                                };
                            }

                }
            }

            // Values taken from the request for the new order. Memo, TableNo and OperId are
            // trimmed, and OperTime is the server's local time at this moment.
            var tempTableModel = new
            {
                Memo = table.Memo.Trim(),
                Person = table.PersonCount.TryInt(),
                TableNo = table.TableNo.Trim(),
                BookNo = table.BookNo,
                OperId = table.OperId.Trim(),
                OperTime = DateTime.Now
            };

            // Takes the first matching table row and overrides some of its values for the opened
            // state: State becomes "N", Kind becomes "1", OperTime is now, and CurrentPerson is
            // the requested head count. The other fields are copied from the row as they are.
            var tableModel = data.AsEnumerable().Select(r =>
                    new
                    {
                        Id = r.Field<int>("int_id"),
                        TableNo = r.Field<string>("ch_tableno").Trim(),
                        Temp = r.Field<string>("ch_temp"),
                        TableName = r.Field<string>("vch_tablename"),
                        TypeNo = r.Field<string>("ch_typeno"),
                        AreaNo = r.Field<string>("ch_areano"),
                        Person = r.Field<int>("int_person"),
                        BillNo = r.Field<string>("ch_billno"),
                        LockFlag = (r.Field<string>("ch_lockflag") ?? "".Trim()),
                        State = "N",
                        OperTime = DateTime.Now,
                        Kind = "1",
                        WayNo = r.Field<string>("ch_wayno"),
                        LockMan = r.Field<string>("ch_lockman"),
                        CurrentPerson = tempTableModel.Person
                    })
                .FirstOrDefault();


            // The delegate receives a JObject with exactly two keys, OrderTempTableModel and
            // DiningTableModel, each holding the serialized anonymous object.
            JObject jObject = new JObject();
            jObject.Add("OrderTempTableModel", JToken.FromObject(tempTableModel));
            jObject.Add("DiningTableModel", JToken.FromObject(tableModel));
            if (!MobileHelper.OpenTable(jObject))
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("开台失败！") };
            }

            return new ReturnModel { Code = SystemCode.Successful, Datas = GetSuccessResponse("开台成功！") };

        }

        public EVMETOR.Mobile.Common.ReturnModel BookOpenTable(EVMETOR.Mobile.Common.ServiceModel.TableManageOpenTable table)
        {
            return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("此功能暂不支持！") };
        }

        /// <summary>
        /// Changes the head count, memo and work number of a table that is already open. It writes
        /// straight to selrofen_u_tmp_table instead of going through a MobileHelper delegate.
        /// </summary>
        public EVMETOR.Mobile.Common.ReturnModel ModifyOpenedTable(EVMETOR.Mobile.Common.ServiceModel.TableManageModifyOpenedTable table)
        {
            
            // Finds the open bill by joining the temporary table rows (ch_state '1') to the active
            // table on the trimmed bill and table numbers. LIMIT 1 keeps at most one match.
            var data = _dbHelper.ExecuteQueryAsDataTable(string.Format(@"select a.ch_billno as ch_billno,b.ch_lockflag as ch_lockflag from selrofen_u_tmp_table a, selrofen_bt_table b
	            where trim(a.ch_billno) = trim(b.ch_billno) AND trim(a.ch_tableno) = trim(b.ch_tableno) AND b.ch_temp = 'N' AND trim(a.ch_tableno) = '{0}'
	            AND a.ch_state = '1'  --and coalesce( ch_payno,'') = '' 
                limit 1", EscapeSql(table.TableNo.Trim())));

            if (data == null || data.Rows.Count <= 0)
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("开台修改失败，此台未开！") };
            }

            // TryStr is used for the lock flag, while the bill number is converted with ToString
            // and trimmed so it can be matched against trim(ch_billno) in the update.
            var lockflag = data.Rows[0]["ch_lockflag"].TryStr();
            var billno = data.Rows[0]["ch_billno"].ToString().Trim();

            if (lockflag == "Y")
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("开台修改失败，此台已锁！") };
            }

            // The person count goes into the SQL unquoted as the result of TryInt, so it is not
            // escaped. All quoted values are escaped, and a null WaiterOrWorkNo is stored as an
            // empty string.
            var i = _dbHelper.ExecuteNonQuery(string.Format(@"update selrofen_u_tmp_table set int_person = {0}, vch_memo = '{1}', ch_workno= '{2}' 
                            where trim(ch_tableno) = '{3}' and trim(ch_billno) = '{4}'"
                , table.PersonCount.TryInt(), EscapeSql(table.Memo.Trim()), EscapeSql((table.WaiterOrWorkNo ?? string.Empty).Trim()), EscapeSql(table.TableNo.Trim()), EscapeSql(billno)));

            // When zero rows are affected, the reply is a failure even though the earlier query
            // found the bill.
            if (i <= 0)
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("开台修改失败！") };
            }

            return new ReturnModel { Code = SystemCode.Successful, Datas = GetSuccessResponse("开台修改成功！") };
        }

        /// <summary>
        /// Moves an open bill from OriginalTableNo to NewTableNo. The steps are: check the
        /// delegate, check that the two tables differ, check the 0704 permission, check the source,
        /// check that the target is not in the source bill's merged set, check that the target is
        /// not open, and check that the target exists and is unlocked. After that it loads both
        /// tables' detail rows and hands them to MobileHelper.ChangeTable.
        /// </summary>
        public EVMETOR.Mobile.Common.ReturnModel ChangeTable(EVMETOR.Mobile.Common.ServiceModel.TableManageChangeTable table)
        {
            if (MobileHelper.ChangeTable == null)
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("转台功能没有实现！") };
            }

            // The numbers are compared after trimming, so " 05" and "05" count as the same table.
            if (table.OriginalTableNo.Trim().Equals(table.NewTableNo.Trim()))
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("转台失败，新老桌台不可一样！") };
            }

            // Counts the operator's rows in selrofen_sys_oper_purview that have purview code 0704
            // and detail flag Y.
            var ho = _dbHelper.ExecuteQueryAsSingle(string.Format(@"Select coalesce(count(*),0)  from selrofen_sys_oper_purview where vch_operID = '{0}' and ch_purviewno = '0704' and ch_detailflag = 'Y'", EscapeSql(table.OperId.Trim())));

            // Operator "0000" skips the permission result. Any other operator needs a count above
            // zero.
            if (!table.OperId.Trim().Equals("0000") && (ho == null || Convert.ToInt32(ho) <= 0))
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("转台失败，没有转台权限！") };
            }

            // The source table counts as open only when selrofen_bt_table's bill number, with null
            // read as empty, matches a selrofen_u_tmp_table row for that table whose ch_state is
            // '1'.
            var tableData =
                    _dbHelper.ExecuteQueryAsDataTable(
                        string.Format(
                            @"Select a.int_id as int_id, trim(b.ch_billno) as ch_billno,  trim(ch_typeno) as ch_typeno ,vch_tablename,
                a.ch_lockflag as ch_lockflag from selrofen_bt_table a,selrofen_u_tmp_table b where trim(b.ch_tableno) = '{0}' AND coalesce(a.ch_billno,'') = b.ch_billno 
                AND trim(a.ch_tableno) = trim(b.ch_tableno) AND a.ch_temp = 'N' and b.ch_state = '1' --and coalesce( ch_payno,'') = ''",
                            EscapeSql(table.OriginalTableNo.Trim())));

            // An empty trimmed bill number is rejected as well, so a row that exists but has no
            // bill still counts as not open.
            if (tableData == null || tableData.Rows.Count <= 0 || string.IsNullOrEmpty(tableData.Rows[0]["ch_billno"].ToString()))
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("转台失败，转出餐桌不存在或此台未开！") };
            }

            var lockflag = tableData.Rows[0]["ch_lockflag"].TryStr();

            if (lockflag == "Y")
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("转台失败，转出餐桌已锁！") };
            }

            var billno = tableData.Rows[0]["ch_billno"].ToString().Trim();

            // A row in selrofen_u_table that pairs the source bill with the target table means the
            // target already belongs to that bill, so the move is refused.
            ho = _dbHelper.ExecuteQueryAsSingle(string.Format("select count(1) from selrofen_u_table where trim(ch_billno) = '{0}' and trim(ch_tableno) = '{1}'", EscapeSql(billno), EscapeSql(table.NewTableNo.Trim())));
            if ((ho == null ? 0 : Convert.ToInt32(ho)) > 0)
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse(string.Format("转台失败，转入桌台[{0}]是原并单中的餐桌,不能转入！", table.NewTableNo)) };
            }

            // The target counts as open under the same rule as the source. Any non-empty bill
            // number returned here blocks the move.
            ho = _dbHelper.ExecuteQueryAsSingle(string.Format(@"Select trim(b.ch_billno) as ch_billno from selrofen_bt_table a,selrofen_u_tmp_table b where trim(b.ch_tableno) = '{0}' 
                and trim(a.ch_tableno) = trim(b.ch_tableno) AND coalesce(trim(a.ch_billno),'') = trim(b.ch_billno) and b.ch_state = '1' AND a.ch_temp = 'N' 
                --and coalesce( ch_payno,'') = ''
                limit 1", EscapeSql(table.NewTableNo.Trim())));




            if (!string.IsNullOrEmpty((ho == null ? string.Empty : ho.ToString())))
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("转台失败，转入餐桌已开台！") };
            }

            // This is checked after the open-state query, so a target that does not exist or is
            // disabled reaches this point with ho null and is rejected here.
            var newTableData =
                _dbHelper.ExecuteQueryAsDataTable(
                    string.Format(
                        "Select ch_typeno, vch_tablename, ch_lockflag FROM selrofen_bt_table where trim(ch_tableno) = '{0}' AND ch_temp = 'N'",
                        EscapeSql(table.NewTableNo.Trim())));

            if (newTableData == null || newTableData.Rows.Count <= 0)
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("转台失败，转入餐桌号不存在或停用！") };
            }


            var newLockflag = newTableData.Rows[0]["ch_lockflag"].TryStr();


            if (newLockflag == "Y")
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("转台失败，转入餐桌已锁！") };
            }


            // Loads one detail row per table for both tables. The temporary-table join only
            // matches rows with an empty ch_wayno, and CurrentPerson falls back to the table's own
            // int_person when no such row matches. Cost and FlowNo default to 0, and Tablename
            // gets a bracketed suffix when the matched row has a pay number.
            var datas = _dbHelper.ExecuteQueryAsDataTable(string.Format(@"SELECT  a.[ch_tableno] AS Tableno ,
                    coalesce(e.int_print,0) as Int_print,
                    a.[ch_temp] AS Temp ,
                    a.[int_id] AS Id ,
                    case when coalesce(e.ch_payno,'') != '' then a.[vch_tablename] || '(' || '反' || ')'
                    else a.[vch_tablename] end as Tablename,
                    --a.[vch_tablename] AS Tablename ,
                    a.[ch_typeno] AS Typeno ,
                    a.[ch_areano] AS Areano ,
                    a.[int_person] AS Person ,
                    a.[ch_billno] AS Billno ,
                    a.[ch_lockflag] AS Lockflag ,
                    a.[ch_state] AS State ,
                    a.dt_opertime as OperTime,
                    [ch_kind] AS Kind ,
                    coalesce(e.[ch_wayno],'') AS WayNo ,
                    '' as WayName,
                    [ch_lockman] AS Lockman ,
                    b.vch_areaname AS AreaName ,
                    c.vch_typename AS TypeName ,
                    c.vch_picname AS Picname,
		            coalesce(e.int_person,a.[int_person]) AS CurrentPerson,
		            coalesce(e.num_cost,0) * 1.00 AS Cost,
                    coalesce(d.int_flowNo,0) as  FlowNo 
            FROM    [selrofen_bt_table] AS a
                    LEFT JOIN selrofen_bt_table_area b ON a.ch_areano = b.ch_areano
                    LEFT JOIN selrofen_bt_table_type c ON a.ch_typeno = c.ch_typeno
		            LEFT JOIN selrofen_u_tmp_master d ON  a.ch_billno = d.ch_billno 
		            LEFT JOIN selrofen_u_tmp_table e ON e.ch_billno = a.ch_billno  AND a.ch_tableno = e.ch_tableno AND  coalesce(e.[ch_wayno] ,'') = '' 
            WHERE trim(a.ch_tableno) IN( '{0}', '{1}')", EscapeSql(table.OriginalTableNo.Trim()), EscapeSql(table.NewTableNo.Trim())));

            // Splits the combined result by table number into separate From and To tables.
            // Doubling a quote is also how DataTable filter expressions escape one, so EscapeSql
            // works for this filter as well.
            var fromTableData = datas.Copy().Select(string.Format(@"Tableno='{0}'", EscapeSql(table.OriginalTableNo.Trim()))).CopyToDataTable();
            var toTableData = datas.Copy().Select(string.Format(@"Tableno='{0}'", EscapeSql(table.NewTableNo.Trim()))).CopyToDataTable();

            JObject jObject = new JObject();
            jObject.Add("From", JToken.FromObject(fromTableData));
            jObject.Add("To", JToken.FromObject(toTableData));
            // The delegate reports success with a null or empty string. Any other text is treated
            // as the failure reason and appended to the failure message.
            var changeResult = MobileHelper.ChangeTable(jObject, table.OperId.Trim());

            if (!string.IsNullOrEmpty(changeResult))
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("转台失败！" + changeResult) };
            }

            return new ReturnModel { Code = SystemCode.Successful, Datas = GetSuccessResponse("转台成功！") };

        }

        /// <summary>
        /// Merges SubTableNo into MainTableNo. Both tables must exist, hold a bill number and be
        /// unlocked. Their detail rows are then passed to MobileHelper.MergeTable, and any
        /// non-empty text it returns becomes the error message as it is.
        /// </summary>
        public EVMETOR.Mobile.Common.ReturnModel MergeTable(EVMETOR.Mobile.Common.ServiceModel.TableManageMergeTable table)
        {
            if (MobileHelper.MergeTable == null)
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("并台功能没有实现！") };
            }

            if (table.MainTableNo.Trim().Equals(table.SubTableNo.Trim()))
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("并台失败，桌号不能相同！") };
            }

            // The detail query is the same one ChangeTable uses, with the main and sub table
            // numbers as the two IN values.
            var cz = _dbHelper.ExecuteQueryAsDataTable(string.Format(@"SELECT  a.[ch_tableno] AS Tableno ,
                    coalesce(e.int_print,0) as Int_print,
                    a.[ch_temp] AS Temp ,
                    a.[int_id] AS Id ,
                    case when coalesce(e.ch_payno,'') != '' then a.[vch_tablename] || '(' || '反' || ')'
                    else a.[vch_tablename] end as Tablename,
                    --a.[vch_tablename] AS Tablename ,
                    a.[ch_typeno] AS Typeno ,
                    a.[ch_areano] AS Areano ,
                    a.[int_person] AS Person ,
                    a.[ch_billno] AS Billno ,
                    a.[ch_lockflag] AS Lockflag ,
                    a.[ch_state] AS State ,
                    a.dt_opertime as OperTime,
                    [ch_kind] AS Kind ,
                    coalesce(e.[ch_wayno],'') AS WayNo ,
                    '' as WayName,
                    [ch_lockman] AS Lockman ,
                    b.vch_areaname AS AreaName ,
                    c.vch_typename AS TypeName ,
                    c.vch_picname AS Picname,
		            coalesce(e.int_person,a.[int_person]) AS CurrentPerson,
		            coalesce(e.num_cost,0) * 1.00 AS Cost,
                    coalesce(d.int_flowNo,0) as  FlowNo 
            FROM    [selrofen_bt_table] AS a
                    LEFT JOIN selrofen_bt_table_area b ON a.ch_areano = b.ch_areano
                    LEFT JOIN selrofen_bt_table_type c ON a.ch_typeno = c.ch_typeno
		            LEFT JOIN selrofen_u_tmp_master d ON  a.ch_billno = d.ch_billno 
		            LEFT JOIN selrofen_u_tmp_table e ON e.ch_billno = a.ch_billno  AND a.ch_tableno = e.ch_tableno AND  coalesce(e.[ch_wayno] ,'') = '' 
            WHERE trim(a.ch_tableno) IN( '{0}', '{1}')", EscapeSql(table.MainTableNo.Trim()), EscapeSql(table.SubTableNo.Trim())));

            // The length check comes before CopyToDataTable because CopyToDataTable throws when it
            // is given no rows. An empty match becomes null and is reported through the not-found
            // message.
            var masterData = cz.Copy().Select(string.Format(@"Tableno='{0}'", EscapeSql(table.MainTableNo.Trim())));
            var masterData2 = masterData.Length > 0 ? masterData.CopyToDataTable() : null;

            // Unlike OpenTable, this reads the bill number from the joined detail row. An empty
            // value means the main table is not open.
            if (masterData2 == null || masterData2.Rows.Count <= 0 || string.IsNullOrEmpty(masterData2.Rows[0]["Billno"].ToString()))
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("并台失败，主餐桌不存在或此台未开！") };
            }

            var lockflag = masterData2.Rows[0]["Lockflag"].TryStr();

            if (lockflag == "Y")
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("并台失败，主餐桌已锁！") };
            }


            // The sub table gets the same empty-match handling as the main table, with its own
            // messages.
            var subData = cz.Copy().Select(string.Format(@"Tableno='{0}'", EscapeSql(table.SubTableNo.Trim())));
            var subData2 = subData.Length > 0 ? subData.CopyToDataTable() : null;

            if (subData2 == null || subData2.Rows.Count <= 0 || string.IsNullOrEmpty(subData2.Rows[0]["Billno"].ToString()))
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("并台失败，并入餐桌不存在或此台未开！") };
            }

            var lockflag2 = subData2.Rows[0]["Lockflag"].TryStr();

            if (lockflag2 == "Y")
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("并台失败，并入餐桌已锁！") };
            }


            // The delegate receives the two single-row tables under the keys MainTable and
            // SubTable.
            JObject jObject = new JObject();
            jObject.Add("MainTable", JToken.FromObject(masterData2));
            jObject.Add("SubTable", JToken.FromObject(subData2));
            var result = MobileHelper.MergeTable(jObject);
            if (!string.IsNullOrEmpty(result))
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse(result) };
            }

            return new ReturnModel { Code = SystemCode.Successful, Datas = GetSuccessResponse("并台成功") };
        }

        /// <summary>
        /// Cancels the opening of a table. It requires purview 0707 unless the operator is "0000",
        /// an open bill on the table, no ordered dishes, and a zero deposit. It then writes its
        /// updates as one batch passed to _dbHelper.
        /// </summary>
        public EVMETOR.Mobile.Common.ReturnModel CancelOpenedTable(EVMETOR.Mobile.Common.ServiceModel.TableManageTable table)
        {
           
            var ho = _dbHelper.ExecuteQueryAsSingle(string.Format(@"Select coalesce(count(*),0)  from selrofen_sys_oper_purview where vch_operID = '{0}' and ch_purviewno = '0707' and ch_detailflag = 'Y'", EscapeSql(table.OperId.Trim())));

            if (!table.OperId.Trim().Equals("0000") && (ho == null || Convert.ToInt32(ho) <= 0))
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("撤台失败，没有撤台权限！") };
            }

            // Open means a selrofen_u_tmp_table row with ch_state '1' that matches the active
            // table's trimmed bill and table numbers. The first row found supplies the bill
            // number.
            var cz = _dbHelper.ExecuteQueryAsDataTable(string.Format(@"Select trim(a.ch_billno) as ch_billno, b.ch_lockflag as ch_lockflag from selrofen_u_tmp_table a, selrofen_bt_table b 
                where trim(a.ch_billno) = trim(b.ch_billno) AND trim(a.ch_tableno) = trim(b.ch_tableno) AND trim(a.ch_tableno) = '{0}' AND b.ch_temp = 'N' AND a.ch_state = '1'  --and  coalesce( ch_payno,'') = '' ", EscapeSql(table.TableNo.Trim())));
            if (cz == null || cz.Rows.Count <= 0)
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("撤台失败，此台不存在或此台未开！") };
            }

            var billno = cz.Rows[0]["ch_billno"].ToString().Trim();


            // Any dish row for this bill on this table blocks cancelling.
            ho = _dbHelper.ExecuteQueryAsSingle(string.Format("Select coalesce(count(1),0) from selrofen_u_tmp_orderdish where trim(ch_billno) = '{0}' and trim(ch_tableno) = '{1}'", EscapeSql(billno), EscapeSql(table.TableNo.Trim())));
            if ((ho == null ? 0 : Convert.ToInt32(ho)) > 0)
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("撤台失败，指定桌位存在菜品消费，不能取消开台！") };
            }

            // A null scalar, meaning no matching row, counts as a deposit of zero. Any other
            // non-zero amount blocks cancelling.
            ho = _dbHelper.ExecuteQueryAsSingle(string.Format("Select num_deposit from selrofen_u_tmp_table where trim(ch_billno) = '{0}' and trim(ch_tableno) = '{1}'", EscapeSql(billno), EscapeSql(table.TableNo.Trim())));
            if ((ho == null ? 0 : Convert.ToDecimal(ho)) != 0)
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("撤台失败，存在押金，不能撤台！") };
            }

            // Counts the bill's temporary-table rows that are still active, so the code can tell
            // whether this table is the last one on the bill.
            ho = _dbHelper.ExecuteQueryAsSingle(string.Format("Select count(1) from selrofen_u_tmp_table WHERE trim(ch_billno) = '{0}' and ch_state = '1'", EscapeSql(billno)));
            var hn = ho == null ? 0 : Convert.ToInt32(ho);
            Dictionary<string, DbParameter[]> M = new Dictionary<string, DbParameter[]>();
            // The master bill is cancelled only when exactly one active row remains. For example,
            // a bill spread over two merged tables gives hn = 2, so only this table's row is
            // cancelled and the bill stays active for the other table.
            if (hn == 1)
            {
                M.Add(string.Format("Update selrofen_u_master set ch_state = '0',vch_cancel = '{0}',dt_cancel = date_trunc('second', now()) where trim(ch_billno) = '{1}'", EscapeSql(table.OperId.Trim()), EscapeSql(billno)), null);
            }
            // Marks this table's temporary row as cancelled, recording the operator and the time
            // truncated to the second.
            M.Add(string.Format("update selrofen_u_tmp_table SET ch_state = '0',vch_cancel = '{0}',dt_cancel = date_trunc('second', now()) where trim(ch_billno) = '{1}' and trim(ch_tableno) = '{2}'", EscapeSql(table.OperId.Trim()), EscapeSql(billno), EscapeSql(table.TableNo.Trim())), null);
            // Frees the table itself: the bill number is cleared, ch_kind becomes '9', ch_state
            // becomes 'N' and vch_BanquetTypeNo is emptied. After this, OpenTable will see the
            // table as free.
            M.Add(string.Format("Update selrofen_bt_table set ch_billno = null,ch_kind = '9',dt_opertime = date_trunc('second', now()),vch_BanquetTypeNo = '',ch_state = 'N' where trim(ch_tableno) = '{0}' AND ch_temp = 'N'", EscapeSql(table.TableNo.Trim())), null);
            // The statements are collected in M as keys with null parameter arrays and passed in a
            // single call. Its bool result alone decides the reply.
            if (!_dbHelper.ExecuteNonQuery(M))
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("撤台失败！") };
            }

            return new ReturnModel { Code = SystemCode.Successful, Datas = GetSuccessResponse("撤台成功！") };
        }

        /// <summary>
        /// Reports the state of one table as not found, locked, free or already ordered, in that
        /// order. Any exception, including a null result from the query, becomes the generic
        /// query-failed message.
        /// </summary>
        public EVMETOR.Mobile.Common.ReturnModel SearchFreeTableByTable(EVMETOR.Mobile.Common.ServiceModel.TableManageTable table)
        {
            try
            {
                // This lookup does not filter on ch_temp, so it finds the table whatever its
                // ch_temp value is.
                var dt = _dbHelper.ExecuteQueryAsDataTable(string.Format("select ch_billno,ch_lockflag from selrofen_bt_table  WHERE trim(ch_tableno)  = '{0}'", EscapeSql(table.TableNo.Trim())));
                if (dt.Rows.Count == 0)
                {
                    return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("餐桌不存在！") };
                }

                // A locked table is reported as locked even when it also holds a bill.
                var isLock = dt.Rows[0]["ch_lockflag"].TryStr().ToString() == "Y";

                var billno = dt.Rows[0]["ch_billno"].ToString();

                if (isLock)
                {
                    return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("餐桌已锁定！") };
                }

                // A DBNull bill number converts to an empty string, so a null and an empty
                // ch_billno both mean the table is free.
                if (string.IsNullOrEmpty(billno))
                {
                    return new ReturnModel { Code = SystemCode.Successful, Datas = GetSuccessResponse("餐桌空闲！") };
                }


                return new ReturnModel { Code = SystemCode.Successful, Datas = GetSuccessResponse("餐桌已下单！") };

            }
            catch (Exception)
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("查询失败！") };
            }
        }

        public EVMETOR.Mobile.Common.ReturnModel SearchBookingByTable(EVMETOR.Mobile.Common.ServiceModel.TableManageTable table)
        {
            return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("此功能暂不支持！") };
        }

        public EVMETOR.Mobile.Common.ReturnModel SearchBookingTables(string operId)
        {
            return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("此功能暂不支持！") };
        }

        /// <summary>
        /// Lists every table that has no bill number and whose trimmed lock flag is 'N'. The list
        /// is returned as one DataModel whose Data is the comma-joined table numbers.
        /// </summary>
        public EVMETOR.Mobile.Common.ReturnModel SearchFreeTables(string operId)
        {
            try
            {
                // A bill number that is null or blank after trimming counts as free. A null lock
                // flag does not equal 'N', so such tables are left out.
                var dt = _dbHelper.ExecuteQueryAsDataTable(string.Format("select ch_tableno from selrofen_bt_table  WHERE (trim(ch_billno)  = '' or trim(ch_billno) is null) and trim(ch_lockflag) = 'N'"));
                if (dt.Rows.Count == 0)
                {
                    return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("没有空闲的餐桌！") };
                }
                else
                {
                    List<DataModel> list = new List<DataModel>();

                    var tableNos = new List<string>();
                    // The numbers keep their stored padding because ToString does not trim. For
                    // example, rows "01" and "02" become "01,02".
                    foreach (DataRow dr in dt.Rows)
                    {
                        tableNos.Add(dr["ch_tableno"].ToString());
                    }
                    var tableNoBytes = new List<byte>();
                    // The whole joined string is passed to StringToByteArray with a length of 200,
                    // and Length is then taken from the bytes it returns.
                    tableNoBytes.AddRange(StringToByteArray(string.Join(",", tableNos), 200));

                    list.Add(new DataModel { Index = 1, Data = tableNoBytes.ToArray(), Length = tableNoBytes.Count });
                    return new ReturnModel { Code = SystemCode.Successful, Datas = GetSuccessResponse(list) };

                }
            }
            catch (Exception)
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("查询失败！") };
            }
        }

        /// <summary>
        /// Works like SearchFreeTables but is limited to one table type, and first checks that the
        /// type number exists in selrofen_bt_table_type.
        /// </summary>
        public EVMETOR.Mobile.Common.ReturnModel SearchFreeTablesByType(EVMETOR.Mobile.Common.ServiceModel.TableManageType type)
        {
            try
            {
                var typeData =
                    _dbHelper.ExecuteQueryAsSingle(string.Format("select count(1) from  selrofen_bt_table_type where trim(ch_typeno) = '{0}'", EscapeSql(type.TableTypeNo)));

                // A count of zero stops the method before the table query, so an unknown type gets
                // its own message instead of the no-free-tables message.
                if (typeData.TryInt() == 0)
                {
                    return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("指定类型的编号不存在！") };
                }

                // TableTypeNo is escaped but not trimmed here, while the column side is trimmed,
                // so both queries compare the value exactly as it was sent.
                var dt = _dbHelper.ExecuteQueryAsDataTable(string.Format("select ch_tableno from selrofen_bt_table  WHERE (trim(ch_billno)  = '' or trim(ch_billno) is null)  and trim(ch_typeno) = '{0}' and trim(ch_lockflag) = 'N'", EscapeSql(type.TableTypeNo)));
                if (dt.Rows.Count == 0)
                {
                    return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("没有空闲的餐桌！") };
                }
                else
                {
                    List<DataModel> list = new List<DataModel>();

                    var tableNos = new List<string>();
                    foreach (DataRow dr in dt.Rows)
                    {
                        tableNos.Add(dr["ch_tableno"].ToString());
                    }
                    var tableNoBytes = new List<byte>();
                    tableNoBytes.AddRange(StringToByteArray(string.Join(",", tableNos), 200));

                    list.Add(new DataModel { Index = 1, Data = tableNoBytes.ToArray(), Length = tableNoBytes.Count });
                    return new ReturnModel { Code = SystemCode.Successful, Datas = GetSuccessResponse(list) };

                }
            }
            catch (Exception)
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("查询失败！") };
            }
        }

        /// <summary>
        /// Returns every row of selrofen_bt_table ordered by table number. Each row becomes one
        /// DataModel with the number and the name in fixed-length byte fields.
        /// </summary>
        public EVMETOR.Mobile.Common.ReturnModel GetTableInfos()
        {
            try
            {
                var sql = "SELECT ch_tableno as cCode, vch_tablename as cName  FROM selrofen_bt_table  ORDER BY ch_tableno";
                var data = _dbHelper.ExecuteQueryAsDataTable(sql);

                var list = new List<DataModel>();

                // A null or empty result still returns success, with an empty list.
                if (data != null && data.Rows.Count > 0)
                {
                    foreach (DataRow dr in data.Rows)
                    {
                        var byteSource = new List<byte>();
                        // Each record is the number passed to StringToByteArray with length 4,
                        // followed by the name with length 20. Length is the combined count of the
                        // returned bytes.
                        byteSource.AddRange(StringToByteArray(dr["cCode"].ToString(), 4));
                        byteSource.AddRange(StringToByteArray(dr["cName"].ToString(), 20));

                        // Index is the row's position plus one, so the first table gets Index 1
                        // and the order follows ORDER BY ch_tableno.
                        list.Add(new DataModel { Index = (dr.Table.Rows.IndexOf(dr) + 1), Data = byteSource.ToArray(), Length = byteSource.Count });

                    }
                }
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetSuccessResponse(list) };


            }
            catch (Exception)
            {
                return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("查询失败！") };
            }
        }

        public EVMETOR.Mobile.Common.ReturnModel TableCheckOut(EVMETOR.Mobile.Common.ServiceModel.TableManageTable table)
        {
            return new ReturnModel { Code = SystemCode.Successful, Datas = GetErrorResponse("此功能暂不支持！") };
        }

        #endregion

        /// <summary>
        /// Doubles each single quote so the value stays inside its '...' literal in SQL or in a
        /// DataTable filter. For example, O'Neil becomes O''Neil. Null is passed through unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
