/*
 * Builds and runs cash and consumption report queries over the checkout master, checkout detail,
 * order dish, dish, pay mode and operator tables, and returns the rows as DataTables or, for pay
 * modes, as a model list. The report methods append a fixed SQL body, then add clauses chosen by
 * IType and the other fields of ReportQueryParameterModel, binding filter values through
 * CreateConditionParameter where they use parameters. ClientConfig.Current.IsSqlite picks the
 * database: for PostgreSQL the text ifnull is rewritten to coalesce and Npgsql parameters are
 * built, otherwise SQLite parameters are built. The date parameters go first, any condition
 * parameters are appended after them, and _dataHelper executes the command.
 */
using EVMETOR.Client.Common;
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Reports;
using EVMETOR.Middleware.Services.Reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace EVMETOR.Services.Reports
{
    public partial class MangerQueryService : IMangerQueryService
    {
        /// <summary>
        /// Returns one row per ordered dish line of settled checkouts in the date range, with the
        /// dish name, operator name and computer. IType picks at most one optional filter, and only
        /// when its field is non-empty: 3 operator, 1 dish series, 2 dish type, 4 business period,
        /// 6 pay sheet, 7 spec. The BusMode, ItemNo and SheetNo filters are then added regardless
        /// of IType.
        /// </summary>
        public DataTable GetConsumptionSummaryDetail(ReportQueryParameterModel rptQueryParamsModel)
        {
            StringBuilder lsSQL = new StringBuilder();
            // Filter parameters are collected in the order their clauses are appended and are
            // later placed after the two date parameters.
            List<DbParameter> conditionParams = new List<DbParameter>();

            // Operator "0000" is not stored in selrofen_sys_operator, so it is added through UNION ALL
            // to give it a display name in the LEFT JOIN. The suit, special and present flags come
            // out as fixed yes/no text, and a NULL flag counts as 'N'. Only ch_state = 'Y' masters
            // are counted. The end date is exclusive, so a day-long range should end at the next
            // midnight.
            lsSQL.Append(@"  SELECT    a.int_flowID as flowID ,
            a.ch_billno as billno,
            a.ch_tableno as tableno,
            a.int_id as id,
            a.ch_dishno as dishno,
            a.vch_spec as spec,
            a.num_num as  num,
            a.num_back as back ,
            a.num_price as price ,
            a.num_price_org as price_org,
            a.num_price_add as price_add,
            a.int_discount as discount,
            a.vch_memberno as memberno,
            a.ch_consult as consult,
            case when ifnull(a.ch_suitflag,'N') = 'P' then '是' else '否' end as suitflag,
            a.ch_suitno as suitno,
            case when ifnull(a.ch_specialflag,'N') = 'Y' then '是' else '否' end as specialflag,
            a.ch_faviurable as faviurable,
            case when ifnull(a.ch_presentflag ,'N') = 'Y' then '是' else '否' end as presentflag,
            a.ch_hungflag as hungflag ,
            a.vch_operID as operID,
            a.dt_operdate as operdate,
            d.vch_computer as computer,
            a.ch_payno as payno,
            a.wirless_no ,
            a.ch_saveflag as saveflag,
            '' as printmemo,t.vch_operator as operator,c.vch_dishname AS dishname
  FROM      selrofen_u_checkout_master b ,
            selrofen_bt_dish c ,
            selrofen_u_master e ,
            selrofen_u_orderdish a
 LEFT JOIN (SELECT DISTINCT ch_payno,vch_computer FROM selrofen_u_checkout_detail) d ON d.ch_payno = a.ch_payno
LEFT JOIN (SELECT vch_operID,vch_operator FROM  selrofen_sys_operator
		UNION ALL SELECT '0000','超级管理员') t ON a.vch_operID  = t.vch_operID 
  WHERE     a.ch_dishno = c.ch_dishno
            AND a.ch_payno = b.ch_payno
            AND b.ch_state = 'Y'
            AND b.ch_billno = e.ch_billno
            AND b.dt_operdate >= @beginDate
            AND b.dt_operdate < @endDate
");
            if (rptQueryParamsModel.IType == 3 && !string.IsNullOrEmpty(rptQueryParamsModel.OperID))
            {
                lsSQL.Append(" AND a.vch_operID = @operID ");
                conditionParams.Add(CreateConditionParameter("@operID", rptQueryParamsModel.OperID));
            }
            else if (rptQueryParamsModel.IType == 1 && !string.IsNullOrEmpty(rptQueryParamsModel.ItemClsNo))
            {
                lsSQL.Append(" AND c.ch_seriesno = @itemClsNo ");
                conditionParams.Add(CreateConditionParameter("@itemClsNo", rptQueryParamsModel.ItemClsNo));
            }
            else if (rptQueryParamsModel.IType == 2 && !string.IsNullOrEmpty(rptQueryParamsModel.SmallClsNo))
            {
                lsSQL.Append(" AND c.ch_typeno = @smallClsNo ");
                conditionParams.Add(CreateConditionParameter("@smallClsNo", rptQueryParamsModel.SmallClsNo));
            }
            else if (rptQueryParamsModel.IType == 4 && !string.IsNullOrEmpty(rptQueryParamsModel.Computer))
            {
                lsSQL.Append(" AND d.vch_computer = @computer ");
                conditionParams.Add(CreateConditionParameter("@computer", rptQueryParamsModel.Computer));
            }
            else if (rptQueryParamsModel.IType == 5 && !string.IsNullOrEmpty(rptQueryParamsModel.BusType))
            {
                // The period label is mapped to its stored code. Any other label leaves the code
                // empty, so the clause then matches only rows whose ch_bustype is empty. Only one
                // of these fixed codes or the empty string can reach the SQL text, which is why it
                // is appended directly rather than bound as a parameter.
                string strBusType = "";
                if (rptQueryParamsModel.BusType == "早市") { strBusType = "01"; }
                else if (rptQueryParamsModel.BusType == "午市") { strBusType = "02"; }
                else if (rptQueryParamsModel.BusType == "晚市") { strBusType = "03"; }
                lsSQL.Append(" AND b.ch_bustype = '" + strBusType + "' ");
            }
            else if (rptQueryParamsModel.IType == 6 && !string.IsNullOrEmpty(rptQueryParamsModel.SheetNo))
            {
                lsSQL.Append(" AND b.ch_payno = @sheetNo ");
                conditionParams.Add(CreateConditionParameter("@sheetNo", rptQueryParamsModel.SheetNo));
            }
            else if (rptQueryParamsModel.IType == 7 && !string.IsNullOrEmpty(rptQueryParamsModel.Spec))
            {
                // ifnull turns a NULL spec into empty text before the comparison. Because Spec is
                // non-empty in this branch, lines with no spec never match.
                lsSQL.Append(" AND ifnull(a.vch_spec,'') = @spec ");
                conditionParams.Add(CreateConditionParameter("@spec", rptQueryParamsModel.Spec));
            }
            // A bus mode of 打包 adds no clause, so lines of every bus mode are returned in that
            // case. Any other non-empty value must equal e.ch_busmode exactly.
            if (rptQueryParamsModel.BusMode != null && !string.IsNullOrEmpty(rptQueryParamsModel.BusMode))
            {
                if (rptQueryParamsModel.BusMode != "打包")
                {
                    lsSQL.Append(" AND e.ch_busmode = @busMode ");
                    conditionParams.Add(CreateConditionParameter("@busMode", rptQueryParamsModel.BusMode));
                }
            }
            // Narrows the result to a single dish code, on top of whatever IType filter was added
            // above.
            if (!string.IsNullOrEmpty(rptQueryParamsModel.ItemNo))
            {
                lsSQL.Append(" AND a.ch_dishno = @itemNo ");
                conditionParams.Add(CreateConditionParameter("@itemNo", rptQueryParamsModel.ItemNo));
            }
            // This clause is added whenever SheetNo is set, whatever IType is. With IType 6 it
            // sits beside the b.ch_payno clause, and both compare the same value, because
            // a.ch_payno is joined to b.ch_payno.
            if (!string.IsNullOrEmpty(rptQueryParamsModel.SheetNo))
            {
                lsSQL.Append(" AND a.ch_payno = @paySheetNo ");
                conditionParams.Add(CreateConditionParameter("@paySheetNo", rptQueryParamsModel.SheetNo));
            }


            string sql = lsSQL.ToString();

            DbParameter[] attched = null;

            // PostgreSQL has no ifnull, so the text is rewritten to coalesce, which accepts the
            // same two arguments here. The replace runs over the whole SQL string, so any
            // identifier that contained ifnull would change as well.
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
                DbParameter[] parameters = new DbParameter[]{
                            new Npgsql.NpgsqlParameter("@BEGINDATE",rptQueryParamsModel.BeginDate){DbType=DbType.DateTime},
                            new Npgsql.NpgsqlParameter("@ENDDATE",rptQueryParamsModel.EndDate){DbType=DbType.DateTime}
                        };
                attched = parameters;
            }
            else
            {
                DbParameter[] parameters = new DbParameter[]{
                            new System.Data.SQLite.SQLiteParameter("@beginDate",rptQueryParamsModel.BeginDate){DbType=DbType.DateTime},
                            new System.Data.SQLite.SQLiteParameter("@endDate",rptQueryParamsModel.EndDate){DbType=DbType.DateTime}
                        };
                attched = parameters;
            }
            // The final array holds the date parameters first, followed by the condition
            // parameters in the order their clauses were appended.
            attched = attched.Concat(conditionParams).ToArray();

            // _dataHelper runs the text command with the combined parameters and returns its
            // result set as a DataTable.
            var dt = _dataHelper.ExecuteQueryAsDataTable(sql, CommandType.Text, parameterValues: attched);

            return dt;
        }

        /// <summary>
        /// Returns one row per payment line of settled checkouts in the date range, wrapped in an
        /// outer query that can add a name for the grouping column. IType decides what the inner
        /// column item holds: 1 and 5 hold the pay mode code and add paymode, 2 holds the operator
        /// ID and adds operator, 3 holds the computer, and 4 holds a business period label. Any
        /// other IType adds no item column.
        /// </summary>
        public DataTable GetCashQuery(ReportQueryParameterModel rptQueryParamsModel)
        {
            StringBuilder lsSQL = new StringBuilder();
            List<DbParameter> conditionParams = new List<DbParameter>();
            // mamount takes payamount minus change, multiplies it by rate, then subtracts
            // realamount and rmbchange. For example, payamount 100, change 0, rate 1, realamount
            // 95 and rmbchange 0 give 5. xamount is always 0.
            lsSQL.Append(@" SELECT  x.*, 0 AS xamount,
		(x.payamount - x.change) * x.rate -  x.realamount - x.rmbchange AS mamount  ");

            // The outer name column is added only for the ITypes whose matching LEFT JOIN is
            // appended after x is closed, so the column list and those joins must change together.
            if (rptQueryParamsModel.IType == 1 || rptQueryParamsModel.IType == 5)
            {
                lsSQL.Append("  , b.vch_paymode AS paymode");
            }
            else if (rptQueryParamsModel.IType == 2)
            {
                lsSQL.Append("  , t.vch_operator as operator ");
            }
            // In the inner query x, income carries realamount only when the pay mode's
            // ch_incomeflag is Y, and a NULL flag counts as N. reincome and unreincome split
            // realamount by ch_receivedflag, and a NULL received flag lands in unreincome.
            lsSQL.Append("  FROM    ( SELECT    ");

            if (rptQueryParamsModel.IType == 2)
            {
                lsSQL.Append(" a.vch_operID  as item , ");
            }
            else if (rptQueryParamsModel.IType == 1 || rptQueryParamsModel.IType == 5)
            {
                lsSQL.Append(" A.ch_paymodeno  as item , ");
            }
            else if (rptQueryParamsModel.IType == 3)
            {
                lsSQL.Append(" d.vch_computer as item , ");
            }
            else if (rptQueryParamsModel.IType == 4)
            {
                lsSQL.Append(@" case when  b.ch_bustype = '01' then '早市' 
                                    when   b.ch_bustype = '02' then '午市' 
                                    when   b.ch_bustype = '03' then '晚市' 
else '' end  as item , ");
            }
            // payamount and face follow the same cases. For pay mode '88' with ch_kind '2',
            // num_face is multiplied by vch_voucherno cast to an integer, so face 50 with voucher
            // text 3 gives 150. Otherwise a face value larger in magnitude replaces num_payamount,
            // so face 100 against payamount 80 gives 100. face is '1' for pay mode '88' or
            // whenever the face value is larger, and rmbpay is payamount times num_rate.
            lsSQL.Append(@"       A.ch_payno AS payno ,
                                                    A.num_rate AS rate ,
                                                    CASE WHEN A.ch_paymodeno = '88' THEN '1'
                                                         WHEN ABS(num_face) > ABS(A.num_payamount) THEN '1'
                                                         ELSE '0'
                                                    END AS face ,
                                                    ( CASE WHEN A.ch_paymodeno = '88'
                                                                AND A.ch_kind = '2'
                                                           THEN num_face * CAST(vch_voucherno as INT )
                                                           WHEN ABS(num_face) > ABS(A.num_payamount)
                                                           THEN num_face
                                                           ELSE ( A.num_payamount )
                                                      END ) * A.num_rate AS rmbpay ,
                                                    CASE WHEN A.ch_paymodeno = '88'
                                                              AND A.ch_kind = '2'
                                                         THEN num_face * CAST(vch_voucherno as INT )
                                                         WHEN ABS(num_face) > ABS(A.num_payamount)
                                                         THEN num_face
                                                         ELSE ( A.num_payamount )
                                                    END AS payamount ,
                                                    A.num_change_rmb AS rmbchange ,
                                                    A.num_payamount AS payt ,
                                                    A.num_change AS change ,
                                                    A.num_amount_diff AS diff ,
                                                    A.num_realamount AS realamount ,
                                                    ( CASE ifnull(c.ch_incomeflag, 'N')
                                                        WHEN 'Y' THEN A.num_realamount
                                                        ELSE 0
                                                      END ) AS income ,
                                                    CASE WHEN A.ch_paymodeno = '88'
                                                              AND A.ch_kind = '2' THEN ''
                                                         ELSE A.vch_voucherno
                                                    END AS voucherno ,
                                                    A.dt_operdate AS operdate ,
                                                  --  ( SELECT TOP 1
                                                  --              ifnull(t_m_pay.ch_memo, '')
                                                  --    FROM      t_m_pay
                                                  --    WHERE     t_m_pay.ch_payno = A.ch_payno
                                                  --              AND t_m_pay.vch_memberno = A.vch_voucherno
                                                 --   ) 
                                                   '' AS vch_memo,
                                                 (CASE c.ch_receivedflag WHEN 'Y' THEN A.num_realamount ELSE 0 END) AS reincome,
                                                (CASE WHEN ifnull(c.ch_receivedflag,'') <> 'Y'  THEN A.num_realamount ELSE 0 END) AS unreincome
                                          FROM      selrofen_u_checkout_detail A ,
                                                    selrofen_bt_paymode c ,
                                                    selrofen_u_checkout_master b
 LEFT JOIN (SELECT DISTINCT ch_payno,vch_computer FROM selrofen_u_checkout_detail) d ON d.ch_payno = b.ch_payno
                                          WHERE     A.ch_payno = b.ch_payno
                                                    AND A.ch_paymodeno = c.ch_paymodeno
                                                    AND b.ch_state = 'Y'
                                                    AND b.dt_operdate >= @beginDate
                                                        AND b.dt_operdate < @endDate
                                            ");

            // At most one filter is applied, chosen by IType and only when its field is non-empty.
            // For IType 1 the pay mode value is used as a LIKE pattern exactly as given, so it
            // acts as a plain match unless the caller includes wildcards.
            if (rptQueryParamsModel.IType == 2 && !string.IsNullOrEmpty(rptQueryParamsModel.OperID))
            {
                lsSQL.Append(" AND a.vch_operID = @operID  ");
                conditionParams.Add(CreateConditionParameter("@operID", rptQueryParamsModel.OperID));
            }
            else if (rptQueryParamsModel.IType == 1 && !string.IsNullOrEmpty(rptQueryParamsModel.ItemClsNo))
            {
                lsSQL.Append(" AND a.ch_paymodeno LIKE @itemClsNo ");
                conditionParams.Add(CreateConditionParameter("@itemClsNo", rptQueryParamsModel.ItemClsNo));
            }
            else if (rptQueryParamsModel.IType == 3 && !string.IsNullOrEmpty(rptQueryParamsModel.Computer))
            {
                lsSQL.Append(" AND d.vch_computer = @computer ");
                conditionParams.Add(CreateConditionParameter("@computer", rptQueryParamsModel.Computer));
            }
            else if (rptQueryParamsModel.IType == 4 && !string.IsNullOrEmpty(rptQueryParamsModel.BusType))
            {
                // The period label is mapped to its code and bound as a parameter. Any other value
                // is passed through unchanged, so a caller can also send the code itself, such as
                // 01.
                lsSQL.Append(" AND b.ch_bustype = @busType ");
                string busTypeCode = rptQueryParamsModel.BusType;
                if (busTypeCode == "早市") { busTypeCode = "01"; }
                else if (busTypeCode == "午市") { busTypeCode = "02"; }
                else if (busTypeCode == "晚市") { busTypeCode = "03"; }
                conditionParams.Add(CreateConditionParameter("@busType", busTypeCode));
            }
            else if (rptQueryParamsModel.IType == 5 && !string.IsNullOrEmpty(rptQueryParamsModel.SheetNo))
            {
                // The || operator concatenates in both SQLite and PostgreSQL, so the sheet number
                // matches anywhere inside ch_payno; for example, 123 matches any pay number
                // containing 123.
                lsSQL.Append(" AND b.ch_payno like '%' || @sheetNo || '%' ");
                conditionParams.Add(CreateConditionParameter("@sheetNo", rptQueryParamsModel.SheetNo));
            }

            lsSQL.Append(" ) as x ");

            // Alias b is reused here for selrofen_bt_paymode in the outer query. It is separate from
            // the checkout master b inside x.
            if (rptQueryParamsModel.IType == 1 || rptQueryParamsModel.IType == 5)
            {
                lsSQL.Append(" LEFT JOIN selrofen_bt_paymode b ON x.item = b.ch_paymodeno ");
            }
            else if (rptQueryParamsModel.IType == 2)
            {
                lsSQL.Append(@" LEFT JOIN (SELECT vch_operID,vch_operator FROM  selrofen_sys_operator
		UNION ALL SELECT '0000','超级管理员') t ON x.item  = t.vch_operID ");
            }

            string sql = lsSQL.ToString();

            DbParameter[] attched = null;
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");

                DbParameter[] parameters = new DbParameter[]{
                            new Npgsql.NpgsqlParameter("@BEGINDATE",rptQueryParamsModel.BeginDate){DbType=DbType.DateTime},
                            new Npgsql.NpgsqlParameter("@ENDDATE",rptQueryParamsModel.EndDate){DbType=DbType.DateTime}
                        };

                attched = parameters;
            }
            else
            {
                DbParameter[] parameters = new DbParameter[]{
                            new System.Data.SQLite.SQLiteParameter("@beginDate",rptQueryParamsModel.BeginDate){DbType=DbType.DateTime},
                            new System.Data.SQLite.SQLiteParameter("@endDate",rptQueryParamsModel.EndDate){DbType=DbType.DateTime}
                        };

                attched = parameters;

            }
            attched = attched.Concat(conditionParams).ToArray();

            var dt = _dataHelper.ExecuteQueryAsDataTable(sql, CommandType.Text, parameterValues: attched);
            return dt;
        }

        /// <summary>
        /// Totals the payment lines of settled checkouts by income flag and by the IType grouping:
        /// 1 and 2 group by pay mode and operator and join both names, 3 by computer, 4 by business
        /// period label, and 5 by pay sheet. Any other IType groups by income flag alone. Only the
        /// date range filters the rows, so no condition parameters are built.
        /// </summary>
        public DataTable GetCashSummaryQuery(ReportQueryParameterModel rptQueryParamsModel)
        {

            StringBuilder lsSQL = new StringBuilder();
            // mamount is fixed at 0 in this summary.
            lsSQL.Append(@" SELECT  x.*, 0 AS mamount ");
            // The paymode and operator columns read aliases b and t, which are joined only for
            // IType 1 or 2 after x is closed.
            if (rptQueryParamsModel.IType == 1 || rptQueryParamsModel.IType == 2)
            {
                lsSQL.Append("  , b.vch_paymode AS paymode");
                lsSQL.Append("  , t.vch_operator as operator ");
            }
            // The inner query aggregates detail rows. Its WHERE on b.ch_state drops detail lines
            // that have no matching master, even though the master is LEFT JOINed.
            lsSQL.Append("  FROM    ( SELECT    ");
            if (rptQueryParamsModel.IType == 1 || rptQueryParamsModel.IType == 2)
            {
                lsSQL.Append(" A.ch_paymodeno  as item , ");
                lsSQL.Append(" a.vch_operID  as item2 , ");
            }
            else if (rptQueryParamsModel.IType == 3)
            {
                lsSQL.Append(" d.vch_computer as item , ");

            }
            else if (rptQueryParamsModel.IType == 4)
            {
                lsSQL.Append(@" case when  b.ch_bustype = '01' then '早市' 
                                    when   b.ch_bustype = '02' then '午市' 
                                    when   b.ch_bustype = '03' then '晚市' 
else '' end  as item , ");

            }
            else if (rptQueryParamsModel.IType == 5)
                lsSQL.Append("  A.ch_payno as item , ");

            // The sums reuse the per-line payamount rule. facediff adds the part of the face value
            // above the settled amount, so face 100 with realamount 95 adds 5, while lines whose
            // face does not exceed the paid amount add 0. c.ch_incomeflag can be selected bare
            // because it is in the GROUP BY.
            lsSQL.Append(@"      SUM(CASE WHEN a.ch_paymodeno = '88'
                                      AND a.ch_kind = '2'
                                 THEN num_face * CAST(vch_voucherno as INT )
                                 WHEN ABS(num_face) > ABS(a.num_payamount) THEN num_face
                                 ELSE ( a.num_payamount )
                            END) AS payamount ,
                        SUM(( CASE WHEN a.ch_paymodeno = '88'
                                        AND a.ch_kind = '2'
                                   THEN num_face * CAST(vch_voucherno as INT )
                                   WHEN ABS(num_face) > ABS(a.num_payamount) THEN num_face
                                   ELSE ( a.num_payamount )
                              END ) * a.num_rate) AS rmbpay ,
                        SUM(a.num_change_rmb) AS rmbchange ,
                        SUM(a.num_amount_diff) AS diff ,
                        SUM(a.num_realamount) AS realamount ,
                        SUM(CASE WHEN a.ch_paymodeno = '88'
                                      AND a.ch_kind = '2'
                                 THEN num_face * CAST(vch_voucherno as INT )
                                      - num_realamount
                                 WHEN ABS(num_face) > ABS(a.num_payamount)
                                 THEN num_face - num_realamount
                                 ELSE 0
                            END) AS facediff ,
                        c.ch_incomeflag AS incomeflag ,
                        SUM(num_change) AS change
                                          FROM      selrofen_u_checkout_detail A 
                                                      LEFT JOIN selrofen_u_checkout_master b ON A.ch_payno = b.ch_payno
                    LEFT JOIN selrofen_bt_paymode c ON A.ch_paymodeno = c.ch_paymodeno
 LEFT JOIN (SELECT DISTINCT ch_payno,vch_computer FROM selrofen_u_checkout_detail) d ON d.ch_payno = b.ch_payno
                                          WHERE      b.ch_state = 'Y'
                                                    AND b.dt_operdate >= @beginDate
                                                        AND b.dt_operdate < @endDate
                                                    GROUP BY c.ch_incomeflag
                                            ");
            // These columns extend the GROUP BY that ends the body above, matching the item
            // columns chosen earlier so that every non-aggregated column is grouped. For IType 4,
            // grouping by b.ch_bustype also covers the CASE label derived from it.
            if (rptQueryParamsModel.IType == 2 || rptQueryParamsModel.IType == 1)
            {
                lsSQL.Append(" , a.vch_operID ");
                lsSQL.Append(" , a.ch_paymodeno ");
            }
            else if (rptQueryParamsModel.IType == 3)
            {
                lsSQL.Append(" , d.vch_computer ");

            }
            else if (rptQueryParamsModel.IType == 4)
            {
                lsSQL.Append(@" , b.ch_bustype ");

            }
            else if (rptQueryParamsModel.IType == 5)
                lsSQL.Append(" , b.ch_payno ");

            lsSQL.Append(" ) as x ");

            // x.item holds the pay mode code and x.item2 the operator ID. Alias b here is the pay
            // mode table, separate from the checkout master b inside x.
            if (rptQueryParamsModel.IType == 1 || rptQueryParamsModel.IType == 2)
            {
                lsSQL.Append(" LEFT JOIN selrofen_bt_paymode b ON x.item = b.ch_paymodeno ");
                lsSQL.Append(@" LEFT JOIN (SELECT vch_operID,vch_operator FROM  selrofen_sys_operator
		UNION ALL SELECT '0000','超级管理员') t ON x.item2  = t.vch_operID ");
            }


            string sql = lsSQL.ToString();

            DbParameter[] attched = null;

            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");

                DbParameter[] parameters = new DbParameter[]{
                            new Npgsql.NpgsqlParameter("@beginDate",rptQueryParamsModel.BeginDate){DbType=DbType.DateTime},
                            new Npgsql.NpgsqlParameter("@endDate",rptQueryParamsModel.EndDate){DbType=DbType.DateTime}
                        };
                attched = parameters;
            }

            else
            {
                DbParameter[] parameters = new DbParameter[]{
                            new System.Data.SQLite.SQLiteParameter("@beginDate",rptQueryParamsModel.BeginDate){DbType=DbType.DateTime},
                            new System.Data.SQLite.SQLiteParameter("@endDate",rptQueryParamsModel.EndDate){DbType=DbType.DateTime}
                        };
                attched = parameters;
            }


            var dt = _dataHelper.ExecuteQueryAsDataTable(lsSQL.ToString(), CommandType.Text, parameterValues: attched);

            return dt;
        }

        /// <summary>
        /// Lists single payment lines of settled checkouts in the date range, with the pay mode
        /// name, operator name and computer. The ItemClsNo and OperID filters apply whatever IType
        /// is, and then IType adds at most one of computer (3), business period (4) or pay sheet
        /// (5). payamount and voucherno follow the same pay mode '88' rules as the cash query.
        /// </summary>
        public DataTable GetCashSummaryDetail(ReportQueryParameterModel rptQueryParamsModel)
        {

            StringBuilder lsSQL = new StringBuilder();
            List<DbParameter> conditionParams = new List<DbParameter>();
            // computer2 is the line's own vch_computer, while computer comes from subquery d,
            // which yields one row per distinct pay number and computer pair. A sheet whose lines
            // carry two computers therefore repeats each of its lines once per computer.
            lsSQL.Append(@"    SELECT    a.int_flowID AS flowID ,
            a.ch_payno AS payno,
            a.ch_paymodeno AS paymodeno,
			c.vch_paymode AS paymode,
            a.num_rate AS rate,
            CASE WHEN a.ch_paymodeno = '88'
                      AND a.ch_kind = '2'
                 THEN num_face * CAST(vch_voucherno as INT)
                 WHEN ABS(num_face) > ABS(a.num_payamount) THEN num_face
                 ELSE ( a.num_payamount )
            END  payamount,
            a.num_change AS change,
            a.num_change_rmb as changermb,
            a.num_amount_diff AS diff,
            a.num_realamount AS realamount ,
            a.num_face AS face,
            CASE WHEN a.ch_paymodeno = '88'
                      AND a.ch_kind = '2' THEN ''
                 ELSE a.vch_voucherno
            END  voucherno,
            a.num_card_remain AS card_remain,
            a.num_card_point AS card_point,
            a.num_point AS point,
            a.ch_hqflag AS hqflag,
            a.vch_operID AS operID,
            a.dt_operdate AS operdate,
            a.vch_computer AS computer2,
            d.vch_computer AS computer,
            t.vch_operator AS operator,
            0 as mamount
  FROM      selrofen_u_checkout_detail a
            LEFT JOIN selrofen_u_checkout_master b ON a.ch_payno = b.ch_payno
            LEFT JOIN selrofen_bt_paymode c ON a.ch_paymodeno = c.ch_paymodeno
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
  WHERE     b.ch_state = 'Y'
            AND b.dt_operdate >= @beginDate
            AND b.dt_operdate < @endDate
");
            if (!string.IsNullOrEmpty(rptQueryParamsModel.ItemClsNo))
            {
                lsSQL.Append(" AND a.ch_paymodeno = @itemClsNo ");
                conditionParams.Add(CreateConditionParameter("@itemClsNo", rptQueryParamsModel.ItemClsNo));
            }
            if (!string.IsNullOrEmpty(rptQueryParamsModel.OperID))
            {
                lsSQL.Append(" AND a.vch_operID = @operID ");
                conditionParams.Add(CreateConditionParameter("@operID", rptQueryParamsModel.OperID));
            }
            if (rptQueryParamsModel.IType == 3 && !string.IsNullOrEmpty(rptQueryParamsModel.Computer))
            {
                lsSQL.Append(" AND d.vch_computer = @computer ");
                conditionParams.Add(CreateConditionParameter("@computer", rptQueryParamsModel.Computer));
            }
            else if (rptQueryParamsModel.IType == 4 && !string.IsNullOrEmpty(rptQueryParamsModel.BusType))
            {
                // An unrecognized label leaves the code empty, so only rows whose ch_bustype is
                // empty match. The value is one of three fixed codes or empty, and it is appended
                // into the text.
                string wherebustype = "";
                if (rptQueryParamsModel.BusType == "早市") { wherebustype = "01"; }
                else if (rptQueryParamsModel.BusType == "午市") { wherebustype = "02"; }
                else if (rptQueryParamsModel.BusType == "晚市") { wherebustype = "03"; }
                lsSQL.Append(" AND b.ch_bustype = '" + wherebustype + "' ");
            }
            else if (rptQueryParamsModel.IType == 5 && !string.IsNullOrEmpty(rptQueryParamsModel.SheetNo))
            {
                lsSQL.Append(" AND b.ch_payno = @sheetNo ");
                conditionParams.Add(CreateConditionParameter("@sheetNo", rptQueryParamsModel.SheetNo));
            }


            string sql = lsSQL.ToString();

            DbParameter[] attched = null;

            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");

                DbParameter[] parameters = new DbParameter[]{
                            new Npgsql.NpgsqlParameter("@beginDate",rptQueryParamsModel.BeginDate){DbType=DbType.DateTime},
                            new Npgsql.NpgsqlParameter("@endDate",rptQueryParamsModel.EndDate){DbType=DbType.DateTime}
                        };
                attched = parameters;

            }
            else
            {
                DbParameter[] parameters = new DbParameter[]{
                            new System.Data.SQLite.SQLiteParameter("@beginDate",rptQueryParamsModel.BeginDate){DbType=DbType.DateTime},
                            new System.Data.SQLite.SQLiteParameter("@endDate",rptQueryParamsModel.EndDate){DbType=DbType.DateTime}
                        };
                attched = parameters;
            }
            attched = attched.Concat(conditionParams).ToArray();

            var dt = _dataHelper.ExecuteQueryAsDataTable(lsSQL.ToString(), CommandType.Text, parameterValues: attched);

            return dt;
        }


        /// <summary>
        /// Reads every pay mode code and name, ordered by code, and maps them onto PayModeModel
        /// through the Paymodeno and Paymode aliases. It takes no filter and builds no parameters.
        /// </summary>
        public List<PayModeModel> GetPayMode()
        {
            var sql = @"SELECT  ch_paymodeno AS Paymodeno,
                                 vch_paymode AS Paymode
                        FROM    selrofen_bt_paymode
                        ORDER BY ch_paymodeno  ";

            var list = _dataHelper.ExecuteQueryAsListWithMapper<PayModeModel>(sql, CommandType.Text);
            return list.ToList();
        }

        /// <summary>
        /// Lists ordered dish lines whose net quantity, num_num minus num_back, is not zero; for
        /// example, 3 ordered and 1 returned gives 2. Rows must fall inside both a date range and a
        /// time-of-day window. IType 2 selects masters with ch_state 'N' and every other IType
        /// selects 'Y'. totalmoney is price plus added price for one unit, not multiplied by
        /// quantity.
        /// </summary>
        public DataTable GetConsumptionFlow(ReportQueryParameterModel rptQueryParamsModel)
        {

            // substr(b.dt_operdate, 12, 8) takes eight characters from position 12, which for text
            // laid out as yyyy-MM-dd HH:mm:ss is the HH:mm:ss part. The window compares these
            // strings with both ends included, so the times must use the same zero-padded form.
            // The WHERE on b also drops lines without a master despite the LEFT JOIN.
            StringBuilder lsSQL = new StringBuilder();

            lsSQL.Append(@"      SELECT    a.ch_billno AS billno , a.int_id as id,
            a.ch_tableno AS tableno ,
            a.ch_dishno AS dishno ,
            a.vch_spec AS spec ,
            a.num_num - a.num_back AS num_num ,
            a.num_price AS price ,
            a.int_discount AS discount ,
          --  vch_print_memo = f_get_order_memo(a.ch_billno, a.ch_tableno,
          --                                        a.int_id) ,
             CASE WHEN ifnull(a.ch_suitflag, 'N') = 'N' THEN '否'
                 ELSE '是'
            END AS suitflag ,
            CASE WHEN ifnull(a.ch_specialflag, 'N') = 'N' THEN '否'
                 ELSE '是'
            END AS specialflag ,
            CASE WHEN ifnull(a.ch_faviurable, 'N') = 'N' THEN '否'
                 ELSE '是'
            END AS faviurable ,
            CASE WHEN ifnull(a.ch_presentflag, 'N') = 'N' THEN '否'
                 ELSE '是'
            END AS presentflag ,
            a.vch_operID AS operID ,
            a.dt_operdate AS operdate ,
            d.vch_computer AS computer ,
            c.ch_seriesno AS seriesno ,
            num_price_add AS price_add ,
            t.vch_operator AS operator,
            z.vch_dishname AS dishname,
            a.num_price+num_price_add AS totalmoney
  FROM      selrofen_u_orderdish AS a
            LEFT JOIN selrofen_u_checkout_master b ON a.ch_billno = b.ch_billno
                                                  AND a.ch_payno = b.ch_payno
            LEFT JOIN selrofen_bt_dish c ON a.ch_dishno = c.ch_dishno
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
            LEFT JOIN selrofen_bt_dish z ON z.ch_dishno = a.ch_dishno
  WHERE     a.num_num - a.num_back <> 0
            AND  substr(b.dt_operdate , 12 ,8) >= @beginTime 
            AND  substr(b.dt_operdate , 12 ,8) <= @endTime 
            AND b.dt_operdate >= @beginDate
            AND b.dt_operdate < @endDate
            
");
            if (rptQueryParamsModel.IType == 2)
            {
                lsSQL.Append(" AND b.ch_state = 'N' ");
            }
            else
            {
                lsSQL.Append(" AND b.ch_state = 'Y' ");
            }

            string sql = lsSQL.ToString();

            DbParameter[] attched = null;

            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");

                // All four values are bound as strings, so both the date and the time-of-day
                // comparisons are textual. gBeginDate and gEndDate supply the time window.
                DbParameter[] parameters = new DbParameter[]{
                            new Npgsql.NpgsqlParameter("@BEGINDATE",rptQueryParamsModel.BeginDate){DbType=DbType.String},
                            new Npgsql.NpgsqlParameter("@ENDDATE",rptQueryParamsModel.EndDate){DbType=DbType.String},
                            new Npgsql.NpgsqlParameter("@BEGINTIME",rptQueryParamsModel.gBeginDate){DbType=DbType.String},
                            new Npgsql.NpgsqlParameter("@ENDTIME",rptQueryParamsModel.gEndDate){DbType=DbType.String}
                        };
                attched = parameters;
            }

            else
            {
                DbParameter[] parameters = new DbParameter[]{
                            new System.Data.SQLite.SQLiteParameter("@beginDate",rptQueryParamsModel.BeginDate){DbType=DbType.String},
                            new System.Data.SQLite.SQLiteParameter("@endDate",rptQueryParamsModel.EndDate){DbType=DbType.String},
                            new System.Data.SQLite.SQLiteParameter("@beginTime",rptQueryParamsModel.gBeginDate){DbType=DbType.String},
                            new System.Data.SQLite.SQLiteParameter("@endTime",rptQueryParamsModel.gEndDate){DbType=DbType.String}
                        };
                attched = parameters;
            }

            var dt = _dataHelper.ExecuteQueryAsDataTable(sql, CommandType.Text, parameterValues: attched);

            return dt;
        }

        /// <summary>
        /// Builds a parameter from the same provider the date parameters use, chosen by the same
        /// IsSqlite flag, so one command does not mix SQLite and Npgsql parameters. The value is
        /// passed as given and its database type is inferred by the provider.
        /// </summary>
        private static DbParameter CreateConditionParameter(string name, object value)
        {
            if (!ClientConfig.Current.IsSqlite)
            {
                return new Npgsql.NpgsqlParameter(name, value);
            }
            return new System.Data.SQLite.SQLiteParameter(name, value);
        }
    }
}
