/*
 * Builds the data for a dish reminder ticket for one bill, and flags bills as hurried. It reads
 * both the pending selrofen_u_tmp_* tables and the settled selrofen_u_* tables through
 * _masterRepository.DatabaseHelper. GetTmpCpError runs three queries in order: the bill header
 * within a recent time window, then the kitchen-printable dish lines, then the print memos. It
 * joins the memos onto the dish lines in memory and attaches only lines that match the header's
 * bill and table. Each caller-supplied string passes through EscapeSqlLiteral before it enters
 * SQL, and SQLite-only functions are rewritten when ClientConfig.Current.IsSqlite is false.
 */
using System;
using System.Collections.Generic;
using EVMETOR.Middleware;
using System.Data;
using System.Linq;
using EVMETOR.Middleware.Entities.BaseData;
using AutoMapper;
using EVMETOR.Client.Common.Business.BaseData;
using System.Data.Common;
using EVMETOR.Middleware.Entities.Sys;
using Newtonsoft.Json;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using EVMETOR.Middleware.Entities.Pos;
using NPOI.SS.UserModel;
using Newtonsoft.Json.Serialization;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Core;

namespace EVMETOR.Client.Common.Business.Pos
{
    public partial class OrderTempService : IOrderTempService
    {
        /// <summary>
        /// 获取催菜单
        /// </summary>
        /// <param name="minutes">当前时间之前指定分钟数</param>
        /// <param name="billNo">开单号</param>
        /// <param name="intids">整单多个指定的子单ID，当菜品为整单时需要传递</param>
        /// <returns></returns>
        public TmpBusinessSheetModel GetTmpCpError(int minutes, string billNo, List<string> intids)
        {
            // A zero or negative window falls back to 60 minutes, so the header search then looks
            // back one hour from now.
            if (minutes <= 0) minutes = 60;

            // First query: the header of bill {2} whose open time lies between {1} (now minus
            // minutes) and {0} (now). The first branch reads the pending master and its table row.
            // The second reads settled masters of two kinds: checked out with ch_state 'Y' and a
            // business type other than '3', or business type '3' with a togo row whose pay flag is
            // not 'P'. Operator '0000' is shown as 'system', and bus types '01' to '03' become
            // their session names. The min and max aggregates reduce rows from both branches to
            // one value per group.
            var sql = @"SELECT  x.OrderNo ,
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
                                                    and m.ch_billno = '{2}'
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
                                                                    and selrofen_u_master.ch_billno = '{2}' 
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
                                                                     and selrofen_u_master.ch_billno = '{2}' 
                                                        ) m
                                                        LEFT JOIN selrofen_u_table t ON m.ch_billno = t.ch_billno
                                                        LEFT JOIN selrofen_sys_emp ON t.vch_operID = selrofen_sys_emp.vch_empno
                                            ) x
                                       WHERE 1=1 ";

            string currSql;

            // The bounds use the same text layout as dt_operdate, because the SQL compares them as
            // strings. For example, minutes 30 at 12:00:00 gives '…12:00:00' as {0} and
            // '…11:30:00' as {1}.
            var currTime = DateTime.Now;
            var theTime = currTime.ToString("yyyy-MM-dd HH:mm:ss");

            currTime = DateTime.Now;
            currTime = currTime.AddMinutes(-minutes);
            var theBeforeTime = currTime.ToString("yyyy-MM-dd HH:mm:ss");

            // Escaped once and reused in all three queries below.
            var safeBillNo = EscapeSqlLiteral(billNo);

            // string.Format fills only {0}, {1} and {2}. The statement contains no other braces,
            // so nothing else in the text is altered by formatting.
            currSql = string.Format(sql, theTime, theBeforeTime, safeBillNo);

            // For non-SQLite backends, strftime is swapped for to_char, and ifnull for coalesce.
            // The match must equal the SQL text exactly, including spacing and quotes, or the
            // strftime call is left unchanged. The to_char pattern has no fractional seconds,
            // while %f in SQLite includes them.
            if (!ClientConfig.Current.IsSqlite)
            {
                currSql = currSql.Replace("strftime('%Y-%m-%d %H:%M:%f', x.OperDate)", "to_char(X.OPERDATE, 'yyyy-mm-dd HH24:MI:SS')")
                .Replace("ifnull", "coalesce");
            }
            // Grouping is appended after formatting and rewriting, and groups by bill and table. A
            // bill spread over several tables therefore yields one header row per table.
            currSql += " group by x.OrderNo,x.TableNo ";
            var sheets = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<TmpBusinessSheetModel>(currSql, CommandType.Text);
            // No header in the window means null, and no detail queries run. With several table
            // rows, only the first is used, and its TableNo decides which detail lines are
            // attached at the end.
            if (sheets == null || sheets.Count == 0) return null;
            var sheet = sheets[0];

            // Builds a quoted, comma-separated IN list: for example, ["3", " 7 "] becomes '3','7',
            // because each id is trimmed before escaping. intids must not be null, since Count is
            // read directly. When it is empty, no int_id filter is applied and every dish line of
            // the bill is read.
            var inttempid = intids.Count > 0
                ? intids.Select(s => $"'{EscapeSqlLiteral(s?.Trim())}'").Aggregate((s1, s2) => s1.Trim() + "," + s2.Trim())
                : string.Empty;

            // {0} and {2} are the int_id filters for the pending and the settled dish tables, and
            // {1} is the bill number. The inner join to selrofen_cp_dish_print keeps only dishes that
            // have a kitchen print mapping; project_id defaults to -999 so the project join finds
            // no row when no abnormal print record exists.
            currSql = string.Format(@"SELECT *,ifnull(t1.vch_name,'') AS ProjectName FROM (
                                        SELECT 
                                           selrofen_u_tmp_orderdish.ch_billno AS OrderNo,                                                   ---开单号
                                           selrofen_u_tmp_orderdish.ch_tableno AS TableNo,                                                  ---桌号                          
                                           ifnull(selrofen_bt_table.vch_tablename,selrofen_u_tmp_orderdish.ch_tableno) as TableName,            ---桌名
                                           selrofen_u_tmp_orderdish.int_id as IntId,                                                        ---当前桌品项点单循序标记
                                           trim(selrofen_u_tmp_orderdish.ch_dishno) AS DishNo,                                              ---品项编号
                                           selrofen_bt_dish.vch_dishname AS DishName,                                                       ---品名
                                           selrofen_u_tmp_orderdish.vch_spec AS Spec,                                                       ---规格
                                           selrofen_u_tmp_orderdish.num_num AS Qty,                                                         ---数量
                                           selrofen_u_tmp_orderdish.num_price AS Price,                                                     ---价格
                                           selrofen_u_tmp_orderdish.dt_operdate AS OrderTime,                                               ---点项时间
	                                       CASE WHEN selrofen_u_tmp_orderdish.vch_operId = '0000' THEN 'system' else  selrofen_sys_emp.vch_empname END AS OrderName, ---点项人
                                           ifnull(selrofen_u_tmp_orderdish.ch_kitchenPrintFlag, '0') AS KitchenPrintFlag,                                 ---是否厨打标记
                                           ifnull(ak.print_abnormal_reason, '') AS PrintAbnormalReason,
                                           ifnull(ak.project_id,-999) AS project_id
                                        FROM selrofen_u_tmp_orderdish
                                        LEFT JOIN selrofen_bt_dish              ON trim(selrofen_bt_dish.ch_dishno) = trim(selrofen_u_tmp_orderdish.ch_dishno)
                                        LEFT JOIN selrofen_sys_emp              ON selrofen_u_tmp_orderdish.vch_operID=selrofen_sys_emp.vch_empno
                                        LEFT JOIN selrofen_bt_table             ON selrofen_bt_table.ch_tableno = selrofen_u_tmp_orderdish.ch_tableno  
                                        LEFT JOIN abnormal_kitchen as ak on (selrofen_u_tmp_orderdish.ch_billno=ak.ch_billno AND selrofen_u_tmp_orderdish.ch_tableno=ak.ch_tableno AND selrofen_u_tmp_orderdish.int_id=ak.int_id)
                                        WHERE {0}   and selrofen_u_tmp_orderdish.ch_billno = '{1}'

                                    UNION

                                    SELECT 
                                           selrofen_u_orderdish.ch_billno AS OrderNo,                                                   ---开单号
                                           selrofen_u_orderdish.ch_tableno AS TableNo,                                                  ---桌号                          
                                           ifnull(selrofen_bt_table.vch_tablename,selrofen_u_orderdish.ch_tableno) as TableName,            ---桌名
                                           selrofen_u_orderdish.int_id as IntId,                                                        ---当前桌品项点单循序标记
                                           trim(selrofen_u_orderdish.ch_dishno) AS DishNo,                                              ---品项编号
                                           selrofen_bt_dish.vch_dishname AS DishName,                                                       ---品名
                                           selrofen_u_orderdish.vch_spec AS Spec,                                                       ---规格
                                           selrofen_u_orderdish.num_num AS Qty,                                                         ---数量
                                           selrofen_u_orderdish.num_price AS Price,                                                     ---价格
                                           selrofen_u_orderdish.dt_operdate AS OrderTime,                                                   ---点项时间
	                                       CASE WHEN selrofen_u_orderdish.vch_operId = '0000' THEN 'system' else  selrofen_sys_emp.vch_empname END AS OrderName, ---点项人
                                           ifnull(selrofen_u_orderdish.ch_kitchenPrintFlag,'0') AS KitchenPrintFlag,                                 ---是否厨打标记
                                           ifnull(ak.print_abnormal_reason, '') AS PrintAbnormalReason,
                                           ifnull(ak.project_id,-999) AS project_id
                                        FROM selrofen_u_orderdish
                                        LEFT JOIN selrofen_bt_dish              ON trim(selrofen_bt_dish.ch_dishno) = trim(selrofen_u_orderdish.ch_dishno)
                                        LEFT JOIN selrofen_sys_emp              ON selrofen_u_orderdish.vch_operID=selrofen_sys_emp.vch_empno
                                        LEFT JOIN selrofen_bt_table             ON selrofen_bt_table.ch_tableno = selrofen_u_orderdish.ch_tableno
                                        LEFT JOIN abnormal_kitchen as ak on (selrofen_u_orderdish.ch_billno=ak.ch_billno AND selrofen_u_orderdish.ch_tableno=ak.ch_tableno AND selrofen_u_orderdish.int_id=ak.int_id)
                                        WHERE  {2}  and selrofen_u_orderdish.ch_billno = '{1}'
                                ) X  INNER JOIN selrofen_cp_dish_print P --厨打关联表
                                     ON trim(P.ch_dishno) = trim(X.DishNo) LEFT JOIN selrofen_cp_project AS t1 ON t1.int_id=X.project_id
                                  WHERE 1 = 1 ", intids.Count > 0 ? $"selrofen_u_tmp_orderdish.int_id IN ( {inttempid} )" : " 1=1 ", safeBillNo, intids.Count > 0 ? $"selrofen_u_orderdish.int_id IN ( {inttempid} )" : " 1=1 ");

            // Rewrites every ifnull in both halves and in the outer select, so the query can run
            // where only coalesce exists.
            if (!ClientConfig.Current.IsSqlite)
            {
                currSql = currSql.Replace("ifnull", "coalesce");
            }

            // Dish lines come from both the pending and the settled order tables. The INNER JOIN
            // to selrofen_cp_dish_print yields one row per matching print mapping, so a dish with
            // several mappings appears once for each of them. This list is what the memo loop and
            // the final filter work on.
            var details = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<TmpBusinessSheetDetailModel>(currSql, CommandType.Text);
            // Third query: every print memo of the bill from the pending and settled memo tables,
            // matched on the trimmed bill number rather than on int_id. Filtering by dish line is
            // left to the loop below. The statement has no ifnull, so it needs no rewrite for
            // other backends.
            currSql = $@"SELECT ch_billno,
                                   ch_tableno,
                                   int_id,
                                   int_pm_id,
                                   vch_print_memo,
                                   num_price_add,
                                   num_num,
                                   num_back,
                                   ch_hand,
                                   ch_qtyflag,
                                   ch_no,
                                   ch_upflag,
                                   ch_materialflag
                            FROM selrofen_u_tmp_orderdish_memo
                            WHERE trim(ch_billno) IN ( '{safeBillNo}' )
                            UNION
                            SELECT ch_billno,
                                   ch_tableno,
                                   int_id,
                                   int_pm_id,
                                   vch_print_memo,
                                   num_price_add,
                                   num_num,
                                   num_back,
                                   ch_hand,
                                   ch_qtyflag,
                                   ch_no,
                                   ch_upflag,
                                   ch_materialflag
                            FROM selrofen_u_orderdish_memo
                            WHERE trim(ch_billno) IN ( '{safeBillNo}');";


            var memos = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderDishMemo>(currSql, CommandType.Text);

            // Each dish line gets the memos with the same bill, table and int_id, joined with
            // commas. For example, memos "less salt" and "no ice" give MakePractice "less salt,no
            // ice". Lines without a memo keep MakePractice as the mapper left it.
            foreach (var item in details)
            {
                var memoinfo = memos.Where(m => m.ChBillno.Equals(item.OrderNo) && m.IntId == item.IntId && m.ChTableno.Equals(item.TableNo)).ToList();

                if (memoinfo.Count > 0)
                {
                    item.MakePractice = memoinfo.Select(m => m.VchPrintMemo).Aggregate((s1, s2) => s1 + "," + s2);
                }
            }

            // Only lines on the header's bill and table are attached. Lines of the same bill on
            // other tables are dropped, and a header with no matching lines gets an empty Details
            // list.
            sheet.Details = details.Where(d => d.OrderNo.Equals(sheet.OrderNo) && d.TableNo.Equals(sheet.TableNo)).ToList();

            return sheet;
        }

        /// <summary>
        /// Sets ch_hurry to 'C' for the bill in selrofen_u_out. It returns true whenever the
        /// statement runs, even if no row matches, because the affected count is not read. It
        /// returns false only after an exception, which is logged.
        /// </summary>
        public bool Reminder(string billNo)
        {
            try
            {
                var sql = $"UPDATE selrofen_u_out SET ch_hurry='C' WHERE ch_billno='{EscapeSqlLiteral(billNo)}'";
                _masterRepository.DatabaseHelper.ExecuteNonQuery(sql, CommandType.Text);
                return true;
            }
            catch (Exception ex)
            {
                Logger.ErrorLog("催菜失败", ex);
                return false;
            }
        }

        /// <summary>
        /// Returns the pending table row for the given bill and table number, mapped to
        /// OrderTempTableModel. It returns null for a null table, a blank table number or bill
        /// number, no matching row, or any exception, which is logged. With several rows, only the
        /// first is mapped.
        /// </summary>
        public OrderTempTableModel GetOrderTempTableInfoByTableNo(DiningTableModel diningTable)
        {
            try
            {
                if (diningTable == null || string.IsNullOrWhiteSpace(diningTable.Tableno) || string.IsNullOrWhiteSpace(diningTable.Billno))
                {
                    return null;
                }

                string strSql = string.Format(@" select * from selrofen_u_tmp_table where ch_billno = '{0}' and ch_tableno = '{1}' ", EscapeSqlLiteral(diningTable.Billno), EscapeSqlLiteral(diningTable.Tableno));

                var tb = _masterRepository.DatabaseHelper.ExecuteQueryAsList<OrderTempTable>(strSql, CommandType.Text);
                if (tb != null && tb.Count() > 0)
                {
                    OrderTempTableModel model = AutoMapper.Mapper.Map<OrderTempTable, OrderTempTableModel>(tb[0]);
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorLog("GetOrderTempTableInfoByTableNo异常！", ex);
                return null;
            }

        }

    }

}
