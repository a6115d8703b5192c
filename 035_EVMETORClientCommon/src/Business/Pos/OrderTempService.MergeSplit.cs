/*
 * Merges several dining tables into one bill, splits one table off onto a newly numbered bill,
 * recomputes each table's net cost, and lists recent business sheets for a time window. Merge and
 * split build a dictionary that maps SQL text to its parameters and hand it to the repository's
 * DatabaseHelper in one ExecuteNonQuery call, so every statement is queued before anything is
 * written. Values are spliced into the SQL through EscapeSql. Each query swaps the SQLite-only
 * functions ifnull and strftime for coalesce or to_char when ClientConfig.Current.IsSqlite is
 * false. The listing methods first read the rows in the window; GetTmpBusinessSheets then adds
 * details and, for one query type, bills known only from print task errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Data;
using AutoMapper;
using EVMETOR.Core;
using EVMETOR.Core.Data.Mapping;

using EVMETOR.Middleware;
using EVMETOR.Middleware.Entities;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Core.Data;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Pos;

namespace EVMETOR.Client.Common.Business.Pos
{
    public partial class OrderTempService : IOrderTempService
    {
        #region 餐桌合并

        /// <summary>
        /// 餐桌合并
        /// </summary>
        /// <param name="ListTable">要合并的餐桌List</param>
        /// <returns>是否合并成功</returns>
        public bool MergeTable(List<DiningTableModel> ListTable, ref string strError)
        {
            // Comma-joined table numbers, built before validation so every log line, including the
            // one in the catch block, can name the tables; with A and B it becomes "A,B," and is
            // trimmed to "A,B" when printed.
            string tableNoList = "";
            try
            {
                foreach (DiningTableModel table in ListTable)
                {
                    tableNoList += table.Tableno + ",";
                }
                Logger.RecordString(string.Format("【#1】并台方法：开始合并餐桌【{0}】", tableNoList.TrimEnd(new char[] { ',' })));

                // Statement text is the key and the value is its parameter array, null here
                // because values are written into the text; Dictionary.Add throws on a duplicate
                // key, which the catch block turns into false.
                IDictionary<string, DbParameter[]> sql_params = new Dictionary<string, DbParameter[]>();

                // Only the count is checked here; tables that share the first table's bill or
                // table number are skipped below, so two tables on one bill pass this check, merge
                // nothing and write only the final master update.
                if (ListTable.Count < 2)
                {
                    strError = "请选择至少2个不同单号的餐桌！";
                    return false;
                }
                #region 原订单

                // The first table is the target: its bill absorbs the rows of every other bill,
                // and its table number becomes the main table.
                DiningTableModel firstTable = ListTable[0];
                string strsql = string.Empty;
                // Quoted list of every bill number, the first one included, for the flow number
                // query; for bills B1 and B2 it grows to 'B1','B2',' and is trimmed later to
                // 'B1','B2'.
                string tebilno = "'";

                // seqNo leading spaces are prefixed to each statement so that statements from
                // different iterations stay distinct dictionary keys; the first merged table gets
                // one space, the next gets two.
                int seqNo = 1;
                foreach (DiningTableModel table in ListTable)
                {
                    // The bill is added before the skip test, so skipped tables still take part in
                    // the flow number lookup.
                    tebilno += EscapeSql(table.Billno) + "','";
                    if (table.Tableno == firstTable.Tableno || table.Billno == firstTable.Billno)
                    {
                        continue;
                    }
                    #region 写运维log表

                    // Records the move from this table's bill to the first table's bill, with the
                    // current operator and local time.
                    strsql = string.Format("".PadLeft(seqNo, ' ') + "INSERT INTO selrofen_u_table_log ( ch_billno , ch_tableno , ch_type , ch_billno2 , ch_tableno2 , vch_operID , dt_operdate ) VALUES ( '{0}' , '{1}' , '2' , '{2}' , '{3}' , '{4}' , '{5}' ) ",
                                                        EscapeSql(firstTable.Billno), EscapeSql(firstTable.Tableno), EscapeSql(table.Billno), EscapeSql(table.Tableno), EscapeSql(Singleton<OperatorModel>.Instance.VchOperID), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    sql_params.Add(strsql, null);

                    #endregion

                    // The absorbed bill's master is set to state '0', stores the operator and time
                    // as cancel data, and points at the first table as its main table.
                    strsql = string.Format("".PadLeft(seqNo, ' ') + "update selrofen_u_tmp_master set ch_state ='0' , vch_cancel ='{0}' , dt_cancel ='{1}' , ch_main_tableno ='{2}' where ch_billno ='{3}'  ", 
                        EscapeSql(Singleton<OperatorModel>.Instance.VchOperID), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), EscapeSql(firstTable.Tableno), EscapeSql(table.Billno));
                    sql_params.Add(strsql, null);

                    // The updates that follow move this table's rows in the table, order dish,
                    // memo and checkout tables from its bill to the first bill; each is limited by
                    // both bill and table number, so other tables on the old bill stay where they
                    // are unless they are also in the list.
                    strsql = string.Format("".PadLeft(seqNo, ' ') + "update selrofen_u_tmp_table set ch_billno ='{0}'  where ch_billno ='{1}' and ch_tableno ='{2}' ", EscapeSql(firstTable.Billno), EscapeSql(table.Billno), EscapeSql(table.Tableno));
                    sql_params.Add(strsql, null);

                    strsql = string.Format("".PadLeft(seqNo, ' ') + "update selrofen_u_table set ch_billno ='{0}'  where ch_billno ='{1}' and ch_tableno ='{2}' ", EscapeSql(firstTable.Billno), EscapeSql(table.Billno), EscapeSql(table.Tableno));
                    sql_params.Add(strsql, null);

                    strsql = string.Format("".PadLeft(seqNo, ' ') + "update selrofen_u_tmp_orderdish set ch_billno ='{0}' where ch_billno ='{1}' and ch_tableno ='{2}'  ", EscapeSql(firstTable.Billno), EscapeSql(table.Billno), EscapeSql(table.Tableno));
                    sql_params.Add(strsql, null);

                    strsql = string.Format("".PadLeft(seqNo, ' ') + "update selrofen_u_orderdish set ch_billno ='{0}' where ch_billno ='{1}' and ch_tableno ='{2}'  ", EscapeSql(firstTable.Billno), EscapeSql(table.Billno), EscapeSql(table.Tableno));
                    sql_params.Add(strsql, null);

                    strsql = string.Format("".PadLeft(seqNo, ' ') + "update selrofen_u_tmp_orderdish_memo set ch_billno ='{0}' where ch_billno ='{1}' and ch_tableno ='{2}' ", EscapeSql(firstTable.Billno), EscapeSql(table.Billno), EscapeSql(table.Tableno));
                    sql_params.Add(strsql, null);

                    strsql = string.Format("".PadLeft(seqNo, ' ') + "update selrofen_u_orderdish_memo set ch_billno ='{0}' where ch_billno ='{1}' and ch_tableno ='{2}' ", EscapeSql(firstTable.Billno), EscapeSql(table.Billno), EscapeSql(table.Tableno));
                    sql_params.Add(strsql, null);

                    strsql = string.Format("".PadLeft(seqNo, ' ') + "update selrofen_u_checkout_master set ch_billno ='{0}' where ch_billno ='{1}' and ch_tableno ='{2}' ", EscapeSql(firstTable.Billno), EscapeSql(table.Billno), EscapeSql(table.Tableno));
                    sql_params.Add(strsql, null);

                    // Only tables without a way number have a row in selrofen_bt_table to retarget;
                    // kind '3' is written alongside the new bill number.
                    if (string.IsNullOrEmpty(table.Wayno))
                    {
                        strsql = string.Format("".PadLeft(seqNo, ' ') + "update selrofen_bt_table set ch_billno ='{0}', ch_kind ='3' where ch_billno ='{1}' and ch_tableno ='{2}' ", EscapeSql(firstTable.Billno), EscapeSql(table.Billno), EscapeSql(table.Tableno));
                        sql_params.Add(strsql, null);
                    }
                    // Incremented only for merged tables, so skipped tables do not use up a prefix
                    // length.
                    seqNo++;
                }

                //修改流水号
                strsql = string.Format("Select ifnull(int_flowNo,0) from selrofen_u_tmp_master where ch_billno in ({0})",
                    tebilno.TrimEnd("'".ToArray()).TrimEnd(new char[] { ',' }));
                // Non-SQLite databases get coalesce in place of ifnull; the rest of the text is
                // unchanged.
                if (!ClientConfig.Current.IsSqlite)
                {
                    strsql = strsql.Replace("ifnull", "coalesce");
                }

                int flowNo = 0;
                // ExecuteQueryAsSingle returns one value for the listed bills; when that value
                // gives 0, a fresh number is taken from the whole table below.
                object res = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(strsql, CommandType.Text, null);
                flowNo = res.TryInt();
                if (res.TryInt() == 0)
                {
                    // The next flow number is one above the largest in the whole temp master
                    // table; with a maximum of 57, the merged bill gets 58.
                    strsql = "Select max(ifnull(int_flowNo,0)) from selrofen_u_tmp_master ";
                    if (!ClientConfig.Current.IsSqlite)
                    {
                        strsql = strsql.Replace("ifnull", "coalesce");
                    }
                    res = _masterRepository.DatabaseHelper.ExecuteQueryAsSingle(strsql, CommandType.Text, null);
                    flowNo = res.TryInt() + 1;
                }
                // Queued last, this sets the first bill's main table and flow number.
                strsql = string.Format("update selrofen_u_tmp_master set ch_main_tableno ='{0}',int_flowNo = {2} where ch_billno ='{1}' ", EscapeSql(firstTable.Tableno), EscapeSql(firstTable.Billno), flowNo);
                sql_params.Add(strsql, null);

                // All queued statements go out in one call, and its result decides whether the
                // reservation update and the success log run.
                bool result = _masterRepository.DatabaseHelper.ExecuteNonQuery(sql_params);

                if (result)
                {
                    // The table list is turned into the inner text of a quoted list: "A,B" becomes
                    // "A','B".
                    _commonService.UpdateReservationBillno(firstTable.Billno, tableNoList.TrimEnd(new char[] { ',' }).Replace(",", "','"));
                    Logger.RecordString(string.Format("【#2】并台方法：合并餐桌【{0}】MergeTable执行成功", tableNoList.TrimEnd(new char[] { ',' })));
                }
                else
                {
                    Logger.RecordString(string.Format("【#3】并台方法：合并餐桌【{0}】MergeTable执行失败", tableNoList.TrimEnd(new char[] { ',' })));
                }
                return result;

                #endregion
            }
            catch (Exception ex)
            {
                // Any exception, including one from a null list or a duplicate key, is logged with
                // the table list and reported as false; strError is not set on this path.
                Logger.RecordString(string.Format("【#4】并台方法：合并餐桌【{0}】MergeTable执行异常，异常信息：{1}", tableNoList.TrimEnd(new char[] { ',' }), ex.ToString()));

                return false;
            }
        }

        #endregion

        #region 重新计算单台成本
        public void ReCalcTableCost(string billNo)
        {
            // The bill is looked up through GetOrderTempMasterByBillNo with a table model that
            // carries only the bill number; a missing bill ends the method with no writes.
            OrderTempMasterModel model = this.GetOrderTempMasterByBillNo(new DiningTableModel() { Billno = billNo });
            if (model == null) return;

            IDictionary<string, DbParameter[]> sql_params = new Dictionary<string, DbParameter[]>();

            string strsql = string.Empty;

            // One update is queued for each table of the bill, computed from that table's own
            // dishes.
            foreach (OrderTempTableModel tableCost in model.Tables)
            {
                List<OrderDishModel> listDish = tableCost.OrderDishes.ToList();

                decimal costPrice = listDish.CalcuateCostAmount();
                decimal giftPrice = listDish.CalcuatePresentAmount();
                decimal zlPrice = listDish.Where(x => x.ChAllowanceflag.IsTrue()).Sum(x => x.NumAllowance);
                decimal discountPrice = listDish.CalcuateDiscountAmount();
                // Net cost is the cost amount less the present, discount and allowance amounts;
                // allowance sums NumAllowance only for dishes whose ChAllowanceflag is true, so
                // 100 - 10 - 5 - 3 gives 82.
                decimal cost = costPrice - giftPrice - discountPrice - zlPrice;

                // ifnull(ch_wayno,'') lets a table with no way number match: a null WayNo passes
                // through EscapeSql as null, and string.Format renders it as an empty string,
                // giving ''.
                strsql = string.Format("UPDATE  selrofen_u_tmp_table SET num_cost = {0} WHERE ch_billno = '{1}' AND ch_tableno = '{2}' AND ifnull(ch_wayno,'') = '{3}'"
                    , cost, EscapeSql(tableCost.Billno), EscapeSql(tableCost.TableNo), EscapeSql(tableCost.WayNo));
                if (!ClientConfig.Current.IsSqlite)
                {
                    strsql = strsql.Replace("ifnull", "coalesce");
                }
                sql_params.Add(strsql, null);
            }

            // All per-table updates are handed over together.
            bool result = _masterRepository.DatabaseHelper.ExecuteNonQuery(sql_params);
        }
        #endregion


        /// <summary>
        /// Moves one table off its bill onto a newly numbered bill: it inserts a master for the new
        /// number, reassigns the old bill's main table if needed, moves the table's rows and
        /// returns the result of one batched write.
        /// </summary>
        public bool SplitBillTable(DiningTableModel table, ref string strError)
        {
            IDictionary<string, DbParameter[]> sql_params = new Dictionary<string, DbParameter[]>();
            // The new bill number is generated before the bill and the table are looked up.
            string billnoNew = _commonService.GenerateNewNum(SheetType.OrderMasterTempTable, "yyMMdd", "", 4, null);
            OrderTempMasterModel oldModel = this.GetOrderTempMasterByBillNo(table);
            if (oldModel == null)
            {
                strError = "未查询到开台表数据！";
                return false;
            }
            // The table is matched on table number within the bill; a table that is not on the
            // bill fails with the same message as a missing bill.
            OrderTempTableModel newTableModel = oldModel.Tables.ToList().Find(x => x.TableNo == table.Tableno);
            if (newTableModel == null)
            {
                strError = "未查询到开台表数据！";
                return false;
            }
            // Removing it from the in-memory list leaves only the remaining tables, so Tables[0]
            // below is the first table still on the old bill.
            oldModel.Tables.Remove(newTableModel);
            // The new master copies bus type, business and mode from the old bill, takes its
            // operator and date from the moved table, and starts in state '1'.
            OrderTempMasterModel newModel = new OrderTempMasterModel()
            {
                Billno = billnoNew,
                Bustype = oldModel.Bustype,
                State = "1",
                OperID = newTableModel.OperID,
                OperDate = newTableModel.DtOperdate,
                Business = oldModel.Business,
                Busmode = oldModel.Busmode
            };
            OrderTempMaster master = Mapper.Map<OrderTempMaster>(newModel);
            EntityMapping mapping = EntityMappingCollection.Mappings[typeof(OrderTempMaster).FullName];
            // The insert uses the entity mapping's InsertSql as its key and parameters built from
            // the mapped entity, unlike the other statements, which carry their values in the
            // text.
            DbParameter[] parameters = _masterRepository.GetParametersFromEntity(master, mapping.InsertSql);
            sql_params.Add(mapping.InsertSql, parameters);
            string sql = string.Empty;
            #region 如果拆出的母台，将母台改成拆出餐桌中的第一台

            // The main table is reassigned only when the moved table was the main table and
            // another table remains; moving the last table leaves the old main table number as it
            // was.
            if (oldModel.MainTableno == table.Tableno && oldModel.Tables.Count > 0)
            {
                sql = string.Format("update selrofen_u_tmp_master set ch_main_tableno ='{0}' where ch_billno ='{1}'\r\n ", EscapeSql(oldModel.Tables[0].TableNo), EscapeSql(oldModel.Billno));
                sql_params.Add(sql, null);
            }

            #endregion

            // seqNo stays 1, so every statement below has one leading space; their texts differ by
            // table name, so the keys do not collide.
            int seqNo = 1;
            //修改餐桌表号
            sql = string.Format("".PadLeft(seqNo, ' ') + "update selrofen_u_tmp_table set ch_billno ='{0}'  where ch_billno ='{1}' and ch_tableno ='{2}' ", EscapeSql(billnoNew), EscapeSql(table.Billno), EscapeSql(table.Tableno));
            sql_params.Add(sql, null);

            sql = string.Format("".PadLeft(seqNo, ' ') + "update selrofen_u_tmp_orderdish set ch_billno ='{0}' where ch_billno ='{1}' and ch_tableno ='{2}'  ", EscapeSql(billnoNew), EscapeSql(table.Billno), EscapeSql(table.Tableno));
            sql_params.Add(sql, null);

            sql = string.Format("".PadLeft(seqNo, ' ') + "update selrofen_u_tmp_orderdish_memo set ch_billno ='{0}' where ch_billno ='{1}' and ch_tableno ='{2}' ", EscapeSql(billnoNew), EscapeSql(table.Billno), EscapeSql(table.Tableno));
            sql_params.Add(sql, null);

            // As in merging, only tables without a way number are retargeted in selrofen_bt_table.
            if (string.IsNullOrEmpty(newTableModel.WayNo))
            {
                sql = string.Format("".PadLeft(seqNo, ' ') + "update selrofen_bt_table set ch_billno ='{0}', ch_kind ='3' where ch_billno ='{1}' and ch_tableno ='{2}' ", EscapeSql(billnoNew), EscapeSql(table.Billno), EscapeSql(table.Tableno));
                sql_params.Add(sql, null);
            }

            // The caller's table object gets the new bill number before the write runs and keeps
            // it whatever the write returns.
            table.Billno = billnoNew;

            bool result = _masterRepository.DatabaseHelper.ExecuteNonQuery(sql_params);
            return result;


        }

        public IList<TmpBusinessSheetModel> GetTmpBusinessSheets(int minutes, string queryType, List<CpProjectModel> listAllProject)
        {
            // The base list for the window is read first, then filled in place by
            // GetTmpBusinessSheetDetails through ref.
            IList<TmpBusinessSheetModel> listTDInfo = GetTmpBusinessSheetModels(minutes);
            GetTmpBusinessSheetDetails(queryType, listAllProject, ref listTDInfo);

            //列显示单出错的情况
            if (queryType == "3" && ClientConfig.Current.EnableMultCdt)
            {
                // Bills with failed print tasks in the same window; each key is a bill number, and
                // its value is the list handed to GetTmpCpError.
                Dictionary<string, List<string>> listBillPt = GetErrorPrintTask(minutes);
                foreach (var item in listBillPt)
                {
                    // Keys are trimmed before matching, and a bill already in the list is left
                    // alone, so each such bill is added at most once; a null result from
                    // GetTmpCpError adds nothing.
                    TmpBusinessSheetModel model = listTDInfo.ToList().Find(x => x.OrderNo == item.Key.Trim());
                    if (model == null)
                    {
                        model = GetTmpCpError(minutes, item.Key.Trim(), item.Value);
                        if (model != null)
                        {
                            listTDInfo.Add(model);
                        }
                    }
                }
            }
            return listTDInfo;
        }

        /// <summary>
        /// 获取临时营业单列表
        /// </summary>
        /// <returns></returns>
        public IList<TmpBusinessSheetModel> GetTmpBusinessSheetModels(int minutes)
        {

            // A zero or negative window falls back to 60 minutes.
            if (minutes <= 0)
            {
                minutes = 60;
            }
            // Rows come from two sources combined by UNION: open temp bills joined to their temp
            // tables, and stored bills that either have a checkout record in state 'Y' outside
            // business '3', or are business '3' bills with a togo row whose pay flag is not 'P'.
            // Both halves filter dt_operdate between {1} and {0} and left-join employees, showing
            // 'system' for operator '0000'; a bill with no table row still appears, with a null
            // TableNo.
            string sql = @"SELECT  x.OrderNo ,
                                            min(x.BusType) BusType ,
                                            min(x.OrderName) OrderName ,
                                            min(strftime('%Y-%m-%d %H:%M:%f', x.OperDate)) OperDateText ,
                                            x.TableNo ,
                                            max(x.Cost) Cost
                                    FROM    ( SELECT    m.ch_billno AS OrderNo ,                                                                             ---开单号            
                                                        ( CASE WHEN m.ch_bustype = '01' THEN '早市'
                                                               WHEN m.ch_bustype = '02' THEN '午市'
                                                               WHEN m.ch_bustype = '03' THEN '晚市'
                                                               ELSE ''
                                                          END ) AS BusType ,                                                                                    ---市别
                                                        CASE WHEN t.vch_operID = '0000' THEN 'system'
                                                             ELSE selrofen_sys_emp.vch_empname
                                                        END AS OrderName ,  ---落单人
                                                        m.dt_operdate AS OperDate ,                                                                      ---落单时间
                                                        t.ch_tableno AS TableNo ,                                                                        ---桌号
                                                        t.num_cost AS Cost                                                                              ---原价金额
                                              FROM      selrofen_u_tmp_master m
                                                        LEFT JOIN selrofen_u_tmp_table t ON m.ch_billno = t.ch_billno
                                                    
                                                        LEFT JOIN selrofen_sys_emp ON t.vch_operID = selrofen_sys_emp.vch_empno
                                              where m.dt_operdate <= '{0}' AND 
                                                    m.dt_operdate >= '{1}'
                                            
                                              UNION
                                              SELECT    m.ch_billno AS OrderNo ,                                                                         ---开单号            
                                                        ( CASE WHEN m.ch_bustype = '01' THEN '早市'
                                                               WHEN m.ch_bustype = '02' THEN '午市'
                                                               WHEN m.ch_bustype = '03' THEN '晚市'
                                                               ELSE ''
                                                          END ) AS BusType ,                                                                                    ---市别
                                                        CASE WHEN t.vch_operId = '0000' THEN 'system'
                                                             ELSE selrofen_sys_emp.vch_empname
                                                        END AS OrderName ,  ---落单人
                                                        m.dt_operdate AS OperDate ,                                                                      ---落单时间
                                                        t.ch_tableno AS TableNo ,                                                                        ---桌号
                                                        t.num_cost AS Cost                                                                              ---原价金额
                                              FROM      ( SELECT    selrofen_u_master.ch_billno ,
                                                                    selrofen_u_master.dt_operdate ,
                                                                    selrofen_u_master.ch_bustype
                                                          FROM      selrofen_u_master
                                                                    INNER JOIN selrofen_u_checkout_master ON selrofen_u_checkout_master.ch_billno = selrofen_u_master.ch_billno
                                                                                                  AND selrofen_u_checkout_master.ch_state = 'Y' ---ch_state:[T]代表退单，[Y]代表正常                            
                                                          WHERE     ifnull(selrofen_u_master.ch_business, '') != '3'
                                                               and  selrofen_u_master.dt_operdate <= '{0}' AND 
                                                                    selrofen_u_master.dt_operdate >= '{1}'
                                                          UNION
                                                          SELECT    selrofen_u_master.ch_billno ,
                                                                    selrofen_u_master.dt_operdate ,
                                                                    selrofen_u_master.ch_bustype
                                                          FROM      selrofen_u_master
                                                                    INNER JOIN selrofen_u_togo ON selrofen_u_togo.ch_billno = selrofen_u_master.ch_billno
                                                                                              AND ifnull(selrofen_u_master.ch_business,
                                                                                                  '') = '3'
                                                                                              AND ifnull(selrofen_u_togo.ch_payflag,
                                                                                                  '') != 'P'  ---P:代表外卖订单退单，退单不厨打，所以不查询，没外送之前取消订单会厨打，所被查询
                                                          where      selrofen_u_master.dt_operdate <= '{0}' AND 
                                                                     selrofen_u_master.dt_operdate >= '{1}'
                                                        ) m
                                                        LEFT JOIN selrofen_u_table t ON m.ch_billno = t.ch_billno
                                                        LEFT JOIN selrofen_sys_emp ON t.vch_operID = selrofen_sys_emp.vch_empno
                                            ) x
                                       WHERE 1=1 ";

            // {0} is now and {1} is now minus the window, both as yyyy-MM-dd HH:mm:ss text
            // compared against dt_operdate; with 30 minutes at 12:00:00 the range is 11:30:00 to
            // 12:00:00.
            sql = string.Format(sql, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.AddMinutes(-minutes).ToString("yyyy-MM-dd HH:mm:ss"));
            if (!ClientConfig.Current.IsSqlite)
            {
                // For other databases, the SQLite date format call becomes to_char and ifnull
                // becomes coalesce, after the window values are filled in.
                sql = sql.Replace("strftime('%Y-%m-%d %H:%M:%f', x.OperDate)", "to_char(X.OPERDATE, 'yyyy-mm-dd HH24:MI:SS')").Replace("ifnull", "coalesce");
            }

            // Grouping gives one row per bill and table pair, keeping the minimum of the text
            // columns and the largest cost; sorting on the fixed-width OperDateText text puts the
            // newest first.
            sql = sql + @"  
                      group by x.OrderNo,x.TableNo
order by OperDateText desc";


            IList<TmpBusinessSheetModel> tdInfo = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<TmpBusinessSheetModel>(sql, CommandType.Text, new DbParameter[0]);


            return tdInfo;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, for example it's
        /// becoming it''s; null is returned unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
