/*
 * Builds manager report figures by composing SQL text from date bounds and filters, running each
 * statement through _dataHelper, and either copying first-row aggregates into a BusAnalysisModel
 * or returning a DataTable. Each caller-supplied string passes through SqlText before it is placed
 * inside a quoted SQL literal. Each statement that uses ifnull is rewritten to coalesce when
 * ClientConfig.Current.IsSqlite is false, so one SQL text serves both database kinds.
 * SelectBusAnalysisTotal first resolves its time bounds and then runs a series of queries against
 * them. GetManagerQueryCashTotal and ManagerQueryCash take their bounds and filters from a
 * ReportQueryParameterModel.
 */
using EVMETOR.Client.Common;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Middleware.Models.Reports;
using EVMETOR.Middleware.Services.Reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace EVMETOR.Services.Reports
{
    /// <summary>
    /// 管理查询服务。
    /// </summary>
    public partial class MangerQueryService : IMangerQueryService
    {

        /// <summary>
        /// Prepares a value for a single-quoted SQL literal. Null becomes an empty string, and each
        /// single quote is doubled, so O'Neil becomes O''Neil and the quote does not end the
        /// literal early. The result only works when it is placed between quotes in the statement
        /// text.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 获取营业统计报表。
        /// </summary>
        public BusAnalysisModel SelectBusAnalysisTotal(string strbegin, string strend, bool isAutoTime, string branchNo, string posNo, bool isPos, string rechargeCardFlag)
        {
            // Runs a fixed series of aggregate queries over one time range and fills the model
            // field by field. Each query reuses dtPayCntSumData. A query that returns no table or
            // no rows sets its fields to zero and the method moves on.
            string sqlStr;
            DataTable dtPayCntSumData;
            BusAnalysisModel busAnalysisModel;

            // The strings are escaped once here. The values later assigned to strbegin and strend
            // come from selrofen_u_day_sumup, a fixed text or the clock, and are used as they are.
            strbegin = SqlText(strbegin);
            strend = SqlText(strend);
            posNo = SqlText(posNo);
            // When the range is not auto time, the business dates are turned into the real shift
            // times recorded in selrofen_u_day_sumup. Every later query filters on these widened begin
            // and end values.
            if (!isAutoTime)
            {
                // MIN(dt_begin) and MAX(dt_end) over the days whose dt_date is in the range give
                // the first shift start and the last shift end. An aggregate query without GROUP
                // BY returns one row even when no day matches, with both columns null. The inner
                // branch below handles that case.
                var dtTime = _dataHelper.ExecuteQueryAsDataTable(string.Format(@"SELECT  MIN(dt_begin),MAX(dt_end)
                                                                FROM    selrofen_u_day_sumup where
                                                                dt_date BETWEEN '{0}'AND '{1}'", strbegin, strend), CommandType.Text);
                if (dtTime == null || dtTime.Rows.Count == 0)
                {
                    // With no usable day row, the lower bound becomes the latest shift end before
                    // the begin date. Sales after that close then fall inside the range.
                    dtTime = _dataHelper.ExecuteQueryAsDataTable(string.Format(@"SELECT  MAX(dt_end)
                                                                FROM    selrofen_u_day_sumup where
                                                                dt_date < '{0}'", strbegin), CommandType.Text);
                    if (dtTime == null || dtTime.Rows.Count == 0)
                    {
                        // When no earlier day exists, the fixed early date makes the lower bound
                        // take in every older row.
                        strbegin = "1900-01-01";
                    }
                    else
                    {
                        if (dtTime.Rows[0][0] == DBNull.Value || dtTime.Rows[0][0].ToString() == "")
                        {
                            strbegin = "1900-01-01";
                        }
                        else
                        {
                            strbegin = dtTime.Rows[0][0].ToString();
                        }
                    }
                    // Mirrors the lower-bound lookup for the upper bound. The earliest shift start
                    // after the end date is used, so the range stops where the next recorded day
                    // begins.
                    dtTime = _dataHelper.ExecuteQueryAsDataTable(string.Format(@"SELECT MIN(dt_begin)
                                                                FROM    selrofen_u_day_sumup where
                                                                dt_date > '{0}'", strend), CommandType.Text);
                    if (dtTime == null || dtTime.Rows.Count == 0)
                    {
                        // When no later day is recorded, the range runs up to the current local
                        // time.
                        strend = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        if (dtTime.Rows[0][0] == DBNull.Value || dtTime.Rows[0][0].ToString() == "")
                        {
                            strend = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        else
                        {
                            strend = dtTime.Rows[0][0].ToString();
                        }
                    }
                }
                else
                {
                    // This branch is reached when the range query returned its row. A null MIN
                    // means no day rows fell between the two dates, so the same neighbour lookups
                    // as above are repeated.
                    if (dtTime.Rows[0][0] == DBNull.Value || string.IsNullOrEmpty(dtTime.Rows[0][0].ToString()))
                    {
                        dtTime = _dataHelper.ExecuteQueryAsDataTable(string.Format(@"SELECT  MAX(dt_end)
                                                                FROM    selrofen_u_day_sumup where
                                                                dt_date < '{0}'", strbegin), CommandType.Text);
                        if (dtTime == null || dtTime.Rows.Count == 0)
                        {
                            strbegin = "1900-01-01";
                        }
                        else
                        {
                            if (dtTime.Rows[0][0] == DBNull.Value || dtTime.Rows[0][0].ToString() == "")
                            {
                                strbegin = "1900-01-01";
                            }
                            else
                            {
                                strbegin = dtTime.Rows[0][0].ToString();
                            }
                        }
                        dtTime = _dataHelper.ExecuteQueryAsDataTable(string.Format(@"SELECT MIN(dt_begin)
                                                                FROM    selrofen_u_day_sumup where
                                                                dt_date > '{0}'", strend), CommandType.Text);
                        if (dtTime == null || dtTime.Rows.Count == 0)
                        {
                            strend = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        else
                        {
                            if (dtTime.Rows[0][0] == DBNull.Value || dtTime.Rows[0][0].ToString() == "")
                            {
                                strend = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            }
                            else
                            {
                                strend = dtTime.Rows[0][0].ToString();
                            }
                        }
                    }
                    else
                    {
                        // In the usual case, the range becomes the first day's start through the
                        // last day's end, both taken as text from the result row.
                        strbegin = dtTime.Rows[0][0].ToString();
                        strend = dtTime.Rows[0][1].ToString();
                    }
                }
            }
            sqlStr = string.Empty;
            // Sums int_person of tables in state '1' whose checkout is in state 'Y' and whose bill
            // has a selrofen_u_togo row with dt_operdate in the range. The left join to c acts
            // like an inner join because the WHERE clause tests c.dt_operdate, which is null for
            // bills with no togo row.
            sqlStr = string.Format(@"SELECT  ifnull(SUM(a.int_person), 0) AS togoCount
FROM    selrofen_u_table a
        LEFT JOIN selrofen_u_checkout_master b ON a.ch_billno = b.ch_billno
                                              AND a.ch_tableno = b.ch_tableno
                                              AND a.ch_payno = b.ch_payno
        LEFT JOIN selrofen_u_togo c ON c.ch_billno = a.ch_billno
WHERE   a.ch_state = '1'
        AND b.ch_state = 'Y'
        AND c.dt_operdate BETWEEN '{0}'
                          AND     '{1}'", strbegin, strend);
            // SQLite keeps ifnull. Other databases get the standard coalesce, which has the same
            // two-argument meaning. The swap is a plain text replace over the whole statement.
            if (!ClientConfig.Current.IsSqlite)
            {
                sqlStr = sqlStr.Replace("ifnull", "coalesce");
            }
            dtPayCntSumData = _dataHelper.ExecuteQueryAsDataTable(sqlStr, CommandType.Text);

            busAnalysisModel = new BusAnalysisModel();
            if (dtPayCntSumData != null && dtPayCntSumData.Rows.Count > 0)
            {
                // The column is read by its SQL alias, so the alias in the SELECT and this name
                // must stay in step.
                busAnalysisModel.TogoCount = dtPayCntSumData.Rows[0]["togoCount"].ToString().TryInt();
            }
            else
            {
                busAnalysisModel.TogoCount = 0;
            }

            // Takeaway revenue is cost minus discount minus present, with no allowance deducted.
            // For example 100 - 10 - 5 gives 85. Only bills listed in selrofen_u_togo count, filtered
            // on the table's operation time.
            sqlStr = string.Format(@"SELECT  ifnull(SUM(a.num_cost), 0) - ifnull(SUM(a.num_discount), 0)
        - ifnull(SUM(a.num_present), 0) AS togoMoney
FROM    selrofen_u_checkout_master a
        LEFT JOIN selrofen_u_table b ON a.ch_billno = b.ch_billno
                                    AND a.ch_tableno = b.ch_tableno
                                    AND a.ch_payno = b.ch_payno
WHERE   b.ch_state = '1'
        AND ( b.dt_operdate BETWEEN '{0}'
                            AND     '{1}' )
        AND a.ch_state = 'Y'
        AND a.ch_billno IN ( SELECT ch_billno
                             FROM   selrofen_u_togo ) ", strbegin, strend);
            if (!ClientConfig.Current.IsSqlite)
            {
                sqlStr = sqlStr.Replace("ifnull", "coalesce");
            }
            dtPayCntSumData = _dataHelper.ExecuteQueryAsDataTable(sqlStr, CommandType.Text);
            if (dtPayCntSumData != null && dtPayCntSumData.Rows.Count > 0)
            {
                busAnalysisModel.TogoMoney = dtPayCntSumData.Rows[0]["togoMoney"].ToString().TryDec();
            }
            else
            {
                busAnalysisModel.TogoMoney = 0m;
            }
            //统计标准条件
            sqlStr = string.Format(@"SELECT  COUNT(ch_payno) AS payCount
                                    FROM    selrofen_u_checkout_master
                                    WHERE   ch_state = 'Y'
                                            AND dt_operdate BETWEEN '{0}'
                                                              AND     '{1}'", strbegin, strend);
            // Counts checked-out bills (state 'Y') by operation time. COUNT never yields null, so
            // this statement has no ifnull and needs no replacement.
            dtPayCntSumData = _dataHelper.ExecuteQueryAsDataTable(sqlStr, CommandType.Text);
            if (dtPayCntSumData != null && dtPayCntSumData.Rows.Count > 0)
            {
                busAnalysisModel.PayCount = dtPayCntSumData.Rows[0]["payCount"].ToString().TryInt();
            }
            else
            {
                busAnalysisModel.PayCount = 0;
            }
            //消费总额
            sqlStr = string.Format(@"SELECT  ifnull(SUM(num_cost), 0) - ifnull(SUM(num_discount), 0)
        - ifnull(SUM(num_present), 0)-ifnull(SUM(num_allowance), 0) AS SaleMoney,
ifnull(SUM(num_cost), 0) AS CostMoney,
		ifnull(SUM(num_discount), 0) AS DisountMoney,
        ifnull(SUM(num_allowance), 0) as AllowanceMoney,
		ifnull(SUM(num_present),0) AS PresentMoney,
ifnull(SUM(num_invoice), 0) AS InvoiceMoney,ifnull(SUM(num_gift), 0) AS GiftMoney
FROM    selrofen_u_checkout_master
WHERE   ( dt_operdate BETWEEN '{0}'
                      AND     '{1}' )
        AND ch_state = 'Y' ", strbegin, strend);
            // In the statement above, SaleMoney subtracts all four deductions. For example, cost
            // 100, discount 10, present 5 and allowance 3 give 82, unlike the takeaway figure,
            // which leaves allowance in. The other columns return each sum on its own.
            if (!ClientConfig.Current.IsSqlite)
            {
                sqlStr = sqlStr.Replace("ifnull", "coalesce");
            }
            dtPayCntSumData = _dataHelper.ExecuteQueryAsDataTable(sqlStr, CommandType.Text);
            if (dtPayCntSumData != null && dtPayCntSumData.Rows.Count > 0)
            {
                // Columns are read exactly as aliased, including the spelling DisountMoney, so
                // renaming an alias in the SQL means renaming it here too.
                busAnalysisModel.SaleMoney = dtPayCntSumData.Rows[0]["SaleMoney"].ToString().TryDec();
                busAnalysisModel.InvoiceMoney = dtPayCntSumData.Rows[0]["InvoiceMoney"].ToString().TryDec();
                busAnalysisModel.GiftMoney = dtPayCntSumData.Rows[0]["GiftMoney"].ToString().TryDec();
                busAnalysisModel.PresentMoney = dtPayCntSumData.Rows[0]["PresentMoney"].ToString().TryDec();
                busAnalysisModel.CostMoney = dtPayCntSumData.Rows[0]["CostMoney"].ToString().TryDec();
                busAnalysisModel.DisountMoney = dtPayCntSumData.Rows[0]["DisountMoney"].ToString().TryDec();
                busAnalysisModel.AllowanceMoney = dtPayCntSumData.Rows[0]["AllowanceMoney"].ToString().TryDec();
            }
            else
            {
                busAnalysisModel.SaleMoney = 0m;
                busAnalysisModel.InvoiceMoney = 0m;
                busAnalysisModel.GiftMoney = 0m;
                busAnalysisModel.PresentMoney = 0m;
                busAnalysisModel.CostMoney = 0m;
                busAnalysisModel.DisountMoney = 0m;
                busAnalysisModel.AllowanceMoney = 0m;
            }

            //发票实发
            sqlStr = string.Format(@"SELECT  ifnull(SUM(num_real), 0) AS InvoiceReal
FROM    selrofen_u_gift_extend
WHERE   ch_type = 'I'
        AND dt_operdate BETWEEN '{0}'
                        AND     '{1}' ", strbegin, strend);
            // Invoice and gift real amounts come from the same table, selrofen_u_gift_extend. They
            // are split by ch_type 'I' and 'G' into two queries over the same range.
            if (!ClientConfig.Current.IsSqlite)
            {
                sqlStr = sqlStr.Replace("ifnull", "coalesce");
            }
            dtPayCntSumData = _dataHelper.ExecuteQueryAsDataTable(sqlStr, CommandType.Text);
            if (dtPayCntSumData != null && dtPayCntSumData.Rows.Count > 0)
            {
                busAnalysisModel.InvoiceReal = dtPayCntSumData.Rows[0]["InvoiceReal"].ToString().TryDec();
            }
            else
            {
                busAnalysisModel.InvoiceReal = 0m;
            }
            //礼金实际
            sqlStr = string.Format(@"SELECT  ifnull(SUM(num_real), 0) GiftReal
FROM    selrofen_u_gift_extend
WHERE   ch_type = 'G'
        AND dt_operdate BETWEEN '{0}' AND     '{1}'", strbegin, strend);
            // GiftReal is aliased without AS, and the column is still named GiftReal for the read
            // below.
            if (!ClientConfig.Current.IsSqlite)
            {
                sqlStr = sqlStr.Replace("ifnull", "coalesce");
            }
            dtPayCntSumData = _dataHelper.ExecuteQueryAsDataTable(sqlStr, CommandType.Text);
            if (dtPayCntSumData != null && dtPayCntSumData.Rows.Count > 0)
            {
                busAnalysisModel.GiftReal = dtPayCntSumData.Rows[0]["GiftReal"].ToString().TryDec();
            }
            else
            {
                busAnalysisModel.GiftReal = 0m;
            }
            //预订金
            sqlStr = string.Format(@"SELECT  ifnull(SUM(num_deposit), 0) AS DepositMoney ,
        ifnull(SUM(num_realamount), 0) AS DepositReal
FROM    t_mhq_deposit
WHERE   ( dt_operdate BETWEEN '{0}'
                      AND     '{1}' )
        AND ch_pay_mode = '00'
        AND ch_deposit_mode IN ( '1', '2', '5', '6', '8', 'a', 'e' ) ", strbegin, strend);
            // Only deposits with ch_pay_mode '00' and one of the listed ch_deposit_mode codes
            // count. DepositMoney sums num_deposit and DepositReal sums num_realamount over the
            // same rows.
            if (!ClientConfig.Current.IsSqlite)
            {
                sqlStr = sqlStr.Replace("ifnull", "coalesce");
            }
            dtPayCntSumData = _dataHelper.ExecuteQueryAsDataTable(sqlStr, CommandType.Text);
            if (dtPayCntSumData != null && dtPayCntSumData.Rows.Count > 0)
            {
                busAnalysisModel.DepositMoney = dtPayCntSumData.Rows[0]["DepositMoney"].ToString().TryDec();
                busAnalysisModel.DepositReal = dtPayCntSumData.Rows[0]["DepositReal"].ToString().TryDec();
            }
            else
            {
                busAnalysisModel.DepositMoney = 0m;
                busAnalysisModel.DepositReal = 0m;
            }
            //费用分类
            sqlStr = string.Format(@"SELECT  ifnull(SUM(num_amount), 0) AS ExpensMoney
FROM    selrofen_u_expens_flow
WHERE   dt_operdate BETWEEN '{0}' AND     '{1}'", strbegin, strend);
            // The expense total takes every selrofen_u_expens_flow row in the range. The sundry
            // query below, by contrast, keeps only selrofen_u_other rows with ch_type '2'.
            if (!ClientConfig.Current.IsSqlite)
            {
                sqlStr = sqlStr.Replace("ifnull", "coalesce");
            }
            dtPayCntSumData = _dataHelper.ExecuteQueryAsDataTable(sqlStr, CommandType.Text);
            if (dtPayCntSumData != null && dtPayCntSumData.Rows.Count > 0)
            {
                busAnalysisModel.ExpensMoney = dtPayCntSumData.Rows[0]["ExpensMoney"].ToString().TryDec();
            }
            else
            {
                busAnalysisModel.ExpensMoney = 0m;
            }
            //杂项
            sqlStr = string.Format(@"SELECT  ifnull(SUM(num_amount), 0) AS OtherMoney
FROM    selrofen_u_other
WHERE   ch_type = '2'
        AND dt_operdate BETWEEN '{0}' AND     '{1}'", strbegin, strend);
            if (!ClientConfig.Current.IsSqlite)
            {
                sqlStr = sqlStr.Replace("ifnull", "coalesce");
            }
            dtPayCntSumData = _dataHelper.ExecuteQueryAsDataTable(sqlStr, CommandType.Text);
            if (dtPayCntSumData != null && dtPayCntSumData.Rows.Count > 0)
            {
                busAnalysisModel.OtherMoney = dtPayCntSumData.Rows[0]["OtherMoney"].ToString().TryDec();
            }
            else
            {
                busAnalysisModel.OtherMoney = 0m;
            }

            //付款方式分类
            sqlStr = string.Format(
            @"

SELECT  bb.ch_paymodeno AS paymodeno ,
        c.vch_paymode AS paymode ,
        SUM(bb.count) AS cc ,
        SUM(bb.num_realamount) AS realMoney ,
        SUM(bb.num_face) AS face
FROM    ( SELECT    a.ch_paymodeno ,
                    COUNT(a.ch_paymodeno) AS count ,
                    SUM(a.num_realamount) AS num_realamount ,
                    SUM(a.num_face) AS num_face
          FROM      selrofen_u_checkout_detail a
                    LEFT JOIN selrofen_u_checkout_master b ON a.ch_payno = b.ch_payno
          WHERE     ( b.dt_operdate BETWEEN '{0}'
                                    AND     '{1}' )
                    AND b.ch_state = 'Y'
          GROUP BY  a.ch_paymodeno
          UNION ALL
          SELECT    ch_pay_mode ,
                    COUNT(ch_pay_mode) AS count ,
                    SUM(num_realamount) ,
                    SUM(num_realamount)
          FROM      ( SELECT    ch_pay_mode ,
                                num_deposit ,
                                num_realamount
                      FROM      t_mhq_deposit
                      WHERE     ch_deposit_mode IN ( '1', '2', '5', '6', '8',
                                                     'a', 'e' )
                                AND dt_operdate BETWEEN '{0}'
                                                AND     '{1}'
                    ) a
          GROUP BY  ch_pay_mode
        ) bb
        LEFT JOIN selrofen_bt_paymode c ON c.ch_paymodeno = bb.ch_paymodeno
GROUP BY bb.ch_paymodeno ,
        c.vch_paymode
ORDER BY bb.ch_paymodeno", strbegin, strend);
            // Checkout payments grouped by pay mode are stacked with deposits grouped by
            // ch_pay_mode, and the outer query adds up rows that share a code. For example, a code
            // with 3 checkout payments totalling 30 and 1 deposit of 10 gives cc 4 and realMoney
            // 40. Deposit rows put num_realamount in both the real and face columns, and they are
            // not limited to ch_pay_mode '00'. The statement has no ifnull, so it runs unchanged
            // on both databases.
            dtPayCntSumData = _dataHelper.ExecuteQueryAsDataTable(sqlStr, CommandType.Text);
            if (dtPayCntSumData != null && dtPayCntSumData.Rows.Count > 0)
            {
                // The result table itself is stored in the model. An empty result becomes a new
                // DataTable with no columns, so callers get a non-null table but cannot rely on
                // its columns.
                busAnalysisModel.PayModelInfo = dtPayCntSumData;
            }
            else
            {
                busAnalysisModel.PayModelInfo = new DataTable();
            }
            // The income split runs only when rechargeCardFlag is "1", and this is the only place
            // posNo is used: with isPos the rows are limited to that POS number. Without the flag,
            // IncomeMoney and UnIncomeMoney are not set by this method.
            if (rechargeCardFlag == "1")
            {
                sqlStr = string.Format(@"SELECT SUM(t2.num_realamount) AS realMoney,ifnull(t3.ch_incomeflag,'N') AS incomeflag FROM selrofen_u_checkout_master AS t1 INNER JOIN selrofen_u_checkout_detail AS t2 ON t2.ch_payno=t1.ch_payno LEFT JOIN selrofen_bt_paymode AS t3 ON t3.ch_paymodeno = t2.ch_paymodeno WHERE t1.ch_state='Y' AND t1.dt_operdate>='{0}' AND t1.dt_operdate<='{1}' {2} GROUP BY ifnull(t3.ch_incomeflag,'N')", strbegin, strend, isPos ? string.Format(" AND t1.vch_posno='{0}' ", posNo) : string.Empty);
                if (!ClientConfig.Current.IsSqlite)
                {
                    sqlStr = sqlStr.Replace("ifnull", "coalesce");
                }
                dtPayCntSumData = _dataHelper.ExecuteQueryAsDataTable(sqlStr);
                if (dtPayCntSumData != null && dtPayCntSumData.Rows.Count > 0)
                {
                    // Grouping on ifnull(flag, 'N') gives at most one row per flag. Detail rows
                    // whose pay mode has no selrofen_bt_paymode row, or has a null flag, count as
                    // 'N'. A flag with no row gives 0, and rows with any other flag value are not
                    // read.
                    var spData = dtPayCntSumData.AsEnumerable().FirstOrDefault(r => r["incomeflag"].ToString() == "Y");
                    var tmData = dtPayCntSumData.AsEnumerable().FirstOrDefault(r => r["incomeflag"].ToString() == "N");
                    busAnalysisModel.IncomeMoney = spData == null ? 0 : spData["realMoney"].TryDec();
                    busAnalysisModel.UnIncomeMoney = tmData == null ? 0 : tmData["realMoney"].TryDec();
                }
            }
            return busAnalysisModel;
        }

        /// <summary>
        /// 管理查询统计（现金账收款详情-统计）
        /// </summary>
        /// <param name="rptQueryParamsModel">查询参数对象</param>
        public BusAnalysisModel GetManagerQueryCashTotal(ReportQueryParameterModel rptQueryParamsModel)
        {
            // Two statements are built side by side and receive the same filters in the same
            // order. sbClear splits num_realamount by income flag. sbBuyTiket sums num_buyamt of
            // detail rows paid with mode '88'.
            StringBuilder sbClear = new StringBuilder("SELECT SUM(t2.num_realamount) AS realMoney,ifnull(t3.ch_incomeflag,'N') AS incomeflag FROM selrofen_u_checkout_master AS t1 INNER JOIN selrofen_u_checkout_detail AS t2 ON t2.ch_payno=t1.ch_payno LEFT JOIN selrofen_bt_paymode AS t3 ON t3.ch_paymodeno = t2.ch_paymodeno WHERE t1.ch_state='Y' ");
            StringBuilder sbBuyTiket = new StringBuilder("SELECT SUM(t2.num_buyamt) FROM selrofen_u_checkout_master AS t1 INNER JOIN selrofen_u_checkout_detail AS t2 ON t2.ch_payno=t1.ch_payno WHERE t1.ch_state='Y' AND t2.ch_paymodeno='88' ");

            // When IsNormalDay is true the range applies to the operation time dt_operdate;
            // otherwise it applies to the business date dt_date. Both bounds are inclusive.
            if (rptQueryParamsModel.IsNormalDay)
            {
                sbClear.AppendFormat(" AND t1.dt_operdate >='{0}' AND t1.dt_operdate <='{1}' ", SqlText(rptQueryParamsModel.BeginDate), SqlText(rptQueryParamsModel.EndDate));
                sbBuyTiket.AppendFormat(" AND t1.dt_operdate >='{0}' AND t1.dt_operdate <='{1}' ", SqlText(rptQueryParamsModel.BeginDate), SqlText(rptQueryParamsModel.EndDate));
            }
            else
            {
                sbClear.AppendFormat(" AND t1.dt_date >='{0}' AND t1.dt_date <='{1}' ", SqlText(rptQueryParamsModel.BeginDate), SqlText(rptQueryParamsModel.EndDate));
                sbBuyTiket.AppendFormat(" AND t1.dt_date >='{0}' AND t1.dt_date <='{1}' ", SqlText(rptQueryParamsModel.BeginDate), SqlText(rptQueryParamsModel.EndDate));
            }
            // A null, empty or whitespace BusType or OperID adds no filter. OperID is matched
            // against the detail row's operator, not a master column.
            if (!string.IsNullOrWhiteSpace(rptQueryParamsModel.BusType))
            {
                sbClear.AppendFormat(" AND t1.ch_bustype='{0}' ", SqlText(rptQueryParamsModel.BusType));
                sbBuyTiket.AppendFormat(" AND t1.ch_bustype='{0}' ", SqlText(rptQueryParamsModel.BusType));
            }
            if (!string.IsNullOrWhiteSpace(rptQueryParamsModel.OperID))
            {
                sbClear.AppendFormat(" AND t2.vch_operID ='{0}' ", SqlText(rptQueryParamsModel.OperID));
                sbBuyTiket.AppendFormat(" AND t2.vch_operID ='{0}' ", SqlText(rptQueryParamsModel.OperID));
            }

            // GROUP BY goes only onto sbClear, and only after every filter, because the WHERE
            // conditions must come before it. sbBuyTiket stays a single ungrouped total.
            sbClear.Append(" GROUP BY ifnull(t3.ch_incomeflag,'N') ");

            BusAnalysisModel busAnalysisModel = new BusAnalysisModel();

            string sqlStr = sbClear.ToString();

            if (!ClientConfig.Current.IsSqlite)
            {
                sqlStr = sqlStr.Replace("ifnull", "coalesce");
            }
            DataTable dtData = _dataHelper.ExecuteQueryAsDataTable(sqlStr);
            if (dtData != null && dtData.Rows.Count > 0)
            {
                // This follows the same rule as the income split in SelectBusAnalysisTotal: a
                // missing 'Y' or 'N' row leaves that figure at 0.
                var spData = dtData.AsEnumerable().FirstOrDefault(r => r["incomeflag"].ToString() == "Y");
                var tmData = dtData.AsEnumerable().FirstOrDefault(r => r["incomeflag"].ToString() == "N");
                busAnalysisModel.IncomeMoney = spData == null ? 0 : spData["realMoney"].TryDec();
                busAnalysisModel.UnIncomeMoney = tmData == null ? 0 : tmData["realMoney"].TryDec();
            }

            //购票款统计
            sqlStr = sbBuyTiket.ToString();
            // The buy-ticket statement contains no ifnull, so this replace leaves it as it is.
            if (!ClientConfig.Current.IsSqlite)
            {
                sqlStr = sqlStr.Replace("ifnull", "coalesce");
            }
            // SUM over no matching rows yields SQL NULL rather than zero, and that value reaches
            // TryDec as it is.
            object objValue = _dataHelper.ExecuteQueryAsSingle(sqlStr);
            busAnalysisModel.BuyTiketMoney = objValue.TryDec();
            return busAnalysisModel;
        }

        /// <summary>
        /// 管理查询（按付款方式统计）
        /// </summary>
        /// <param name="rptQueryParamsModel">查询参数对象</param>
        public DataTable ManagerQueryCash(ReportQueryParameterModel rptQueryParamsModel)
        {
            // When IType is 1, detail rows are grouped by pay mode; when it is 2, they are grouped
            // by operator. In both cases the label column is aliased paymode, so callers read the
            // same column name. The text is appended in a fixed order: select list, FROM and
            // joins, WHERE, range, optional filters, GROUP BY. whereExpre collects the same
            // filters for the second query used in the '02' split.
            string sqlStr = string.Empty;
            string whereExpre = string.Empty;

            if (rptQueryParamsModel.IType == 1)//按付款统计
            {
                sqlStr += @"SELECT  a.ch_paymodeno AS paymodeno ,
                                        c.vch_paymode AS paymode ,";
            }
            else if (rptQueryParamsModel.IType == 2)//按收银员统计
            {
                sqlStr += @"SELECT  a.vch_operID AS operID ,
                                    t.vch_operator AS paymode ,";
            }

            // Multiplying by 1.00 makes rmb a non-integer numeric value even when every amount is
            // whole.
            sqlStr += string.Format(@" COUNT(*) AS count ,
                                        SUM(num_realamount) * 1.00 AS rmb
                                FROM    selrofen_u_checkout_detail a
                                        LEFT JOIN selrofen_bt_paymode c ON a.ch_paymodeno = c.ch_paymodeno 
                                        LEFT JOIN selrofen_u_checkout_master b on a.ch_payno = b.ch_payno 
                                ");

            // Only the operator grouping needs the employee join. For pay modes the name comes
            // from selrofen_bt_paymode, which is joined in both cases.
            if (rptQueryParamsModel.IType == 2) //按收银员统计
            {
                // The extra union row gives operator '0000' a display name, because that ID is not
                // in selrofen_sys_emp.
                sqlStr += @" LEFT JOIN ( SELECT  vch_empno as vch_operID,
                                                    vch_empname as vch_operator
                                            FROM    selrofen_sys_emp
                                            UNION ALL
                                            SELECT  '0000' ,
                                                    '超级管理员'
                                          ) t ON a.vch_operID = t.vch_operID";
            }

            // Detail rows with ch_errordeal 'Y' are dropped. A null ch_errordeal counts as 'N', so
            // those rows stay.
            sqlStr += string.Format(@"     WHERE   ifnull(a.ch_errordeal, 'N') <> 'Y'
                                        AND b.ch_state = 'Y' 
                                 ");

            // whereExpre gets the same condition as sqlStr, built without the WHERE keyword, so it
            // can be appended to the split query's own WHERE clause later.
            if (rptQueryParamsModel.IsNormalDay)
            {
                sqlStr += string.Format(@"   AND b.dt_operdate >= '{0}'
                                        AND b.dt_operdate <= '{1}' ", SqlText(rptQueryParamsModel.BeginDate), SqlText(rptQueryParamsModel.EndDate));
                whereExpre += string.Format(" AND b.dt_operdate >='{0}' AND b.dt_operdate <='{1}' ", SqlText(rptQueryParamsModel.BeginDate), SqlText(rptQueryParamsModel.EndDate));
            }
            else
            {
                sqlStr += string.Format(@"   AND b.dt_date >= '{0}'
                                        AND b.dt_date <= '{1}' ", SqlText(rptQueryParamsModel.BeginDate), SqlText(rptQueryParamsModel.EndDate));
                whereExpre += string.Format(" AND b.dt_date >='{0}' AND b.dt_date <='{1}' ", SqlText(rptQueryParamsModel.BeginDate), SqlText(rptQueryParamsModel.EndDate));
            }

            // Here only null or empty skips a filter. A whitespace-only BusType or OperID is still
            // applied, unlike in GetManagerQueryCashTotal.
            if (!string.IsNullOrEmpty(rptQueryParamsModel.BusType))
            {
                sqlStr = sqlStr + " AND b.ch_bustype = '" + SqlText(rptQueryParamsModel.BusType) + "'";
                whereExpre = whereExpre + " AND b.ch_bustype = '" + SqlText(rptQueryParamsModel.BusType) + "'";
            }
            if (!string.IsNullOrEmpty(rptQueryParamsModel.OperID))
            {
                sqlStr = sqlStr + " AND a.vch_operID = '" + SqlText(rptQueryParamsModel.OperID) + "'";
                whereExpre = whereExpre + " AND a.vch_operID = '" + SqlText(rptQueryParamsModel.OperID) + "'";
            }

            // The GROUP BY must match the select list chosen at the top for the same IType.
            if (rptQueryParamsModel.IType == 1)
            {
                sqlStr += @" GROUP BY a.ch_paymodeno ,
                                        vch_paymode;";
            }
            else if (rptQueryParamsModel.IType == 2)
            {
                sqlStr += @" GROUP BY a.vch_operID ,
                                        vch_operator;";
            }
            if (!ClientConfig.Current.IsSqlite)
            {
                sqlStr = sqlStr.Replace("ifnull", "coalesce");
            }
            DataTable resultData = _dataHelper.ExecuteQueryAsDataTable(sqlStr);
            // The split applies only to pay-mode grouping. In operator grouping, the paymode
            // column holds names and has no '02' row to find.
            if (rptQueryParamsModel.IType == 1)
            {
                //特殊处理，拆分充值卡实收和赠送
                var sourceRow = resultData.Select("paymodeno='02'").FirstOrDefault();
                // The split needs an '02' row and BarCode equal to "1". Otherwise the table is
                // returned exactly as queried.
                if (sourceRow != null && rptQueryParamsModel.BarCode == "1")
                {
                    // The second query uses the same range, bus type and operator filters through
                    // whereExpre, but sums num_payrealamount of '02' detail rows instead of
                    // num_realamount. That sum becomes the real-amount row.
                    string sqlRateStr = string.Format(@"SELECT sum(a.num_payrealamount)
  FROM selrofen_u_checkout_detail a,
       selrofen_u_checkout_master b
 WHERE (a.ch_payno = b.ch_payno) AND 
       ifnull(a.ch_errordeal, 'N') <> 'Y' AND 
       b.ch_state = 'Y' AND 
       a.ch_paymodeno = '02' {0}", whereExpre);
                    if (!ClientConfig.Current.IsSqlite)
                    {
                        sqlRateStr = sqlRateStr.Replace("ifnull", "coalesce");
                    }
                    decimal rmb_2 = _dataHelper.ExecuteQueryAsSingle(sqlRateStr).TryDec();

                    // For example, an '02' row with rmb 500 and rmb_2 400 becomes two rows with
                    // rmb 400 and 100, each keeping the original count. The new rows go to the end
                    // of the table.
                    DataRow destRow = resultData.NewRow();
                    destRow["paymodeno"] = sourceRow["paymodeno"];
                    destRow["paymode"] = "充值卡实收";
                    destRow["count"] = sourceRow["count"];
                    destRow["rmb"] = rmb_2;
                    resultData.Rows.Add(destRow);

                    DataRow destRow2 = resultData.NewRow();
                    destRow2["paymodeno"] = sourceRow["paymodeno"];
                    destRow2["paymode"] = "充值卡赠送";
                    destRow2["count"] = sourceRow["count"];
                    destRow2["rmb"] = sourceRow["rmb"].TryDec() - rmb_2;
                    resultData.Rows.Add(destRow2);
                    // The source row is removed only after both new rows have copied its fields,
                    // so it stays readable while they are filled.
                    resultData.Rows.Remove(sourceRow);
                }
            }
            return resultData;
        }
    }

}
