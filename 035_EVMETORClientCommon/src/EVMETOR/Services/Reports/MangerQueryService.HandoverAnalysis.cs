/*
 * Builds and runs the manager report queries for dish price memos, time-slot business analysis,
 * shift handovers with their details, the business-day list and item sales analysis. Each public
 * method assembles SQL text and, when ClientConfig.Current.IsSqlite is false, rewrites every
 * ifnull to coalesce, because PostgreSQL has no ifnull. It then binds parameters built for the
 * active provider and runs the text through _dataHelper. Results come back as DataTables or as
 * mapped lists. GetHandOver returns the HandoverModel rows that GetHandDetail expects as input.
 * GetTimeBusAnalysisRpt overwrites the date fields of the model it is given.
 */
#region 命名空间

using System;
using System.Data;
using EVMETOR.Middleware.Services.Reports;
using EVMETOR.Middleware.Models.Reports;
using EVMETOR.Client.Common;
using Npgsql;
using System.Data.Common;
using System.Data.SQLite;
using EVMETOR.Middleware;
using AutoMapper;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Entities.Pos;
using System.Collections.Generic;
using EVMETOR.Core;
using System.Text;
using System.Linq;

#endregion

namespace EVMETOR.Services.Reports
{
    /// <summary>
    /// 经理查询业务
    /// </summary>
    public partial class MangerQueryService : IMangerQueryService
    {
        /// <summary>
        /// 菜品时价备注
        /// </summary>
        /// <returns></returns>
        public DataTable GetDishCpMemo(ReportQueryParameterModel rptQueryParamsModel)
        {
            // Sums the printed memo lines of settled bills per memo text and dish. Dish names are
            // taken from the catalog afterwards.
            var sql = new StringBuilder();
            // Memo lines match dish lines on bill, table and int_id, and dish lines match settled
            // checkouts (ch_state 'Y') on bill, table and payno. For a memo with num_num 3,
            // num_back 1 and num_price_add 2.00, this gives num 2 and priceadd 4.00.
            sql.Append(@" SELECT  a.ch_dishno AS dishno,
		b.vch_dishname AS dishname,
		a.vch_print_memo AS memo,
		a.num AS num,
		a.price_add AS priceadd
FROM    ( SELECT    a.vch_print_memo ,
                    ifnull(SUM(a.num_num - a.num_back), 0) AS num ,
                    SUM(( a.num_num - a.num_back ) * a.num_price_add) AS price_add ,
                    b.ch_dishno
          FROM      selrofen_u_orderdish_memo a ,
                    selrofen_u_orderdish b ,
                    selrofen_u_checkout_master c
          WHERE     a.ch_billno = b.ch_billno
                    AND a.ch_tableno = b.ch_tableno
                    AND a.int_id = b.int_id
                    AND c.ch_billno = b.ch_billno
                    AND c.ch_tableno = b.ch_tableno
                    AND c.ch_payno = b.ch_payno
                    AND c.ch_state = 'Y' ");
            // The range is half-open, so a checkout stamped exactly at endDate is left out. The
            // outer LEFT JOIN keeps groups whose dish number is missing from selrofen_bt_dish,
            // with a null dishname.
            sql.Append(@"         AND c.dt_operdate >= @beginDate
                        AND c.dt_operdate < @endDate 
            GROUP BY  a.vch_print_memo ,
                    b.ch_dishno
        ) AS A
        LEFT JOIN selrofen_bt_dish b ON A.ch_dishno = b.ch_dishno
        Order by A.ch_dishno
            ");

            string sqlText = sql.ToString();

            // The rewrite is a plain text replace over the whole statement, so the token ifnull
            // must not appear in any table or column name.
            if (!ClientConfig.Current.IsSqlite)
            {
                sqlText = sqlText.Replace("ifnull", "coalesce");
            }

            var dataTable = _dataHelper.ExecuteQueryAsDataTable(sqlText, CommandType.Text, CreateDateRangeParameters(rptQueryParamsModel.BeginDate, rptQueryParamsModel.EndDate));

            return dataTable;
        }
        /// <summary>
        /// 时段经营分析
        /// </summary>
        /// <returns></returns>
        public DataTable GetTimeBusAnalysisRpt(ReportQueryParameterModel rptQueryParamsModel)
        {

            StringBuilder sql = new StringBuilder();
            // Looks up the business days recorded between the requested dates, both ends
            // inclusive, so the report can use the real opening and closing times of those days.
            DataTable dsData = _dataHelper.ExecuteQueryAsDataTable("Select dt_date,dt_begin,dt_end From selrofen_u_day_sumup where dt_date >= @beginDate"
                + " and dt_date <= @endDate ORDER BY dt_date  asc ", CommandType.Text, CreateDateRangeParameters(rptQueryParamsModel.BeginDate, rptQueryParamsModel.EndDate));
            // When no business day is found, the requested dates are used unchanged.
            if (dsData != null && dsData.Rows.Count > 0)
            {
                // With exactly one business day, only the begin moves to that day's dt_begin,
                // including its time, and EndDate stays as requested. With several days, the begin
                // becomes midnight of the first day's dt_begin and the end becomes the last day's
                // dt_end. These writes change the caller's model.
                if (dsData.Rows.Count == 1)
                {
                    rptQueryParamsModel.BeginDate = DateTime.Parse(dsData.Rows[0]["dt_begin"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    rptQueryParamsModel.BeginDate = DateTime.Parse(dsData.Rows[0]["dt_begin"].ToString()).ToString("yyyy-MM-dd 00:00:00");
                    rptQueryParamsModel.EndDate = DateTime.Parse(dsData.Rows[dsData.Rows.Count - 1]["dt_end"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                }
            }
            var sDate = DateTime.Parse(rptQueryParamsModel.BeginDate);
            // The slot window comes from gBeginDate and gEndDate. Only their time of day reaches
            // the SQL, formatted as HH:mm.
            var teBeginTime = DateTime.Parse(rptQueryParamsModel.gBeginDate);
            var teEndTime = DateTime.Parse(rptQueryParamsModel.gEndDate);
            // IType is the slot length in minutes; each loop pass adds it to the slot start.
            var iType = rptQueryParamsModel.IType;
            var index = 0;

            // The test uses <=, so a slot also starts at the window end. For example, 10:00 to
            // 11:00 with IType 30 gives three slots: 10:00-10:30, 10:30-11:00 and 11:00-11:30.
            while (teBeginTime <= teEndTime)
            {
                // Each slot after the first is appended with UNION ALL, so the result has one row
                // per slot, in loop order.
                if (index > 0)
                {
                    sql.Append("  Union ALL ");
                }
                // The label is the text shown in the dt column, for example "10:30-11:00". The
                // same two times are also passed as the slot bounds.
                var dt = teBeginTime.ToString("HH:mm") + "-" + teBeginTime.AddMinutes(iType).ToString("HH:mm");
                // Each subquery aggregates without GROUP BY, so it always yields one row, and all
                // of them join on the constant slot label. An empty slot therefore still appears,
                // with COUNT or ifnull zeros. The bounds compare the HH:mm:ss part of dt_operdate
                // with HH:mm strings as text. '10:30:00' >= '10:30' is true, but '11:00:00' <=
                // '11:00' is false, so a slot covers 10:30:00 to 10:59:59. perprice is 0 when the
                // slot has no persons.
                sql.Append(string.Format(@"  SELECT a.dt AS dt ,
        a.numpay AS numpay,
        a.numperson AS numperson,
        b.numbill  AS numbill,
        c.num AS num,
        c.price AS price,
        d.paycount AS paycount,
        e.realamount AS realamount,
        CASE WHEN a.numperson = 0 THEN 0
             ELSE e.realamount / a.numperson
        END perprice
FROM    ( SELECT    '{0}' AS dt ,
                    c.numpay ,
                    c.numperson
          FROM      ( SELECT    COUNT(a.ch_payno) AS numpay ,   --台数
                                ifnull(SUM(a.int_person), 0) AS numperson  --人数
                      FROM      selrofen_u_table a ,
                                selrofen_u_checkout_master b
                      WHERE     a.ch_state <> '0'
                                AND a.ch_billno = b.ch_billno
                                AND b.dt_operdate >= @beginDate
                                AND b.dt_operdate <= @endDate
                                AND a.ch_tableno = b.ch_tableno
                                AND substr(b.dt_operdate , 12 ,8) >= '{1}'
                                AND substr(b.dt_operdate , 12 ,8) <= '{2}'
                    ) AS c
        ) AS a
        LEFT JOIN ( SELECT  '{0}' AS dt ,
                            b.numbill
                    FROM    ( SELECT    COUNT(DISTINCT ch_billno) AS numbill  --消费次数
                              FROM      selrofen_u_checkout_master 
                              WHERE     ch_state = 'Y'
                                        AND dt_operdate >= @beginDate
                                        AND dt_operdate <= @endDate
                                        AND substr(dt_operdate , 12 ,8) >= '{1}'
                                        AND substr(dt_operdate , 12 ,8) <= '{2}'
                            ) AS b
                  ) b ON b.dt = a.dt
        LEFT JOIN ( SELECT  '{0}' AS dt ,
                            c.num ,
                            c.price
                    FROM    ( SELECT    ifnull(SUM(a.num_num), 0) AS num ,  --消费项数
                                        ifnull(SUM(( ( a.num_num - a.num_back )
                                                     * a.num_price
                                                     + a.num_price_add )), 0) AS price --消费金额
                              FROM      selrofen_u_orderdish a ,
                                        selrofen_u_checkout_master b
                              WHERE     ( a.ch_payno = b.ch_payno
                                          AND b.ch_state = 'Y'
                                        )
                                        AND b.dt_operdate >= @beginDate
                                        AND b.dt_operdate <= @endDate
                                        AND substr(b.dt_operdate , 12 ,8) >= '{1}'
                                        AND substr(b.dt_operdate , 12 ,8) <= '{2}'
                            ) AS c
                  ) c ON c.dt = a.dt
        LEFT JOIN ( SELECT  '{0}' AS dt ,
                            d.paycount
                    FROM    ( SELECT    COUNT(a.ch_payno) AS paycount  --收银次数
                              FROM      selrofen_u_checkout_master b ,
                                        selrofen_u_checkout_detail a
                              WHERE     b.ch_state = 'Y'
                                        AND a.ch_payno = b.ch_payno
                                        AND a.ch_paymodeno NOT IN ( 'XX', 'YY',
                                                              'ZZ' )
                                        AND b.dt_operdate >= @beginDate
                                        AND b.dt_operdate <= @endDate
                                        AND substr(b.dt_operdate , 12 ,8) >= '{1}'
                                        AND substr(b.dt_operdate , 12 ,8) <= '{2}'
                            ) AS d
                  ) d ON d.dt = a.dt
        LEFT JOIN ( SELECT  '{0}' AS dt ,
                            e.realamount
                    FROM    ( SELECT    ifnull(SUM(a.num_realamount), 0) AS realamount  --实收金额
                              FROM      selrofen_u_checkout_master b ,
                                        selrofen_u_checkout_detail a ,
                                        selrofen_bt_paymode c
                              WHERE     b.ch_state = 'Y'
                                        AND a.ch_payno = b.ch_payno
                                        AND a.ch_paymodeno = c.ch_paymodeno
                                        AND c.ch_incomeflag = 'Y'
                                        AND b.dt_operdate >= @beginDate
                                        AND b.dt_operdate <= @endDate
                                        AND substr(b.dt_operdate , 12 ,8) >= '{1}'
                                        AND substr(b.dt_operdate , 12 ,8) <= '{2}'
                            ) AS e
                  ) e ON e.dt = a.dt
            ", dt, teBeginTime.ToString("HH:mm"), teBeginTime.AddMinutes(iType).ToString("HH:mm")));
                // Advances to the next slot; the next slot starts where the last one ended.
                teBeginTime = teBeginTime.AddMinutes(iType);
                index++;
            }
            string sqlText = sql.ToString();
            if (!ClientConfig.Current.IsSqlite)
            {
                sqlText = sqlText.Replace("ifnull", "coalesce");
            }

            // The date parameters are built from the possibly adjusted BeginDate and EndDate.
            // Every slot uses both bounds inclusively.
            DataTable dtSlots = _dataHelper.ExecuteQueryAsDataTable(sqlText, CommandType.Text, CreateDateRangeParameters(rptQueryParamsModel.BeginDate, rptQueryParamsModel.EndDate));

            // Returns null, not an empty table, when the query gives no rows.
            if (dtSlots == null || dtSlots.Rows.Count == 0)
                return null;
            // DataTable.Compute with an empty filter sums each measure over all slot rows. These
            // totals are the denominators of the share columns below.
            decimal numpay = dtSlots.Compute("SUM(numpay) ", "").TryDec();
            decimal numperson = dtSlots.Compute("SUM(numperson) ", "").TryDec();
            decimal numbill = dtSlots.Compute("SUM(numbill) ", "").TryDec();
            decimal num = dtSlots.Compute("SUM(num) ", "").TryDec();
            decimal price = dtSlots.Compute("SUM(price) ", "").TryDec();
            decimal paycount = dtSlots.Compute("SUM(paycount) ", "").TryDec();
            decimal realamount = dtSlots.Compute("SUM(realamount) ", "").TryDec();

            // Columns.Add with only a name creates string columns, which is why the shares are
            // stored as formatted text with a percent sign. The checks avoid a duplicate-column
            // exception if the column already exists.
            if (!dtSlots.Columns.Contains("payper"))
            {
                dtSlots.Columns.Add("payper");
            }

            if (!dtSlots.Columns.Contains("personper"))
            {
                dtSlots.Columns.Add("personper");
            }
            if (!dtSlots.Columns.Contains("billper"))
            {
                dtSlots.Columns.Add("billper");
            }

            if (!dtSlots.Columns.Contains("numper"))
            {
                dtSlots.Columns.Add("numper");
            }

            if (!dtSlots.Columns.Contains("priceper"))
            {
                dtSlots.Columns.Add("priceper");
            }

            if (!dtSlots.Columns.Contains("paycountper"))
            {
                dtSlots.Columns.Add("paycountper");
            }

            if (!dtSlots.Columns.Contains("realamountper"))
            {
                dtSlots.Columns.Add("realamountper");
            }


            // Each share is the row value times 100 divided by the column total, with two
            // decimals. For example, numpay 3 out of a total of 12 gives "25.00%".
            foreach (DataRow dr in dtSlots.Rows)
            {
                // Decimal division by zero throws, so a zero total writes "0.00%" instead of
                // dividing.
                if (numpay != Decimal.Zero)
                    dr["payper"] = (dr["numpay"].TryDec() * 100 / numpay).ToString("0.00") + "%";
                else
                    dr["payper"] = "0.00%";
                if (numperson != Decimal.Zero)
                    dr["personper"] = (dr["numperson"].TryDec() * 100 / numperson).ToString("0.00") + "%";
                else
                    dr["personper"] = "0.00%";
                if (numbill != Decimal.Zero)
                    dr["billper"] = (dr["numbill"].TryDec() * 100 / numbill).ToString("0.00") + "%";
                else
                    dr["billper"] = "0.00%";
                if (num != Decimal.Zero)
                    dr["numper"] = (dr["num"].TryDec() * 100 / num).ToString("0.00") + "%";
                else
                    dr["numper"] = "0.00%";
                if (price != Decimal.Zero)
                    dr["priceper"] = (dr["price"].TryDec() * 100 / price).ToString("0.00") + "%";
                else
                    dr["priceper"] = "0.00%";
                if (paycount != 0)
                    dr["paycountper"] = (dr["paycount"].TryDec() * 100 / paycount).ToString("0.00") + "%";
                else
                    dr["paycountper"] = "0.00%";
                if (realamount != 0)
                    dr["realamountper"] = (dr["realamount"].TryDec() * 100 / realamount).ToString("0.00") + "%";
                else
                    dr["realamountper"] = "0.00%";

            }

            return dtSlots;
        }

        /// <summary>
        /// 交班查询
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        public List<HandoverModel> GetHandOver(ReportQueryParameterModel rptQueryParamsModel)
        {
            // Lists completed shift handovers, with the names of the operator who handed over and
            // the operator who accepted.
            StringBuilder sql = new StringBuilder();

            // Both name lookups union selrofen_sys_emp with a fixed row for ID '0000', so that ID
            // also gets a name. ifnull turns missing IDs, names, memos and amounts into '' or
            // 0.00, and a missing type into '0'. The aliases are the names the mapper receives.
            sql.Append(@"SELECT  ifnull(a.vch_operID,'') AS OperID ,
                                    ifnull(t.vch_operator,'') AS Operator ,
                                    dt_end AS dtEnd ,
                                    ifnull(vch_accept_operID,'') AS AcceptOperID ,
                                    ifnull(t2.vch_operator,'') AS AcceptOperator ,
                                    int_id AS Id ,
                                    dt_begin AS dtBegin ,
                                    ifnull(vch_memo,'') AS Memo ,
                                    ifnull(num_money, 0.00) AS Money ,
                                    ifnull(num_reserve, 0.00) AS Reserve ,
                                    ifnull(num_handalready, 0.00) AS Handalready ,
                                    ifnull(num_handtotal, 0.00) AS Handtotal ,
                                    ifnull(num_handmoney, 0.00) AS Handmoney ,
                                    ifnull(num_diffmoney, 0.00) AS Diffmoney ,
                                    ifnull(ch_type, '0') AS Type
                            FROM    selrofen_u_handover a
                                    LEFT JOIN ( SELECT  vch_empno as vch_operID,
                                                    vch_empname as vch_operator
                                            FROM    selrofen_sys_emp
                                            UNION ALL
                                            SELECT  '0000' ,
                                                    '超级管理员'
                                              ) t ON a.vch_operID = t.vch_operID
                                    LEFT JOIN ( SELECT  vch_empno as vch_operID,
                                                    vch_empname as vch_operator
                                            FROM    selrofen_sys_emp
                                            UNION ALL
                                            SELECT  '0000' ,
                                                    '超级管理员'
                                              ) t2 ON a.vch_accept_operID = t2.vch_operID
                            WHERE   ch_flag = 'Y'
                                    AND ifnull(ch_delflag, 'N') <> 'Y' ");

            // Filters on dt_end in a half-open range: a handover ending exactly at endDate is
            // excluded. Only rows with ch_flag 'Y' count, and a null ch_delflag counts as not
            // deleted.
            sql.Append(@"         AND dt_end >= @beginDate
                        AND dt_end < @endDate 
            ");
            // The list starts with the two date parameters, so the optional operator parameter can
            // be appended after them.
            var paramList = new List<DbParameter>(CreateDateRangeParameters(rptQueryParamsModel.BeginDate, rptQueryParamsModel.EndDate));
            // A null or empty OperID means all operators; otherwise only that operator's handovers
            // are returned.
            if (!string.IsNullOrEmpty(rptQueryParamsModel.OperID))
            {
                sql.Append(" AND a.vch_operID =  @operId");
                paramList.AddRange(CreateOperIdParameters(rptQueryParamsModel.OperID));
            }
            DbParameter[] dbParams = paramList.ToArray();

            string sqlText = sql.ToString();

            if (!ClientConfig.Current.IsSqlite)
            {
                sqlText = sqlText.Replace("ifnull", "coalesce");
            }

            // The mapper builds one HandoverModel per row of the aliased result set.
            IList<HandoverModel> handModels = _dataHelper.ExecuteQueryAsListWithMapper<HandoverModel>(sqlText, CommandType.Text, dbParams);

            return handModels.ToList();
        }
        /// <summary>
        /// 交班查询详细
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public HandQueryDetail GetHandDetail(HandoverModel hand, String branchNo)
        {
            // Gathers, for one handover, its stored totals and detail lines, the settled payments
            // by payment mode, and the member deposits by payment mode. The last two are both
            // limited to that handover's time span and operator.
            HandQueryDetail handQueryDetail = new HandQueryDetail();

            // Rows are matched by int_id against the handover Id, which is inserted into the text
            // as a quoted literal.
            IList<HandoverTotal> handTotalList = _dataHelper.ExecuteQueryAsListWithMapper<HandoverTotal>("Select * from selrofen_u_handover_total where int_id = '" + hand.Id + "'", CommandType.Text, null);

            // AutoMapper converts the entity lists to the model lists that HandQueryDetail
            // exposes.
            handQueryDetail.ListHandTotal = Mapper.Map<List<HandoverTotalModel>>(handTotalList);

            IList<HandoverDetail> handDetailList = _dataHelper.ExecuteQueryAsListWithMapper<HandoverDetail>("Select * from selrofen_u_handover_detail where int_id = '" + hand.Id + "'", CommandType.Text, null);

            handQueryDetail.ListHandDetail = Mapper.Map<List<HandoverDetailModel>>(handDetailList);

            // Groups the settled payment lines of this operator by payment mode, from dtBegin
            // through dtEnd inclusive. Lines with ch_errordeal 'Y' are skipped; a null flag counts
            // as 'N'. For mode '00' the change is taken from num_change_rmb, for other modes from
            // num_change, and rmb applies the mode's num_rate. For mode '88' with ch_kind '2', pay
            // is num_face times vch_voucherno cast to an integer.
            string sql = String.Format(@"SELECT  a.ch_paymodeno AS paymodeno ,
                                        c.vch_paymode AS paymode ,
                                        COUNT(*) AS count ,
                                        SUM(CASE WHEN a.ch_paymodeno = '00' THEN 0
                                                 ELSE num_change_rmb
                                            END) AS change_rmb ,
                                        SUM( CASE WHEN a.ch_paymodeno = '00'
                                                 THEN ifnull(( num_payamount - num_change_rmb ) * c.num_rate,
                                                             0) * 1.00
                                                 ELSE ifnull(( num_payamount - num_change ) * c.num_rate, 0)
                                                      * 1.00
                                            END) AS rmb ,    --人民币金额（人民币结算时，找零算在num_change_rmb字段里）
                                        SUM(num_amount_diff) AS amount_diff ,
                                        SUM(( CASE WHEN a.ch_paymodeno = '88'
                                                        AND a.ch_kind = '2'
                                                   THEN num_face *  CAST( vch_voucherno as INT)
                                                   WHEN a.ch_paymodeno = '00'
                                                         THEN ifnull( num_payamount - num_change_rmb ,
                                                                     0) * 1.00
                                                         ELSE ifnull( num_payamount - num_change  , 0)
                                                              * 1.00
                                                    END )) AS pay
                                FROM    selrofen_u_checkout_detail a
                                        LEFT JOIN selrofen_bt_paymode c ON a.ch_paymodeno = c.ch_paymodeno ,
                                        selrofen_u_checkout_master b
                                WHERE   a.ch_payno = b.ch_payno
                                        AND ifnull(a.ch_errordeal, 'N') <> 'Y'
                                        AND b.ch_state = 'Y' 
                                        AND b.dt_operdate >= '{0}'
                                        AND b.dt_operdate <= '{1}'
                                        AND b.vch_operID = @operId
                                GROUP BY a.ch_paymodeno ,
                                        vch_paymode; ", hand.dtBegin.ToString("yyyy-MM-dd HH:mm:ss"),
                                                                                                                                                                   hand.dtEnd.ToString("yyyy-MM-dd HH:mm:ss")
                                );

            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }

            // The operator parameter comes from the handover's OperID; a null ID is bound as an
            // empty string.
            handQueryDetail.dtCash = _dataHelper.ExecuteQueryAsDataTable(sql, CommandType.Text, CreateOperIdParameters(hand.OperID));

            // The inner query sums the deposits per ch_pay_mode for the listed ch_deposit_mode
            // codes, with both ends of the BETWEEN range inclusive. The outer query joins in the
            // payment mode name and groups again, so each result row carries a name.
            sql = String.Format(@"SELECT  ch_pay_mode AS paymodeno ,
                                    b.vch_paymode AS paymode ,
                                    SUM(count) AS count ,
                                    SUM(ifnull(num_deposit, 0)) AS deposit ,
                                    SUM(ifnull(num_realamount, 0)) AS realamount
                            FROM    ( SELECT    ch_pay_mode ,
                                                COUNT(*) AS count ,
                                                ifnull(SUM(num_deposit), 0) AS num_deposit ,
                                                ifnull(SUM(num_realamount), 0) AS num_realamount
                                      FROM      t_mhq_deposit
                                      WHERE     ( dt_operdate BETWEEN '{0}'
                                                              AND     '{1}' )
                                                AND vch_operID = @operId
                                                AND ch_deposit_mode IN ( '1', '2', '6', '8', 'a', 'e' )
                                      GROUP BY  ch_pay_mode
                                    ) a
                                    LEFT JOIN selrofen_bt_paymode b ON a.ch_pay_mode = b.ch_paymodeno
                            GROUP BY ch_pay_mode ,
                                    vch_paymode", hand.dtBegin.ToString("yyyy-MM-dd HH:mm:ss"),
                                                hand.dtEnd.ToString("yyyy-MM-dd HH:mm:ss")
                                );

            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }

            handQueryDetail.dtMember = _dataHelper.ExecuteQueryAsDataTable(sql, CommandType.Text, CreateOperIdParameters(hand.OperID));

            return handQueryDetail;
        }

        /// <summary>
        /// 获取全部营业记录（营业日）
        /// </summary>
        /// <returns></returns>
        public DataTable GetDaySumUp()
        {
            // Returns every recorded business day with its opening and closing times, newest
            // first, with no filter.
            DataTable dt = _dataHelper.ExecuteQueryAsDataTable(@"SELECT  dt_date ,
                                                                        dt_begin ,
                                                                        dt_end
                                                                FROM    selrofen_u_day_sumup
                                                                ORDER BY dt_date desc", CommandType.Text, null);
            return dt;
        }

        /// <summary>
        /// 管理查询-营业分析
        /// </summary>
        /// <param name="rptQueryParamsModel">查询实体</param>
        /// <returns></returns>
        public DataTable ManagerQueryBusAnalysis(ReportQueryParameterModel rptQueryParamsModel)
        {
            // Aggregates net sales of settled lines by dish (IType 1), by series (IType 2) or by
            // dish type (IType 3).
            StringBuilder strSql = new StringBuilder();



            // recevable is amount minus present, discount and allowance. For a line with net
            // quantity 2, price 50, no price add, no allowance and int_discount 90, that is 100 -
            // 0 - 10 - 0 = 90.
            strSql.Append(@"SELECT  x.item ,
                                    SUM(x.num) AS num ,
                                    SUM(x.amount - x.present - x.discount-x.allowance) AS recevable --应收金额
");
            // The item name column, the inner item key, the inner GROUP BY, the outer join and the
            // outer GROUP BY are each chosen by IType. A new IType value needs a branch in all
            // five places for the SQL to be complete.
            if (rptQueryParamsModel.IType == 3 || rptQueryParamsModel.IType == 2)
            {
                strSql.Append(" , y.VchSeriesname AS itemname  ");

            }
            else if (rptQueryParamsModel.IType == 1)
            {
                strSql.Append(" , t.vch_dishname AS itemname   ");
            }
            strSql.Append(@"  FROM    ( SELECT   ");
            if (rptQueryParamsModel.IType == 1)
            {
                // Dish numbers are trimmed here and in the joins, so codes that differ only by
                // surrounding spaces still match.
                strSql.Append(" trim(a.ch_dishno)  as item , ");
            }
            else if (rptQueryParamsModel.IType == 2)
            {
                strSql.Append(" b.ch_seriesno  as item , ");
            }
            else if (rptQueryParamsModel.IType == 3)
            {
                strSql.Append(" b.ch_typeno as item , ");
            }
            // amount includes num_price_add once per line and num_allowance. discount is the part
            // of amount removed by int_discount, so 90 on an amount of 100 gives 10. For lines
            // flagged ch_presentflag 'Y', present takes the remaining discounted amount, so a
            // gifted line's receivable falls to minus its allowance. WHERE 1=1 lets every later
            // filter start with AND.
            strSql.Append(@"        
                                    SUM(num_num - num_back) AS num , --数量
                                    SUM(( ( num_num - num_back ) * num_price ) + num_price_add+a.num_allowance)*1.00 AS amount ,
                                    SUM(( ( num_num - num_back ) * num_price + num_price_add+a.num_allowance ) * ( 100- int_discount ) * 0.01)*1.00 AS discount ,  --折扣
                                    SUM(CASE ch_presentflag
                                          WHEN 'Y'
                                          THEN ( ( num_num - num_back ) * num_price + num_price_add+a.num_allowance )
                                               * int_discount * 0.01
                                          ELSE 0
                                        END)*1.00 AS present,  --赠送
                                    SUM(a.num_allowance) AS allowance	--折让券额
                                    FROM  selrofen_u_orderdish a LEFT JOIN selrofen_bt_dish b ON trim(a.ch_dishno) = TRIM(b.ch_dishno)
                    LEFT JOIN selrofen_u_checkout_master c ON a.ch_payno = c.ch_payno
                    LEFT JOIN selrofen_u_master e ON c.ch_billno = e.ch_billno 
 LEFT JOIN (SELECT DISTINCT ch_payno,vch_computer FROM selrofen_u_checkout_detail) d ON d.ch_payno = c.ch_payno
                                          WHERE 1=1 ");

            strSql.Append(" AND c.ch_state = 'Y'  ");

            // Lines whose whole quantity was returned are left out.
            strSql.Append(" AND num_num - num_back > 0");

            // IsNormalDay filters on the checkout's operation time; otherwise it filters on its
            // dt_date. Both bounds are inclusive.
            if (rptQueryParamsModel.IsNormalDay)
            {
                strSql.Append(@"  AND c.dt_operdate >= @beginDate
                                                    AND c.dt_operdate <= @endDate ");
            }
            else
            {
                strSql.Append(@"  AND c.dt_date >= @beginDate
                                                    AND c.dt_date <= @endDate ");
            }

            if (rptQueryParamsModel.IType == 2)
            {
                strSql.Append(@"  GROUP BY b.ch_seriesno  ");
            }
            else if (rptQueryParamsModel.IType == 3)
            {
                strSql.Append(@"  GROUP BY b.ch_typeno ");
            }
            else if (rptQueryParamsModel.IType == 1)
            {
                strSql.Append(@"GROUP BY trim(a.ch_dishno) ");
            }
            strSql.Append(@" ) AS x  ");

            if (rptQueryParamsModel.IType == 1)
            {
                strSql.Append(" LEFT JOIN selrofen_bt_dish t ON x.item  = trim(t.ch_dishno) ");

            }
            else if (rptQueryParamsModel.IType == 3 || rptQueryParamsModel.IType == 2)
            {
                // Series and dish types are unioned into one lookup keyed by ChSeriesno, so IType
                // 2 and 3 share one join. Only VchSeriesname is read from it.
                strSql.Append(@"  LEFT JOIN ( SELECT  ch_seriesno AS ChSeriesno ,
                                                            vch_seriesname AS VchSeriesname ,
                                                            NULL AS ParentNo ,
                                                            '' AS LablePrint ,
                                                            '' AS TokenFlag
                                                    FROM    selrofen_bt_dish_series
                                                    UNION ALL
                                                    SELECT  ch_typeno AS ChSeriesno ,
                                                            vch_typename AS VchSeriesname ,
                                                            ch_seriesno AS ParentNo ,
                                                             ch_labelprint_flag
                                                              AS LablePrint ,
                                                             ch_tokenflag
                                                              AS TokenFlag
                                                    FROM    selrofen_bt_dish_type
                                                  ) AS y ON x.item = y.ChSeriesno ");
            }
            // The outer grouping adds the name column to the item key, so each item comes out once
            // with its name.
            strSql.Append(@" GROUP BY x.item ,");
            if (rptQueryParamsModel.IType == 2 || rptQueryParamsModel.IType == 3)
            {
                strSql.Append(@"  y.VchSeriesname  ");
            }
            else if (rptQueryParamsModel.IType == 1)
            {
                strSql.Append(" t.vch_dishname ");
            }

            string sqlText = strSql.ToString();

            DbParameter[] dbParams = null;

            // Unlike CreateDateRangeParameters, both branches here declare DbType.DateTime and
            // pass the dates as given, including null.
            if (!ClientConfig.Current.IsSqlite)
            {
                sqlText = sqlText.Replace("ifnull", "coalesce");

                dbParams = new[] { new NpgsqlParameter("@beginDate", rptQueryParamsModel.BeginDate) { DbType = DbType.DateTime },
                                                        new NpgsqlParameter("@endDate", rptQueryParamsModel.EndDate) { DbType = DbType.DateTime }
                                            };
            }
            else
            {
                dbParams = new[] {
                                                        new SQLiteParameter("@beginDate", rptQueryParamsModel.BeginDate) { DbType = DbType.DateTime },
                                                        new SQLiteParameter("@endDate", rptQueryParamsModel.EndDate) { DbType = DbType.DateTime }
                                            };
            }


            var dt = _dataHelper.ExecuteQueryAsDataTable(strSql.ToString(), CommandType.Text, dbParams);

            return dt;

        }

        /// <summary>
        /// 操作员参数
        /// </summary>
        private static DbParameter[] CreateOperIdParameters(string operId)
        {
            // Binds @operId for the active provider, turning a null ID into an empty string.
            if (!ClientConfig.Current.IsSqlite)
            {
                return new DbParameter[] { new NpgsqlParameter("@operId", operId ?? string.Empty) { DbType = DbType.String } };
            }
            return new DbParameter[] { new SQLiteParameter("@operId", operId ?? string.Empty) { DbType = DbType.String } };
        }

        /// <summary>
        /// 日期范围参数
        /// </summary>
        private static DbParameter[] CreateDateRangeParameters(string beginDate, string endDate)
        {
            // The PostgreSQL pair is typed as DateTime and passes null through unchanged.
            if (!ClientConfig.Current.IsSqlite)
            {
                return new DbParameter[] { new NpgsqlParameter("@beginDate", beginDate) { DbType = DbType.DateTime },
                                           new NpgsqlParameter("@endDate", endDate) { DbType = DbType.DateTime } };
            }
            // The SQLite pair is typed as String, and a null date becomes an empty string.
            return new DbParameter[] { new SQLiteParameter("@beginDate", beginDate ?? string.Empty) { DbType = DbType.String },
                                       new SQLiteParameter("@endDate", endDate ?? string.Empty) { DbType = DbType.String } };
        }
    }
}
