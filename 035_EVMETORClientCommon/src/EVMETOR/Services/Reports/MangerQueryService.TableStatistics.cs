/*
 * Builds and runs report queries for business-day time windows, table business and income figures,
 * and stored-drink records, reading rows through _dataHelper. Day-close records in
 * selrofen_u_day_sumup supply the begin and end time of each business day. GetDaySumupTime turns a
 * requested date range into such windows, and the table queries cross-join tables with these
 * records so each table gets one row per closed day. SQL is built as text with values inserted
 * through ToSqlLiteralText or quote doubling, written with SQLite's ifnull and rewritten to
 * coalesce when the configured store is not SQLite. The two table business methods then add share
 * and per-guest columns computed in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Data;
using System.Data.Common;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Reports;

using EVMETOR.Middleware.Services.Reports;
using EVMETOR.Client.Common;

namespace EVMETOR.Services.Reports
{
    public partial class MangerQueryService : IMangerQueryService
    {
        /// <summary>
        /// Doubles every single quote in the text form of value so it can sit between quotes in a
        /// SQL literal; for example O'Neil becomes O''Neil. Callers add the surrounding quotes
        /// themselves in the format strings.
        /// </summary>
        private static string ToSqlLiteralText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
        /// <summary>
        /// 获取营业日结
        /// </summary>
        /// <param name="branchNo">门店编码</param>
        /// <param name="beginDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns></returns>
        public IList<DaySumupModel> GetDaySumupTime(string branchNo, DateTime beginDate, DateTime endDate)
        {
            // All day-close records are read oldest first, and the date arguments are applied
            // afterwards in memory; this order is what makes FirstOrDefault the earliest closed
            // day and LastOrDefault the latest below.
            string strSql = "SELECT dt_date,dt_begin AS BeginTime,dt_end AS EndTime FROM selrofen_u_day_sumup  ORDER BY dt_date ASC";
            IList<DaySumupModel> lstsumup = _dataHelper.ExecuteQueryAsList<DaySumupModel>(strSql, CommandType.Text);
            //判断是否有数据
            if (lstsumup.Count <= 0)
            {
                // With no day closed yet, the single window runs from the earliest checkout time
                // to now, and when there are no checkouts either, both ends are taken from the
                // current time.
                strSql="SELECT dt_operdate FROM selrofen_u_checkout_master ORDER BY dt_operdate ASC limit 1";
                object objDate=_dataHelper.ExecuteQueryAsSingle(strSql, CommandType.Text );
                return new List<DaySumupModel>() { new DaySumupModel() { BeginTime =objDate==null?DateTime.Now:Convert.ToDateTime(objDate), EndTime = DateTime.Now } };
            }
            else
            {
                //判断查询范围是否早于最早的日结日期
                if (lstsumup.FirstOrDefault().dt_date > beginDate && lstsumup.FirstOrDefault().dt_date > endDate)
                {
                    // The whole request lies before the first closed day, so no close times can
                    // bound it and the requested dates are returned as the window. Times of day
                    // count here, since dt_date is compared with beginDate and endDate directly.
                    return new List<DaySumupModel>() { new DaySumupModel() { BeginTime = beginDate, EndTime = endDate } };
                }
                //判断起始日期是否有效
                var query = lstsumup.Where(t => t.dt_date >= beginDate && t.dt_date <= endDate).ToList();
                // Closed days inside the range are returned as their own windows. Example: closed
                // days on the 1st, 2nd and 3rd and a request for the 2nd to the 5th return the
                // records of the 2nd and 3rd.
                if (query.Count > 0)
                {
                    var endDt = query.LastOrDefault().EndTime.ToString("yyyy-MM-dd");
                    // Only the date parts are compared, by formatting both to yyyy-MM-dd and
                    // parsing back. In the example above the request ends on the 5th while the 3rd
                    // closed on the 3rd, so trading after that close is still open and the last
                    // window is stretched to now.
                    if (DateTime.Compare(Convert.ToDateTime(endDate.ToString("yyyy-MM-dd")), Convert.ToDateTime(endDt)) > 0)
                    {
                        // query holds the same objects as lstsumup, so this changes that record in
                        // the list read above as well.
                        query.LastOrDefault().EndTime = DateTime.Now;
                    }
                    return query;
                }
                else
                {
                    // No closed day lies inside the request, so the range starts where the closed
                    // day before it ended and runs to the start of the next closed day, or to now.
                    var prevDay = lstsumup.LastOrDefault(t => t.dt_date < beginDate) ?? lstsumup.LastOrDefault();
                    // prevDay cannot be null here because lstsumup is not empty. Example: closed
                    // days on the 1st to the 3rd and a request for the 5th to the 6th give one
                    // window from the end of the 3rd to now, since no later closed day exists.
                    var nextDay = lstsumup.FirstOrDefault(t => t.dt_date > endDate);
                    return new List<DaySumupModel>() { new DaySumupModel() { BeginTime = prevDay.EndTime, EndTime = nextDay == null ? DateTime.Now : nextDay.BeginTime } };
                }
            }
        }

        /// <summary>
        /// 获取餐桌经营状况查询数据
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        public DataTable GetTableBusinessStatistics1(ReportQueryParameterModel rptQueryParamsModel)
        {
            // Each table is paired with every business day in range. Every count uses the
            // half-open window [dt_begin, dt_end), so a checkout on a boundary falls into exactly
            // one day. Table sittings and guests come from selrofen_u_table, while the amount matches
            // the table number on the checkout master.
            string sSql = string.Format(@"SELECT (select vch_areaname from selrofen_bt_table_area where ch_areano=A.ch_areano) AS areaname,
       ch_tableno AS tableno,
       vch_tablename AS tablename,
       date(B.dt_date) AS s_date,
       ifnull( (
                   SELECT sum(1) 
                     FROM selrofen_u_table aa,
                          selrofen_u_checkout_master bb
                    WHERE aa.ch_payno = bb.ch_payno AND 
                          aa.ch_tableno = A.ch_tableno AND 
                          bb.ch_state = 'Y' AND 
                          (bb.dt_operdate >= B.dt_begin) AND 
                          (bb.dt_operdate < B.dt_end) 
               ), 0) AS opentable,
       ifnull( (
                   SELECT sum(cc.int_person) 
                     FROM selrofen_u_table cc,
                          selrofen_u_checkout_master dd
                    WHERE cc.ch_payno = dd.ch_payno AND 
                          cc.ch_tableno = A.ch_tableno AND 
                          dd.ch_state = 'Y' AND 
                          (dd.dt_operdate >= B.dt_begin) AND 
                          (dd.dt_operdate < B.dt_end) 
               ), 0) AS person,
       ifnull( (
                   SELECT ifnull(sum(aa.num_realamount), 0) 
                     FROM selrofen_u_checkout_detail aa,
                          selrofen_u_checkout_master bb,
                          selrofen_bt_paymode cc
                    WHERE aa.ch_payno = bb.ch_payno AND 
                          bb.ch_state = 'Y' AND 
                          bb.ch_tableno = A.ch_tableno AND 
                          aa.ch_paymodeno = cc.ch_paymodeno AND 
                          bb.dt_operdate >= B.dt_begin AND 
                          bb.dt_operdate < B.dt_end
               ), 0) AS amount
  FROM v_bt_table A,
       selrofen_u_day_sumup B
 WHERE B.dt_date >= '{0}' AND 
       B.dt_date <= '{1}' AND 
       A.ch_areano LIKE '{2}' AND 
       A.ch_tableno LIKE '{3}'
 GROUP BY ch_areano,
          ch_tableno,
          vch_tablename,
          dt_date,
          dt_begin,
          dt_end

 order by ch_areano,
          ch_tableno

"
                , ToSqlLiteralText(rptQueryParamsModel.BeginDate)
                , ToSqlLiteralText(rptQueryParamsModel.EndDate)
                , string.IsNullOrWhiteSpace(rptQueryParamsModel.CustomerArea) ? "%" : rptQueryParamsModel.CustomerArea.Replace("'", "''")
                , string.IsNullOrWhiteSpace(rptQueryParamsModel.ItemNo) ? "%" : rptQueryParamsModel.ItemNo.Replace("'", "''")
                );
            // At this point blank area and table filters have become %, which LIKE matches against
            // every row. The SQL is written with SQLite's ifnull, and every occurrence is swapped
            // for coalesce on other backends, which accept that name.
            if (!ClientConfig.Current.IsSqlite)
            {
                sSql = sSql.Replace("ifnull", "coalesce");
            }

            // The result has one row per table and closed day in range, including days on which
            // the table had no checkouts, whose counts and amount come back as 0.
            DataTable dtResult = _dataHelper.ExecuteQueryAsDataTable(sSql, CommandType.Text);

            //创建表结构
            dtResult.Columns.Add("opentableRate", typeof(decimal));
            // These decimal columns are filled in memory after the query because they need totals
            // over every returned row.
            dtResult.Columns.Add("personRate", typeof(decimal));
            dtResult.Columns.Add("amountRate", typeof(decimal));
            dtResult.Columns.Add("avgMoney", typeof(decimal));

            // Totals span every table and every day in the result, so each rate below is a row's
            // share of the whole report, not of its own day or area.
            int opentableSum = dtResult.AsEnumerable().Sum(s => s["opentable"].TryInt());
            int personSum = dtResult.AsEnumerable().Sum(s => s["person"].TryInt());
            decimal amoutSum = dtResult.AsEnumerable().Sum(s => s["amount"].TryDec());
            foreach (DataRow dr in dtResult.Rows)
            {
                // Average spend per guest; for example, an amount of 600 over 4 guests gives 150.
                // A row with no guests gets 0 instead of dividing by zero.
                dr["avgMoney"] = dr["person"].TryInt()==0?0:dr["amount"].TryDec() / dr["person"].TryInt();
                // Rates are fractions, not percentages: 3 sittings out of a report total of 12
                // give 0.25. A zero total sets every rate in that column to 0.
                dr["opentableRate"] = opentableSum == 0 ? 0 : dr["opentable"].TryDec() / opentableSum;
                dr["personRate"] = personSum == 0 ? 0 : dr["person"].TryDec() / personSum;
                dr["amountRate"] = amoutSum == 0 ? 0 : dr["amount"].TryDec() / amoutSum;
            }

            return dtResult;
        }

        /// <summary>
        /// 获取餐桌经营状况查询数据-按餐桌统计
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        public DataTable GetTableBusinessStatistics2(ReportQueryParameterModel rptQueryParamsModel)
        {
            // Gives the same per-table, per-day counts and amount as the area version, but rows
            // are grouped and ordered by table type, with a fixed label for tables whose type code
            // has no match in selrofen_bt_table_type. Here CustomerArea is matched with LIKE
            // against the table type code, and ItemNo against the table number.
            string sSql = string.Format(@"SELECT ifnull((select vch_typename from selrofen_bt_table_type where ch_typeno=A.ch_typeno),'系统餐桌') AS typeName,
       ch_tableno AS tableno,
       vch_tablename AS tablename,
       date(B.dt_date) AS s_date,
       ifnull( (
                   SELECT sum(1) 
                     FROM selrofen_u_table aa,
                          selrofen_u_checkout_master bb
                    WHERE aa.ch_payno = bb.ch_payno AND 
                          aa.ch_tableno = A.ch_tableno AND 
                          bb.ch_state = 'Y' AND 
                          (bb.dt_operdate >= B.dt_begin) AND 
                          (bb.dt_operdate < B.dt_end) 
               ), 0) AS opentable,
       ifnull( (
                   SELECT sum(cc.int_person) 
                     FROM selrofen_u_table cc,
                          selrofen_u_checkout_master dd
                    WHERE cc.ch_payno = dd.ch_payno AND 
                          cc.ch_tableno = A.ch_tableno AND 
                          dd.ch_state = 'Y' AND 
                          (dd.dt_operdate >= B.dt_begin) AND 
                          (dd.dt_operdate < B.dt_end) 
               ), 0) AS person,
       ifnull( (
                   SELECT ifnull(sum(aa.num_realamount), 0) 
                     FROM selrofen_u_checkout_detail aa,
                          selrofen_u_checkout_master bb,
                          selrofen_bt_paymode cc
                    WHERE aa.ch_payno = bb.ch_payno AND 
                          bb.ch_state = 'Y' AND 
                          bb.ch_tableno = A.ch_tableno AND 
                          aa.ch_paymodeno = cc.ch_paymodeno AND 
                          bb.dt_operdate >= B.dt_begin AND 
                          bb.dt_operdate < B.dt_end
               ), 0) AS amount
  FROM v_bt_table A,
       selrofen_u_day_sumup B
 WHERE B.dt_date >= '{0}' AND 
       B.dt_date <= '{1}' AND 
       A.ch_typeno LIKE '{2}' AND 
       A.ch_tableno LIKE '{3}'
 GROUP BY ch_typeno,
          ch_tableno,
          vch_tablename,
          dt_date,
          dt_begin,
          dt_end
order by ch_typeno,
          ch_tableno
    
"
                , ToSqlLiteralText(rptQueryParamsModel.BeginDate)
                , ToSqlLiteralText(rptQueryParamsModel.EndDate)
                , string.IsNullOrWhiteSpace(rptQueryParamsModel.CustomerArea) ? "%" : rptQueryParamsModel.CustomerArea.Replace("'", "''")
                , string.IsNullOrWhiteSpace(rptQueryParamsModel.ItemNo) ? "%" : rptQueryParamsModel.ItemNo.Replace("'", "''")
                );
            // As in the area version, other backends get coalesce in place of SQLite's ifnull.
            if (!ClientConfig.Current.IsSqlite)
            {
                sSql = sSql.Replace("ifnull", "coalesce");
            }

            DataTable dtResult = _dataHelper.ExecuteQueryAsDataTable(sSql, CommandType.Text);


            //创建表结构
            dtResult.Columns.Add("opentableRate", typeof(decimal));
            dtResult.Columns.Add("personRate", typeof(decimal));
            dtResult.Columns.Add("amountRate", typeof(decimal));
            dtResult.Columns.Add("avgMoney", typeof(decimal));

            // Same share and per-guest calculations as the area version, taken over all rows this
            // query returns.
            int opentableSum = dtResult.AsEnumerable().Sum(s => s["opentable"].TryInt());
            int personSum = dtResult.AsEnumerable().Sum(s => s["person"].TryInt());
            decimal amoutSum = dtResult.AsEnumerable().Sum(s => s["amount"].TryDec());
            foreach (DataRow dr in dtResult.Rows)
            {
                dr["avgMoney"] = dr["person"].TryInt() == 0 ? 0 : dr["amount"].TryDec() / dr["person"].TryInt();
                dr["opentableRate"] = opentableSum == 0 ? 0 : dr["opentable"].TryDec() / opentableSum;
                dr["personRate"] = personSum == 0 ? 0 : dr["person"].TryDec() / personSum;
                dr["amountRate"] = amoutSum == 0 ? 0 : dr["amount"].TryDec() / amoutSum;
            }

            return dtResult;
        }

        /// <summary>
        /// 厅台收入统计
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        public DataTable GetTableIncomeStatistics(ReportQueryParameterModel rptQueryParamsModel)
        {
            // A blank query type returns a table with no columns or rows, and no SQL is run.
            if (string.IsNullOrWhiteSpace(rptQueryParamsModel.QueryType))
                return new DataTable();
            string sSumSql = string.Empty;
            // Type 1 sums num_cost over the table's settled checkouts whose business date equals
            // the day record's date. Unlike the business queries, days are matched by dt_date, not
            // by the dt_begin to dt_end window.
            if (rptQueryParamsModel.QueryType == "1")
            {
                sSumSql = @"SELECT sum(ifnull(bb.num_cost, 0)) 
                             FROM  selrofen_u_checkout_master bb
                            WHERE  bb.ch_state = 'Y' AND 
                                   bb.ch_tableno = A.ch_tableno AND 
                                   bb.dt_date = B.dt_date 
                            ";
            }
            else if (rptQueryParamsModel.QueryType == "2")
            {
                // Type 2 sums the real amount of payment detail lines, counting only pay modes
                // whose ch_incomeflag is Y, on settled checkouts of the table for that business
                // date.
                sSumSql = @"   SELECT ifnull(sum(aa.num_realamount), 0) 
                                 FROM selrofen_u_checkout_detail aa,
                                      selrofen_u_checkout_master bb,
                                      selrofen_bt_paymode cc
                                WHERE aa.ch_payno = bb.ch_payno AND 
                                      aa.ch_paymodeno = cc.ch_paymodeno AND 
                                      cc.ch_incomeflag = 'Y' AND
                                      bb.ch_state = 'Y' AND 
                                      bb.ch_tableno = A.ch_tableno AND  
                                      bb.dt_date = B.dt_date ";
            }
            // The chosen sum subquery is inserted at {2} and refers to A and B, so it is evaluated
            // per table and day. No area or table filter applies: every table is listed for every
            // closed day in range, with 0 where nothing was taken.
            string sSql = string.Format(@"SELECT (
           SELECT vch_areaname
             FROM selrofen_bt_table_area
            WHERE ch_areano = A.ch_areano
       )
       AS areaName,
       ifnull( (
                   SELECT vch_typename
                     FROM selrofen_bt_table_type
                    WHERE ch_typeno = A.ch_typeno
               ), '系统餐桌') AS typeName,
       ch_tableno AS tableno,
       vch_tablename AS tablename,
       ifnull( (
                   {2}

               ), 0) AS amount,

        date(B.dt_date) AS Dt_Date   --营业日

  FROM v_bt_table A,
       selrofen_u_day_sumup B
 WHERE B.dt_date >= '{0}' AND 
       B.dt_date <= '{1}'
 GROUP BY ch_areano,
          ch_typeno,
          ch_tableno,
          vch_tablename,B.dt_date     -- B.dt_begin,B.dt_end

 order by ch_areano,
          ch_typeno,
          ch_tableno
", ToSqlLiteralText(rptQueryParamsModel.BeginDate), ToSqlLiteralText(rptQueryParamsModel.EndDate), sSumSql);
            if (!ClientConfig.Current.IsSqlite)
            {
                sSql = sSql.Replace("ifnull", "coalesce");
            }

            return _dataHelper.ExecuteQueryAsDataTable(sSql, CommandType.Text);
        }

        /// <summary>
        /// 按类查询寄存数据
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        public DataTable GetStorageWineData(ReportQueryParameterModel rptQueryParamsModel)
        {
            StringBuilder strResult = new StringBuilder();
            // QueryType 1 gives one row per stored item and spec, and any other value, null
            // included, gives the detail rows.
            string strTemType = rptQueryParamsModel.QueryType;
            if (strTemType == "1")//按类查询
            {
                // The inner query yields one row per stored line with labels derived in SQL: num
                // is the quantity stored minus taken, status2 marks a line as taken once
                // num_finish is above 0, and drinkSate marks it expired when ch_cancel is G.
                // Deriving them inside lets the filters appended below test them by name on t, and
                // WHERE 1=1 lets each filter start with AND. Both ends of the date range are
                // included.
                strResult.AppendFormat(@"SELECT t.Vch_no,t.vch_dishname,ifnull(t.vch_spec,'') as vch_spec,SUM(t.num_num) AS num_num,SUM(t.num_finish) AS num_finish,SUM(t.num) AS num,SUM(t.num_receivable) AS num_receivable,SUM(t.num_realamount) AS num_realamount FROM (
SELECT t2.Vch_no,t4.vch_dishname,t2.vch_spec,ifnull(t2.num_num,0) AS num_num,ifnull(t2.num_finish,0) AS num_finish,ifnull(t2.num_num,0)-ifnull(t2.num_finish,0) AS num,case when t1.ch_state='N' then '正常' when t1.ch_state='C' then '已取消' when t1.ch_state='Y' then '已取' else '其它' end as status1,CASE WHEN t2.num_finish>0 THEN '已取' ELSE '未取' END AS status2,t2.num_receivable,t2.num_realamount,CASE WHEN t2.ch_cancel='G' THEN '过期' ELSE '未过期' END AS drinkSate FROM selrofen_u_drink_master AS t1 INNER JOIN selrofen_u_drink_detail AS t2 ON (t1.vch_cofferno=t2.vch_cofferno) LEFT JOIN selrofen_u_drink_type AS t3 ON (t1.ch_safedepositno=t3.ch_typeno) INNER JOIN selrofen_bt_dish AS t4 ON t4.ch_dishno=t2.Vch_no WHERE t1.dt_operdate>='{0}' AND t1.dt_operdate<='{1}') AS t WHERE 1=1", ToSqlLiteralText(rptQueryParamsModel.BeginDate), ToSqlLiteralText(rptQueryParamsModel.EndDate));
            }
            else//默认查询明细
            {
                // The detail form adds deposit, contact and operator columns. Left joins keep
                // lines whose type or operators have no match, the type name falls back to the raw
                // deposit code, and operator ID 0000 is shown as system.
                strResult.AppendFormat(@"SELECT * FROM (
SELECT t1.vch_cofferno,ifnull(t3.vch_typename,t1.ch_safedepositno) AS vch_typename,t2.Vch_no,t4.vch_dishname,t2.vch_spec,ifnull(t2.num_num,0) AS num_num,ifnull(t2.num_finish,0) AS num_finish,ifnull(t2.num_num,0)-ifnull(t2.num_finish,0) AS num,t1.vch_deposit,case when t1.ch_state='N' then '正常' when t1.ch_state='C' then '已取消' when t1.ch_state='Y' then '已取' else '其它' end as status1,CASE WHEN t2.num_finish>0 THEN '已取' ELSE '未取' END AS status2,t2.num_amount,t2.num_receivable,t2.num_realamount,CASE WHEN t2.ch_cancel='G' THEN '过期' ELSE '未过期' END AS drinkSate,t2.dt_validdate,case when t2.vch_operID='0000' then 'system' else ifnull(t5.vch_operator,'') end AS vch_operator,t1.dt_operdate,case when t2.vch_operid1='0000' then 'system' else ifnull(t6.vch_operator,'') end AS vch_operator1,t2.dt_operdate1,t1.vch_tel,t1.vch_other,t1.vch_otherID,t1.vch_cardID,t1.memo,t1.vch_address,t2.memo AS drinkMemo FROM selrofen_u_drink_master AS t1 INNER JOIN selrofen_u_drink_detail AS t2 ON (t1.vch_cofferno=t2.vch_cofferno) LEFT JOIN selrofen_u_drink_type AS t3 ON (t1.ch_safedepositno=t3.ch_typeno) INNER JOIN selrofen_bt_dish AS t4 ON t4.ch_dishno=t2.Vch_no LEFT JOIN selrofen_sys_operator AS t5 ON t5.vch_operID = t2.vch_operID LEFT JOIN selrofen_sys_operator AS t6 ON t6.vch_operID = t2.vch_operid1 WHERE t1.dt_operdate>='{0}' AND t1.dt_operdate<='{1}') AS t WHERE 1=1", ToSqlLiteralText(rptQueryParamsModel.BeginDate), ToSqlLiteralText(rptQueryParamsModel.EndDate));
            }
            //状态
            switch (rptQueryParamsModel.OrderStatus)
            {
                // OrderStatus 1 keeps taken lines and 2 untaken ones, and any other value adds no
                // filter.
                case 1://已取
                    strResult.Append(" AND t.status2='已取'");
                    break;
                case 2://未取
                    strResult.Append(" AND t.status2='未取'");
                    break;
            }
            //是否已过期
            switch (rptQueryParamsModel.IType)
            {
                // IType 1 keeps expired lines and 2 unexpired ones, and any other value adds no
                // filter.
                case 1://过期
                    strResult.Append(" AND t.drinkSate='过期'");
                    break;
                case 2://未过期
                    strResult.Append(" AND t.drinkSate='未过期'");
                    break;
            }
            // GROUP BY is appended only after every filter, because the WHERE conditions must come
            // before it in the SQL text.
            if (strTemType == "1")//按类查询
            {
                // The grouping expression repeats ifnull(t.vch_spec,'') from the select list, so
                // lines with no spec and lines with an empty spec fall into one group, matching
                // what the select shows.
                strResult.Append(" GROUP BY t.Vch_no,t.vch_dishname,ifnull(t.vch_spec,'')");
            }
            string strSql = strResult.ToString();
            // The replace also rewrites the ifnull inside GROUP BY, which keeps it identical to
            // the select list on every backend.
            if (!ClientConfig.Current.IsSqlite)
            {
                strSql = strSql.Replace("ifnull", "coalesce");
            }
            return _dataHelper.ExecuteQueryAsDataTable(strSql, CommandType.Text);
        }
    }
}
