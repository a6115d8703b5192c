/*
 * These methods build SQL text for the daily business reports, run it through the shared
 * _dataHelper, and return the result as a DataTable, or null in some empty cases. Each query is
 * written with ifnull; when ClientConfig.Current.IsSqlite is false, every ifnull in the text
 * becomes coalesce, and GetCashFlow and GetDailyBusAnalysis bind Npgsql parameters instead of
 * SQLite ones. Three reports first read selrofen_u_day_sumup for the requested dates and use each
 * day's dt_begin and dt_end as the operdate window, rather than calendar midnights. In most
 * methods rptQueryParamsModel.IType picks the grouping, label or state filter. getWeekNumInMonth
 * builds week labels, and ToSqlText quotes text for string literals.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Text;
using EVMETOR.Client.Common;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Middleware.Models.Reports;
using EVMETOR.Middleware.Services.Reports;

namespace EVMETOR.Services.Reports
{
    public partial class MangerQueryService : IMangerQueryService
    {
        /// <summary>
        /// Returns one row per checkout detail (payment line) joined to its checkout master. Rows
        /// are filtered by a date range and, separately, by a time-of-day range. Because the WHERE
        /// clause tests columns of b, detail rows with no matching master drop out even though the
        /// join is a LEFT JOIN.
        /// </summary>
        public DataTable GetCashFlow(ReportQueryParameterModel rptQueryParamsModel)
        {
            StringBuilder sq = new StringBuilder();
            // For pay mode '88' with ch_kind '2', payamount is num_face multiplied by
            // vch_voucherno cast to INT, and voucherno is then output as ''. Otherwise payamount
            // is whichever of num_face and num_payamount has the larger absolute value, so face
            // 100 and payamount 80 give 100. rmbpay multiplies that by num_rate, with a null rate
            // counting as 0. realamount and not_income split num_realamount by the pay mode's
            // ch_incomeflag: 'Y' goes to realamount and anything else, null included, goes to
            // not_income. substr(dt_operdate, 12, 8) takes the HH:mm:ss part of a yyyy-MM-dd
            // HH:mm:ss text stamp, so the time bounds compare as strings.
            sq.Append(@"       SELECT    a.ch_payno AS payno ,
            b.ch_billno AS billno ,
            b.ch_tableno AS tableno ,
            a.ch_paymodeno paymodeno ,
            ( SELECT    vch_paymode
              FROM      selrofen_bt_paymode
              WHERE     ch_paymodeno = a.ch_paymodeno
            ) AS paymode ,
            a.num_rate AS rate ,
            CASE WHEN a.ch_paymodeno = '88'
                      AND a.ch_kind = '2'
                 THEN num_face * CAST(vch_voucherno AS INT )
                 WHEN ABS(num_face) > ABS(a.num_payamount) THEN num_face
                 ELSE ( a.num_payamount )
            END AS payamount ,
            CASE WHEN a.ch_paymodeno = '88'
                      AND a.ch_kind = '2'
                 THEN num_face * CAST(vch_voucherno AS INT )
                 WHEN ABS(num_face) > ABS(a.num_payamount) THEN num_face
                 ELSE ( a.num_payamount )
            END * ifnull(a.num_rate, 0) AS rmbpay ,
            num_change AS change ,
            a.num_change_rmb AS rmbchange ,
            a.num_amount_diff AS diff ,
            ( CASE WHEN a.ch_paymodeno = '88'
                        AND a.ch_kind = '2'
                   THEN num_face * CAST(vch_voucherno AS INT )
                        - num_realamount
                   WHEN ABS(num_face) > ABS(a.num_payamount)
                   THEN num_face * ifnull(a.num_rate, 0) - num_realamount
                   ELSE 0
              END ) AS facediff ,
            ( CASE ( SELECT ifnull(ch_incomeflag, '')
                     FROM   selrofen_bt_paymode
                     WHERE  ch_paymodeno = a.ch_paymodeno
                   )
                WHEN 'Y' THEN a.num_realamount
                ELSE 0
              END ) AS realamount ,
            ( CASE ( SELECT ifnull(ch_incomeflag, '')
                     FROM   selrofen_bt_paymode
                     WHERE  ch_paymodeno = a.ch_paymodeno
                   )
                WHEN 'Y' THEN 0
                ELSE a.num_realamount
              END ) AS not_income ,
            a.num_face AS face ,
            CASE WHEN a.ch_paymodeno = '88'
                      AND a.ch_kind = '2' THEN ''
                 ELSE a.vch_voucherno
            END AS voucherno ,
            a.vch_operID AS operID ,
            a.dt_operdate AS operdate ,
            d.vch_computer AS computer,
			t.vch_operator AS operator,
            0 as mamount,
            0 as xamount
  FROM      selrofen_u_checkout_detail a
            LEFT JOIN selrofen_u_checkout_master b ON a.ch_payno = b.ch_payno
			LEFT JOIN ( SELECT DISTINCT
                                ch_payno ,
                                vch_computer
                        FROM    selrofen_u_checkout_detail
                      ) d ON d.ch_payno = b.ch_payno
            LEFT JOIN ( SELECT  vch_operID ,
                                vch_operator
                        FROM    selrofen_sys_operator
                        UNION ALL
                        SELECT  '0000' ,
                                '超级管理员'
                      ) t ON a.vch_operID = t.vch_operID
  WHERE     substr(b.dt_operdate , 12 ,8) >= @beginTime 
            AND  substr(b.dt_operdate , 12 ,8) <= @endTime 
            AND b.dt_operdate >= @beginDate
            AND b.dt_operdate < @endDate
            
");
            // IType 2 selects masters in state 'N'; every other IType value, including unexpected
            // ones, selects state 'Y'.
            if (rptQueryParamsModel.IType == 2)
            {
                sq.Append(" AND b.ch_state = 'N' ");
            }
            else
            {
                sq.Append(" AND b.ch_state = 'Y' ");
            }
            var sql = sq.ToString();
            System.Data.Common.DbParameter[] parm = null;
            // Every bound is passed as DbType.String, so the date and time tests are text
            // comparisons. For example, a stamp with the time 23:30:00 passes a 22:00:00 to
            // 23:59:59 time range on any date inside the date range. gBeginDate and gEndDate feed
            // the time bounds, and BeginDate and EndDate feed the date bounds, whose end is
            // exclusive here.
            if (!ClientConfig.Current.IsSqlite)
            {
                // The replacement is a plain text substitution over the whole statement, so
                // anything else in the SQL that contains "ifnull" would change too.
                sql = sql.Replace("ifnull", "coalesce");
                parm = new[]{ new Npgsql.NpgsqlParameter("@BEGINDATE",rptQueryParamsModel.BeginDate){DbType = DbType.String},
                                 new Npgsql.NpgsqlParameter("@ENDDATE",rptQueryParamsModel.EndDate){DbType = DbType.String},
                                 new Npgsql.NpgsqlParameter("@BEGINTIME",rptQueryParamsModel.gBeginDate){DbType = DbType.String},
                                 new Npgsql.NpgsqlParameter("@ENDTIME",rptQueryParamsModel.gEndDate){DbType = DbType.String}
                                 
                   };
            }
            else { 
            parm = new[]{ new System.Data.SQLite.SQLiteParameter("@beginDate",rptQueryParamsModel.BeginDate){DbType = DbType.String},
                                 new System.Data.SQLite.SQLiteParameter("@endDate",rptQueryParamsModel.EndDate){DbType = DbType.String},
                                 new System.Data.SQLite.SQLiteParameter("@beginTime",rptQueryParamsModel.gBeginDate){DbType = DbType.String},
                                 new System.Data.SQLite.SQLiteParameter("@endTime",rptQueryParamsModel.gEndDate){DbType = DbType.String}
                                 
                   };
            }
            var result = _dataHelper.ExecuteQueryAsDataTable(sql, CommandType.Text, parm);
            return result;
        }

        /// <summary>
        /// Aggregates settled bills (u_master and u_table state '1', checkout master 'Y') into one
        /// row per group. IType 1 groups by business type, 2 by business mode, 3 by computer and 4
        /// by operator. Any other IType adds no item column and no GROUP BY, so the query returns a
        /// single total row. COUNT(a.ch_billno) counts joined rows, so a bill that appears in
        /// several u_table rows is counted once per row. pay_amt adds the income and blot_out that
        /// subquery f computes per payno.
        /// </summary>
        public DataTable GetDailyBusAnalysis(ReportQueryParameterModel rptQueryParamsModel)
        {
            StringBuilder sq = new StringBuilder();
            sq.Append(" SELECT   ");
            if (rptQueryParamsModel.IType == 1)
            {
                sq.Append(" c.ch_bustype AS item , d.vch_name AS bustypename , ");
            }
            else if (rptQueryParamsModel.IType == 2)
            {
                // ch_busmode '1' and '2' get their own labels; every other value, null included,
                // falls to the ELSE label.
                sq.Append(@" CASE a.ch_busmode
                                  WHEN '1' THEN '堂食'
                                  WHEN '2' THEN '打包'
                                  ELSE '外送'
                                END AS item ,");
            }
            else if (rptQueryParamsModel.IType == 3)
            {
                sq.Append(" d.vch_computer AS item , ");
            }
            else if (rptQueryParamsModel.IType == 4)
            {
                sq.Append(" c.vch_operID AS item ,t.vch_operator AS operator , ");
            }
            sq.Append(@" COUNT(a.ch_billno) AS bills ,
        COUNT(DISTINCT b.ch_tableno) AS tableno ,
        SUM(b.int_person) AS person ,
        SUM(c.num_cost) AS cost ,
        SUM(c.num_discount) AS discount ,
  SUM(c.num_present) AS present ,
        SUM(c.num_pay_discount) AS dis_amt ,
        SUM(f.income + f.blot_out) AS pay_amt ,
        SUM(f.income) AS income ,
        SUM(f.blot_out) AS blot_out
FROM    selrofen_u_master a
        LEFT JOIN selrofen_u_table b ON a.ch_billno = b.ch_billno
        LEFT JOIN selrofen_u_checkout_master c ON b.ch_billno = c.ch_billno
                                         AND b.ch_tableno = c.ch_tableno
                                              AND b.ch_payno = c.ch_payno
        LEFT JOIN ( SELECT  d.ch_payno ,
                            SUM(CASE e.ch_incomeflag
                                  WHEN 'Y' THEN d.num_realamount
                                  ELSE 0
                                END) AS income ,
                            SUM(CASE e.ch_incomeflag
        WHEN 'Y' THEN 0
                                  ELSE d.num_realamount
                                END) AS blot_out
                    FROM    selrofen_u_checkout_detail d ,
                            selrofen_bt_paymode e
                    WHERE   d.ch_paymodeno = e.ch_paymodeno
                    GROUP BY d.ch_payno
                  ) AS f ON c.ch_payno = f.ch_payno 
                                            ");
            // Each join added here must supply the alias (d or t) that the select list for the
            // same IType already refers to. IType 2 needs no extra join because ch_busmode is on
            // a.
            if (rptQueryParamsModel.IType == 1)
            {
                sq.Append("  LEFT JOIN selrofen_bt_bustype d ON d.ch_bustype = c.ch_bustype  ");
            }
            else if (rptQueryParamsModel.IType == 3)
            {
                sq.Append(@"  LEFT JOIN ( SELECT DISTINCT
                            ch_payno ,
                            vch_computer
                    FROM    selrofen_u_checkout_detail
                  ) d ON d.ch_payno = c.ch_payno ");
            }
            else if (rptQueryParamsModel.IType == 4)
            {
                sq.Append(@" LEFT JOIN ( SELECT  vch_operID ,
                            vch_operator
                    FROM    selrofen_sys_operator
                    UNION ALL
                    SELECT  '0000' ,
                            '超级管理员'
                  ) t ON c.vch_operID = t.vch_operID ");
            }
            // Unlike GetCashFlow, the end date here is inclusive (<=).
            sq.Append(@" WHERE   a.ch_state = '1'
                                    AND b.ch_state = '1'
                                    AND c.ch_state = 'Y'
                                    AND c.dt_operdate >= @beginDate
                                    AND c.dt_operdate <= @endDate ");
            if (rptQueryParamsModel.IType == 1)
            {
                sq.Append(" GROUP BY c.ch_bustype,d.vch_name ");
            }
            else if (rptQueryParamsModel.IType == 2)
            {
                sq.Append(" GROUP BY a.ch_busmode ");
            }
            else if (rptQueryParamsModel.IType == 3)
            {
                sq.Append(" GROUP BY d.vch_computer ");
            }
            else if (rptQueryParamsModel.IType == 4)
            {
                sq.Append(" GROUP BY c.vch_operID ,t.vch_operator ");
            }
            var sql = sq.ToString();
            System.Data.Common.DbParameter[] parm = null;
            // Here the bounds are bound as DateTime rather than as strings.
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
                parm = new[]{ new Npgsql.NpgsqlParameter("@beginDate",rptQueryParamsModel.BeginDate){DbType = DbType.DateTime},
                                 new Npgsql.NpgsqlParameter("@endDate",rptQueryParamsModel.EndDate){DbType = DbType.DateTime}
                   };
            }
            else
            {
                parm = new[]{ new System.Data.SQLite.SQLiteParameter("@beginDate",rptQueryParamsModel.BeginDate){DbType = DbType.DateTime},
                                 new System.Data.SQLite.SQLiteParameter("@endDate",rptQueryParamsModel.EndDate){DbType = DbType.DateTime}
                   };
            }
            var result = _dataHelper.ExecuteQueryAsDataTable(sq.ToString(), CommandType.Text,parm);
            return result;
        }

        /// <summary>
        /// Business days come from selrofen_u_day_sumup, where each day has its own begin and end time.
        /// One SELECT is built per day and joined with UNION ALL.
        /// </summary>
        public DataTable GetDailyBusAnalysisGroup(ReportQueryParameterModel rptQueryParamsModel)
        {
            // IType 1 returns the per-day rows unchanged. Other types wrap them in an aggregate
            // over business_day, so days that share a label are merged. That aggregate recomputes
            // avg_amt as the summed net amount divided by summed person, with 0 when person is 0.
            // For example, net 300 over 3 bills and net 100 over 1 bill give 400 / 4 = 100, not
            // the mean of the two daily averages.
            StringBuilder sq = new StringBuilder();
            if (rptQueryParamsModel.IType == 1)
            {
                sq.Append(" SELECT A.* FROM ( ");
            }
            else
            {
                sq.Append(@" SELECT A.business_day,sum(A.bills) as bills,sum(A.person) as person,sum(A.tableno) as tableno,
 sum(A.cost) as cost,sum(A.present) as present,sum(A.discount) as discount,sum(A.dis_amt) as dis_amt,sum(A.pay_amt) as pay_amt, 
 case when  sum(A.person) = 0 then 0 else (SUM(A.cost)-sum(A.present)-sum(A.discount)-sum(A.dis_amt))
                              / sum(A.person) end as avg_amt FROM ( ");
            }

            // Business days are read in ascending dt_date order. The bounds are inserted as quoted
            // literals after ToSqlText doubles any single quote.
            var result = _dataHelper.ExecuteQueryAsDataTable(
                "Select dt_date,dt_begin,dt_end From selrofen_u_day_sumup where dt_date >= '" + ToSqlText(rptQueryParamsModel.BeginDate) +
                "' and dt_date <= '" + ToSqlText(rptQueryParamsModel.EndDate) + "' ORDER BY dt_date  asc ", CommandType.Text,null);
            if (result != null && result.Rows.Count > 0)
            {
                for (var i = 0; i < result.Rows.Count; i++)
                {
                    // A UNION ALL goes before every day's SELECT except the first, so the list
                    // joins up without a leading or trailing separator.
                    if (i > 0)
                    {
                        sq.Append(" UNION ALL ");
                    }
                    var item = result.Rows[i];
                    DateTime bday = DateTime.Parse(item["dt_date"].ToString());
                    string stritem = string.Empty;
                    // The label is the date text for IType 1, the month number with a fixed suffix
                    // for IType 2, and the week index from getWeekNumInMonth with a fixed prefix
                    // and suffix for IType 3. Any other IType leaves the label empty, so every day
                    // shares one group.
                    if (rptQueryParamsModel.IType == 1)
                    {
                        stritem = bday.ToString("yyyy-MM-dd");
                    }
                    else if (rptQueryParamsModel.IType == 2)
                    {
                        stritem = bday.Month.ToString() + "月";
                    }
                    else if (rptQueryParamsModel.IType == 3)
                    {
                        stritem = "第" + getWeekNumInMonth(bday).ToString() + "周";
                    }
                    sq.Append(" SELECT  '" + stritem + "' AS business_day , ");
                    // person repeats the bill count here rather than summing int_person, so
                    // avg_amt is the net amount per bill. pay_amt is cost minus present, discount
                    // and pay_discount, with each null treated as 0. For example, 100 - 10 - 5 - 5
                    // gives 80.
                    sq.Append(@"  COUNT(b.ch_billno) AS bills ,
                            COUNT(b.ch_billno) AS person ,
                            COUNT(DISTINCT b.ch_tableno) AS tableno ,
                            ifnull(SUM(b.num_cost),0) AS cost ,
                            ifnull(SUM(b.num_present),0) AS present ,
                            ifnull(SUM(b.num_discount),0) AS discount ,
                            ifnull(SUM(b.num_pay_discount),0) AS dis_amt ,
                            ifnull(SUM(ifnull(b.num_cost,0) - ifnull(b.num_present,0) - ifnull(b.num_discount,0) - ifnull(b.num_pay_discount,0)),0) AS pay_amt,
		                    CASE WHEN ifnull( COUNT(b.ch_billno),0) = 0 then 0 
		                    ELSE  ifnull(SUM(ifnull(b.num_cost,0) - ifnull(b.num_present,0) - ifnull(b.num_discount,0) - ifnull(b.num_pay_discount,0)),0)/COUNT(b.ch_billno) END AS avg_amt
                    FROM    selrofen_u_checkout_master b
                    WHERE   b.ch_state = 'Y'
                     AND b.dt_operdate >= '" + DateTime.Parse(item["dt_begin"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + @"'
AND b.dt_operdate <= '" + DateTime.Parse(item["dt_end"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "'  ");
                }
            }
            else
            {
                // With no business-day rows, one SELECT is built that is labelled from the current
                // date. It uses the raw BeginDate and EndDate text as its window.
                DateTime bday = DateTime.Now;
                string stritem = string.Empty;
                if (rptQueryParamsModel.IType == 1)
                {
                    stritem = bday.ToString("yyyy-MM-dd");
                }
                else if (rptQueryParamsModel.IType == 2)
                {
                    stritem = bday.Month.ToString() + "月";
                }
                else if (rptQueryParamsModel.IType == 3)
                {
                    stritem = "第" + getWeekNumInMonth(bday).ToString() + "周";
                }
                sq.Append(" SELECT  '" + stritem + "' AS business_day , ");
                sq.Append(@"   COUNT(b.ch_billno) AS bills ,
                            COUNT(b.ch_billno) AS person ,
                            COUNT(DISTINCT b.ch_tableno) AS tableno ,
                            ifnull(SUM(b.num_cost),0) AS cost ,
                            ifnull(SUM(b.num_present),0) AS present ,
                            ifnull(SUM(b.num_discount),0) AS discount ,
                            ifnull(SUM(b.num_pay_discount),0) AS dis_amt ,
                            ifnull(SUM(ifnull(b.num_cost,0) - ifnull(b.num_present,0) - ifnull(b.num_discount,0) - ifnull(b.num_pay_discount,0)),0) AS pay_amt,
		                    CASE WHEN ifnull( COUNT(b.ch_billno),0) = 0 then 0 
		                    ELSE  ifnull(SUM(ifnull(b.num_cost,0) - ifnull(b.num_present,0) - ifnull(b.num_discount,0) - ifnull(b.num_pay_discount,0)),0)/COUNT(b.ch_billno) END AS avg_amt
                    FROM    selrofen_u_checkout_master b
                    WHERE   b.ch_state = 'Y'
                     AND b.dt_operdate >= '" + ToSqlText(rptQueryParamsModel.BeginDate) + @"'
AND b.dt_operdate <= '" + ToSqlText(rptQueryParamsModel.EndDate) + "'  ");
            }
            if (rptQueryParamsModel.IType == 1)
            {
                sq.Append(" ) as A ");
            }
            else
            {
                // The GROUP BY on business_day is what merges days that share a month or week
                // label.
                sq.Append(" ) as A group by A.business_day");
            }
            var sql = sq.ToString();
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            var listitem = _dataHelper.ExecuteQueryAsDataTable(sql, CommandType.Text, null);
            return listitem;
        }

        /// <summary>
        /// Builds a pivot table: one SUM column per distinct business-day label plus a total
        /// column. The first set of rows gives one row per pay mode, taken from checkout detail
        /// real amounts. The second set gives one row per dish series, taken from order-dish
        /// amounts. The dish half reuses the paymodeno and paymode column names so that the two
        /// halves line up in the final UNION ALL.
        /// </summary>
        public DataTable GetInComeBusAnalysis(ReportQueryParameterModel rptQueryParamsModel)
        {
            StringBuilder sq = new StringBuilder();
            StringBuilder sqdish = new StringBuilder();
            string strsq = " SELECT  paymodeno , p.vch_seriesname AS paymode , ";
            string strsqmaster = " SELECT  paymodeno , p.vch_paymode AS paymode ,";
            string strsum = "";
            string strday = "Select dt_date,dt_begin,dt_end From selrofen_u_day_sumup where dt_date >= '" +
                ToSqlText(rptQueryParamsModel.BeginDate) +
                "' and dt_date <= '" + ToSqlText(rptQueryParamsModel.EndDate) + "' ORDER BY dt_date  asc ";
            var result = _dataHelper.ExecuteQueryAsDataTable(strday, CommandType.Text, null);
            ArrayList arraylist = new ArrayList(); 
            // When no business days exist, two rows are made up. The first covers BeginDate's day
            // with the window BeginDate to EndDate. The second covers EndDate's day with the
            // window EndDate to 06:00:00 on the current date. A null result is first replaced by
            // an empty table with the three columns these rows need.
            if (result == null || result.Rows.Count == 0)
            {
                if (result == null)
                {
                    result = new DataTable();
                    result.Columns.Add("dt_date");
                    result.Columns.Add("dt_begin");
                    result.Columns.Add("dt_end");
                }
                result.Clear();
                var resultdt = result.NewRow();
                resultdt["dt_date"] = DateTime.Parse(rptQueryParamsModel.BeginDate).ToString("yyyy-MM-dd");
                resultdt["dt_begin"] = rptQueryParamsModel.BeginDate;
                resultdt["dt_end"] = rptQueryParamsModel.EndDate;
                result.Rows.Add(resultdt);
                var resultdtto = result.NewRow();
                resultdtto["dt_date"] = DateTime.Parse(rptQueryParamsModel.EndDate).ToString("yyyy-MM-dd");
                resultdtto["dt_begin"] = rptQueryParamsModel.EndDate;
                resultdtto["dt_end"] = DateTime.Now.ToString("yyyy-MM-dd 06:00:00");
                result.Rows.Add(resultdtto);
            }
            if (result != null && result.Rows.Count > 0)
            {
                for (var count = 0; count < result.Rows.Count; count++)
                {
                    if (count > 0)
                    {
                        sq.Append(" UNION ALL ");
                        sqdish.Append(" UNION ALL ");
                    }
                    var item = result.Rows[count];
                    DateTime datetime = DateTime.Parse(item["dt_date"].ToString());
                    string stritem = string.Empty;
                    if (rptQueryParamsModel.IType == 1)
                    {
                        stritem = datetime.ToString("yyyy-MM-dd");
                    }
                    else if (rptQueryParamsModel.IType == 2)
                    {
                        stritem = datetime.Month.ToString() + "月";
                    }
                    else if (rptQueryParamsModel.IType == 3)
                    {
                        stritem = "第" + getWeekNumInMonth(datetime).ToString() + "周";
                    }
                    // arraylist holds the labels that already have a pivot column. Days sharing a
                    // label (the same month for IType 2, the same week for IType 3) therefore add
                    // one column but still each add their own SELECT. For example, three days in
                    // one month give one column whose value is the sum of all three.
                    if (!arraylist.Contains(stritem))
                    {
                        // Each column is named by its label in double quotes. The trailing comma
                        // is closed off later by the total column appended to strsum.
                        strsum += string.Format(@" SUM(CASE WHEN business_day = '{0}' THEN realamount
                                     ELSE 0   END) AS ""{0}"" ,",stritem);
                    }
                    sq.Append(" SELECT  '" + stritem + "' AS business_day , ");
                    // The inner query sums num_realamount per pay mode for settled checkouts
                    // inside this day's dt_begin to dt_end window.
                    sq.Append(@"   a.*
          FROM      ( SELECT    ifnull(SUM(a.num_realamount), 0) AS realamount ,
                                ch_paymodeno AS paymodeno
                      FROM      selrofen_u_checkout_detail a ,
                                selrofen_u_checkout_master b
                      WHERE     a.ch_payno = b.ch_payno
                                AND b.ch_state = 'Y'
                     AND b.dt_operdate >= '" + DateTime.Parse(item["dt_begin"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "'" +
                    "  AND b.dt_operdate <= '" + DateTime.Parse(item["dt_end"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "'" +
                    "  ");
                    sq.Append(@"  GROUP BY  ch_paymodeno  ) AS a ");
                    sqdish.Append(" SELECT  '" + stritem + "' AS business_day , ");
                    // A presented dish counts 0. Otherwise the amount is ((num_num - num_back) *
                    // num_price + num_price_add) * int_discount * 0.01. For example, 3 ordered, 1
                    // returned, price 20, add 5 and discount 90 give (2 * 20 + 5) * 0.9 = 40.5.
                    // ch_seriesno is exposed as paymodeno so the columns match the pay-mode half.
                    sqdish.Append(@"   a.*
          FROM      ( SELECT    ifnull(SUM(CASE WHEN a.ch_presentflag = 'Y'
                                                THEN 0
                                                ELSE ( ( a.num_num
                                                         - a.num_back )
                                                       * num_price
                                                       + num_price_add )
                                                     * int_discount * 0.01
                                           END), 0) AS realamount ,
                                b.ch_seriesno AS paymodeno
                      FROM      selrofen_u_orderdish a ,
                                selrofen_bt_dish b ,
                                selrofen_u_checkout_master c
                      WHERE     a.ch_dishno = b.ch_dishno
                                AND a.ch_payno = c.ch_payno
                                AND a.ch_billno = c.ch_billno
                                AND c.ch_state = 'Y'
                     AND c.dt_operdate >= '" + DateTime.Parse(item["dt_begin"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "'" +
                    "  AND c.dt_operdate <= '" + DateTime.Parse(item["dt_end"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "'" +
                    "  ");
                    sqdish.Append(@"  GROUP BY  b.ch_seriesno  ) AS a ");
                    // The label is recorded only after both fragments for this day are built. The
                    // check above therefore sees only labels from earlier days.
                    arraylist.Add(stritem);
                }
                // This closes the union of per-day selects as d and sums realamount per label and
                // pay mode. The outer pivot then spreads each label into its own column.
                sq.Append(@"  ) AS d
          GROUP BY  business_day ,
                    paymodeno ");
                sqdish.Append(@"  ) AS d
          GROUP BY  business_day ,
                    paymodeno ");
                // strsum is completed with the total column and the opening of the FROM subquery.
                // The same text is used for both halves, so their column lists are identical.
                strsum += @" SUM(b.realamount) AS total  FROM (  SELECT    business_day ,
                    SUM(realamount) AS  realamount,
                    paymodeno
          FROM      ( ";
                // The header is prepended with Insert after the loop because the pivot columns are
                // known only once every day has been seen. The pay-mode half takes its names from
                // vch_paymode and the dish half from vch_seriesname.
                sq.Insert(0, (strsqmaster + strsum));
                sqdish.Insert(0, (strsq + strsum));
                sq.Append(@" ) b
        LEFT JOIN selrofen_bt_paymode p ON p.ch_paymodeno = b.paymodeno
GROUP BY b.paymodeno ,
        p.vch_paymode
");
                sqdish.Append(@" ) AS b
        LEFT JOIN selrofen_bt_dish_series p ON p.ch_seriesno = b.paymodeno
GROUP BY b.paymodeno ,
        p.vch_seriesname
 ");
                // Pay-mode rows come first, then dish-series rows, in one statement. A caller
                // tells them apart only by the code in paymodeno and the name source.
                sq.Append(@"  UNION ALL  ");
                sq.Append(sqdish.ToString());
                var sql = sq.ToString();
                if (!ClientConfig.Current.IsSqlite)
                {
                    sql = sql.Replace("ifnull", "coalesce");
                }
                var listitem = _dataHelper.ExecuteQueryAsDataTable(sql, CommandType.Text, null);
                return listitem;
            }
            return null;
        }

        /// <summary>
        /// 计算日期对应的周序号
        /// </summary>
        private int getWeekNumInMonth(DateTime daytime)
        {
            int dayOfWeek = Convert.ToInt32(daytime.DayOfWeek);  //星期几	
            // DayOfWeek runs from Sunday = 0 to Saturday = 6. Stepping back dayOfWeek + 1 days
            // always lands on the Saturday that ends the previous Sunday-to-Saturday week.
            int daydiff = (-1) * (int)(dayOfWeek + 1);
            // The count runs from the start of the year, not the month. For a date early in
            // January, stepping back can land in the previous year, which then counts as day 0.
            int firstWeekEndDay = daytime.AddDays(daydiff).Year < daytime.Year ? 0 : daytime.AddDays(daydiff).DayOfYear;
            // The result is that Saturday's day-of-year divided by 7, rounded up, plus 1. For
            // example, a Wednesday on day 17 steps back 4 days to day 13; 13 / 7 is 1 with a
            // remainder, giving 2, plus 1 gives 3. A day-0 case gives 1.
            int weekofyear = firstWeekEndDay / 7;
            if (firstWeekEndDay % 7 != 0)
            {
                weekofyear++;
            }
            int weekOfMonth = weekofyear + 1;
            return weekOfMonth;
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal; null input
        /// returns null.
        /// </summary>
        private static string ToSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }


        /// <summary>
        /// Returns one row per dish series for settled checkouts, with quantity net of returns and
        /// the gross amount. discount is the part removed by int_discount, so amount 100 at
        /// discount 80 gives 100 * (1 - 0.8) = 20. present is the discounted value of presented
        /// dishes, and receiveAmount is amount minus discount minus present. Percentage columns are
        /// then added in memory, and null is returned when no rows come back.
        /// </summary>
        public DataTable GetSeriesSaleAnalysis(ReportQueryParameterModel rptQueryParamsModel)
        {
            StringBuilder sq = new StringBuilder();
            sq.Append(@" SELECT  A.* ,
        A.amount - A.discount - A.present AS receiveAmount
FROM    ( SELECT  d.ch_seriesno AS seriesno ,
                            d.vch_seriesname AS seriesname ,
                            SUM(a.num_num - a.num_back) AS num ,
                            SUM(( ( a.num_num - a.num_back ) * a.num_price + a.num_price_add )) AS amount ,
                            ROUND(SUM(( ( a.num_num - a.num_back ) * a.num_price + a.num_price_add )
                                      * ( 1 - a.int_discount * 0.01 )), 2) AS discount ,
                            ROUND(SUM(CASE a.ch_presentflag
                                        WHEN 'Y'
                                        THEN ( ( ( a.num_num - a.num_back ) * a.num_price
                                                 + a.num_price_add ) * a.int_discount * 0.01 )
                                        ELSE 0
                                      END), 2) AS present
                    FROM    selrofen_u_orderdish a 
                            LEFT JOIN  selrofen_u_checkout_master b ON a.ch_payno = b.ch_payno 
                            LEFT JOIN selrofen_bt_dish c ON a.ch_dishno = c.ch_dishno
                            LEFT JOIN selrofen_bt_dish_series d ON c.ch_seriesno = d.ch_seriesno
                    WHERE   b.ch_state = 'Y'
            ");
            string strday = "Select dt_date,dt_begin,dt_end From selrofen_u_day_sumup where dt_date >= '" +
               ToSqlText(rptQueryParamsModel.BeginDate) +
               "' and dt_date <= '" + ToSqlText(rptQueryParamsModel.EndDate) + "' ORDER BY dt_date  asc ";
            var result = _dataHelper.ExecuteQueryAsDataTable(strday, CommandType.Text, null);
            // The operdate window depends on the business-day rows found. With none, it is the raw
            // BeginDate to EndDate. With one, it runs from that day's dt_begin to the raw EndDate.
            // With more, it runs from the first day's dt_begin to the last day's dt_end, which the
            // ascending ORDER BY makes the latest day.
            if (result == null || result.Rows.Count == 0)
            {
                sq.Append($@" AND b.dt_operdate >= '{ToSqlText(rptQueryParamsModel.BeginDate)}'
                            AND b.dt_operdate <= '{ToSqlText(rptQueryParamsModel.EndDate)}' ");
            }
            else
            {
                if (result.Rows.Count == 1)
                {
                    sq.Append($@" AND b.dt_operdate >= '{DateTime.Parse(result.Rows[0]["dt_begin"].ToString()).ToString("yyyy-MM-dd HH:mm:ss")}'
                            AND b.dt_operdate <= '{ToSqlText(rptQueryParamsModel.EndDate)}' ");
                }
                else
                {
                    sq.Append($@" AND b.dt_operdate >= '{DateTime.Parse(result.Rows[0]["dt_begin"].ToString()).ToString("yyyy-MM-dd HH:mm:ss")}'
                            AND b.dt_operdate <= '{DateTime.Parse(result.Rows[result.Rows.Count-1]["dt_end"].ToString()).ToString("yyyy-MM-dd HH:mm:ss")}' ");
                }
            }
            sq.Append(@" GROUP BY d.ch_seriesno ,
                            d.vch_seriesname
                           ) AS A  ORDER BY A.seriesno  ");
            var listitem = _dataHelper.ExecuteQueryAsDataTable(sq.ToString(), CommandType.Text, null);
            if (listitem == null || listitem.Rows.Count == 0)
                return null;

            // The column totals are taken with DataTable.Compute over every row and converted with
            // TryDec. They are the divisors for the share columns below.
            decimal totalnum = listitem.Compute("SUM(num) ", "").TryDec();
            decimal totalamount = listitem.Compute("SUM(amount) ", "").TryDec();
            decimal totaldiscount = listitem.Compute("SUM(discount) ", "").TryDec();
            decimal totalpresent = listitem.Compute("SUM(present) ", "").TryDec();
            decimal totalreceiveAmount = listitem.Compute("SUM(receiveAmount) ", "").TryDec();
            // Each share column is added only if the query did not already return it. A DataColumn
            // added by name alone holds strings, which suits the formatted text written into it.
            if (!listitem.Columns.Contains("numper"))
            {
                listitem.Columns.Add("numper");
            }
            if (!listitem.Columns.Contains("amountper"))
            {
                listitem.Columns.Add("amountper");
            }
            if (!listitem.Columns.Contains("disper"))
            {
                listitem.Columns.Add("disper");
            }
            if (!listitem.Columns.Contains("preper"))
            {
                listitem.Columns.Add("preper");
            }
            if (!listitem.Columns.Contains("receper"))
            {
                listitem.Columns.Add("receper");
            }
            // Each row's share of a column total is formatted with two decimals and a percent
            // sign. For example, num 30 out of a total of 120 gives "25.00%". A zero total gives
            // "0.00%" instead of dividing, because decimal division by zero throws.
            foreach (DataRow dr in listitem.Rows)
            {
                if (totalnum != 0)
                {
                    dr["numper"] = (dr["num"].TryDec() * 100 / totalnum).ToString("0.00") + "%";
                }
                else
                {
                    dr["numper"] = "0.00%";
                }
                if (totalamount != 0)
                {
                    dr["amountper"] = (dr["amount"].TryDec() * 100 / totalamount).ToString("0.00") + "%";
                }
                else
                {
                    dr["amountper"] = "0.00%";
                }
                if (totaldiscount != 0)
                {
                    dr["disper"] = (dr["discount"].TryDec() * 100 / totaldiscount).ToString("0.00") + "%";
                }
                else
                {
                    dr["disper"] = "0.00%";
                }
                if (totalpresent != 0)
                {
                    dr["preper"] = (dr["present"].TryDec() * 100 / totalpresent).ToString("0.00") + "%";
                }
                else
                {
                    dr["preper"] = "0.00%";
                }
                if (totalreceiveAmount != 0)
                {
                    dr["receper"] = (dr["receiveAmount"].TryDec() * 100 / totalreceiveAmount).ToString("0.00") + "%";
                }
                else
                {
                    dr["receper"] = "0.00%";
                }
            }


            return listitem;
        }
    }
}
