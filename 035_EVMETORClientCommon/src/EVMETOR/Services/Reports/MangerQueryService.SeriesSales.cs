/*
 * Builds and runs SQL report queries over ordered-dish rows joined to checkout masters, dish
 * master data, operation logs and business-day records, and returns each result as a DataTable.
 * Each query method assembles its text in a StringBuilder from fixed fragments plus parameter
 * values passed through SqlValue. Where the text uses ifnull, it is rewritten to coalesce when
 * ClientConfig says the database is not SQLite, and then sent to the shared _dataHelper.
 * GetDailySale adds percentage columns to its result afterwards. GetSeriesSaleAnalysisSummary
 * first queries the business days in range so it can generate one pivot column per day, month or
 * week label.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core;
using EVMETOR.Middleware.Models.Reports;
using EVMETOR.Middleware.Services.Reports;

using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.Common;
using EVMETOR.Client.Common;

namespace EVMETOR.Services.Reports
{
    /// <summary>
    /// 经理查询-报表查询 服务
    /// </summary>
    public partial class MangerQueryService : IMangerQueryService
    {
        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        private static string SqlValue(object value)
        {
            // Doubles every single quote so the value can sit inside a quoted SQL literal, for
            // example O'Neil becomes O''Neil. A null value becomes an empty string rather than
            // throwing.
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 日销售明细表
        /// 
        /// </summary>
        /// <returns></returns>
        public DataTable GetDailySale(ReportQueryParameterModel rptQueryParamsModel)
        {

            // IType selects the grouping level. 1 groups by dish series and 2 groups by individual
            // dish; the name column, the no column, the GROUP BY key and the lookup join are each
            // switched on the same value and must stay in step.
            StringBuilder strSql = new StringBuilder();
            // The outer query reads every column of the aggregated subquery A and adds a display
            // name from the lookup table aliased t, which is joined at the very end.
            strSql.Append("SELECT A.* , ");

            if (rptQueryParamsModel.IType == 1)
            {
                strSql.Append(" t.vch_seriesname as name , ");
            }
            else if (rptQueryParamsModel.IType == 2)
            {
                strSql.Append(" t.vch_dishname as name, ");
            }
            // Example for one group: amount 200 with int_discount 80 gives discount
            // 200*(1-0.8)=40. If the row is also presented, present is 200*0.8=160, so
            // receiveAmount is 200-40-160=0.
            strSql.Append(string.Format(@" A.amount - A.discount - A.present AS receiveAmount
 FROM   ( SELECT   d.dt_date AS date , "));
            if (rptQueryParamsModel.IType == 1)
            {
                // The key is aliased no because the closing LEFT JOIN matches t against A.no.
                strSql.Append(" c.ch_seriesno AS no ,");
            }
            else if (rptQueryParamsModel.IType == 2)
            {
                strSql.Append(" c.ch_dishno as no, ");
            }
            // num is ordered minus returned quantity, and amount is num times unit price plus
            // num_price_add. ifnull turns an all-null sum into 0; present only counts rows whose
            // ch_presentflag is 'Y'. Because the WHERE tests b.ch_state, order rows without a
            // matching checkout master are dropped even though the join is LEFT. Each order is
            // placed in the business day whose dt_begin..dt_end window contains its operdate.
            strSql.Append(string.Format(@"
                    
                    ifnull(SUM(A.num_num - A.num_back), 0) AS num ,
                    ifnull(SUM(( ( A.num_num - A.num_back ) * A.num_price
                                 + A.num_price_add )), 0) AS amount ,
                    ROUND(ifnull(SUM(( ( A.num_num - A.num_back ) * A.num_price + A.num_price_add ) * ( 1
                                                              - A.int_discount
                                                              * 0.01 )), 0),2) AS discount ,
                    ROUND(SUM(CASE A.ch_presentflag
                                WHEN 'Y'
                                THEN ( ( ( A.num_num - A.num_back ) * A.num_price + A.num_price_add ) * A.int_discount * 0.01 )
                                ELSE 0
                              END),2) AS present
          FROM      selrofen_u_orderdish A
                    LEFT JOIN selrofen_u_checkout_master b ON A.ch_payno = b.ch_payno
                    LEFT JOIN selrofen_bt_dish c ON A.ch_dishno = c.ch_dishno
                    LEFT JOIN selrofen_u_day_sumup d ON b.dt_operdate BETWEEN d.dt_begin AND d.dt_end
          WHERE     b.ch_state = 'Y' "));
            // For series grouping only the series filter applies. Dish grouping can be narrowed by
            // dish number, by series, or by both together.
            if (rptQueryParamsModel.IType == 1 && !string.IsNullOrEmpty(rptQueryParamsModel.ItemClsNo))
            {
                strSql.Append(" AND c.ch_seriesno = '" + SqlValue(rptQueryParamsModel.ItemClsNo) + "' ");
            }

            else if (rptQueryParamsModel.IType == 2)
            {
                if (!string.IsNullOrEmpty(rptQueryParamsModel.ItemNo))
                {
                    strSql.Append(" AND c.ch_dishno = '" + SqlValue(rptQueryParamsModel.ItemNo) + "'  ");
                }
                if (!string.IsNullOrEmpty(rptQueryParamsModel.ItemClsNo))
                {
                    strSql.Append(" AND c.ch_seriesno = '" + SqlValue(rptQueryParamsModel.ItemClsNo) + "' ");
                }
            }
            // The grouping key must be the same column selected as no above, or the outer join on
            // A.no would not line up.
            string strGroup = string.Empty;
            if (rptQueryParamsModel.IType == 1)
            {
                strGroup = " c.ch_seriesno ";
            }
            else if (rptQueryParamsModel.IType == 2)
            {
                strGroup = " c.ch_dishno ";
            }
            // The date range is inclusive at both ends through BETWEEN and compares d.dt_date
            // against the raw parameter strings.
            strSql.Append(string.Format(@"
                    AND d.dt_date BETWEEN '{0}' AND '{1}'
          GROUP BY  d.dt_date ,
                     {2}
        ) AS A
", SqlValue(rptQueryParamsModel.BeginDate), SqlValue(rptQueryParamsModel.EndDate), strGroup));
            // The name lookup is joined after the aggregation, so it runs once per grouped row
            // rather than once per order line.
            if (rptQueryParamsModel.IType == 1)
            {
                strSql.Append("LEFT JOIN selrofen_bt_dish_series t ON t.ch_seriesno = A.no ");
            }
            else if (rptQueryParamsModel.IType == 2)
            {
                strSql.Append("LEFT JOIN selrofen_bt_dish t ON t.ch_dishno = A.no ");
            }
            // The replacement is a plain substring replace over the whole text, so anything else
            // containing ifnull would be rewritten too.
            string commandText = strSql.ToString();
            if (!ClientConfig.Current.IsSqlite)
                commandText = commandText.Replace("ifnull", "coalesce");
            DataTable dt = this._dataHelper.ExecuteQueryAsDataTable(commandText, CommandType.Text, null);
            // Callers receive null, not an empty table, when nothing matches.
            if (dt == null || dt.Rows.Count == 0)
                return null;
            // Grand totals are taken before the row loop so that each percentage is a share of the
            // whole result. Only the num and amount totals feed the percentages below.
            decimal totNum = dt.Compute("SUM(num) ", "").TryDec();
            decimal totAmount = dt.Compute("SUM(amount) ", "").TryDec();
            decimal totDiscount = dt.Compute("SUM(discount) ", "").TryDec();
            decimal totPresent = dt.Compute("SUM(present) ", "").TryDec();
            decimal totrecAmount = dt.Compute("SUM(receiveAmount) ", "").TryDec();
            // Columns added by name alone are string-typed, which suits the formatted text written
            // into them.
            if (!dt.Columns.Contains("numper"))
            {
                dt.Columns.Add("numper");
            }
            if (!dt.Columns.Contains("amountper"))
            {
                dt.Columns.Add("amountper");
            }
            foreach (DataRow dr in dt.Rows)
            {
                // Example: a row with num 5 out of a total of 20 gets "25.00%". A zero total
                // writes "0.00%" instead of dividing by zero.
                if (totNum != decimal.Zero)
                {
                    dr["numper"] = (dr["num"].TryDec() * 100 / totNum).ToString("0.00") + "%";
                }
                else
                {
                    dr["numper"] = "0.00%";
                }
                if (totAmount != decimal.Zero)
                {
                    dr["amountper"] = (dr["amount"].TryDec() * 100 / totAmount).ToString("0.00") + "%";
                }
                else
                {
                    dr["amountper"] = "0.00%";
                }
            }

            return dt;
        }
        /// <summary>
        /// 销售分析汇总表
        /// </summary>
        /// <returns></returns>
        public DataTable GetSeriesSaleAnalysisSummary(ReportQueryParameterModel rptQueryParamsModel)
        {
            // 滚动列
            StringBuilder strRollColumn = new StringBuilder();
            // 静态列
            StringBuilder strFrom = new StringBuilder();
            // 存储添加过的rollcolumn 防止重复添加
            ArrayList alRollColumn = new ArrayList();
            // 动态拼接列
            string strJoinROllColumn = string.Empty;
            // Subquery x lists each distinct dish and spec pair ever ordered, with unit, series,
            // type and price pulled from the dish master by correlated subqueries. It is not
            // limited by date, so dishes with no sales in range still appear with zero totals.
            // WHERE 1=1 lets every optional filter below begin with AND.
            strFrom.Append(@" FROM    ( SELECT    A.* ,
                    b.vch_unitname AS unit ,
                    c.vch_dishname AS dishname
          FROM      ( SELECT DISTINCT
                                ch_dishno AS dishno ,
                                vch_spec AS spec ,
                                ( SELECT    ch_unitno
                                  FROM      selrofen_bt_dish
                                  WHERE     ch_dishno = selrofen_u_orderdish.ch_dishno
                                ) unitno ,
                                ( SELECT    ch_seriesno
                                  FROM      selrofen_bt_dish
                                  WHERE     ch_dishno = selrofen_u_orderdish.ch_dishno
                                ) seriesno ,
                                ( SELECT    ch_typeno
                                  FROM      selrofen_bt_dish
                                  WHERE     ch_dishno = selrofen_u_orderdish.ch_dishno
                                ) typeno ,
                                ( SELECT    num_price1
                                  FROM      selrofen_bt_dish
                                  WHERE     ch_dishno = selrofen_u_orderdish.ch_dishno
                                ) price
                      FROM      selrofen_u_orderdish
                    ) AS A
                    LEFT JOIN selrofen_bt_dish_unit b ON b.ch_unitno = A.unitno
                    LEFT JOIN selrofen_bt_dish c ON c.ch_dishno = A.dishno WHERE 1=1 ");
            // The filters narrow the dish list by series, by small class and by dish number; each
            // one is skipped when its parameter is null or empty.
            if (!string.IsNullOrEmpty(rptQueryParamsModel.ItemClsNo))
            {
                strFrom.Append(" AND A.seriesno = '" + SqlValue(rptQueryParamsModel.ItemClsNo) + "' ");
            }
            if (!string.IsNullOrEmpty(rptQueryParamsModel.SmallClsNo))
            {
                strFrom.Append(" AND A.typeno = '" + SqlValue(rptQueryParamsModel.SmallClsNo) + "' ");
            }
            if (!string.IsNullOrEmpty(rptQueryParamsModel.ItemNo))
            {
                strFrom.Append(" AND A.dishno = '" + SqlValue(rptQueryParamsModel.ItemNo) + "' ");
            }

            // This opens derived table y, which sums num per business_day label and dish. Its
            // inner union is filled by the loop below, and it is closed by the text appended after
            // the loop.
            strFrom.Append(@"    ) AS x  LEFT JOIN ( SELECT  SUM(num) AS num ,
                            business_day ,
                            dishno
                    FROM    (");

            // Fetches the business days whose dt_date falls in the inclusive range. The ascending
            // order sets the left-to-right order of the generated pivot columns.
            DataTable allDate = this._dataHelper.ExecuteQueryAsDataTable(
                @"Select dt_date,dt_begin,dt_end From selrofen_u_day_sumup where dt_date >= '" + SqlValue(rptQueryParamsModel.BeginDate) + @"' and dt_date <= '" + SqlValue(rptQueryParamsModel.EndDate) + @"' ORDER BY dt_date  asc "
                , CommandType.Text, null);


            if (allDate != null && allDate.Rows.Count > 0)
            {

               
                // Each business day contributes one SELECT branch. UNION ALL goes before every
                // branch except the first, so the branches chain without a leading operator.
                for (int i = 0; i < allDate.Rows.Count; i++)
                {

                    if (i > 0)
                    {
                        strRollColumn.Append(" UNION ALL ");
                    }

                    DataRow dr = allDate.Rows[i];
                    // The label depends on IType: 1 uses the day as yyyy-MM-dd, 2 uses the month
                    // number followed by 月 (March gives "3月"), and 3 uses the week number from
                    // getWeekNumInMonth. Any other IType leaves the label empty.
                    DateTime dateTime = DateTime.Parse(dr["dt_date"].ToString());
                    string businessDay = string.Empty;
                    if (rptQueryParamsModel.IType == 1)
                    {
                        businessDay = dateTime.ToString("yyyy-MM-dd");
                    }
                    else if (rptQueryParamsModel.IType == 2)
                    {
                        businessDay = dateTime.Month.ToString() + "月";
                    }
                    else if (rptQueryParamsModel.IType == 3)
                    {
                        businessDay = "第" + getWeekNumInMonth(dateTime).ToString() + "周";
                    }
                    // A branch sums net quantity per dish for one business day. MAX over the
                    // constant label lets the label appear beside GROUP BY a.ch_dishno.
                    strRollColumn.Append(@" SELECT  ifnull(SUM(a.num_num - a.num_back), 0) AS num ,
                                    a.ch_dishno AS dishno ");
                    strRollColumn.Append(" , MAX('" + businessDay + "') AS business_day  ");
                    strRollColumn.Append(@" FROM    selrofen_u_orderdish a
                                            LEFT JOIN selrofen_u_checkout_master b ON a.ch_payno = b.ch_payno
                                    WHERE   b.ch_state = 'Y'
                     AND b.dt_operdate >= '" + DateTime.Parse(dr["dt_begin"].ToString()).ToString("yyyy-MM-dd HH:mm:ss")
                   + "'\r\nAND b.dt_operdate <= '" + DateTime.Parse(dr["dt_end"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "'  ");
                    strRollColumn.Append(" GROUP BY a.ch_dishno ");
                    // Several days can share a month or week label. Their branches are all kept,
                    // but the pivot column is written once per label; 31 days in one month give 31
                    // branches and a single "3月" column whose SUM covers all of them.
                    if (!alRollColumn.Contains(businessDay))
                    {
                        strJoinROllColumn = strJoinROllColumn + @"  ,SUM( CASE WHEN business_day = '" + businessDay
                    + @"' THEN num
                                             ELSE 0
                                        END) AS '" + businessDay + "' ";
                    }
                    // The label is recorded on every pass, duplicates included; only the Contains
                    // check above depends on this list.
                    alRollColumn.Add(businessDay);
                }
            }
            else
            {
                // With no business days in range, one branch is built under the current date's
                // label. It uses the raw BeginDate and EndDate as operdate bounds in place of day
                // windows.
                DateTime dateTime = DateTime.Now;
                string businessDay = string.Empty;
                if (rptQueryParamsModel.IType == 1)
                {
                    businessDay = dateTime.ToString("yyyy-MM-dd");
                }
                else if (rptQueryParamsModel.IType == 2)
                {
                    businessDay = dateTime.Month.ToString() + "月";
                }
                else if (rptQueryParamsModel.IType == 3)
                {
                    businessDay = "第" + getWeekNumInMonth(dateTime).ToString() + "周";
                }
                strRollColumn.Append(@" SELECT  ifnull(SUM(a.num_num - a.num_back), 0) AS num ,
                                    a.ch_dishno AS dishno , 
                                    MAX('" + businessDay + "') AS business_day  ");
                strRollColumn.Append(@" FROM    selrofen_u_orderdish a
                                            LEFT JOIN selrofen_u_checkout_master b ON a.ch_payno = b.ch_payno
                                    WHERE   b.ch_state = 'Y'
                     AND b.dt_operdate >= '" + SqlValue(rptQueryParamsModel.BeginDate)
                + "'\r\nAND b.dt_operdate <= '" + SqlValue(rptQueryParamsModel.EndDate) + "'  GROUP BY a.ch_dishno  ");
                strJoinROllColumn = strJoinROllColumn + @"  ,SUM( CASE WHEN business_day = '" + businessDay
                + @"' THEN num
                                             ELSE 0
                                        END)  AS '" + businessDay + "' ";
            }
            // Closes the union k, groups it into y by label and dish, and LEFT JOINs it to x so
            // unsold dishes keep a row. The outer GROUP BY folds each dish's per-label rows into
            // one row; grouping spec through ifnull makes null and empty specs the same group.
            strRollColumn.Append(@" ) AS k
                    GROUP BY business_day ,
                            dishno ) as y ON x.dishno = y.dishno
                    GROUP BY x.dishno ,
                    x.dishname ,
                    ifnull(x.spec,'') ,
                    x.price ,
                    x.unit");
            // total adds up the dish's quantity across all labels, with ifnull turning dishes that
            // have no sales rows into 0.
            string strBeginSqlStatic = @"SELECT  x.dishno as dishno,
                                    x.dishname as dishname,
                                    ifnull(x.spec,'')  as spec ,
                                    x.price  as price,
                                    x.unit as unit , SUM(ifnull(y.num, 0)) as total ";
            string strBeginSqlRollColumn = strJoinROllColumn;
            // The pieces must be concatenated in this order: fixed columns, generated pivot
            // columns, the FROM text with x and the opening of y, and then the union branches with
            // the grouping. The label strings become the result column names.
            string strBeginSql = strBeginSqlStatic + strBeginSqlRollColumn + strFrom.ToString() + strRollColumn.ToString();
            string commandText = strBeginSql;
            if (!ClientConfig.Current.IsSqlite)
                commandText = commandText.Replace("ifnull", "coalesce");
            DataTable dt = this._dataHelper.ExecuteQueryAsDataTable(commandText, CommandType.Text, null);
            return dt;
        }
        /// <summary>
        /// 账单折扣明细表
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        public DataTable GetSeriesDiscount(ReportQueryParameterModel rptQueryParamsModel)
        {
            // Each row pairs an order line with its log entries of type 2 or 4, so a line with
            // several such log entries appears once per entry. The inner kind is '3' for log type
            // 2 and otherwise takes the line's ch_consult value; the outer CASE turns codes 1, 2
            // and 3 into display labels and anything else into a fallback label.
            StringBuilder strSql = new StringBuilder();
            // The inner discount is the charged value, amount times int_discount percent, which
            // the outer query shows as endamount. The outer discount is the amount removed.
            // Example: amount 100 at int_discount 90 gives endamount 90, discount 10 and disper
            // 0.9; disper is null when amount is 0.
            strSql.Append(@" SELECT    A.dishno as dishno,
            A.dishname as dishname, A.payno AS payno,a.billno as billno,
            A.unit as unit,
            CASE WHEN A.kind = '1' THEN '定折'
                 WHEN A.kind = '2' THEN '定价'
                 WHEN A.kind = '3' THEN '折扣'
                 ELSE '未知'
            END AS kind ,
            A.num as num,
            A.amount as amount,
            A.discount AS endamount ,
			A.amount  - a.discount AS discount,
            CASE WHEN A.amount = 0 THEN NULL ELSE A.discount / A.amount END AS disper
  FROM      ( SELECT    b.vch_impower AS item ,
                        A.ch_consult ,c.ch_billno AS billno ,
                        b.ch_type ,
                        A.ch_payno AS payno ,
                        A.ch_tableno AS tableno ,
                        d.ch_dishno AS dishno ,
                        d.vch_dishname AS dishname ,
                        ifnull(A.vch_spec, '') AS spec ,
                        d.ch_unitno AS unitno ,
                        u.vch_unitname AS unit ,
                        d.ch_seriesno AS seriesno ,
                        d.ch_typeno AS typeno ,
                        ( CASE trim(b.ch_type)
                            WHEN '2' THEN '3'
                            ELSE A.ch_consult
                          END ) AS kind ,
                        ( num_num - num_back ) AS num ,
                        ( ( num_num - num_back ) * num_price + num_price_add ) AS amount ,
                        ( ( ( num_num - num_back ) * num_price + num_price_add )
                          * int_discount * 0.01 ) AS discount ,
                        b.dt_operdate AS operdate ,
                        b.vch_reason AS reason
              FROM      selrofen_u_orderdish A
                        LEFT JOIN selrofen_u_orderdish_log b ON A.int_flowID = b.int_orderflow
                        LEFT JOIN selrofen_u_checkout_master c ON A.ch_payno = c.ch_payno
                        LEFT JOIN selrofen_bt_dish d ON A.ch_dishno = d.ch_dishno
                        LEFT JOIN selrofen_bt_dish_unit AS u ON u.ch_unitno = d.ch_unitno
              WHERE     c.ch_state = 'Y'
                        AND ( trim(b.ch_type) = '2'
                              OR trim(b.ch_type) = '4'
                            )  ");
            // Dish number is matched as a substring through LIKE. Percent or underscore characters
            // in the value still act as wildcards, since SqlValue only doubles quotes.
            if (!string.IsNullOrEmpty(rptQueryParamsModel.ItemNo))
            {
                strSql.Append(" AND  a.ch_dishno like '%" + SqlValue(rptQueryParamsModel.ItemNo) + "%' ");
            }

            // The range is half-open: BeginDate is inclusive and EndDate is exclusive, unlike the
            // inclusive BETWEEN used by GetDailySale.
            strSql.Append(@"         AND c.dt_operdate >= '" + SqlValue(rptQueryParamsModel.BeginDate) + @"'
                        AND c.dt_operdate < '" + SqlValue(rptQueryParamsModel.EndDate) + @"'
            ) AS A
            ");
            // The WHERE resolves A.Kind against the subquery's code column, not the outer display
            // label. QueryType must therefore be a code such as 3.
            if (!string.IsNullOrEmpty(rptQueryParamsModel.QueryType))
            {
                strSql.Append(" Where A.Kind = '" + SqlValue(rptQueryParamsModel.QueryType) + "'");
            }
            string commandText = strSql.ToString();
            if (!ClientConfig.Current.IsSqlite)
                commandText = commandText.Replace("ifnull", "coalesce");
            DataTable dt = this._dataHelper.ExecuteQueryAsDataTable(commandText, CommandType.Text, null);
            return dt;
        }
        /// <summary>
        /// 账单优免统计
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        public DataTable GetSeriesFavourable(ReportQueryParameterModel rptQueryParamsModel)
        {
            // Keeps only order lines flagged ch_faviurable 'Y' on settled checkouts. Here amount
            // is valued at the original price num_price_org, while the charged value uses
            // num_price and int_discount. Example: 2 units, original 30, price 25, discount 100,
            // no add-on: amount 60, endamount 50, discount 10, disper about 0.83.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@" SELECT    A.dishno AS dishno ,
            A.dishname AS dishname ,
            A.payno AS payno ,
            A.billno AS billno ,
            A.unit AS unit ,
            A.num AS num ,
            A.amount AS amount ,
            A.discount AS endamount ,
            A.amount - A.discount AS discount ,
            CASE WHEN A.amount = 0 THEN NULL ELSE A.discount / A.amount END AS disper
  FROM      ( SELECT    A.vch_operID AS item ,
                        A.ch_payno AS payno ,
                        b.ch_billno AS billno ,
                        c.ch_dishno AS dishno ,
                        c.vch_dishname AS dishname ,
                        ifnull(A.vch_spec, '') AS spec ,
                        c.ch_unitno AS unitno ,
                        u.vch_unitname AS unit ,
                        c.ch_seriesno AS seriesno ,
                        c.ch_typeno AS typeno ,
                        ( num_num - num_back ) AS num ,
                        ( num_num - num_back ) * num_price_org + num_price_add AS amount ,
                        ( ( ( num_num - num_back ) * num_price + num_price_add )
                          * int_discount * 0.01 ) AS discount ,
                        A.dt_operdate AS operdate
              FROM      selrofen_u_orderdish A
                        LEFT JOIN selrofen_u_checkout_master b ON A.ch_payno = b.ch_payno
                        LEFT JOIN selrofen_bt_dish c ON A.ch_dishno = c.ch_dishno
                        LEFT JOIN selrofen_bt_dish_unit AS u ON u.ch_unitno = c.ch_unitno
              WHERE     b.ch_state = 'Y'
                        AND ( A.ch_faviurable = 'Y' )
                      
                        ");
            // Same substring dish filter as the other detail reports.
            if (!string.IsNullOrEmpty(rptQueryParamsModel.ItemNo))
            {
                strSql.Append(" AND  a.ch_dishno like '%" + SqlValue(rptQueryParamsModel.ItemNo) + "%' ");
            }


            // The range is half-open on the checkout's operdate, and this text also closes
            // subquery A.
            strSql.Append(@"         AND b.dt_operdate >= '" + SqlValue(rptQueryParamsModel.BeginDate) + @"'
                        AND b.dt_operdate < '" + SqlValue(rptQueryParamsModel.EndDate) + @"'
            ) AS A
            ");
            string commandText = strSql.ToString();
            if (!ClientConfig.Current.IsSqlite)
                commandText = commandText.Replace("ifnull", "coalesce");
            DataTable dt = this._dataHelper.ExecuteQueryAsDataTable(commandText, CommandType.Text, null);
            return dt;
        }
        /// <summary>
        /// 赠送统计
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        public DataTable GetSeriesPresent(ReportQueryParameterModel rptQueryParamsModel)
        {
            // This is a flat query with no outer wrapper. It takes presented lines that also have
            // a type 3 log entry, and yields one row per such entry. endamount and amount are both
            // valued at the original price, and discount is the charged value times (100 -
            // int_discount) percent. Example: 2 units at 25 with int_discount 80 give discount
            // 50*0.2=10.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"   SELECT    b.vch_impower AS item ,
            a.ch_payno AS payno ,
            a.ch_tableno AS tableno ,
            d.ch_dishno AS dishno ,
            u.vch_unitname AS unit ,
            d.vch_dishname AS dishname ,
            ifnull(a.vch_spec, '') AS spec ,
            d.ch_unitno AS unitno ,
            d.ch_seriesno AS seriesno ,
            d.ch_typeno AS typeno ,
            ( num_num - num_back ) AS num ,
            ( num_num - num_back ) * ( num_price_org ) + num_price_add AS endamount ,
            ( num_num - num_back ) * ( num_price_org ) + num_price_add AS amount ,
            ( ( ( num_num - num_back ) * num_price + num_price_add ) * ( 100
                                                              - int_discount )
              * 0.01 ) AS discount ,
            b.dt_operdate AS operdate ,
            b.vch_reason AS reason
  FROM      selrofen_u_orderdish a
            LEFT JOIN selrofen_u_orderdish_log b ON a.int_flowID = b.int_orderflow
            LEFT JOIN selrofen_u_checkout_master c ON a.ch_payno = c.ch_payno
            LEFT JOIN selrofen_bt_dish d ON a.ch_dishno = d.ch_dishno
            LEFT JOIN selrofen_bt_dish_unit AS u ON u.ch_unitno = d.ch_unitno
  WHERE     c.ch_state = 'Y'
            AND ( trim(b.ch_type) = '3' )
            AND ( a.ch_presentflag = 'Y' )
                        ");
            if (!string.IsNullOrEmpty(rptQueryParamsModel.ItemNo))
            {
                strSql.Append(" AND  a.ch_dishno like '%" + SqlValue(rptQueryParamsModel.ItemNo) + "%' ");
            }
            // No closing parenthesis is added here because this query has no subquery to close.
            strSql.Append(@"         AND c.dt_operdate >= '" + SqlValue(rptQueryParamsModel.BeginDate) + @"'
                        AND c.dt_operdate < '" + SqlValue(rptQueryParamsModel.EndDate) + @"'
          
            ");
            string commandText = strSql.ToString();
            if (!ClientConfig.Current.IsSqlite)
                commandText = commandText.Replace("ifnull", "coalesce");
            DataTable dt = this._dataHelper.ExecuteQueryAsDataTable(commandText, CommandType.Text, null);
            return dt;
        }

        /// <summary>
        /// 特价统计
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        public DataTable GetSeriesSpecial(ReportQueryParameterModel rptQueryParamsModel)
        {
            // Has the same shape and column meanings as GetSeriesFavourable, but selects lines
            // whose ch_specialflag is not 'N'. Lines with a null flag are excluded too, because a
            // comparison with NULL is not true.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@" SELECT    A.dishno AS dishno ,
            A.dishname AS dishname ,
            A.payno AS payno ,
            A.billno AS billno ,
            A.unit AS unit ,
            A.num AS num ,
            A.amount AS amount ,
            A.discount AS endamount ,
            A.amount - A.discount AS discount ,
            CASE WHEN A.amount = 0 THEN NULL ELSE A.discount / A.amount END AS disper
  FROM      ( SELECT    A.vch_operID AS item ,
                        A.ch_payno AS payno ,
                        b.ch_billno AS billno ,
                        c.ch_dishno AS dishno ,
                        c.vch_dishname AS dishname ,
                        ifnull(A.vch_spec, '') AS spec ,
                        c.ch_unitno AS unitno ,
                        u.vch_unitname AS unit ,
                        c.ch_seriesno AS seriesno ,
                        c.ch_typeno AS typeno ,
                        ( num_num - num_back ) AS num ,
                        ( num_num - num_back ) * num_price_org + num_price_add AS amount ,
                        ( ( ( num_num - num_back ) * num_price + num_price_add )
                          * int_discount * 0.01 ) AS discount ,
                        A.dt_operdate AS operdate
              FROM      selrofen_u_orderdish A
                        LEFT JOIN selrofen_u_checkout_master b ON A.ch_payno = b.ch_payno
                        LEFT JOIN selrofen_bt_dish c ON A.ch_dishno = c.ch_dishno
                        LEFT JOIN selrofen_bt_dish_unit AS u ON u.ch_unitno = c.ch_unitno
              WHERE     b.ch_state = 'Y'
                        AND ( A.ch_specialflag != 'N' )
                      
                        ");
            // Same substring dish filter as the other detail reports.
            if (!string.IsNullOrEmpty(rptQueryParamsModel.ItemNo))
            {
                strSql.Append(" AND  a.ch_dishno like '%" + SqlValue(rptQueryParamsModel.ItemNo) + "%' ");
            }
            // The range is half-open on the checkout's operdate, and this text also closes
            // subquery A.
            strSql.Append(@"         AND b.dt_operdate >= '" + SqlValue(rptQueryParamsModel.BeginDate) + @"'
                        AND b.dt_operdate < '" + SqlValue(rptQueryParamsModel.EndDate) + @"'
            ) AS A
            ");
            string commandText = strSql.ToString();
            if (!ClientConfig.Current.IsSqlite)
                commandText = commandText.Replace("ifnull", "coalesce");
            DataTable dt = this._dataHelper.ExecuteQueryAsDataTable(commandText, CommandType.Text, null);
            return dt;
        }
        /// <summary>
        /// 变价统计
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        public DataTable GetSeriesPrice(ReportQueryParameterModel rptQueryParamsModel)
        {
            return null;
        }

        /// <summary>
        /// 获取销售排名
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        public DataTable GetSalesRanking(ReportQueryParameterModel rptQueryParamsModel)
        {
            // IType 1 ranks by dish series, 2 by dish type and 3 by individual dish. Series and
            // type both expose their name through the alias VchSeriesname, so the shared GROUP BY
            // text can refer to t the same way.
            StringBuilder strSelectSql = new StringBuilder();
            if (rptQueryParamsModel.IType == 1)
            {
                strSelectSql.Append(@"SELECT c.ch_seriesno AS no ,
                                    t.VchSeriesname AS name , ");
            }
            else if (rptQueryParamsModel.IType == 2)
            {
                strSelectSql.Append(@"SELECT c.ch_typeno AS no ,
                                    t.VchSeriesname AS name , ");
            }
            else if (rptQueryParamsModel.IType == 3)
            {
                strSelectSql.Append(@"SELECT  a.ch_dishno AS no ,
                                        c.vch_dishname AS name , ");
            }
            // num counts presented lines, but amount does not: a presented line enters with
            // quantity 0 and contributes only num_price_add times its discount percent. Example: 3
            // units at 10 with int_discount 90, not presented, add 90*0.3... that is
            // (3*10+0)*0.9=27.
            strSelectSql.Append(@" ifnull(SUM(a.num_num - a.num_back), 0) AS num ,
                                        ifnull(SUM(( ( CASE a.ch_presentflag
                                                         WHEN 'Y' THEN 0
                                                         ELSE ( a.num_num - a.num_back )
                                                       END ) * a.num_price + a.num_price_add )
                                                   * a.int_discount * 0.01), 0) AS amount
                                FROM    selrofen_u_orderdish a
                                        LEFT JOIN selrofen_u_checkout_master b ON a.ch_payno = b.ch_payno
                                        LEFT JOIN selrofen_bt_dish c ON a.ch_dishno = c.ch_dishno
 ");
            if (rptQueryParamsModel.IType == 1)
            {
                // Both keys are trimmed so that padded fixed-width codes still match.
                strSelectSql.Append(@" LEFT JOIN ( SELECT  ch_seriesno AS ChSeriesno ,
                                            vch_seriesname AS VchSeriesname 
                                    FROM    selrofen_bt_dish_series
                                  ) AS t ON trim(t.ChSeriesno) = trim(c.ch_seriesno) ");
            }
            else if (rptQueryParamsModel.IType == 2)
            {
                strSelectSql.Append(@" LEFT JOIN ( SELECT  ch_typeno AS ChSeriesno ,
                                                        vch_typename AS VchSeriesname
                                                FROM    selrofen_bt_dish_type
                                              ) AS t ON trim(t.ChSeriesno) = trim(c.ch_typeno) ");
            }
            // The date range is half-open on the checkout's operdate, with the begin date
            // inclusive and the end date exclusive.
            strSelectSql.Append(@"   WHERE  b.ch_state = 'Y' AND b.dt_operdate >= '" + SqlValue(rptQueryParamsModel.BeginDate) + @"'
                        AND b.dt_operdate < '" + SqlValue(rptQueryParamsModel.EndDate) + @"'   ");
            // Ranking is by net quantity, descending, not by amount.
            if (rptQueryParamsModel.IType == 1)
            {
                strSelectSql.Append(@"GROUP BY c.ch_seriesno ,
                                        t.VchSeriesname
                                ORDER BY ifnull(SUM(a.num_num - a.num_back), 0) desc ");
            }
            else if (rptQueryParamsModel.IType == 2)
            {
                strSelectSql.Append(@" GROUP BY c.ch_typeno ,
                                            t.VchSeriesname
                                    ORDER BY ifnull(SUM(a.num_num - a.num_back), 0) desc ");
            }
            else if (rptQueryParamsModel.IType == 3)
            {
                // Dish-level ranking takes its name straight from the dish master, so no lookup
                // join was added for it.
                strSelectSql.Append(@"  
                        GROUP BY a.ch_dishno ,
                                        c.vch_dishname
                                ORDER BY ifnull(SUM(a.num_num - a.num_back), 0) desc ");
            }

            string commandText = strSelectSql.ToString();
            if (!ClientConfig.Current.IsSqlite)
                commandText = commandText.Replace("ifnull", "coalesce");
            DataTable dt = this._dataHelper.ExecuteQueryAsDataTable(commandText, CommandType.Text, null);
            return dt;
        }

        /// <summary>
        /// 点菜提成表
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        public DataTable GetDishCommissionsSummary(ReportQueryParameterModel rptQueryParamsModel)
        {
            // Produces one row per operator ID. ncount counts matching line rows; amount is the
            // charged value; fdeduct sums log num_amt for dish type 2 and rdeduct for dish type 1.
            // nsum is their total, and per is nsum divided by amount, with 0 when amount is 0.
            StringBuilder strSelectSql = new StringBuilder();
            // Only lines with a type 7 log entry are counted, and suit lines, presented lines and
            // dishes whose ch_dishflag is not 'Y' are left out. Because <> excludes NULL, lines
            // with a null suit or present flag are dropped as well.
            strSelectSql.Append(@" SELECT    t.vch_operator AS operator ,
            m.operID AS operID ,
            m.ncount AS ncount ,
            m.num AS num ,
            m.amount AS amount ,
            m.fdeduct AS fdeduct ,
            m.rdeduct AS rdeduct ,
            m.fdeduct + m.rdeduct AS nsum ,
            CASE WHEN m.amount = 0 THEN 0
                 ELSE ( m.rdeduct + m.fdeduct ) / m.amount
            END AS per
  FROM      ( SELECT    a.vch_operID AS operID ,
                        COUNT(a.ch_dishno) AS ncount ,
                        SUM(num_num - num_back) AS num ,
                        SUM(( ( num_num - num_back ) * ( num_price )
                              + num_price_add ) * int_discount * 0.01) AS amount ,
                        SUM(CASE d.ch_dishtype
                              WHEN '2' THEN b.num_amt
                              ELSE 0.00
                            END) AS fdeduct ,
                        SUM(CASE d.ch_dishtype
                              WHEN '1' THEN b.num_amt
                              ELSE 0.00
                            END) AS rdeduct
              FROM      selrofen_u_orderdish a
                        LEFT JOIN selrofen_u_orderdish_log b ON b.int_orderflow = a.int_flowID
                        LEFT JOIN selrofen_u_checkout_master c ON a.ch_payno = c.ch_payno
                        LEFT JOIN selrofen_bt_dish d ON a.ch_dishno = d.ch_dishno
              WHERE     c.ch_state = 'Y'
                        AND ( trim(b.ch_type) = '7' )
                        AND a.ch_suitflag <> 'Y'
                        AND ( a.ch_presentflag <> 'Y' )
                        AND ( d.ch_dishflag = 'Y' ) ");
            // The period is half-open on checkout operdate. The operator lookup adds a fixed row
            // for ID 0000 so that this ID resolves to a name.
            strSelectSql.Append(@"         AND c.dt_operdate >= '" + SqlValue(rptQueryParamsModel.BeginDate) + @"'
                        AND c.dt_operdate < '" + SqlValue(rptQueryParamsModel.EndDate) + @"' 
            GROUP BY  a.vch_operID
            ) AS m
            LEFT JOIN ( SELECT  vch_operID ,
                                vch_operator
                        FROM    selrofen_sys_operator
                        UNION ALL
                        SELECT  '0000' ,
                                '超级管理员'
                      ) t ON m.operID = t.vch_operID
            ");
            // There is no ifnull-to-coalesce step because this query text never uses ifnull.
            DataTable dt = this._dataHelper.ExecuteQueryAsDataTable(strSelectSql.ToString(), CommandType.Text, null);
            return dt;
        }
        /// <summary>
        /// 点菜提成表
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        public DataTable GetDishCommissionsDetail(ReportQueryParameterModel rptQueryParamsModel)
        {
            return null;
        }
    }
}
