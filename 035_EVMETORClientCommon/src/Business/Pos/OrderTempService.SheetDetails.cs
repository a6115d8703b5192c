/*
 * Loads bill headers and their dish lines for two print flows: re-sending kitchen prints (joined
 * with the abnormal_kitchen table) and label printing, against a master database that is either
 * SQLite or another engine. GetTmpBusinessSheetsForLabel calls GetTmpBusinessSheetModelsForLabel
 * to read bills whose operation time falls in the last N minutes, then passes that list by ref to
 * GetTmpBusinessSheetDetailsForLabel, while GetTmpBusinessSheetDetails works on headers the caller
 * already has. Both detail methods follow one path: quote the bill numbers into an IN list, read
 * dish lines from the open (tmp) and settled order tables with UNION, read practice memos the same
 * way, fold memos into each line's MakePractice, attach lines to headers by bill and table number,
 * and hand back through the ref parameter only headers that received lines. SQL is written in
 * SQLite syntax and rewritten by text replacement when the engine is not SQLite.
 */
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Sys;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace EVMETOR.Client.Common.Business.Pos
{
    public partial class OrderTempService : IOrderTempService
    {
        /// <summary>
        /// 厨打异常补单获取点单信息
        /// </summary>
        /// <param name="queryType">2:查已厨打品项点单，3:查无需厨打品项点单</param>
        /// <param name="listAllProject">所有案场</param>
        /// <param name="listSheet">获取单据集合</param>
        /// <returns>返回处理后的点单集合</returns>
        public void GetTmpBusinessSheetDetails(string queryType, List<CpProjectModel> listAllProject, ref IList<TmpBusinessSheetModel> listSheet)
        {
            // A null or empty list returns at once and leaves the caller's reference untouched.
            // Otherwise the bill numbers built above are each wrapped in single quotes with
            // embedded quotes doubled, e.g. A1 and O'B become 'A1','O''B', and a null OrderNo
            // becomes ''. A one-element list makes Aggregate return that element without calling
            // the join lambda.
            if (listSheet == null || listSheet.Count == 0)
            {
                return;
            }
            //组装单据号
            var chBillnos = listSheet.Select(s => $"'{s.OrderNo?.Replace("'", "''")}'").Aggregate((s1, s2) => $"{s1.Trim()},{s2.Trim()}");
            //点单信息
            var summarySql = $@"SELECT *,ifnull(t1.vch_name,'') AS ProjectName FROM (
                                        SELECT 
                                           --selrofen_u_tmp_orderdish.ch_allowanceno as AllowanceNo,                                        ---折让券号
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
                                           {(!ClientConfig.Current.IsSqlite ? "coalesce(selrofen_u_tmp_orderdish.ch_kitchenPrintFlag" : "IFNULL(selrofen_u_tmp_orderdish.ch_kitchenPrintFlag")}, '0') AS KitchenPrintFlag,                                 ---是否厨打标记
                                           trim(selrofen_u_tmp_orderdish.vch_LscSeriesNo) AS LscSeriesNo,                                   ---临时菜所属大类
                                           {(!ClientConfig.Current.IsSqlite ? "coalesce(ak.print_abnormal_reason" : "IFNULL(ak.print_abnormal_reason")}, '') AS PrintAbnormalReason,
                                           ifnull(ak.project_id,-999) AS project_id
                                        FROM selrofen_u_tmp_orderdish
                                        LEFT JOIN selrofen_bt_dish              ON trim(selrofen_bt_dish.ch_dishno) = trim(selrofen_u_tmp_orderdish.ch_dishno)
                                        LEFT JOIN selrofen_sys_emp              ON selrofen_u_tmp_orderdish.vch_operID=selrofen_sys_emp.vch_empno
                                        LEFT JOIN selrofen_bt_table             ON selrofen_bt_table.ch_tableno = selrofen_u_tmp_orderdish.ch_tableno 
                                        LEFT JOIN abnormal_kitchen as ak on (selrofen_u_tmp_orderdish.ch_billno=ak.ch_billno AND selrofen_u_tmp_orderdish.ch_tableno=ak.ch_tableno AND selrofen_u_tmp_orderdish.int_id=ak.int_id)
                                        WHERE trim(selrofen_u_tmp_orderdish.ch_billno) IN ( {chBillnos} ) 

                                    UNION

                                    SELECT 
                                           --selrofen_u_orderdish.ch_allowanceno as AllowanceNo,                                        ---折让券号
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
                                           {(!ClientConfig.Current.IsSqlite ? "coalesce(selrofen_u_orderdish.ch_kitchenPrintFlag" : "IFNULL(selrofen_u_orderdish.ch_kitchenPrintFlag")},'0') AS KitchenPrintFlag,                                 ---是否厨打标记
                                           trim(selrofen_u_orderdish.vch_LscSeriesNo) AS LscSeriesNo,                                   ---临时菜所属大类
                                           {(!ClientConfig.Current.IsSqlite ? "coalesce(ak.print_abnormal_reason" : "IFNULL(ak.print_abnormal_reason")}, '') AS PrintAbnormalReason,
                                           ifnull(ak.project_id,-999) AS project_id
                                        FROM selrofen_u_orderdish
                                        LEFT JOIN selrofen_bt_dish              ON trim(selrofen_bt_dish.ch_dishno) = trim(selrofen_u_orderdish.ch_dishno)
                                        LEFT JOIN selrofen_sys_emp              ON selrofen_u_orderdish.vch_operID=selrofen_sys_emp.vch_empno
                                        LEFT JOIN selrofen_bt_table             ON selrofen_bt_table.ch_tableno = selrofen_u_orderdish.ch_tableno
                                        LEFT JOIN abnormal_kitchen as ak on (selrofen_u_orderdish.ch_billno=ak.ch_billno AND selrofen_u_orderdish.ch_tableno=ak.ch_tableno AND selrofen_u_orderdish.int_id=ak.int_id)
                                        WHERE trim(selrofen_u_orderdish.ch_billno) IN ( {chBillnos} ) 
                                ) X  INNER JOIN selrofen_cp_dish_print P --厨打关联表
                                     ON trim(P.ch_dishno) = X.DishNo AND (P.ch_cpmode = '1'  or P.ch_cpmode = '2') LEFT JOIN selrofen_cp_project AS t1 ON t1.int_id=X.project_id
                                  WHERE 1 = 1 ";
            // The query above unions open (selrofen_u_tmp_orderdish) and settled
            // (selrofen_u_orderdish) lines, so a line present in both with identical columns
            // appears once. The inner join on selrofen_cp_dish_print keeps only dishes with a
            // print row in mode '1' or '2', and because SELECT * includes P's columns, a dish with
            // two such rows yields two lines. A line with no abnormal_kitchen match gets
            // project_id -999, so its ProjectName normally falls back to ''. queryType "2" keeps
            // kitchen flag '1', "3" keeps flag '2', and any other value adds no flag filter;
            // queryType must not be null, since Equals is called on it.
            if (queryType.Equals("2"))
                summarySql += " AND X.KitchenPrintFlag = '1' ";
            else if (queryType.Equals("3"))
                summarySql += " AND X.KitchenPrintFlag = '2' ";

            // The flag and reason columns already chose coalesce or IFNULL during interpolation;
            // this step handles the remaining lowercase ifnull calls in the table-name, project_id
            // and ProjectName columns.
            if (!ClientConfig.Current.IsSqlite)
            {
                // string.Replace is case-sensitive, so only lowercase "ifnull" is rewritten; the
                // uppercase IFNULL text is only produced in the SQLite branch of the conditionals,
                // so nothing is left behind for the other engine.
                summarySql = summarySql.Replace("ifnull", "coalesce");
            }
            // Runs the summary query with the flag filter already appended; the rows are mapped to
            // TmpBusinessSheetDetailModel, whose property names match the column aliases given in
            // the SELECT list.
            var lstSummaries = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<TmpBusinessSheetDetailModel>(summarySql);

            //点项做法备注信息
            var noteSql = $@"SELECT ch_billno,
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
                            WHERE trim(ch_billno) IN ( {chBillnos} )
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
                            WHERE trim(ch_billno) IN ( {chBillnos});";
            // Memo rows come from both the tmp and settled memo tables for the same bill list;
            // UNION removes rows identical in every selected column, so a memo copied unchanged
            // into both tables is counted once. The statement runs as written on either engine,
            // since it uses only trim and no ifnull.
            var lstAllOrderDishMemo = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderDishMemo>(noteSql);

            //组合明细信息
            foreach (var item in lstSummaries)
            {
                //组合做法备注信息
                var filterDishMemos = lstAllOrderDishMemo.Where(m => m.ChBillno.Equals(item.OrderNo) && m.IntId == item.IntId && m.ChTableno.Equals(item.TableNo)).ToList();
                // Memos were matched to this line on exact bill number, table number and int_id; a
                // line without memos keeps whatever MakePractice the mapper gave it.
                if (filterDishMemos.Count > 0)
                {
                    // Memo texts are joined with commas in the order the query returned them, e.g.
                    // "less salt" and "no ice" give "less salt,no ice".
                    item.MakePractice = filterDishMemos.Select(m => m.VchPrintMemo).Aggregate((s1, s2) => $"{s1},{s2}");
                }
            }

            //组合返回值
            foreach (var sheet in listSheet)
            {
                // Lines are assigned by exact, case-sensitive string equality on OrderNo and
                // TableNo, with no trimming on the C# side, while the SQL filter compared trimmed
                // bill numbers. A header whose stored numbers differ from the lines' only by
                // padding therefore gets an empty list and is dropped at the end.
                sheet.Details = lstSummaries.Where(d => d.OrderNo.Equals(sheet.OrderNo) && d.TableNo.Equals(sheet.TableNo)).ToList();

                #region 过滤临时菜
                // 过滤临市菜(临市菜取出不走厨打)
                if (sheet.Details != null && sheet.Details.Count > 0 && listAllProject != null && listAllProject.Count > 0)
                {
                    // The filter runs only when the sheet has lines and a project list was
                    // supplied. Only the first line whose trimmed, lower-cased DishNo is "lsc99"
                    // is inspected; any further lsc99 lines on the same sheet stay as they are. A
                    // null DishNo on any line scanned before a match would throw here.
                    var lscTmpBussinessSheetModel = sheet.Details.FirstOrDefault(p => p.DishNo.Trim().ToLower().Equals("lsc99"));
                    if (lscTmpBussinessSheetModel != null)
                    {
                        // 获取现有案场临时菜的品项编号
                        var orderByList = listAllProject.Where(p => p.SeriesNo.Trim().Equals(lscTmpBussinessSheetModel.LscSeriesNo)).OrderBy(p => p.DishNo).ToList();
                        // Project entries are matched on trimmed SeriesNo against the line's
                        // LscSeriesNo, which the SQL already trimmed. Default string ordering puts
                        // null before "" and "" before any other value, so if any matching entry
                        // has an empty DishNo it is the one picked.
                        var tmpBussinessSheetModel = orderByList.FirstOrDefault();
                        // The line is removed when no project entry shares its series, or when the
                        // first entry by DishNo order has none; otherwise it stays on the sheet.
                        if (tmpBussinessSheetModel == null || string.IsNullOrEmpty(tmpBussinessSheetModel.DishNo))
                        {
                            // Only this one line object is removed from the sheet's Details; the
                            // sheet itself is kept or dropped by the filter that follows the loop.
                            sheet.Details.Remove(lscTmpBussinessSheetModel);
                        }
                    }
                }
                #endregion
            }

            // Assigning to the ref parameter gives the caller a new List holding only sheets that
            // kept at least one line, in their original order. The list object first passed in is
            // not modified, so any other reference to it still holds every header.
            listSheet = listSheet.Where(p => p.Details != null && p.Details.Count > 0).ToList();
        }

        /// <summary>
        /// 标签打印获取单据信息
        /// </summary>
        /// <param name="minutes">前N分钟</param>
        /// <returns>返回处理后的单集合</returns>
        public IList<TmpBusinessSheetModel> GetTmpBusinessSheetsForLabel(int minutes)
        {
            // Header query first, then details. The details call may replace listSheet with a
            // shorter list, so the method returns the variable only after that call.
            var listSheet = GetTmpBusinessSheetModelsForLabel(minutes);
            GetTmpBusinessSheetDetailsForLabel(ref listSheet);
            return listSheet;
        }

        /// <summary>
        /// 标签打印获取单据信息
        /// </summary>
        /// <param name="minutes">前N分钟</param>
        /// <returns>返回处理后的单集合</returns>
        public IList<TmpBusinessSheetModel> GetTmpBusinessSheetModelsForLabel(int minutes)
        {
            // Open bills come from the tmp tables. Settled bills are kept only if checkout state
            // is 'Y'. Takeaway bills, ch_business '3', are taken through selrofen_u_togo instead,
            // excluding pay flag 'P' and state 'N'. UNION also removes duplicate rows that appear
            // in both sources.
            var sql = $@"select x.OrderNo,
                                min(x.BusType) BusType, 
                                min(x.OrderName) OrderName, 
                                min(strftime('%Y-%m-%d %H:%M:%f',x.OperDate)) OperDateText,
                                x.TableNo, 
                                max(x.Cost) Cost    
                    FROM 
                        (SELECT
                                m.ch_billno AS OrderNo,                                                                             ---开单号            
                                    (CASE WHEN m.ch_bustype = '01' THEN '早市'
                                          WHEN m.ch_bustype = '02' THEN '午市'
                                          WHEN m.ch_bustype = '03' THEN '晚市'
                                          ELSE '' END
                                    )AS BusType,                                                                                    ---市别
                                    CASE WHEN t.vch_operId = '0000' THEN 'system' else  selrofen_sys_emp.vch_empname END AS OrderName,  ---落单人
                                    m.dt_operdate AS OperDate,                                                                      ---落单时间
                                    t.ch_tableno AS TableNo,                                                                        ---桌号
                                    t.num_cost AS Cost                                                                              ---原价金额
                                FROM 
                                selrofen_u_tmp_master m
                                LEFT JOIN selrofen_u_tmp_table t        ON m.ch_billno = t.ch_billno
                                LEFT JOIN selrofen_sys_emp              ON t.vch_operID = selrofen_sys_emp.vch_empno
                                where m.dt_operdate >= '{{0}}' AND 
                                      m.dt_operdate <= '{{1}}'
                        UNION
                            SELECT
                                m.ch_billno AS OrderNo,                                                                         ---开单号            
                                    (CASE WHEN m.ch_bustype = '01' THEN '早市'
                                          WHEN m.ch_bustype = '02' THEN '午市'
                                          WHEN m.ch_bustype = '03' THEN '晚市'
                                          ELSE '' END
                                    )AS BusType,                                                                                    ---市别
                                    CASE WHEN t.vch_operId = '0000' THEN 'system' else  selrofen_sys_emp.vch_empname END AS OrderName,  ---落单人
                                    m.dt_operdate AS OperDate,                                                                      ---落单时间
                                    t.ch_tableno AS TableNo,                                                                        ---桌号
                                    t.num_cost AS Cost                                                                              ---原价金额
                                FROM 
                                (
                                    SELECT selrofen_u_master.ch_billno, selrofen_u_master.dt_operdate, selrofen_u_master.ch_bustype from selrofen_u_master                               
                                    inner join selrofen_u_checkout_master on selrofen_u_checkout_master.ch_billno = selrofen_u_master.ch_billno and selrofen_u_checkout_master.ch_state = 'Y' ---ch_state:[T]代表退单，[Y]代表正常                            
                                    where {(!ClientConfig.Current.IsSqlite ? "coalesce(selrofen_u_master.ch_business" : "ifnull(selrofen_u_master.ch_business")}, '') != '3'
                                          and 
                                          selrofen_u_master.dt_operdate >= '{{0}}'
                                          AND 
                                          selrofen_u_master.dt_operdate <= '{{1}}'
                                    union 
                                    SELECT selrofen_u_master.ch_billno, selrofen_u_master.dt_operdate, selrofen_u_master.ch_bustype from selrofen_u_master 
                                    inner join selrofen_u_togo on selrofen_u_togo.ch_billno = selrofen_u_master.ch_billno
                                                           and {(!ClientConfig.Current.IsSqlite ? "coalesce(selrofen_u_master.ch_business" : "ifnull(selrofen_u_master.ch_business")}, '') = '3' 
                                                           and {(!ClientConfig.Current.IsSqlite ? "coalesce(selrofen_u_togo.ch_payFlag" : "ifnull(selrofen_u_togo.ch_payFlag")}, '') != 'P'  ---P:代表外卖订单退单，不打标签
                                                           and {(!ClientConfig.Current.IsSqlite ? "coalesce(selrofen_u_togo.ch_state" : "ifnull(selrofen_u_togo.ch_state")}, '') != 'N'    ---N:代表外卖订单取消，不打标签
                                    where    selrofen_u_master.dt_operdate >= '{{0}}'
                                             AND  
                                             selrofen_u_master.dt_operdate <= '{{1}}'        
                                )m
                                LEFT JOIN selrofen_u_table t        ON m.ch_billno = t.ch_billno
                              
                                LEFT JOIN selrofen_sys_emp          ON t.vch_operID = selrofen_sys_emp.vch_empno                                              
                              ) x WHERE 1=1 ";
            // A zero or negative window falls back to 60 minutes.
            if (minutes <= 0)
                minutes = 60;
            // Both ends of the window use local time in "yyyy-MM-dd HH:mm:ss" form and are
            // compared as text against dt_operdate. For example, minutes 30 at 14:00:00 gives
            // 13:30:00 to 14:00:00 on the same day. The end is read by a second DateTime.Now call,
            // so it can be a few milliseconds later than the start plus the window.
            var yseterday = DateTime.Now.AddMinutes(-minutes).ToString("yyyy-MM-dd HH:mm:ss");
            var format = sql;
            // The doubled braces in the interpolated string came out as {0} and {1}, so
            // string.Format fills every start and end placeholder in the tmp, settled and takeaway
            // branches. Any other brace in the SQL text would make Format throw.
            sql = string.Format(format, yseterday, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            if (!ClientConfig.Current.IsSqlite)
            {
                // Swaps the SQLite date text for to_char and rewrites ifnull. The strftime pattern
                // includes %f, so SQLite returns fractional seconds in OperDateText, while the
                // to_char pattern ends at whole seconds.
                sql = sql.Replace("strftime('%Y-%m-%d %H:%M:%f',x.OperDate)", "to_char(x.OPERDATE, 'yyyy-mm-dd HH24:MI:SS')").Replace("ifnull", "coalesce");
            }

            // The GROUP BY is added after the replacements so it follows the WHERE clause. It
            // gives one sheet per bill and table; when UNION leaves several rows for the pair, for
            // example differing operator or cost, min picks BusType, OrderName and OperDateText
            // and max picks Cost.
            sql += " group by x.OrderNo,x.TableNo ";

            // The grouped rows map to TmpBusinessSheetModel with Details still unset, so these
            // headers carry no lines until GetTmpBusinessSheetDetailsForLabel fills them.
            var sheets = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<TmpBusinessSheetModel>(sql);
            return sheets;
        }

        /// <summary>
        /// 标签打印获取单据点单信息
        /// </summary>
        /// <param name="listSheet">获取单据集合</param>
        public void GetTmpBusinessSheetDetailsForLabel(ref IList<TmpBusinessSheetModel> listSheet)
        {
            // As in GetTmpBusinessSheetDetails, a null or empty list returns unchanged, and the
            // bill numbers above are quoted with embedded quotes doubled. This summary query has
            // no dish-print join, no abnormal_kitchen join and no flag filter.
            if (listSheet == null || listSheet.Count == 0)
            {
                return;
            }
            //组装单据号
            var chBillnos = listSheet.Select(s => $"'{s.OrderNo?.Replace("'", "''")}'").Aggregate((s1, s2) => $"{s1.Trim()},{s2.Trim()}");
            //点单信息
            var summarySql = $@"SELECT * FROM
                                     (   
                                     SELECT 
                                           selrofen_u_tmp_orderdish.ch_billno AS OrderNo,                                                   ---开单号
                                           selrofen_u_tmp_orderdish.ch_tableno AS TableNo,                                                  ---桌号                          
                                           {(!ClientConfig.Current.IsSqlite ? "coalesce(selrofen_bt_table.vch_tablename" : "ifnull(selrofen_bt_table.vch_tablename")},selrofen_u_tmp_orderdish.ch_tableno) as TableName,            ---桌名
                                           selrofen_u_tmp_orderdish.int_id as IntId,                                                        ---当前桌品项点单循序标记
                                           trim(selrofen_u_tmp_orderdish.ch_dishno) AS DishNo,                                              ---品项编号
                                           selrofen_bt_dish.vch_dishname AS DishName,                                                       ---品名
                                           selrofen_u_tmp_orderdish.vch_spec AS Spec,                                                       ---规格
                                           selrofen_u_tmp_orderdish.num_num AS Qty,                                                         ---数量
                                           selrofen_u_tmp_orderdish.num_price AS Price,                                                     ---价格
                                           selrofen_u_tmp_orderdish.dt_operdate AS OrderTime,                                               ---点项时间
                                           trim(selrofen_u_tmp_orderdish.vch_LscSeriesNo) AS LscSeriesNo,                                   ---临时菜所属大类
	                                       CASE WHEN selrofen_u_tmp_orderdish.vch_operId = '0000' THEN 'system' else  selrofen_sys_emp.vch_empname END AS OrderName, ---点项人
                                           {(!ClientConfig.Current.IsSqlite ? "coalesce(selrofen_u_tmp_orderdish.ch_kitchenPrintFlag" : "IFNULL(selrofen_u_tmp_orderdish.ch_kitchenPrintFlag")}, '0') AS KitchenPrintFlag                    ---是否厨打标记
                                        FROM selrofen_u_tmp_orderdish
                                        LEFT JOIN selrofen_bt_dish              ON trim(selrofen_bt_dish.ch_dishno) = trim(selrofen_u_tmp_orderdish.ch_dishno)
                                        INNER JOIN selrofen_bt_dish_type        ON ifnull(selrofen_bt_dish_type.ch_labelprint_flag, 'N') = 'Y'   ---品项所属品项小类允许标签打印
                                                                               AND  selrofen_bt_dish.ch_typeno = selrofen_bt_dish_type.ch_typeno
                                        LEFT JOIN selrofen_sys_emp              ON selrofen_u_tmp_orderdish.vch_operID=selrofen_sys_emp.vch_empno
                                        LEFT JOIN selrofen_bt_table             ON selrofen_bt_table.ch_tableno = selrofen_u_tmp_orderdish.ch_tableno        
                                        WHERE trim(selrofen_u_tmp_orderdish.ch_billno) IN ( {chBillnos} ) 

                                    UNION

                                    SELECT 
                                           selrofen_u_orderdish.ch_billno AS OrderNo,                                                   ---开单号
                                           selrofen_u_orderdish.ch_tableno AS TableNo,                                                  ---桌号                          
                                           {(!ClientConfig.Current.IsSqlite ? "coalesce(selrofen_bt_table.vch_tablename" : "ifnull(selrofen_bt_table.vch_tablename")},selrofen_u_orderdish.ch_tableno) as TableName,            ---桌名
                                           selrofen_u_orderdish.int_id as IntId,                                                        ---当前桌品项点单循序标记
                                           trim(selrofen_u_orderdish.ch_dishno) AS DishNo,                                              ---品项编号
                                           selrofen_bt_dish.vch_dishname AS DishName,                                                   ---品名
                                           selrofen_u_orderdish.vch_spec AS Spec,                                                       ---规格
                                           selrofen_u_orderdish.num_num AS Qty,                                                         ---数量
                                           selrofen_u_orderdish.num_price AS Price,                                                     ---价格
                                           selrofen_u_orderdish.dt_operdate AS OrderTime,                                               ---点项时间
                                           trim(selrofen_u_orderdish.vch_LscSeriesNo) AS LscSeriesNo,                                   ---临时菜所属大类
	                                       CASE WHEN selrofen_u_orderdish.vch_operId = '0000' THEN 'system' else  selrofen_sys_emp.vch_empname END AS OrderName, ---点项人
                                           {(!ClientConfig.Current.IsSqlite ? "coalesce(selrofen_u_orderdish.ch_kitchenPrintFlag" : "IFNULL(selrofen_u_orderdish.ch_kitchenPrintFlag")}, '0') AS KitchenPrintFlag                    ---是否厨打标记
                                        FROM selrofen_u_orderdish
                                        LEFT JOIN selrofen_bt_dish              ON trim(selrofen_bt_dish.ch_dishno) = trim(selrofen_u_orderdish.ch_dishno)
                                        INNER JOIN selrofen_bt_dish_type        ON ifnull(selrofen_bt_dish_type.ch_labelprint_flag, 'N') = 'Y'   ---品项所属品项小类允许标签打印
                                                                               AND  selrofen_bt_dish.ch_typeno = selrofen_bt_dish_type.ch_typeno
                                        LEFT JOIN selrofen_sys_emp              ON selrofen_u_orderdish.vch_operID=selrofen_sys_emp.vch_empno
                                        LEFT JOIN selrofen_bt_table             ON selrofen_bt_table.ch_tableno = selrofen_u_orderdish.ch_tableno
                                        WHERE trim(selrofen_u_orderdish.ch_billno) IN ( {chBillnos} ) 
                                    ) X  ";

            // Table name and kitchen flag already chose their function by interpolation; the
            // remaining ifnull calls are in the dish-type join conditions.
            if (!ClientConfig.Current.IsSqlite)
            {
                summarySql = summarySql.Replace("ifnull", "coalesce");
            }
            // The inner join on dish type keeps only lines whose small category has the label
            // print flag set to 'Y'; a missing flag counts as 'N'. A line whose dish is not found
            // in selrofen_bt_dish is therefore dropped as well.
            var lstSummaries = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<TmpBusinessSheetDetailModel>(summarySql);

            //点项做法备注信息
            var noteSql = $@"SELECT ch_billno,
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
                            WHERE trim(ch_billno) IN ( {chBillnos} )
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
                            WHERE trim(ch_billno) IN ( {chBillnos});";
            // Same memo query as in GetTmpBusinessSheetDetails, read from both memo tables for the
            // same bill list.
            var lstAllOrderDishMemo = _masterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<OrderDishMemo>(noteSql);

            //组合明细信息
            foreach (var item in lstSummaries)
            {
                //组合做法备注信息
                var filterDishMemos = lstAllOrderDishMemo.Where(m => m.ChBillno.Equals(item.OrderNo) && m.IntId == item.IntId && m.ChTableno.Equals(item.TableNo)).ToList();
                // Matching is exact on bill number, int_id and table number; memo texts are joined
                // with commas in query order.
                if (filterDishMemos.Count > 0)
                {
                    item.MakePractice = filterDishMemos.Select(m => m.VchPrintMemo).Aggregate((s1, s2) => $"{s1},{s2}");
                }
            }

            //组合返回值
            foreach (var sheet in listSheet)
            {
                // Unlike GetTmpBusinessSheetDetails, no lsc99 filtering is done here, so
                // temporary-dish lines that passed the label-print join stay on the sheet.
                sheet.Details = lstSummaries.Where(d => d.OrderNo.Equals(sheet.OrderNo) && d.TableNo.Equals(sheet.TableNo)).ToList();
            }
            // Replaces the caller's list through ref with the sheets that received at least one
            // label-printable line. A bill whose lines all failed the dish-type join is left out
            // of the result.
            listSheet = listSheet.Where(p => p.Details != null && p.Details.Count > 0).ToList();
        }
    }
}
