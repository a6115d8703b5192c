/*
 * Builds and runs the SQL Server queries behind the stock-movement reports. Each method covers one
 * sheet type and one view: item totals, class totals, sheet lists, line details or per-operator
 * lists. The sheet types are ME, RE, MC together with MS, MB and MK. Every method follows the same
 * path: it widens the caller's BeginDate and EndDate in place to whole days and builds a
 * SqlParameter array in which empty filters become "%" and class or item codes become prefix
 * patterns. It also always adds @p7 from the global GVar.BranchNo, then hands the SQL text and
 * parameters to DBHelper.GetData and returns its DataTable. Nothing is kept between calls. The
 * only shared inputs are that global branch value and the query model, which each call modifies.
 */
using EVMETOR.Renbenor.Common.Report;
using System;
using System.Data;
using System.Data.SqlClient;

namespace EVMETOR.Renbenor.DAL.Rpt
{
    public class RptForMftDal
    {
        #region 进货汇总表
        /// <summary>
        /// 进货汇总\品种列表
        /// </summary>
        /// <param name="dataModel">查询条件</param>
        public DataTable GetMftMEItemSummary(MftRptQueryModel dataModel)
        {
            //商品编码、商品子编码、商品名称、商品单位、商品类别、总订单数量、总订单金额、商品税率、税额、商品类别名称
            string strSql = @"SELECT  RTRIM(t_bd_item_info.item_no) AS item_no ,
                    t_bd_item_info.item_subno ,
                    t_bd_item_info.item_name ,
                    t_bd_item_info.unit_no,
                    t_bd_item_info.item_clsno ,
                    SUM(t_ms_sheet_detail.real_qty) AS real_qty ,
                    SUM(t_ms_sheet_detail.valid_price * t_ms_sheet_detail.real_qty) AS mrin_money ,
                    t_ms_sheet_detail.tax ,
                    SUM(t_ms_sheet_detail.valid_price * t_ms_sheet_detail.real_qty
                        * t_ms_sheet_detail.tax / ( 1 + t_ms_sheet_detail.tax )) AS tax_money ,
                    item_clsname = ( SELECT TOP 1
                                            item_clsname
                                     FROM   t_bd_item_cls
                                     WHERE  item_clsno = t_bd_item_info.item_clsno
                                   )
            FROM    t_bd_item_info ,
                    t_ms_sheet_detail ,
                    t_ms_sheet_master
            WHERE   ( t_bd_item_info.item_no = t_ms_sheet_detail.item_no )
                    AND ( t_ms_sheet_detail.sheet_no = t_ms_sheet_master.sheet_no )
                    AND ( ( t_ms_sheet_master.approve_flag = '1' )
                          AND ( t_ms_sheet_master.trans_no = 'ME' )
                        )AND ( t_ms_sheet_master.oper_date BETWEEN @p1
                                                      AND     @p2 )
                    AND (t_ms_sheet_master.branch_no LIKE @p3 AND t_ms_sheet_master.branch_no LIKE @p7)
                    AND t_bd_item_info.item_clsno LIKE @p4
                    AND t_bd_item_info.item_no LIKE @p5
            GROUP BY t_bd_item_info.item_no ,
                    t_bd_item_info.item_subno ,
                    t_bd_item_info.item_name ,
                    t_bd_item_info.item_clsno ,
                    t_ms_sheet_detail.tax,t_bd_item_info.unit_no";
            // Cuts BeginDate back to midnight and writes it into the caller's model, so a begin
            // time of 09:15 becomes 00:00:00 on the same day. Together with the next step, the
            // BETWEEN on oper_date then covers whole calendar days whatever times the caller
            // picked.
            dataModel.BeginDate = dataModel.BeginDate.Date;
            // Moves EndDate to 23:59:59 of its own day and stores it back in the model, so an end
            // time of 14:30 becomes 23:59:59 on that day. Calling again with the same model gives
            // the same value, because Date drops the 23:59:59 before it is added again. Any later
            // code that reads the model sees these widened dates.
            dataModel.EndDate = dataModel.EndDate.Date.AddHours(23)
                .AddMinutes(59).AddSeconds(59);

            // @p3 passes BranchNo unchanged, so a code with no wildcard matches one branch, and an
            // empty or null BranchNo becomes "%". @p7 adds "%" to the global GVar.BranchNo, and
            // the SQL requires both conditions. With GVar.BranchNo "01", BranchNo "0102" lists
            // that branch and BranchNo "02" lists nothing. A null GVar.BranchNo concatenates to
            // "%" alone. @p4 trims ClassNo before adding "%". @p5 adds "%" to ItemNo without
            // trimming, so a trailing space in ItemNo stays in the pattern.
            SqlParameter[] parms = {
                                       new SqlParameter("@p1", dataModel.BeginDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p2", dataModel.EndDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p3", string.IsNullOrEmpty(dataModel.BranchNo)?"%":dataModel.BranchNo){SqlDbType=SqlDbType.VarChar,Size=6},
                                       new SqlParameter("@p4", string.IsNullOrEmpty(dataModel.ClassNo)?"%":dataModel.ClassNo.Trim()+"%"){SqlDbType=SqlDbType.VarChar,Size=6},
                                       new SqlParameter("@p5",string.IsNullOrEmpty(dataModel.ItemNo)?"%":dataModel.ItemNo+"%"){SqlDbType=SqlDbType.VarChar,Size=20},
                                       new SqlParameter("@p7",EVMETOR.Renbenor.Common.Global.GVar.BranchNo+"%"){SqlDbType=SqlDbType.VarChar,Size=9}
                                   };

            // The tables are joined with commas in the FROM clause, which acts as an inner join. A
            // detail line whose item_no has no row in t_bd_item_info is therefore left out of
            // every total. Only sheets whose approve_flag is '1' count, and SheetStatus in the
            // model is never read here.
            DataTable dret = DBHelper.GetData(strSql, parms);

            // The grouping includes tax and unit_no, so an item recorded at two tax rates in the
            // period comes back as two rows. tax_money treats price times quantity as
            // tax-inclusive: 10 units at 11.00 with tax 0.1 give mrin_money 110 and tax_money 110
            // × 0.1 / 1.1 = 10.
            return dret;
        }
        /// <summary>
        /// 退货汇总\品种列表
        /// </summary>
        /// <param name="dataModel">查询条件</param>
        public DataTable GetMftREItemSummary(MftRptQueryModel dataModel)
        {
            //商品编码、商品子编码、商品名称、商品单位、商品类别、总订单数量、总订单金额、商品税率、税额、商品类别名称
            string strSql = @"SELECT  RTRIM(t_bd_item_info.item_no) AS item_no ,
                    t_bd_item_info.item_subno ,
                    t_bd_item_info.item_name ,
                    t_bd_item_info.unit_no ,
                    t_bd_item_info.item_clsno ,
                    SUM(t_ms_sheet_detail.real_qty) AS real_qty ,
                    SUM(t_ms_sheet_detail.valid_price * t_ms_sheet_detail.real_qty) AS mrin_money ,
                    t_ms_sheet_detail.tax ,
                    SUM(t_ms_sheet_detail.valid_price * t_ms_sheet_detail.real_qty
                        * t_ms_sheet_detail.tax / ( 1 + t_ms_sheet_detail.tax )) AS tax_money ,
                    item_clsname = ( SELECT TOP 1
                                            item_clsname
                                     FROM   t_bd_item_cls
                                     WHERE  item_clsno = t_bd_item_info.item_clsno
                                   )
            FROM    t_bd_item_info ,
                    t_ms_sheet_detail ,
                    t_ms_sheet_master
            WHERE   ( t_bd_item_info.item_no = t_ms_sheet_detail.item_no )
                    AND ( t_ms_sheet_detail.sheet_no = t_ms_sheet_master.sheet_no )
                    AND ( ( t_ms_sheet_master.approve_flag = '1' )
                          AND ( t_ms_sheet_master.trans_no = 'RE' )
                        )AND ( t_ms_sheet_master.oper_date BETWEEN @p1
                                                      AND     @p2 )
                    AND (t_ms_sheet_master.branch_no LIKE @p3 AND t_ms_sheet_master.branch_no LIKE @p7)
                    AND t_bd_item_info.item_clsno LIKE @p4
                    AND t_bd_item_info.item_no LIKE @p5
            GROUP BY t_bd_item_info.item_no ,
                    t_bd_item_info.item_subno ,
                    t_bd_item_info.item_name ,
                    t_bd_item_info.item_clsno ,
                    t_ms_sheet_detail.tax,t_bd_item_info.unit_no";
            // Runs the same date widening as the other reports. The SQL above matches the ME item
            // list column for column and filter for filter, except that it selects RE sheets, so a
            // change to one query's columns or filters leaves the two lists out of step unless the
            // other is changed too.
            dataModel.BeginDate = dataModel.BeginDate.Date;
            dataModel.EndDate = dataModel.EndDate.Date.AddHours(23)
                .AddMinutes(59).AddSeconds(59);

            // Size on a varchar input parameter caps how many characters are sent. With Size 6 on
            // @p4, class "12345" becomes "12345%" and fits, but a six-character class loses its
            // added "%" and then matches only that exact code. @p3 also has Size 6, so a longer
            // BranchNo is cut to its first six characters. @p7 allows nine characters, which keeps
            // the "%" for a global branch code of up to eight.
            SqlParameter[] parms = {
                                       new SqlParameter("@p1", dataModel.BeginDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p2", dataModel.EndDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p3", string.IsNullOrEmpty(dataModel.BranchNo)?"%":dataModel.BranchNo){SqlDbType=SqlDbType.VarChar,Size=6},
                                       new SqlParameter("@p4", string.IsNullOrEmpty(dataModel.ClassNo)? "%" : dataModel.ClassNo.Trim()+"%"){SqlDbType=SqlDbType.VarChar,Size=6},
                                       new SqlParameter("@p5",string.IsNullOrEmpty(dataModel.ItemNo)?"%":dataModel.ItemNo+"%"){SqlDbType=SqlDbType.VarChar,Size=20},
                                       new SqlParameter("@p7",EVMETOR.Renbenor.Common.Global.GVar.BranchNo+"%"){SqlDbType=SqlDbType.VarChar,Size=9}
                                   };

            // As in the ME list, only approved RE sheets count, and lines whose item has no
            // t_bd_item_info row are left out by the comma join. item_clsname is NULL for a class
            // code that has no row in t_bd_item_cls. When several rows match, TOP 1 takes one of
            // them.
            DataTable dret = DBHelper.GetData(strSql, parms);

            // Returns the table unsorted. The SQL has no ORDER BY, so the row order is whatever
            // the server produces.
            return dret;
        }
        /// <summary>
        /// 进货汇总\类别列表
        /// </summary>
        /// <param name="dataModel">查询条件</param>
        public DataTable GetMftMEClassSummary(MftRptQueryModel dataModel)
        {
            //商品类别编码、商品类别税额、商品类别实际数量、商品类别订单金额、商品类别名称
            string strSql = @"SELECT  t_bd_item_info.item_clsno ,
                    SUM(t_ms_sheet_detail.valid_price * t_ms_sheet_detail.real_qty
                        * t_ms_sheet_detail.tax / ( 1 + t_ms_sheet_detail.tax )) AS tax_money ,
                    SUM(t_ms_sheet_detail.real_qty) AS real_qty ,
                    SUM(t_ms_sheet_detail.valid_price * t_ms_sheet_detail.real_qty) AS mrin_money ,
                    item_clsname = ( SELECT TOP 1
                                            item_clsname
                                     FROM   t_bd_item_cls
                                     WHERE  item_clsno = t_bd_item_info.item_clsno
                                   )
            FROM    t_bd_item_info ,
                    t_ms_sheet_detail ,
                    t_ms_sheet_master
            WHERE   ( t_bd_item_info.item_no = t_ms_sheet_detail.item_no )
                    AND ( t_ms_sheet_detail.sheet_no = t_ms_sheet_master.sheet_no )
                    AND ( t_ms_sheet_master.trans_no = 'ME' )
                    AND ( t_ms_sheet_master.approve_flag = '1' )
                    AND ( t_ms_sheet_master.oper_date BETWEEN @p1
                                                      AND     @p2 )
                    AND (t_ms_sheet_master.branch_no LIKE @p3 AND t_ms_sheet_master.branch_no LIKE @p7)
                    AND t_bd_item_info.item_clsno LIKE @p4
                    AND t_bd_item_info.item_no LIKE @p5
            GROUP BY t_bd_item_info.item_clsno";
            // Class totals use the same SUM expressions, joins and filters as the ME item list but
            // group by item_clsno alone. Adding up the item rows of one class therefore gives that
            // class's row for the same model. A class code missing from t_bd_item_cls still
            // appears, with a NULL name.
            dataModel.BeginDate = dataModel.BeginDate.Date;
            dataModel.EndDate = dataModel.EndDate.Date.AddHours(23)
                .AddMinutes(59).AddSeconds(59);

            // ItemNo is still applied through @p5 against the detail item, so a class total can be
            // limited to items starting with a prefix. For example, ItemNo "10" sums only the
            // lines of items whose code begins with 10. @p4 keeps the Size 6 limit described for
            // the RE item list.
            SqlParameter[] parms = {
                                       new SqlParameter("@p1", dataModel.BeginDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p2", dataModel.EndDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p3", string.IsNullOrEmpty(dataModel.BranchNo)?"%":dataModel.BranchNo){SqlDbType=SqlDbType.VarChar,Size=6},
                                       new SqlParameter("@p4", string.IsNullOrEmpty(dataModel.ClassNo)? "%" : dataModel.ClassNo.Trim()+"%"){SqlDbType=SqlDbType.VarChar,Size=6},
                                       new SqlParameter("@p5",string.IsNullOrEmpty(dataModel.ItemNo)?"%":dataModel.ItemNo+"%"){SqlDbType=SqlDbType.VarChar,Size=20},
                                       new SqlParameter("@p7",EVMETOR.Renbenor.Common.Global.GVar.BranchNo+"%"){SqlDbType=SqlDbType.VarChar,Size=9}
                                   };

            // Only approved ME sheets count, because approve_flag = '1' is written into the SQL.
            // One row comes back per class that has at least one matching line in the period.
            DataTable dret = DBHelper.GetData(strSql, parms);

            return dret;
        }
        /// <summary>
        /// 进货汇总\单据列表
        /// </summary>
        /// <param name="dataModel">查询条件</param>
        public DataTable GetMftMESheetSummary(MftRptQueryModel dataModel)
        {
            // Lists master rows only, so detail values come from correlated subqueries. A sheet
            // with no detail lines still appears, and its sheet_qty is NULL because SUM over no
            // rows is NULL. Approval is a parameter here, not fixed. Names for branch, department
            // and the three operator roles are looked up row by row, and each one is NULL when
            // nothing matches. The dept_name subquery has no TOP 1, so two 'DP' rows in
            // t_bd_base_code with the same code_id make SQL Server raise an error for the whole
            // query.
            string strSql = @"
                SELECT  t_ms_sheet_master.sheet_no ,
                        t_ms_sheet_master.branch_no ,
                        dept_name=(select code_name from t_bd_base_code where type_no='DP'
                                          and code_id=t_ms_sheet_master.deptno),
                        branch_name = ( SELECT TOP 1
                                                branch_name
                                        FROM    t_bd_branch_info
                                        WHERE   branch_no = t_ms_sheet_master.branch_no
                                      ) ,
                        t_ms_sheet_master.voucher_no ,
                        t_ms_sheet_master.approve_flag ,
                        t_ms_sheet_master.oper_date ,
                        t_ms_sheet_master.work_date ,
                        sheet_qty = ( SELECT    SUM(real_qty)
                                      FROM      t_ms_sheet_detail
                                      WHERE     sheet_no = t_ms_sheet_master.sheet_no
                                    ) ,
                        t_ms_sheet_master.order_status ,
                        order_name = ( SELECT TOP 1
                                                oper_name
                                       FROM     t_sys_operator
                                       WHERE    oper_id = t_ms_sheet_master.order_man
                                     ) ,
                        t_ms_sheet_master.order_man ,
                        t_ms_sheet_master.oper_id ,
                        oper_name = ( SELECT TOP 1
                                                oper_name
                                      FROM      t_sys_operator
                                      WHERE     oper_id = t_ms_sheet_master.oper_id
                                    ) ,
                        t_ms_sheet_master.confirm_man ,
                        confirm_name = ( SELECT TOP 1
                                                oper_name
                                         FROM   t_sys_operator
                                         WHERE  oper_id = t_ms_sheet_master.confirm_man
                                       ) ,
                        t_ms_sheet_master.sheet_amt ,
                        t_ms_sheet_master.memo
                FROM    t_ms_sheet_master
                WHERE   t_ms_sheet_master.trans_no = 'ME'
                        AND ( t_ms_sheet_master.oper_date BETWEEN @p1
                                                          AND     @p2 )
                        AND (t_ms_sheet_master.branch_no LIKE @p3 AND t_ms_sheet_master.branch_no LIKE @p7)
                        AND t_ms_sheet_master.approve_flag LIKE @p4 ";
            // BeginDate goes back to midnight in the caller's model, so the list starts at the
            // first moment of the chosen day.
            dataModel.BeginDate = dataModel.BeginDate.Date;
            // EndDate becomes 23:59:59 of its day and stays that way in the model, so a caller
            // that reuses the object sees the widened value.
            dataModel.EndDate = dataModel.EndDate.Date.AddHours(23)
                .AddMinutes(59).AddSeconds(59);

            // An empty SheetStatus becomes "%", and only its first character is sent. A value of
            // "%" lists sheets in every status, and "1" lists only approved ones.
            SqlParameter[] parms = {
                                       new SqlParameter("@p1", dataModel.BeginDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p2", dataModel.EndDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p3", string.IsNullOrEmpty(dataModel.BranchNo)?"%":dataModel.BranchNo){SqlDbType=SqlDbType.VarChar,Size=6},
                                       new SqlParameter("@p4",string.IsNullOrEmpty(dataModel.SheetStatus)?"%":dataModel.SheetStatus){SqlDbType=SqlDbType.VarChar,Size=1},
                                       new SqlParameter("@p7",EVMETOR.Renbenor.Common.Global.GVar.BranchNo+"%"){SqlDbType=SqlDbType.VarChar,Size=9}
                                   };

            // ClassNo and ItemNo are never read by this method, and the SQL has no class or item
            // condition. Only the dates, the two branch patterns and the status narrow the list.
            DataTable dret = DBHelper.GetData(strSql, parms);

            // Rows come back unsorted. The SQL has no ORDER BY.
            return dret;
        }

        /// <summary>
        /// 进货汇总\单据明细\
        /// </summary>
        /// <param name="dataModel">查询条件</param>
        public DataTable GetMftMESheetDetails(MftRptQueryModel dataModel)
        {
            // Returns one row per detail line of an ME sheet, joined to its master and to its
            // item. Approval is filtered by @p6, not fixed, so unapproved sheets appear when
            // SheetStatus is empty. item_name is fetched by a second lookup without TOP 1, so an
            // item_no stored twice in t_bd_item_info raises an error. sheet_amt is the master
            // total repeated on every line of the sheet. Summing that column over the table counts
            // a three-line sheet three times.
            string strSql = @"SELECT RTRIM(t_ms_sheet_master.sheet_no) AS sheet_no ,
                    dept_name=(select code_name from t_bd_base_code where type_no='DP'
                                          and code_id=t_ms_sheet_master.deptno),
                    t_ms_sheet_master.branch_no ,
                    t_ms_sheet_master.approve_flag ,
                    t_ms_sheet_master.oper_date ,
                    t_bd_item_info.unit_no,
                    t_ms_sheet_master.confirm_man ,
                    RTRIM(t_ms_sheet_detail.item_no) AS item_no ,
                    t_ms_sheet_detail.real_qty ,
                    t_ms_sheet_detail.valid_price ,
                    t_ms_sheet_master.sheet_amt,
                    t_ms_sheet_detail.tax ,
                    t_ms_sheet_detail.memo ,
                    t_ms_sheet_master.work_date ,
                    item_name = ( SELECT    item_name
                                  FROM      t_bd_item_info
                                  WHERE     item_no = t_ms_sheet_detail.item_no
                                ) ,
                    t_bd_item_info.item_clsno ,
                    item_clsname = ( SELECT TOP 1
                                            item_clsname
                                     FROM   t_bd_item_cls
                                     WHERE  item_clsno = t_bd_item_info.item_clsno
                                   )
            FROM    t_bd_item_info ,
                    t_ms_sheet_detail ,
                    t_ms_sheet_master
            WHERE   ( t_bd_item_info.item_no = t_ms_sheet_detail.item_no )
                    AND ( t_ms_sheet_detail.sheet_no = t_ms_sheet_master.sheet_no )
                    AND ( ( t_ms_sheet_master.trans_no = 'ME' ) )
                    AND ( t_ms_sheet_master.oper_date BETWEEN @p1
                                                    AND     @p2 )
                    AND (t_ms_sheet_master.branch_no LIKE @p3 AND t_ms_sheet_master.branch_no LIKE @p7)
                    AND t_bd_item_info.item_clsno LIKE @p4
                    AND t_bd_item_info.item_no LIKE @p5
                    AND t_ms_sheet_master.approve_flag LIKE @p6";

            // Cuts BeginDate back to midnight in the caller's model, matching every other report
            // here.
            dataModel.BeginDate = dataModel.BeginDate.Date;
            // Stretches EndDate to 23:59:59 of its day, so lines written late on the last day are
            // still included.
            dataModel.EndDate = dataModel.EndDate.Date.AddHours(23)
                .AddMinutes(59).AddSeconds(59);

            // @p6 takes SheetStatus, an empty one as "%". Branch, class and
            // item follow the shared prefix rules.
            SqlParameter[] parms = {
                                       new SqlParameter("@p1", dataModel.BeginDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p2", dataModel.EndDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p3", string.IsNullOrEmpty(dataModel.BranchNo)?"%":dataModel.BranchNo){SqlDbType=SqlDbType.VarChar,Size=6},
                                       new SqlParameter("@p4", string.IsNullOrEmpty(dataModel.ClassNo)? "%" : dataModel.ClassNo.Trim()+"%" ){SqlDbType=SqlDbType.VarChar,Size=6},
                                       new SqlParameter("@p5",string.IsNullOrEmpty(dataModel.ItemNo)?"%":dataModel.ItemNo+"%"){SqlDbType=SqlDbType.VarChar,Size=20},
                                       new SqlParameter("@p6",string.IsNullOrEmpty(dataModel.SheetStatus)?"%":dataModel.SheetStatus){SqlDbType=SqlDbType.VarChar,Size=1},
                                       new SqlParameter("@p7",EVMETOR.Renbenor.Common.Global.GVar.BranchNo+"%"){SqlDbType=SqlDbType.VarChar,Size=9}
                                   };

            // The SQL has no GROUP BY, and lines whose item is missing from t_bd_item_info are
            // left out by the comma join. The table holds raw lines in no set order.
            DataTable dret = DBHelper.GetData(strSql, parms);

            return dret;
        }
        /// <summary>
        /// 退货汇总\单据明细\
        /// </summary>
        /// <param name="dataModel">查询条件</param>
        public DataTable GetMftRESheetDetails(MftRptQueryModel dataModel)
        {
            // Returns the same lines as GetMftMESheetDetails but for RE sheets. The columns are
            // the same, except that unit_no comes before approve_flag. That matters to any caller
            // that reads columns by position rather than by name.
            string strSql = @"SELECT RTRIM(t_ms_sheet_master.sheet_no) AS sheet_no ,
                    dept_name=(select code_name from t_bd_base_code where type_no='DP'
                                          and code_id=t_ms_sheet_master.deptno),
                    t_ms_sheet_master.branch_no ,
                    t_bd_item_info.unit_no,
                    t_ms_sheet_master.approve_flag ,
                    t_ms_sheet_master.oper_date ,
                    t_ms_sheet_master.confirm_man ,
                    RTRIM(t_ms_sheet_detail.item_no) AS item_no ,
                    t_ms_sheet_detail.real_qty ,
                    t_ms_sheet_detail.valid_price ,
                    t_ms_sheet_master.sheet_amt,
                    t_ms_sheet_detail.tax ,
                    t_ms_sheet_detail.memo ,
                    t_ms_sheet_master.work_date ,
                    item_name = ( SELECT    item_name
                                  FROM      t_bd_item_info
                                  WHERE     item_no = t_ms_sheet_detail.item_no
                                ) ,
                    t_bd_item_info.item_clsno ,
                    item_clsname = ( SELECT TOP 1
                                            item_clsname
                                     FROM   t_bd_item_cls
                                     WHERE  item_clsno = t_bd_item_info.item_clsno
                                   )
            FROM    t_bd_item_info ,
                    t_ms_sheet_detail ,
                    t_ms_sheet_master
            WHERE   ( t_bd_item_info.item_no = t_ms_sheet_detail.item_no )
                    AND ( t_ms_sheet_detail.sheet_no = t_ms_sheet_master.sheet_no )
                    AND ( ( t_ms_sheet_master.trans_no = 'RE' ) )
                    AND ( t_ms_sheet_master.oper_date BETWEEN @p1
                                                    AND     @p2 )
                    AND (t_ms_sheet_master.branch_no LIKE @p3 AND t_ms_sheet_master.branch_no LIKE @p7)
                    AND t_bd_item_info.item_clsno LIKE @p4
                    AND t_bd_item_info.item_no LIKE @p5
                    AND t_ms_sheet_master.approve_flag LIKE @p6";

            // Cuts BeginDate back to midnight in the caller's model so the range starts at the
            // beginning of the day.
            dataModel.BeginDate = dataModel.BeginDate.Date;
            // EndDate becomes 23:59:59 of its day and is written back into the model.
            dataModel.EndDate = dataModel.EndDate.Date.AddHours(23)
                .AddMinutes(59).AddSeconds(59);

            // The placeholders line up with the ME detail query: @p3 is the branch, @p4 the class
            // prefix, @p5 the item prefix, @p6 the status and @p7 the global branch prefix. A
            // SheetStatus of "1" keeps only lines of sheets whose approve_flag is '1'. An empty
            // one keeps all of them. @p4 has Size 6, so a class code of six characters loses its
            // added "%".
            SqlParameter[] parms = {
                                       new SqlParameter("@p1", dataModel.BeginDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p2", dataModel.EndDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p3", string.IsNullOrEmpty(dataModel.BranchNo)?"%":dataModel.BranchNo){SqlDbType=SqlDbType.VarChar,Size=6},
                                       new SqlParameter("@p4", string.IsNullOrEmpty(dataModel.ClassNo)? "%" : dataModel.ClassNo.Trim()+"%" ){SqlDbType=SqlDbType.VarChar,Size=6},
                                       new SqlParameter("@p5",string.IsNullOrEmpty(dataModel.ItemNo)?"%":dataModel.ItemNo+"%"){SqlDbType=SqlDbType.VarChar,Size=20},
                                       new SqlParameter("@p6",string.IsNullOrEmpty(dataModel.SheetStatus)?"%":dataModel.SheetStatus){SqlDbType=SqlDbType.VarChar,Size=1},
                                       new SqlParameter("@p7",EVMETOR.Renbenor.Common.Global.GVar.BranchNo+"%"){SqlDbType=SqlDbType.VarChar,Size=9}
                                   };

            // item_name and item_clsname come from correlated lookups. dept_name is NULL for a
            // sheet whose deptno has no 'DP' code.
            DataTable dret = DBHelper.GetData(strSql, parms);

            // Rows are not sorted or aggregated, so a caller that needs totals per sheet or item
            // must compute them from the table.
            return dret;
        }
        #endregion

        #region 进货退货汇总表-员工汇总
        /// <summary>
        /// 进货汇总\员工汇总
        /// </summary>
        /// <param name="dataModel">查询条件</param>
        public DataTable GetMftMESheetOrderManSummary(MftRptQueryModel dataModel)
        {
            //员工编码、门店编码、门店名称、员工名、商品编码、商品名称、订单数量、订单金额
            string strSql = @"SELECT  ISNULL(m.order_man, '默认') AS order_man ,
                    m.branch_no ,
                    ( SELECT    branch_name
                      FROM      t_bd_branch_info
                      WHERE     branch_no = m.branch_no
                    ) AS branch_name ,
                    ( SELECT    oper_name
                      FROM      t_sys_operator
                      WHERE     m.order_man = oper_id
                    ) AS order_name ,
                    RTRIM(d.item_no) AS item_no ,
                    ( SELECT    item_name
                      FROM      t_bd_item_info
                      WHERE     item_no = d.item_no
                    ) AS item_name ,
                    SUM(d.real_qty) AS real_qty ,
                    SUM(d.sub_amt) AS sub_amt
            FROM    t_ms_sheet_master m ,
                    t_ms_sheet_detail d
            WHERE   m.sheet_no = d.sheet_no
                    AND ( ISNULL(m.order_man,'') LIKE @p5 )
                    AND m.trans_no = 'ME'
                    AND ( m.work_date BETWEEN @p1
                                      AND     @p2 )
                    AND (m.branch_no LIKE @p3 AND m.branch_no LIKE @p7)
                    AND d.item_no LIKE @p4
            GROUP BY m.order_man ,
                    d.item_no ,
                    m.branch_no
            ORDER BY m.order_man  ";
            // Totals quantity and stored line amount per operator, item and branch for ME sheets.
            // This report filters on work_date, not oper_date, so a sheet falls into the period by
            // its work_date. No approve_flag condition appears, so unapproved sheets are counted
            // too.
            dataModel.BeginDate = dataModel.BeginDate.Date;
            // EndDate becomes 23:59:59 so that whole days of work_date are covered. Like
            // BeginDate, it is written back into the caller's model.
            dataModel.EndDate = dataModel.EndDate.Date.AddHours(23)
                .AddMinutes(59).AddSeconds(59);

            // @p4 here is ItemNo, matched as a prefix against the detail item_no. @p5 is OrderMan
            // with no "%" added and Size 4, so a code matches one operator exactly and only its
            // first four characters are sent. An empty OrderMan becomes "%". Through
            // ISNULL(order_man,''), that also keeps sheets that have no operator.
            SqlParameter[] parms = {
                                       new SqlParameter("@p1", dataModel.BeginDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p2", dataModel.EndDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p3", string.IsNullOrEmpty(dataModel.BranchNo)?"%":dataModel.BranchNo){SqlDbType=SqlDbType.VarChar,Size=6},
                                       new SqlParameter("@p4",string.IsNullOrEmpty(dataModel.ItemNo)?"%":dataModel.ItemNo+"%"){SqlDbType=SqlDbType.VarChar,Size=20},
                                       new SqlParameter("@p5",string.IsNullOrEmpty(dataModel.OrderMan)?"%":dataModel.OrderMan){SqlDbType=SqlDbType.VarChar,Size=4},
                                       new SqlParameter("@p7",EVMETOR.Renbenor.Common.Global.GVar.BranchNo+"%"){SqlDbType=SqlDbType.VarChar,Size=9}
                                   };

            // Sheets with a NULL order_man show the fixed fallback text from the SQL in that
            // column, and their order_name is NULL. Because the ORDER BY uses the raw column,
            // those rows sort first. sub_amt adds up the stored line amounts, not price times
            // quantity. The branch, operator and item name lookups have no TOP 1, so a duplicated
            // key in those tables raises an error.
            DataTable dret = DBHelper.GetData(strSql, parms);

            return dret;
        }
        #endregion
  
        #region 调拨成本汇总表
        /// <summary>
        /// 调拨成本汇总\品种列表
        /// </summary>
        /// <param name="dataModel">查询条件</param>
        public DataTable GetMftMCItemSummary(MftRptQueryModel dataModel)
        {
            //商品编码、商品子编码、商品名称、商品类别、总订单数量、总订单金额、商品税率、税额、商品类别名称、总组合数
            string strSql = @"SELECT  RTRIM(t_bd_item_info.item_no) AS item_no ,
                    t_bd_item_info.item_subno ,
                    t_bd_item_info.item_name ,
                    RTRIM(t_bd_item_info.item_clsno) AS item_clsno ,
                    SUM(t_ms_sheet_detail.real_qty) AS real_qty ,
                    SUM(t_ms_sheet_detail.valid_price * t_ms_sheet_detail.real_qty) AS mrin_money ,
                    t_ms_sheet_detail.tax ,
                    SUM(t_ms_sheet_detail.valid_price * t_ms_sheet_detail.real_qty
                        * t_ms_sheet_detail.tax / ( 1 + t_ms_sheet_detail.tax )) AS tax_money ,
                    item_clsname = ( SELECT TOP 1
                                            item_clsname
                                     FROM   t_bd_item_cls
                                     WHERE  item_clsno = t_bd_item_info.item_clsno
                                   ) ,
                    SUM(DISTINCT t_ms_sheet_master.com_item_qty) AS com_item_qty ,
                    RTRIM(t_ms_sheet_master.comb_item_no) AS comb_item_no ,
                    comb_item_name = ( SELECT   item_name
                                       FROM     t_bd_item_info
                                       WHERE    item_no = t_ms_sheet_master.comb_item_no
                                     )
            FROM    t_bd_item_info ,
                    t_ms_sheet_detail ,
                    t_ms_sheet_master
            WHERE   ( t_bd_item_info.item_no = t_ms_sheet_master.comb_item_no )
                    AND ( t_ms_sheet_detail.sheet_no = t_ms_sheet_master.sheet_no )
                    AND ( ( t_ms_sheet_master.approve_flag = '1' )
                          AND ( t_ms_sheet_master.trans_no IN ( 'MC', 'MS' ) )
                        )
                    AND ( t_ms_sheet_master.oper_date BETWEEN @p1
                                                      AND     @p2 )
                    AND (t_ms_sheet_master.branch_no LIKE @p3 )
                    AND t_ms_sheet_master.branch_no LIKE @p7
                    AND t_bd_item_info.item_clsno LIKE @p4
                    AND t_ms_sheet_master.comb_item_no LIKE @p6
            GROUP BY t_ms_sheet_master.comb_item_no ,t_ms_sheet_master.sheet_no,
                    t_bd_item_info.item_no ,
                    t_bd_item_info.item_subno ,
                    t_bd_item_info.item_name ,
                    t_bd_item_info.item_clsno ,
                    t_ms_sheet_detail.tax";
            // Counts approved MC and MS sheets. t_bd_item_info is joined on the master's
            // comb_item_no, not on the detail item, so item_no, item_subno, item_name and
            // item_clsno describe the combined item of each sheet. The class filter @p4 applies to
            // that combined item as well. A sheet whose comb_item_no has no item row is left out.
            dataModel.BeginDate = dataModel.BeginDate.Date;
            // EndDate moves to 23:59:59 of its day and is stored back in the model that was passed
            // in.
            dataModel.EndDate = dataModel.EndDate.Date.AddHours(23)
                .AddMinutes(59).AddSeconds(59);

            // @p6 carries ItemNo and is compared with comb_item_no. No @p5 is sent, because the
            // SQL does not reference it. @p4 has Size 20 here, so class prefixes of up to nineteen
            // characters keep their "%".
            SqlParameter[] parms = {
                                       new SqlParameter("@p1", dataModel.BeginDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p2", dataModel.EndDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p3", string.IsNullOrEmpty(dataModel.BranchNo)?"%":dataModel.BranchNo){SqlDbType=SqlDbType.VarChar,Size=6},
                                       new SqlParameter("@p4", string.IsNullOrEmpty(dataModel.ClassNo)? "%" : dataModel.ClassNo.Trim()+"%"){SqlDbType=SqlDbType.VarChar,Size=20},
                                       new SqlParameter("@p6",string.IsNullOrEmpty(dataModel.ItemNo)?"%":dataModel.ItemNo+"%"){SqlDbType=SqlDbType.VarChar,Size=20},
                                       new SqlParameter("@p7",EVMETOR.Renbenor.Common.Global.GVar.BranchNo+"%"){SqlDbType=SqlDbType.VarChar,Size=9}
                                   };

            // sheet_no is in the GROUP BY, so each sheet produces its own row per tax rate, even
            // when two sheets share the same combined item. Within such a group, SUM(DISTINCT
            // com_item_qty) adds each distinct master value once. A sheet with three detail lines
            // that all carry com_item_qty 5 reports 5, not 15.
            DataTable dret = DBHelper.GetData(strSql, parms);

            // real_qty, mrin_money and tax_money add up every detail line of the sheet, whatever
            // item each line holds, under the combined item's row. A caller that wants
            // per-combined-item totals across sheets must add these rows up itself.
            return dret;
        }
        /// <summary>
        /// 调拨成本汇总\类别列表
        /// </summary>
        /// <param name="dataModel">查询条件</param>
        public DataTable GetMftMCClassSummary(MftRptQueryModel dataModel)
        {
            //商品类别编码、总组合数、商品类别税额、商品类别实际数量、商品类别订单金额、商品类别名称
            string strSql = @"SELECT  t_bd_item_info.item_clsno ,
                    SUM(DISTINCT t_ms_sheet_master.com_item_qty) AS com_item_qty ,
                    SUM(t_ms_sheet_detail.valid_price * t_ms_sheet_detail.real_qty
                        * t_ms_sheet_detail.tax / ( 1 + t_ms_sheet_detail.tax )) AS tax_money ,
                    SUM(t_ms_sheet_detail.real_qty) AS real_qty ,
                    SUM(t_ms_sheet_detail.valid_price * t_ms_sheet_detail.real_qty) AS mrin_money ,
                    item_clsname = ( SELECT TOP 1
                                            item_clsname
                                     FROM   t_bd_item_cls
                                     WHERE  item_clsno = t_bd_item_info.item_clsno
                                   )
            FROM    t_bd_item_info ,
                    t_ms_sheet_detail ,
                    t_ms_sheet_master
            WHERE   ( t_bd_item_info.item_no = t_ms_sheet_master.comb_item_no )
                    AND ( t_ms_sheet_detail.sheet_no = t_ms_sheet_master.sheet_no )
                    AND ( t_ms_sheet_master.trans_no IN ( 'MC', 'MS' ) )
                    AND ( t_ms_sheet_master.approve_flag = '1' )
                    AND ( t_ms_sheet_master.oper_date BETWEEN @p1
                                                      AND     @p2 )
                    AND (t_ms_sheet_master.branch_no LIKE @p3 AND t_ms_sheet_master.branch_no LIKE @p7)
                    AND t_bd_item_info.item_clsno LIKE @p4
                    --AND t_bd_item_info.item_no LIKE '%'
                    AND t_ms_sheet_master.comb_item_no LIKE @p5
            GROUP BY t_bd_item_info.item_clsno,t_ms_sheet_master.sheet_no";
            // Groups by class and sheet_no, so a class appears once for each sheet in it, not once
            // overall. A class total means adding rows. The class comes from the combined item
            // joined through comb_item_no, and only approved MC and MS sheets count.
            dataModel.BeginDate = dataModel.BeginDate.Date;
            // Stretches EndDate to the last second of its day and writes it back into the caller's
            // model.
            dataModel.EndDate = dataModel.EndDate.Date.AddHours(23)
                .AddMinutes(59).AddSeconds(59);

            // @p5 is ItemNo, compared as a prefix with comb_item_no. The line starting with --
            // inside the SQL string is a comment to SQL Server and filters nothing. @p4 and @p5
            // both allow twenty characters.
            SqlParameter[] parms = {
                                       new SqlParameter("@p1", dataModel.BeginDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p2", dataModel.EndDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p3", string.IsNullOrEmpty(dataModel.BranchNo)?"%":dataModel.BranchNo){SqlDbType=SqlDbType.VarChar,Size=6},
                                       new SqlParameter("@p4", string.IsNullOrEmpty(dataModel.ClassNo)? "%" : dataModel.ClassNo.Trim()+"%"){SqlDbType=SqlDbType.VarChar,Size=20},
                                       new SqlParameter("@p5",string.IsNullOrEmpty(dataModel.ItemNo)?"%":dataModel.ItemNo+"%"){SqlDbType=SqlDbType.VarChar,Size=20},
                                       new SqlParameter("@p7",EVMETOR.Renbenor.Common.Global.GVar.BranchNo+"%"){SqlDbType=SqlDbType.VarChar,Size=9}
                                   };

            // For a class-and-sheet group, SUM(DISTINCT com_item_qty) returns that sheet's single
            // master value. A sheet with four lines and com_item_qty 5 reports 5. Two sheets of
            // the same class appear as two rows of 5, not as one row of 10.
            DataTable dret = DBHelper.GetData(strSql, parms);

            // Rows are returned unsorted, so rows of the same class need not sit next to each
            // other.
            return dret;
        }
        /// <summary>
        /// 调拨成本汇总\单据列表
        /// </summary>
        /// <param name="dataModel">查询条件</param>
        public DataTable GetMftMCSheetSummary(MftRptQueryModel dataModel)
        {
            //进货单号、营业部编码、营业部名称、实际单号、审核状态、进货日期、时间、总实际数量、订单状态
            //、员工编码、员工名、菜单操作员工、菜单操作姓名、确认员工、确认员工姓名、订单金额、配货商品编码、配货商品名称
            //总商品配货数量、备注
            string strSql = @"SELECT  RTRIM(t_ms_sheet_master.sheet_no) AS sheet_no ,
                t_ms_sheet_master.branch_no ,
                branch_name = ( SELECT TOP 1
                                        branch_name
                                FROM    t_bd_branch_info
                                WHERE   branch_no = t_ms_sheet_master.branch_no
                              ) ,
                t_ms_sheet_master.voucher_no ,
                t_ms_sheet_master.approve_flag ,
                t_ms_sheet_master.oper_date ,
                t_ms_sheet_master.work_date ,
                sheet_qty = ( SELECT    SUM(real_qty)
                              FROM      t_ms_sheet_detail
                              WHERE     sheet_no = t_ms_sheet_master.sheet_no
                            ) ,
                t_ms_sheet_master.order_status ,
                order_name = ( SELECT TOP 1
                                        oper_name
                               FROM     t_sys_operator
                               WHERE    oper_id = t_ms_sheet_master.order_man
                             ) ,
                t_ms_sheet_master.order_man ,
                t_ms_sheet_master.oper_id ,
                oper_name = ( SELECT TOP 1
                                        oper_name
                              FROM      t_sys_operator
                              WHERE     oper_id = t_ms_sheet_master.oper_id
                            ) ,
                t_ms_sheet_master.confirm_man ,
                confirm_name = ( SELECT TOP 1
                                        oper_name
                                 FROM   t_sys_operator
                                 WHERE  oper_id = t_ms_sheet_master.confirm_man
                               ) ,
                t_ms_sheet_master.sheet_amt ,
                RTRIM(t_ms_sheet_master.comb_item_no) AS comb_item_no ,
                comb_item_name = ( SELECT   item_name
                                   FROM     t_bd_item_info
                                   WHERE    item_no = t_ms_sheet_master.comb_item_no
                                 ) ,
                t_ms_sheet_master.com_item_qty ,
                t_ms_sheet_master.memo
        FROM    t_bd_item_info ,
                t_ms_sheet_master
        WHERE   t_bd_item_info.item_no = t_ms_sheet_master.comb_item_no
                AND t_ms_sheet_master.trans_no IN ( 'MC', 'MS' )
                AND ( t_ms_sheet_master.oper_date BETWEEN @p1
                                                  AND     @p2 )
                AND (t_ms_sheet_master.branch_no LIKE @p3 AND t_ms_sheet_master.branch_no LIKE @p7)
                AND t_bd_item_info.item_clsno LIKE @p4
                --AND t_bd_item_info.item_no LIKE @p5
                AND t_ms_sheet_master.approve_flag LIKE @p5
                AND t_ms_sheet_master.comb_item_no LIKE @p6  ";
            // Returns master rows of MC and MS sheets, joined to the combined item, so a sheet
            // whose comb_item_no is missing from t_bd_item_info is left out. sheet_qty adds up all
            // detail lines through a subquery and is NULL for a sheet without lines. Approval is a
            // parameter here, not fixed.
            dataModel.BeginDate = dataModel.BeginDate.Date;
            // EndDate is set to 23:59:59 of its day and the new value stays in the model.
            dataModel.EndDate = dataModel.EndDate.Date.AddHours(23)
                .AddMinutes(59).AddSeconds(59);

            // Placeholders differ from the ME sheet list. @p4 is the class prefix of the combined
            // item, @p5 is the status, and @p6 is the ItemNo prefix compared with comb_item_no. An
            // empty SheetStatus becomes "%" and lists sheets in every state. Only the first
            // character of a longer value is sent.
            SqlParameter[] parms = {
                                       new SqlParameter("@p1", dataModel.BeginDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p2", dataModel.EndDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p3", string.IsNullOrEmpty(dataModel.BranchNo)?"%":dataModel.BranchNo){SqlDbType=SqlDbType.VarChar,Size=6},
                                       new SqlParameter("@p4", string.IsNullOrEmpty(dataModel.ClassNo)? "%" : dataModel.ClassNo.Trim()+"%" ){SqlDbType=SqlDbType.VarChar,Size=20},
                                       new SqlParameter("@p5",string.IsNullOrEmpty(dataModel.SheetStatus)?"%":dataModel.SheetStatus){SqlDbType=SqlDbType.VarChar,Size=1},
                                       new SqlParameter("@p6",string.IsNullOrEmpty(dataModel.ItemNo)?"%":dataModel.ItemNo+"%"){SqlDbType=SqlDbType.VarChar,Size=20},
                                       new SqlParameter("@p7",EVMETOR.Renbenor.Common.Global.GVar.BranchNo+"%"){SqlDbType=SqlDbType.VarChar,Size=9}
                                   };

            // The comb_item_name lookup has no TOP 1, so an item_no stored twice in t_bd_item_info
            // makes the query fail, while the join on that same table would also list the sheet
            // twice. The order name, operator name and confirm name lookups use TOP 1 and return
            // NULL when no operator matches.
            DataTable dret = DBHelper.GetData(strSql, parms);

            // Rows come back one per sheet in no set order.
            return dret;
        }
        /// <summary>
        /// 调拨成本汇总\单据明细\
        /// </summary>
        /// <param name="dataModel">查询条件</param>
        public DataTable GetMftMCSheetDetails(MftRptQueryModel dataModel)
        {
            //商品类别编码、进货单号、营业部编码、营业部名称、审核状态、进货日期、员工编码、商品编码、订单数量、订单金额
            //商品税率、进货主消息、进货日期时间、总商品配货数量、配货商品编码、配货商品名称、商品名称、商品类别名称
            string strSql = @"SELECT RTRIM(t_bd_item_info.item_clsno) AS item_clsno ,
                    RTRIM(t_ms_sheet_master.sheet_no) AS sheet_no ,
                    t_ms_sheet_master.branch_no ,
                    branch_name = ( SELECT  branch_name
                                    FROM    t_bd_branch_info
                                    WHERE   branch_no = t_ms_sheet_master.branch_no
                                  ) ,
                    t_ms_sheet_master.approve_flag ,
                    t_ms_sheet_master.oper_date ,
                    t_ms_sheet_master.confirm_man ,
                    RTRIM(t_ms_sheet_detail.item_no) AS item_no ,
                    t_ms_sheet_detail.real_qty ,
                    t_ms_sheet_detail.valid_price ,
                    (CASE WHEN t_ms_sheet_detail.sub_amt = 0 THEN t_ms_sheet_detail.real_qty * t_ms_sheet_detail.valid_price ELSE t_ms_sheet_detail.sub_amt END) AS sub_amt,
                    t_ms_sheet_detail.tax ,
                    t_ms_sheet_detail.memo ,
                    t_ms_sheet_master.work_date ,
                    t_ms_sheet_master.com_item_qty ,
                    RTRIM(t_ms_sheet_master.comb_item_no) AS comb_item_no ,
                    comb_item_name = ( SELECT   item_name
                                       FROM     t_bd_item_info
                                       WHERE    item_no = t_ms_sheet_master.comb_item_no
                                     ) ,
                    item_name = ( SELECT    item_name
                                  FROM      t_bd_item_info 
                                  WHERE     item_no = t_ms_sheet_detail.item_no
                                ) ,
                    item_clsname = ( SELECT TOP 1
                                            item_clsname
                                     FROM   t_bd_item_cls
                                     WHERE  item_clsno = t_bd_item_info.item_clsno
                                   )
            FROM    t_bd_item_info ,
                    t_ms_sheet_detail ,
                    t_ms_sheet_master
            WHERE   ( t_bd_item_info.item_no = t_ms_sheet_master.comb_item_no )
                    AND ( t_ms_sheet_detail.sheet_no = t_ms_sheet_master.sheet_no )
                    AND ( ( t_ms_sheet_master.trans_no IN ( 'MC', 'MS' ) ) )
                    AND t_ms_sheet_master.oper_date BETWEEN @p1
                                                    AND     @p2
                    AND (t_ms_sheet_master.branch_no LIKE @p3 AND t_ms_sheet_master.branch_no LIKE @p7)
                    AND t_bd_item_info.item_clsno LIKE @p4
                    --AND t_bd_item_info.item_no LIKE @p
                    AND t_ms_sheet_master.approve_flag LIKE @p5
                    AND t_ms_sheet_master.comb_item_no LIKE @p6";
            // Returns each detail line of MC and MS sheets with its master and the combined item's
            // class. sub_amt falls back to quantity times price when the stored amount is 0, so 4
            // units at 2.50 with sub_amt 0 report 10.00. A NULL sub_amt fails the = 0 test and is
            // returned as NULL.
            dataModel.BeginDate = dataModel.BeginDate.Date;
            // EndDate moves to 23:59:59 of its day, so the whole last day is included, and the
            // model keeps the new value.
            dataModel.EndDate = dataModel.EndDate.Date.AddHours(23)
                .AddMinutes(59).AddSeconds(59);

            // The status is @p5 and the ItemNo prefix is @p6, compared with comb_item_no, as in
            // the MC sheet list. An empty SheetStatus lists lines of sheets in every approval
            // state.
            SqlParameter[] parms = {
                                       new SqlParameter("@p1", dataModel.BeginDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p2", dataModel.EndDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p3", string.IsNullOrEmpty(dataModel.BranchNo)?"%":dataModel.BranchNo){SqlDbType=SqlDbType.VarChar,Size=6},
                                       new SqlParameter("@p4", string.IsNullOrEmpty(dataModel.ClassNo)? "%" : dataModel.ClassNo.Trim()+"%" ){SqlDbType=SqlDbType.VarChar,Size=20},
                                       new SqlParameter("@p5",string.IsNullOrEmpty(dataModel.SheetStatus)?"%":dataModel.SheetStatus){SqlDbType=SqlDbType.VarChar,Size=1},
                                       new SqlParameter("@p6",string.IsNullOrEmpty(dataModel.ItemNo)?"%":dataModel.ItemNo+"%"){SqlDbType=SqlDbType.VarChar,Size=20},
                                       new SqlParameter("@p7",EVMETOR.Renbenor.Common.Global.GVar.BranchNo+"%"){SqlDbType=SqlDbType.VarChar,Size=9}
                                   };

            // item_clsno and item_clsname belong to the combined item, while item_no and item_name
            // belong to the detail line. The class columns can therefore differ from the class of
            // the line's own item. The branch_name and item_name lookups have no TOP 1.
            DataTable dret = DBHelper.GetData(strSql, parms);

            // Rows are raw lines in no set order. Summing com_item_qty over them counts each
            // sheet's value once per line.
            return dret;
        }
        #endregion

        #region 商品配货统计表-员工按商品统计
        /// <summary>
        /// 调拨成本汇总\员工汇总
        /// </summary>
        /// <param name="dataModel">查询条件</param>
        public DataTable GetMftMCSheetOrderManSummary(MftRptQueryModel dataModel)
        {
            //进货单号、营业部编码、营业部名称、进货日期、时间、登记员工、登记员工姓名、配货商品编码、配货商品名称
            //总商品配货数量、商品销售价格
            string strSql = @"SELECT  RTRIM(t_ms_sheet_master.sheet_no) AS sheet_no ,
                    t_ms_sheet_master.branch_no ,
                    branch_name = ( SELECT TOP 1
                                            branch_name
                                    FROM    t_bd_branch_info
                                    WHERE   branch_no = t_ms_sheet_master.branch_no
                                  ) ,
                    t_ms_sheet_master.voucher_no ,
                    t_ms_sheet_master.oper_date ,
                    t_ms_sheet_master.work_date ,
                    sheet_qty = ( SELECT    SUM(real_qty)
                                  FROM      t_ms_sheet_detail
                                  WHERE     sheet_no = t_ms_sheet_master.sheet_no
                                ) ,
                    t_ms_sheet_master.order_status ,
                    order_name = ( SELECT TOP 1
                                            oper_name
                                   FROM     t_sys_operator
                                   WHERE    oper_id = t_ms_sheet_master.order_man
                                 ) ,
                    t_ms_sheet_master.order_man ,
                    t_ms_sheet_master.oper_id ,
                    oper_name = ( SELECT TOP 1
                                            oper_name
                                  FROM      t_sys_operator
                                  WHERE     oper_id = t_ms_sheet_master.oper_id
                                ) ,
                    t_ms_sheet_master.confirm_man ,
                    confirm_name = ( SELECT TOP 1
                                            oper_name
                                     FROM   t_sys_operator
                                     WHERE  oper_id = t_ms_sheet_master.confirm_man
                                   ) ,
                    t_ms_sheet_master.sheet_amt ,
                    RTRIM(t_ms_sheet_master.comb_item_no) AS comb_item_no ,
                    comb_item_name = ( SELECT   item_name
                                       FROM     t_bd_item_info
                                       WHERE    item_no = t_ms_sheet_master.comb_item_no
                                     ) ,
                    t_ms_sheet_master.com_item_qty ,
                    t_ms_sheet_master.memo ,
                    t_bd_item_info.sale_price
            FROM    t_bd_item_info ,
                    t_ms_sheet_master
            WHERE   t_bd_item_info.item_no = t_ms_sheet_master.comb_item_no
                    AND t_ms_sheet_master.trans_no IN ( 'MC', 'MS' )
                    AND approve_flag = '1'
                    AND ( t_ms_sheet_master.oper_date BETWEEN @p1
                                                      AND     @p2 )
                    AND (t_ms_sheet_master.branch_no LIKE @p3 AND t_ms_sheet_master.branch_no LIKE @p7)
                    AND t_bd_item_info.item_clsno LIKE @p4
                    --AND t_bd_item_info.item_no LIKE '%'
                    --AND t_ms_sheet_master.approve_flag LIKE @p5
                    AND t_ms_sheet_master.comb_item_no LIKE @p6 
                    AND ISNULL(t_ms_sheet_master.order_man,'') LIKE @p8";
            // Lists approved MC and MS sheets, one row per sheet. approve_flag = '1' is written
            // into the SQL and SheetStatus is never read. The row also carries the combined item's
            // sale_price from t_bd_item_info, not a price taken from the sheet lines.
            dataModel.BeginDate = dataModel.BeginDate.Date;
            // EndDate is set to 23:59:59 of its day and written back into the caller's model.
            dataModel.EndDate = dataModel.EndDate.Date.AddHours(23)
                .AddMinutes(59).AddSeconds(59);

            // @p8 adds "%" to OrderMan, so "12" matches operators 12, 120 and 1234. An empty
            // OrderMan becomes "%", and through ISNULL(order_man,'') it also keeps sheets with no
            // operator. No @p5 is sent, because the SQL condition that used it is commented out.
            SqlParameter[] parms = {
                                       new SqlParameter("@p1", dataModel.BeginDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p2", dataModel.EndDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p3", string.IsNullOrEmpty(dataModel.BranchNo)?"%":dataModel.BranchNo){SqlDbType=SqlDbType.VarChar,Size=6},
                                       new SqlParameter("@p4",string.IsNullOrEmpty(dataModel.ClassNo)? "%" : dataModel.ClassNo.Trim()+"%"){SqlDbType=SqlDbType.VarChar,Size=20},
                                       new SqlParameter("@p6",string.IsNullOrEmpty(dataModel.ItemNo)?"%":dataModel.ItemNo+"%"){SqlDbType=SqlDbType.VarChar,Size=20},
                                       new SqlParameter("@p7",EVMETOR.Renbenor.Common.Global.GVar.BranchNo+"%"){SqlDbType=SqlDbType.VarChar,Size=9},
                                       new SqlParameter("@p8",string.IsNullOrEmpty(dataModel.OrderMan)?"%":dataModel.OrderMan+"%"){SqlDbType=SqlDbType.VarChar,Size=20}
                                   };

            // The class filter @p4 and the item filter @p6 both act on the combined item. A sheet
            // whose comb_item_no has no row in t_bd_item_info does not appear at all.
            DataTable dret = DBHelper.GetData(strSql, parms);

            // Rows are not grouped by operator or sorted, so a caller that wants per-operator
            // totals must group the table itself.
            return dret;
        }
        #endregion

        #region 损益成本汇总表
        /// <summary>
        /// 损益成本汇总\品种列表
        /// </summary>
        /// <param name="dataModel">查询条件</param>
        public DataTable GetMftMBItemSummary(MftRptQueryModel dataModel)
        {
            //商品编码、商品子编码、商品名称、商品类别、总订单数量、总订单金额、商品税率、税额、商品类别名称
            string strSql = @"SELECT  RTRIM(t_bd_item_info.item_no) AS item_no ,
                    RTRIM(t_bd_item_info.item_subno) AS item_subno ,
                    t_bd_item_info.item_name ,
                    t_bd_item_info.item_clsno ,
                    SUM(t_ms_sheet_detail.real_qty) AS real_qty ,
                    SUM(t_ms_sheet_detail.valid_price * t_ms_sheet_detail.real_qty) AS mrin_money ,
                    t_ms_sheet_detail.tax ,
                    t_ms_sheet_detail.sale_price ,
                    t_bd_item_info.scheme_price ,
                    SUM(t_ms_sheet_detail.valid_price * t_ms_sheet_detail.real_qty
                        * t_ms_sheet_detail.tax / ( 1 + t_ms_sheet_detail.tax )) AS tax_money ,
                    item_clsname = ( SELECT TOP 1
                                            item_clsname
                                     FROM   t_bd_item_cls
                                     WHERE  item_clsno = t_bd_item_info.item_clsno
                                   )
            FROM    t_bd_item_info ,
                    t_ms_sheet_detail ,
                    t_ms_sheet_master
            WHERE   ( t_bd_item_info.item_no = t_ms_sheet_detail.item_no )
                    AND ( t_ms_sheet_detail.sheet_no = t_ms_sheet_master.sheet_no )
                    AND ( ( t_ms_sheet_master.approve_flag = '1' )
                          AND ( t_ms_sheet_master.trans_no = 'MB' )
                        )
                    AND ( t_ms_sheet_master.oper_date BETWEEN @p1
                                                      AND     @p2 )
                    AND (t_ms_sheet_master.branch_no LIKE @p3 AND t_ms_sheet_master.branch_no LIKE @p7)
                    AND t_bd_item_info.item_clsno LIKE @p4
                    AND t_bd_item_info.item_no LIKE @p5
            GROUP BY t_bd_item_info.item_no ,
                    t_bd_item_info.item_subno ,
                    t_bd_item_info.item_name ,
                    t_bd_item_info.item_clsno ,
                    t_ms_sheet_detail.tax ,
                    t_ms_sheet_detail.sale_price ,
                    t_bd_item_info.scheme_price";
            // Counts approved MB sheets. The grouping also includes the line's sale_price and the
            // item's scheme_price, so an item recorded at two sale prices in the period returns
            // two rows. Class and item filters act on the detail item, not on a combined item.
            dataModel.BeginDate = dataModel.BeginDate.Date;
            // EndDate becomes 23:59:59 of its day, and the widened value stays in the model.
            dataModel.EndDate = dataModel.EndDate.Date.AddHours(23)
                .AddMinutes(59).AddSeconds(59);

            // Class and item are prefix filters. With Size 20, ClassNo "01" becomes "01%" and
            // matches classes 01, 0101 and 0199.
            SqlParameter[] parms = {
                                       new SqlParameter("@p1", dataModel.BeginDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p2", dataModel.EndDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p3", string.IsNullOrEmpty(dataModel.BranchNo)?"%":dataModel.BranchNo){SqlDbType=SqlDbType.VarChar,Size=6},
                                       new SqlParameter("@p4", string.IsNullOrEmpty(dataModel.ClassNo)? "%" : dataModel.ClassNo.Trim()+"%"){SqlDbType=SqlDbType.VarChar,Size=20},
                                       new SqlParameter("@p5",string.IsNullOrEmpty(dataModel.ItemNo)?"%":dataModel.ItemNo+"%"){SqlDbType=SqlDbType.VarChar,Size=20},
                                       new SqlParameter("@p7",EVMETOR.Renbenor.Common.Global.GVar.BranchNo+"%"){SqlDbType=SqlDbType.VarChar,Size=9}
                                   };

            // sale_price and scheme_price are returned as they are for each group, not summed. To
            // value a row at sale price, multiply by its real_qty. tax_money uses the same
            // tax-inclusive formula as the ME item list.
            DataTable dret = DBHelper.GetData(strSql, parms);

            // Rows come back unsorted.
            return dret;
        }
        /// <summary>
        /// 损益成本汇总\类别列表
        /// </summary>
        /// <param name="dataModel">查询条件</param>
        public DataTable GetMftMBClassSummary(MftRptQueryModel dataModel)
        {
            //商品类别编码、商品类别税额、商品类别实际数量、商品类别订单金额、商品类别订单金额（售）、商品类别名称
            string strSql = @"SELECT  t_bd_item_info.item_clsno ,
                    SUM(t_ms_sheet_detail.valid_price * t_ms_sheet_detail.real_qty
                        * t_ms_sheet_detail.tax / ( 1 + t_ms_sheet_detail.tax )) AS tax_money ,
                    SUM(t_ms_sheet_detail.real_qty) AS real_qty ,
                    SUM(t_ms_sheet_detail.valid_price * t_ms_sheet_detail.real_qty) AS mrin_money ,
                    SUM(t_ms_sheet_detail.sale_price * t_ms_sheet_detail.real_qty) AS msale_money ,
                    item_clsname = ( SELECT TOP 1
                                            item_clsname
                                     FROM   t_bd_item_cls
                                     WHERE  item_clsno = t_bd_item_info.item_clsno
                                   )
            FROM    t_bd_item_info ,
                    t_ms_sheet_detail ,
                    t_ms_sheet_master
            WHERE   ( t_bd_item_info.item_no = t_ms_sheet_detail.item_no )
                    AND ( t_ms_sheet_detail.sheet_no = t_ms_sheet_master.sheet_no )
                    AND ( t_ms_sheet_master.trans_no = 'MB' )
                    AND ( t_ms_sheet_master.approve_flag = '1' )
                    AND ( t_ms_sheet_master.oper_date BETWEEN @p1
                                                      AND     @p2 )
                    AND (t_ms_sheet_master.branch_no LIKE @p3 AND t_ms_sheet_master.branch_no LIKE @p7)
                    AND t_bd_item_info.item_clsno LIKE @p4
                    AND t_bd_item_info.item_no LIKE @p5
            GROUP BY t_bd_item_info.item_clsno";
            // Adds msale_money, the sum of sale_price times real_qty per class, next to mrin_money
            // from valid_price. Lines of 3 at 4.00 and 2 at 5.00 give msale_money 22.00. Only
            // approved MB sheets count.
            dataModel.BeginDate = dataModel.BeginDate.Date;
            // EndDate is pushed to 23:59:59 of its day and the model keeps that value.
            dataModel.EndDate = dataModel.EndDate.Date.AddHours(23)
                .AddMinutes(59).AddSeconds(59);

            // ItemNo still narrows the class total to items with that prefix. An empty ItemNo
            // becomes "%" and includes every item.
            SqlParameter[] parms = {
                                       new SqlParameter("@p1", dataModel.BeginDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p2", dataModel.EndDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p3", string.IsNullOrEmpty(dataModel.BranchNo)?"%":dataModel.BranchNo){SqlDbType=SqlDbType.VarChar,Size=6},
                                       new SqlParameter("@p4", string.IsNullOrEmpty(dataModel.ClassNo)? "%" : dataModel.ClassNo.Trim()+"%"){SqlDbType=SqlDbType.VarChar,Size=20},
                                       new SqlParameter("@p5",string.IsNullOrEmpty(dataModel.ItemNo)?"%":dataModel.ItemNo+"%"){SqlDbType=SqlDbType.VarChar,Size=20},
                                       new SqlParameter("@p7",EVMETOR.Renbenor.Common.Global.GVar.BranchNo+"%"){SqlDbType=SqlDbType.VarChar,Size=9}
                                   };

            // The only grouping column is item_clsno, unlike the MB item list that groups by price
            // columns as well, so each class returns exactly one row.
            DataTable dret = DBHelper.GetData(strSql, parms);

            return dret;
        }
        /// <summary>
        /// 损益成本汇总\单据列表
        /// </summary>
        /// <param name="dataModel">查询条件</param>
        public DataTable GetMftMBSheetSummary(MftRptQueryModel dataModel)
        {
            //进货单号、门店编码、门店名称、实际单号、审核状态、进货日期、进货时间、总实际数量、订单状态、员工编码、员工姓名、商品配货员工编码、商品配货员工姓名
            //确认员工、确认姓名、订单金额、销售金额（全）、备注
            string strSql = @"SELECT  RTRIM(t_ms_sheet_master.sheet_no) AS sheet_no ,
                     dept_name=(select code_name from t_bd_base_code where type_no='DP'
                                          and code_id=t_ms_sheet_master.deptno),
                    t_ms_sheet_master.branch_no ,
                    branch_name = ( SELECT TOP 1
                                            branch_name
                                    FROM    t_bd_branch_info
                                    WHERE   branch_no = t_ms_sheet_master.branch_no
                                  ) ,
                    t_ms_sheet_master.voucher_no ,
                    t_ms_sheet_master.approve_flag ,
                    t_ms_sheet_master.oper_date ,
                    t_ms_sheet_master.work_date ,
                    sheet_qty = ( SELECT    SUM(real_qty)
                                  FROM      t_ms_sheet_detail
                                  WHERE     sheet_no = t_ms_sheet_master.sheet_no
                                ) ,
                    t_ms_sheet_master.order_status ,
                    order_name = ( SELECT TOP 1
                                            oper_name
                                   FROM     t_sys_operator
                                   WHERE    oper_id = t_ms_sheet_master.order_man
                                 ) ,
                    t_ms_sheet_master.order_man ,
                    t_ms_sheet_master.oper_id ,
                    oper_name = ( SELECT TOP 1
                                            oper_name
                                  FROM      t_sys_operator
                                  WHERE     oper_id = t_ms_sheet_master.oper_id
                                ) ,
                    t_ms_sheet_master.confirm_man ,
                    confirm_name = ( SELECT TOP 1
                                            oper_name
                                     FROM   t_sys_operator
                                     WHERE  oper_id = t_ms_sheet_master.confirm_man
                                   ) ,
                    t_ms_sheet_master.sheet_amt ,
                    sheet_saleamt = ( SELECT    SUM(real_qty * sale_price)
                                      FROM      t_ms_sheet_detail
                                      WHERE     sheet_no = t_ms_sheet_master.sheet_no
                                    ) ,
                    t_ms_sheet_master.memo
            FROM    t_ms_sheet_master
            WHERE   t_ms_sheet_master.trans_no = 'MB'
                    AND ( t_ms_sheet_master.oper_date BETWEEN @p1
                                                      AND     @p2 )
                    AND (t_ms_sheet_master.branch_no LIKE @p3 AND t_ms_sheet_master.branch_no LIKE @p7)
                    AND t_ms_sheet_master.approve_flag LIKE @p4";
            // sheet_saleamt adds up real_qty times sale_price over the sheet's lines, next to the
            // stored sheet_amt. A sheet without lines gets NULL for both sheet_saleamt and
            // sheet_qty but is still listed. Approval comes from @p4, not from the SQL text.
            dataModel.BeginDate = dataModel.BeginDate.Date;
            // EndDate goes to 23:59:59 of its day in the caller's model.
            dataModel.EndDate = dataModel.EndDate.Date.AddHours(23)
                .AddMinutes(59).AddSeconds(59);

            // An empty SheetStatus becomes "%".
            SqlParameter[] parms = {
                                       new SqlParameter("@p1", dataModel.BeginDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p2", dataModel.EndDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p3", string.IsNullOrEmpty(dataModel.BranchNo)?"%":dataModel.BranchNo){SqlDbType=SqlDbType.VarChar,Size=6},
                                       new SqlParameter("@p4",string.IsNullOrEmpty(dataModel.SheetStatus)?"%":dataModel.SheetStatus){SqlDbType=SqlDbType.VarChar,Size=1},
                                       new SqlParameter("@p7",EVMETOR.Renbenor.Common.Global.GVar.BranchNo+"%"){SqlDbType=SqlDbType.VarChar,Size=9}
                                   };

            // ClassNo and ItemNo are not used, and the SQL has no class or item condition. The
            // dept_name lookup has no TOP 1, so duplicate 'DP' codes for one deptno raise an
            // error.
            DataTable dret = DBHelper.GetData(strSql, parms);

            return dret;
        }
        /// <summary>
        /// 损益成本汇总\单据明细
        /// </summary>
        /// <param name="dataModel">查询条件</param>
        public DataTable GetMftMBSheetDetails(MftRptQueryModel dataModel)
        {
            //进货单号、门店编码、门店名称、审核状态、进货日期、确认员工、商品编码、订单数量、订单金额
            //商品零售价、商品税率、申报主消息、进货日期带时间、商品移动加权平均值、商品名称、商品类别名称
            string strSql = @"SELECT  RTRIM(t_ms_sheet_master.sheet_no) AS sheet_no ,
                     dept_name=(select code_name from t_bd_base_code where type_no='DP'
                                          and code_id=t_ms_sheet_master.deptno),
                    t_ms_sheet_master.branch_no ,
                    branch_name = ( SELECT  branch_name
                                    FROM    t_bd_branch_info
                                    WHERE   branch_no = t_ms_sheet_master.branch_no
                                  ) ,
                    t_ms_sheet_master.approve_flag ,
                    t_ms_sheet_master.oper_date ,
                    t_ms_sheet_master.confirm_man ,
                    RTRIM(t_ms_sheet_detail.item_no) AS item_no ,
                    t_ms_sheet_detail.real_qty ,
                 --   t_ms_sheet_detail.valid_price ,
                    t_ms_sheet_detail.sub_amt/NULLIF(t_ms_sheet_detail.real_qty,0)  AS valid_price ,
                    t_ms_sheet_detail.tax ,
                    t_ms_sheet_detail.sale_price ,
                    t_ms_sheet_detail.memo ,
                    t_ms_sheet_master.work_date ,
                    item_name = ( SELECT    item_name
                                  FROM      t_bd_item_info
                                  WHERE     item_no = t_ms_sheet_detail.item_no
                                ) ,
                    t_bd_item_info.item_clsno ,
                    item_clsname = ( SELECT TOP 1
                                            item_clsname
                                     FROM   t_bd_item_cls
                                     WHERE  item_clsno = t_bd_item_info.item_clsno
                                   ) ,
                    t_im_branch_stock.avg_cost ,
                    t_bd_item_info.scheme_price
            FROM    t_bd_item_info ,
                    t_ms_sheet_detail ,
                    t_ms_sheet_master ,
                    t_im_branch_stock
            WHERE   ( t_bd_item_info.item_no = t_ms_sheet_detail.item_no )
                    AND ( t_ms_sheet_detail.sheet_no = t_ms_sheet_master.sheet_no )
                    AND ( ( t_ms_sheet_master.trans_no = 'MB' ) )
                    AND ( t_bd_item_info.item_no = t_im_branch_stock.item_no )
                    AND ( t_ms_sheet_master.branch_no = t_im_branch_stock.branch_no )
                    AND t_ms_sheet_master.oper_date BETWEEN @p1
                                                    AND     @p2
                    AND (t_ms_sheet_master.branch_no LIKE @p3 AND t_ms_sheet_master.branch_no LIKE @p7)
                    AND t_bd_item_info.item_clsno LIKE @p4
                    AND t_bd_item_info.item_no LIKE @p5
                    AND t_ms_sheet_master.approve_flag LIKE @p6";

            // valid_price is recomputed as sub_amt divided by real_qty, and NULLIF turns a zero
            // quantity into NULL instead of a divide-by-zero error. With decimal columns, sub_amt
            // 30 over 4 gives 7.5. Lines are also joined to t_im_branch_stock on item and the
            // sheet's branch, so a line with no stock row there is dropped. avg_cost is whatever
            // that row holds when the query runs, not a value tied to the sheet date.
            dataModel.BeginDate = dataModel.BeginDate.Date;
            // EndDate becomes 23:59:59 of its day and is stored back into the model.
            dataModel.EndDate = dataModel.EndDate.Date.AddHours(23)
                .AddMinutes(59).AddSeconds(59);

            // @p6 takes SheetStatus, an empty one as "%".
            SqlParameter[] parms = {
                                       new SqlParameter("@p1", dataModel.BeginDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p2", dataModel.EndDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p3", string.IsNullOrEmpty(dataModel.BranchNo)?"%":dataModel.BranchNo){SqlDbType=SqlDbType.VarChar,Size=6},
                                       new SqlParameter("@p4",string.IsNullOrEmpty(dataModel.ClassNo)? "%" : dataModel.ClassNo.Trim()+"%"){SqlDbType=SqlDbType.VarChar,Size=20},
                                       new SqlParameter("@p5",string.IsNullOrEmpty(dataModel.ItemNo)?"%":dataModel.ItemNo+"%"){SqlDbType=SqlDbType.VarChar,Size=20},
                                       new SqlParameter("@p6",string.IsNullOrEmpty(dataModel.SheetStatus)?"%":dataModel.SheetStatus){SqlDbType=SqlDbType.VarChar,Size=1},
                                       new SqlParameter("@p7",EVMETOR.Renbenor.Common.Global.GVar.BranchNo+"%"){SqlDbType=SqlDbType.VarChar,Size=9}
                                   };

            // More than one t_im_branch_stock row for the same item and branch would repeat the
            // line once for each stock row. The rows come back unsorted.
            DataTable dret = DBHelper.GetData(strSql, parms);

            return dret;
        }
        #endregion

        #region 商品配货统计表-门店按商品统计

        /// <summary>
        /// 损益成本汇总\员工汇总
        /// </summary>
        /// <param name="dataModel">查询条件</param>
        public DataTable GetMftMBSheetOrderManSummary(MftRptQueryModel dataModel)
        {
            //进货单号、门店编码、门店名称、实际单号、进货日期、时间、总实际数量、订单状态、员工姓名、员工编码
            //订单金额、销售金额（全）、备注
            string strSql = @"SELECT  RTRIM(t_ms_sheet_master.sheet_no) AS sheet_no ,
                    t_ms_sheet_master.branch_no ,
                    branch_name = ( SELECT TOP 1
                                            branch_name
                                    FROM    t_bd_branch_info
                                    WHERE   branch_no = t_ms_sheet_master.branch_no
                                  ) ,
                    t_ms_sheet_master.voucher_no ,
                    t_ms_sheet_master.oper_date ,
                    t_ms_sheet_master.work_date ,
                    sheet_qty = ( SELECT    SUM(real_qty)
                                  FROM      t_ms_sheet_detail
                                  WHERE     sheet_no = t_ms_sheet_master.sheet_no
                                ) ,
                    t_ms_sheet_master.order_status ,
                    order_name = ( SELECT TOP 1
                                            oper_name
                                   FROM     t_sys_operator
                                   WHERE    oper_id = t_ms_sheet_master.order_man
                                 ) ,
                    t_ms_sheet_master.order_man ,
                    t_ms_sheet_master.sheet_amt ,
                    sheet_saleamt = ( SELECT    SUM(real_qty * sale_price)
                                      FROM      t_ms_sheet_detail
                                      WHERE     sheet_no = t_ms_sheet_master.sheet_no
                                    ) ,
                    t_ms_sheet_master.memo
            FROM    t_ms_sheet_master
            WHERE   t_ms_sheet_master.trans_no = 'MB'
                    AND approve_flag = '1'
                    AND ( t_ms_sheet_master.oper_date BETWEEN @p1
                                                      AND     @p2 )
                    AND (t_ms_sheet_master.branch_no LIKE @p3 AND t_ms_sheet_master.branch_no LIKE @p7)
                    AND t_ms_sheet_master.approve_flag LIKE @p4
                    AND ISNULL(t_ms_sheet_master.order_man,'') LIKE @p8";
            // Only approved MB sheets can appear. approve_flag is fixed to '1' and is also
            // compared with @p4, so an empty SheetStatus or "1" lists them, and any other status
            // returns an empty table.
            dataModel.BeginDate = dataModel.BeginDate.Date;
            // EndDate is set to 23:59:59 of its day and written back into the caller's model.
            dataModel.EndDate = dataModel.EndDate.Date.AddHours(23)
                .AddMinutes(59).AddSeconds(59);

            // An empty SheetStatus becomes "%". OrderMan is a prefix match of up to 20 characters.
            SqlParameter[] parms = {
                                       new SqlParameter("@p1", dataModel.BeginDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p2", dataModel.EndDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p3", string.IsNullOrEmpty(dataModel.BranchNo)?"%":dataModel.BranchNo){SqlDbType=SqlDbType.VarChar,Size=6},
                                       new SqlParameter("@p4",string.IsNullOrEmpty(dataModel.SheetStatus)?"%":dataModel.SheetStatus){SqlDbType=SqlDbType.VarChar,Size=1},
                                       new SqlParameter("@p7",EVMETOR.Renbenor.Common.Global.GVar.BranchNo+"%"){SqlDbType=SqlDbType.VarChar,Size=9},
                                       new SqlParameter("@p8",string.IsNullOrEmpty(dataModel.OrderMan)?"%":dataModel.OrderMan+"%"){SqlDbType=SqlDbType.VarChar,Size=20}
                                   };

            // This list has no item, class or department columns, so ClassNo and ItemNo have no
            // effect. Sheets with no operator show a NULL order_name and stay in the list when
            // OrderMan is empty.
            DataTable dret = DBHelper.GetData(strSql, parms);

            return dret;
        }
        #endregion

        #region 内部领用成本汇总表
        /// <summary>
        /// 内部领用成本汇总\品种列表
        /// </summary>
        /// <param name="dataModel">查询条件</param>
        public DataTable GetMftMKItemSummary(MftRptQueryModel dataModel)
        {
            //商品编码、商品子编码、商品名称、商品类别、总订单数量、总订单金额、商品税率、税额、商品类别名称
            string strSql = @"SELECT  RTRIM(t_bd_item_info.item_no) AS item_no ,
                    t_bd_item_info.item_subno ,
                    t_bd_item_info.item_name ,
                    t_bd_item_info.item_clsno ,
                    SUM(t_ms_sheet_detail.real_qty) AS real_qty ,
                    SUM(t_ms_sheet_detail.valid_price * t_ms_sheet_detail.real_qty) AS mrin_money ,
                    t_ms_sheet_detail.tax ,
                    SUM(t_ms_sheet_detail.valid_price * t_ms_sheet_detail.real_qty
                        * t_ms_sheet_detail.tax / ( 1 + t_ms_sheet_detail.tax )) AS tax_money ,
                    item_clsname = ( SELECT TOP 1
                                            item_clsname
                                     FROM   t_bd_item_cls
                                     WHERE  item_clsno = t_bd_item_info.item_clsno
                                   )
            FROM    t_bd_item_info ,
                    t_ms_sheet_detail ,
                    t_ms_sheet_master
            WHERE   ( t_bd_item_info.item_no = t_ms_sheet_detail.item_no )
                    AND ( t_ms_sheet_detail.sheet_no = t_ms_sheet_master.sheet_no )
                    AND ( ( t_ms_sheet_master.approve_flag = '1' )
                          AND ( t_ms_sheet_master.trans_no = 'MK' )
                        )
                    AND ( t_ms_sheet_master.oper_date BETWEEN @p1
                                                      AND     @p2 )
                    AND (t_ms_sheet_master.branch_no LIKE @p3 AND t_ms_sheet_master.branch_no LIKE @p7)
                    AND t_bd_item_info.item_clsno LIKE @p4
                    AND t_bd_item_info.item_no LIKE @p5
            GROUP BY t_bd_item_info.item_no ,
                    t_bd_item_info.item_subno ,
                    t_bd_item_info.item_name ,
                    t_bd_item_info.item_clsno ,
                    t_ms_sheet_detail.tax";
            // Counts approved MK sheets, grouped by item, subcode, name, class and tax. Unlike the
            // ME item list, this one does not return unit_no. Class and item filters act on the
            // detail item.
            dataModel.BeginDate = dataModel.BeginDate.Date;
            // EndDate is moved to 23:59:59 of its day and the model keeps it.
            dataModel.EndDate = dataModel.EndDate.Date.AddHours(23)
                .AddMinutes(59).AddSeconds(59);

            // Class and item are prefix patterns of up to twenty characters. An empty ClassNo or
            // ItemNo becomes "%" and imposes no limit.
            SqlParameter[] parms = {
                                       new SqlParameter("@p1", dataModel.BeginDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p2", dataModel.EndDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p3", string.IsNullOrEmpty(dataModel.BranchNo)?"%":dataModel.BranchNo){SqlDbType=SqlDbType.VarChar,Size=6},
                                       new SqlParameter("@p4", string.IsNullOrEmpty(dataModel.ClassNo)? "%" : dataModel.ClassNo.Trim()+"%" ){SqlDbType=SqlDbType.VarChar,Size=20},
                                       new SqlParameter("@p5",string.IsNullOrEmpty(dataModel.ItemNo)?"%":dataModel.ItemNo+"%"){SqlDbType=SqlDbType.VarChar,Size=20},
                                       new SqlParameter("@p7",EVMETOR.Renbenor.Common.Global.GVar.BranchNo+"%"){SqlDbType=SqlDbType.VarChar,Size=9}
                                   };

            // Each tax rate forms its own group, so an item recorded at two different tax values
            // returns two rows.
            DataTable dret = DBHelper.GetData(strSql, parms);

            return dret;
        }
        /// <summary>
        /// 内部领用成本汇总\类别列表
        /// </summary>
        /// <param name="dataModel">查询条件</param>
        public DataTable GetMftMKClassSummary(MftRptQueryModel dataModel)
        {
            //商品类别编码、商品类别税额、商品类别实际数量、商品类别订单金额、商品类别名称
            string strSql = @"SELECT  t_bd_item_info.item_clsno ,
                    SUM(t_ms_sheet_detail.valid_price * t_ms_sheet_detail.real_qty
                        * t_ms_sheet_detail.tax / ( 1 + t_ms_sheet_detail.tax )) AS tax_money ,
                    SUM(t_ms_sheet_detail.real_qty) AS real_qty ,
                    SUM(t_ms_sheet_detail.valid_price * t_ms_sheet_detail.real_qty) AS mrin_money ,
                    item_clsname = ( SELECT TOP 1
                                            item_clsname
                                     FROM   t_bd_item_cls
                                     WHERE  item_clsno = t_bd_item_info.item_clsno
                                   )
            FROM    t_bd_item_info ,
                    t_ms_sheet_detail ,
                    t_ms_sheet_master
            WHERE   ( t_bd_item_info.item_no = t_ms_sheet_detail.item_no )
                    AND ( t_ms_sheet_detail.sheet_no = t_ms_sheet_master.sheet_no )
                    AND ( t_ms_sheet_master.trans_no = 'MK' )
                    AND ( t_ms_sheet_master.approve_flag = '1' )
                    AND ( t_ms_sheet_master.oper_date BETWEEN @p1
                                                      AND     @p2 )
                   AND (t_ms_sheet_master.branch_no LIKE @p3 AND t_ms_sheet_master.branch_no LIKE @p7)
                    AND t_bd_item_info.item_clsno LIKE @p4
                    AND t_bd_item_info.item_no LIKE @p5
            GROUP BY t_bd_item_info.item_clsno";
            // Class totals for approved MK sheets. The joins and filters match the MK item list,
            // so adding up that list's rows for one class gives this row.
            dataModel.BeginDate = dataModel.BeginDate.Date;
            // EndDate is widened to the end of its day and written back into the model.
            dataModel.EndDate = dataModel.EndDate.Date.AddHours(23)
                .AddMinutes(59).AddSeconds(59);

            // ItemNo still applies through @p5, so the class total can be limited to items with a
            // given prefix.
            SqlParameter[] parms = {
                                       new SqlParameter("@p1", dataModel.BeginDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p2", dataModel.EndDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p3", string.IsNullOrEmpty(dataModel.BranchNo)?"%":dataModel.BranchNo){SqlDbType=SqlDbType.VarChar,Size=6},
                                       new SqlParameter("@p4",string.IsNullOrEmpty(dataModel.ClassNo)? "%" : dataModel.ClassNo.Trim()+"%" ){SqlDbType=SqlDbType.VarChar,Size=20},
                                       new SqlParameter("@p5",string.IsNullOrEmpty(dataModel.ItemNo)?"%":dataModel.ItemNo+"%"){SqlDbType=SqlDbType.VarChar,Size=20},
                                       new SqlParameter("@p7",EVMETOR.Renbenor.Common.Global.GVar.BranchNo+"%"){SqlDbType=SqlDbType.VarChar,Size=9}
                                   };

            // Returns one row per class. item_clsname is NULL when the class has no t_bd_item_cls
            // row.
            DataTable dret = DBHelper.GetData(strSql, parms);

            return dret;
        }
        /// <summary>
        /// 内部领用成本汇总\单据列表
        /// </summary>
        /// <param name="dataModel">查询条件</param>
        public DataTable GetMftMKSheetSummary(MftRptQueryModel dataModel)
        {
            //进货单号、门店编码、门店名称、实际单号、审核状态、进货日期、时间、总实际数量、订单状态、员工编码
            //员工姓名，菜单操作员工编码、菜单操作姓名、审核确认员工、确认姓名、订单金额、备注
            string strSql = @"SELECT  RTRIM(t_ms_sheet_master.sheet_no) AS sheet_no ,
                                   dept_name=(select code_name from t_bd_base_code where type_no='DP'
                                          and code_id=t_ms_sheet_master.deptno),
                    t_ms_sheet_master.branch_no ,
                    branch_name = ( SELECT TOP 1
                                            branch_name
                                    FROM    t_bd_branch_info
                                    WHERE   branch_no = t_ms_sheet_master.branch_no
                                  ) ,
                    t_ms_sheet_master.voucher_no ,
                    t_ms_sheet_master.approve_flag ,
                    t_ms_sheet_master.oper_date ,
                    t_ms_sheet_master.work_date ,
                    sheet_qty = ( SELECT    SUM(real_qty)
                                  FROM      t_ms_sheet_detail
                                  WHERE     sheet_no = t_ms_sheet_master.sheet_no
                                ) ,
                    t_ms_sheet_master.order_status ,
                    order_name = ( SELECT TOP 1
                                            oper_name
                                   FROM     t_sys_operator
                                   WHERE    oper_id = t_ms_sheet_master.order_man
                                 ) ,
                    t_ms_sheet_master.order_man ,
                    t_ms_sheet_master.oper_id ,
                    oper_name = ( SELECT TOP 1
                                            oper_name
                                  FROM      t_sys_operator
                                  WHERE     oper_id = t_ms_sheet_master.oper_id
                                ) ,
                    t_ms_sheet_master.confirm_man ,
                    confirm_name = ( SELECT TOP 1
                                            oper_name
                                     FROM   t_sys_operator
                                     WHERE  oper_id = t_ms_sheet_master.confirm_man
                                   ) ,
                    t_ms_sheet_master.sheet_amt ,
                    t_ms_sheet_master.memo
            FROM    t_ms_sheet_master
            WHERE   t_ms_sheet_master.trans_no = 'MK'
                    AND ( t_ms_sheet_master.oper_date BETWEEN @p1
                                                      AND     @p2 )
                    AND (t_ms_sheet_master.branch_no LIKE @p3 AND t_ms_sheet_master.branch_no LIKE @p7)
                    AND t_ms_sheet_master.approve_flag LIKE @p4";
            // Lists MK sheet masters with department, branch and operator names. Sheets with no
            // lines still appear, with a NULL sheet_qty. Approval comes from @p4.
            dataModel.BeginDate = dataModel.BeginDate.Date;
            // EndDate becomes 23:59:59 of its day in the caller's model.
            dataModel.EndDate = dataModel.EndDate.Date.AddHours(23)
                .AddMinutes(59).AddSeconds(59);

            // An empty SheetStatus becomes "%".
            SqlParameter[] parms = {
                                       new SqlParameter("@p1", dataModel.BeginDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p2", dataModel.EndDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p3", string.IsNullOrEmpty(dataModel.BranchNo)?"%":dataModel.BranchNo){SqlDbType=SqlDbType.VarChar,Size=6},
                                       new SqlParameter("@p4",string.IsNullOrEmpty(dataModel.SheetStatus)?"%":dataModel.SheetStatus){SqlDbType=SqlDbType.VarChar,Size=1},
                                       new SqlParameter("@p7",EVMETOR.Renbenor.Common.Global.GVar.BranchNo+"%"){SqlDbType=SqlDbType.VarChar,Size=9}
                                   };

            // ClassNo and ItemNo are not used, because the SQL has no class or item condition. The
            // dept_name lookup has no TOP 1, so a duplicated 'DP' code for one deptno raises an
            // error.
            DataTable dret = DBHelper.GetData(strSql, parms);

            return dret;
        }
        /// <summary>
        /// 内部领用成本汇总\单据明细
        /// </summary>
        /// <param name="dataModel">查询条件</param>
        public DataTable GetMftMKSheetDetails(MftRptQueryModel dataModel)
        {
            //进货单号、门店编码、门店名称、审核状态、进货日期、确认员工、商品编码、订单数量、订单金额、商品税率
            //进货主消息、进货主消息带日期带时间、商品名称、商品类别名称
            string strSql = @"SELECT  RTRIM(t_ms_sheet_master.sheet_no) AS sheet_no ,
                    t_ms_sheet_master.branch_no ,
                    branch_name = ( SELECT  branch_name
                                    FROM    t_bd_branch_info
                                    WHERE   branch_no = t_ms_sheet_master.branch_no
                                  ) ,
                    dept_name=(select code_name from t_bd_base_code where type_no='DP'
                                          and code_id=t_ms_sheet_master.deptno),
                    t_ms_sheet_master.approve_flag ,
                    t_ms_sheet_master.oper_date ,
                    t_ms_sheet_master.confirm_man ,
                    RTRIM(t_ms_sheet_detail.item_no) AS item_no ,
                    t_ms_sheet_detail.real_qty ,
                    t_ms_sheet_detail.valid_price ,
                    t_ms_sheet_detail.tax ,
                    t_ms_sheet_detail.memo ,
                    t_ms_sheet_master.work_date ,
                    item_name = ( SELECT    item_name
                                  FROM      t_bd_item_info
                                  WHERE     item_no = t_ms_sheet_detail.item_no
                                ) ,
                    t_bd_item_info.item_clsno ,
                    item_clsname = ( SELECT TOP 1
                                            item_clsname
                                     FROM   t_bd_item_cls
                                     WHERE  item_clsno = t_bd_item_info.item_clsno
                                   )
            FROM    t_bd_item_info ,
                    t_ms_sheet_detail ,
                    t_ms_sheet_master
            WHERE   ( t_bd_item_info.item_no = t_ms_sheet_detail.item_no )
                    AND ( t_ms_sheet_detail.sheet_no = t_ms_sheet_master.sheet_no )
                    AND ( ( t_ms_sheet_master.trans_no = 'MK' ) )
                    AND t_ms_sheet_master.oper_date BETWEEN @p1
                                                    AND     @p2
                   AND (t_ms_sheet_master.branch_no LIKE @p3 AND t_ms_sheet_master.branch_no LIKE @p7)
                    AND t_bd_item_info.item_clsno LIKE @p4
                    AND t_bd_item_info.item_no LIKE @p5
                    AND t_ms_sheet_master.approve_flag LIKE @p6";
            // Returns raw detail lines of MK sheets with the approval filter taken from @p6.
            // valid_price is read as stored, not recomputed from sub_amt as in the MB detail
            // query.
            dataModel.BeginDate = dataModel.BeginDate.Date;
            // EndDate is set to 23:59:59 of its day and the widened value stays in the model.
            dataModel.EndDate = dataModel.EndDate.Date.AddHours(23)
                .AddMinutes(59).AddSeconds(59);

            // @p6 takes SheetStatus, an empty one as "%". Branch, class and item follow the shared
            // prefix rules.
            SqlParameter[] parms = {
                                       new SqlParameter("@p1", dataModel.BeginDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p2", dataModel.EndDate){SqlDbType=SqlDbType.DateTime,Size=8},
                                       new SqlParameter("@p3", string.IsNullOrEmpty(dataModel.BranchNo)?"%":dataModel.BranchNo){SqlDbType=SqlDbType.VarChar,Size=6},
                                       new SqlParameter("@p4",string.IsNullOrEmpty(dataModel.ClassNo)? "%" : dataModel.ClassNo.Trim()+"%"){SqlDbType=SqlDbType.VarChar,Size=20},
                                       new SqlParameter("@p5",string.IsNullOrEmpty(dataModel.ItemNo)?"%":dataModel.ItemNo+"%"){SqlDbType=SqlDbType.VarChar,Size=20},
                                       new SqlParameter("@p6",string.IsNullOrEmpty(dataModel.SheetStatus)?"%":dataModel.SheetStatus){SqlDbType=SqlDbType.VarChar,Size=1},
                                       new SqlParameter("@p7",EVMETOR.Renbenor.Common.Global.GVar.BranchNo+"%"){SqlDbType=SqlDbType.VarChar,Size=9} 
                                   };

            // The branch_name and item_name lookups have no TOP 1, so duplicate keys in
            // t_bd_branch_info or t_bd_item_info raise an error. The rows come back unsorted.
            DataTable dret = DBHelper.GetData(strSql, parms);

            return dret;
        }
        #endregion
    }
}
