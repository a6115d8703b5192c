/*
 * Builds SQL text for manager reports and runs it through _dataHelper.ExecuteQueryAsDataTable,
 * returning the resulting DataTable. The reports cover dish sales by a chosen key, allowance use,
 * takeaway bills, phone call records and table occupancy. Each report method joins fixed SQL
 * fragments chosen by fields of ReportQueryParameterModel. It adds optional filters as named
 * parameters made by CreateFilterParameter, and it uses SQLite or Npgsql parameter types according
 * to ClientConfig.Current.IsSqlite. The date-bounded reports build begin and end date parameters
 * and append filter parameters after them. Methods whose SQL uses ifnull replace it with coalesce
 * on the non-SQLite path.
 */
using EVMETOR.Middleware.Models.Reports;
using EVMETOR.Middleware.Services.Reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using EVMETOR.Client.Common;
namespace EVMETOR.Services.Reports
{
    /// <summary>
    /// 经理查询服务实现
    /// </summary>
    public partial class MangerQueryService:IMangerQueryService
    {
        #region 经理查询

        /// <summary>
        /// <para>经理查询--菜品营业统计</para>
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        public DataTable ManagerQueryConsumption(ReportQueryParameterModel rptQueryParamsModel)
        {
            // Builds a two-level query. An inner subquery x sums order lines per key chosen by
            // IType, and the outer SELECT joins display names onto x and groups again by key and
            // name. IType values Operator, TypeNo, Series, DishNo, PluNo and SpecType are each
            // handled in every branch below. The statement is only complete for one of these
            // values, because the inner item or spec column comes only from those branches.
            System.Text.StringBuilder dishQuerySb = new StringBuilder();
            // Optional filter parameters are collected here and merged after the two date
            // parameters just before execution.
            List<DbParameter> filterParameters = new List<DbParameter>();
            // SpecType groups by spec alone, so its outer select has no item column; every other
            // type reports item together with the totals.
            if (rptQueryParamsModel.IType == (int)QueryType.SpecType)
            {
                // abs makes the reported quantity and receivable non-negative. Receivable is the
                // inner amount minus present, discount and allowance.
                dishQuerySb.Append(@"SELECT    abs(SUM(x.num)) AS num ,
                                    abs(SUM(x.amount - x.present - x.discount-x.allowance)) AS recevable  ");
            }
            else
            {
                dishQuerySb.Append(@"SELECT  x.item ,
                                    abs(SUM(x.num)) AS num ,
                                    abs(SUM(x.amount - x.present - x.discount-x.allowance)) AS recevable  ");
            }

            // The name column depends on which lookup is joined after the subquery: t for
            // operators and dishes, y for series and types.
            if (rptQueryParamsModel.IType == (int)QueryType.Operator)
            {
                dishQuerySb.Append(@" , t.vch_operator as itemname   ");
            }
            else if (rptQueryParamsModel.IType == (int)QueryType.TypeNo
                    || rptQueryParamsModel.IType == (int)QueryType.Series)
            {
                dishQuerySb.Append(@" , y.VchSeriesname AS itemname  ");
            }
            else if (rptQueryParamsModel.IType == (int)QueryType.DishNo)
            {
                dishQuerySb.Append(@" , t.vch_dishname AS itemname   ");
            }
            else if (rptQueryParamsModel.IType == (int)QueryType.PluNo)
            {
                // PluNo splits a dish by spec, so both the dish name and the spec are reported.
                dishQuerySb.Append(@" ,t.vch_dishname AS itemname ,x.spec as spec ");
            }
            else if (rptQueryParamsModel.IType == (int)QueryType.SpecType)
            {
                dishQuerySb.Append(@"  ,x.spec as spec ");
            }
            // Opens the inner subquery x. The key columns appended next end with a comma because
            // the aggregate list follows them directly.
            dishQuerySb.Append(@"                   
                                FROM    ( SELECT   
");

            if (rptQueryParamsModel.IType == (int)QueryType.DishNo)
            {
                // Dish numbers are trimmed here and again in the later join to selrofen_bt_dish,
                // so padded and unpadded codes meet on the same key.
                dishQuerySb.Append(@" trim(a.ch_dishno)  as item , ");
            }
            else if (rptQueryParamsModel.IType == (int)QueryType.PluNo)
            {
                // A null spec becomes an empty string, so lines without a spec form one group with
                // lines whose spec is empty.
                dishQuerySb.Append(@" trim(a.ch_dishno)  as item , ifnull(a.vch_spec, '') as spec ,");
            }
            else if (rptQueryParamsModel.IType == (int)QueryType.SpecType)
            {
                // Lines with no spec are grouped under the label '无' here, and the matching GROUP
                // BY repeats the same ifnull expression.
                dishQuerySb.Append(@" ifnull(a.vch_spec, '无') as spec ,");
            }
            else if (rptQueryParamsModel.IType == (int)QueryType.Series)
            {
                // Series and type keys come from the dish master b, so order lines whose dish has
                // no match in selrofen_bt_dish get a null key.
                dishQuerySb.Append(@" b.ch_seriesno  as item , ");
            }
            else if (rptQueryParamsModel.IType == (int)QueryType.TypeNo)
            {
                dishQuerySb.Append(@" b.ch_typeno as item , ");
            }
            else if (rptQueryParamsModel.IType == (int)QueryType.Operator)
            {
                // The operator key is the order line's operator, the same column that the OperID
                // filter tests.
                dishQuerySb.Append(@" a.vch_operID as item , ");
            }
            // BusMode "2" reports returned quantities. num_back replaces the net num_num -
            // num_back in every sum, and checkouts in state 'T' are admitted alongside 'Y'.
            if (rptQueryParamsModel.BusMode == "2") {
                // Worked example for one line with num_back 2, num_price 10, num_price_add 1,
                // num_allowance 0 and int_discount 90. amount = 2*10+1+0 = 21 and discount =
                // 21*(100-90)*0.01 = 2.1. If ch_presentflag is 'Y', present = 21*90*0.01 = 18.9.
                // Multiplying by 1.00 keeps integer quantities from producing integer arithmetic.
                dishQuerySb.Append(@"    SUM(num_back) AS num , --数量
                                    SUM(a.num_allowance) AS allowance , --折让券额
                                    SUM(( ( num_back )*1.00 * num_price ) + num_price_add+a.num_allowance) AS amount ,
                                    SUM(( ( num_back )*1.00 * num_price + num_price_add+a.num_allowance ) * ( 100- int_discount )* 0.01) AS discount ,  --折扣
                                    SUM(CASE ch_presentflag
                                          WHEN 'Y'
                                          THEN ( ( num_back )*1.00 * num_price + num_price_add+a.num_allowance )
                                               * int_discount * 0.01
                                          ELSE 0
                                        END) AS present  --赠送
                                         FROM      selrofen_u_orderdish a
                                                    LEFT JOIN selrofen_bt_dish b ON trim(a.ch_dishno) = trim(b.ch_dishno)
                                                    LEFT JOIN selrofen_u_checkout_master c ON a.ch_payno = c.ch_payno
                                                    LEFT JOIN selrofen_u_master e ON c.ch_billno = e.ch_billno
                                                    LEFT JOIN ( SELECT DISTINCT
                                                                        ch_payno ,
                                                                        vch_computer
                                                                FROM    selrofen_u_checkout_detail
                                                              ) d ON d.ch_payno = c.ch_payno
                                          WHERE    1 = 1
                                         ");
                // Only lines with something returned count. A null c.ch_state fails both
                // comparisons, so lines with no checkout master row drop out despite the LEFT
                // JOIN.
                dishQuerySb.Append(@"
                                                     AND ( c.ch_state = 'Y'
                                                              OR c.ch_state = 'T'
                                                            )
                                                        AND a.num_back > 0
                                           ");

            } else {
                // The net sold quantity is ordered minus returned. Example: num_num 5, num_back 1,
                // num_price 10, num_price_add 2, num_allowance 3 and int_discount 90 give amount =
                // 4*10+2+3 = 45 and discount = 45*0.1 = 4.5. For a non-present line the outer
                // receivable is 45 - 0 - 4.5 - 3 = 37.5.
                dishQuerySb.Append(@"    SUM(num_num - num_back) AS num , --数量
                                    SUM(a.num_allowance) AS allowance , --折让券额
                                    SUM(( ( num_num - num_back )*1.00 * num_price ) + num_price_add+a.num_allowance) AS amount ,
                                    SUM(( ( num_num - num_back )*1.00 * num_price + num_price_add+a.num_allowance ) * ( 100- int_discount )* 0.01) AS discount ,  --折扣
                                    SUM(CASE ch_presentflag
                                          WHEN 'Y'
                                          THEN ( ( num_num - num_back )*1.00 * num_price + num_price_add+a.num_allowance )
                                               * int_discount * 0.01
                                          ELSE 0
                                        END) AS present  --赠送
                                         FROM      selrofen_u_orderdish a
                                                    LEFT JOIN selrofen_bt_dish b ON trim(a.ch_dishno) = trim(b.ch_dishno)
                                                    LEFT JOIN selrofen_u_checkout_master c ON a.ch_payno = c.ch_payno
                                                    LEFT JOIN selrofen_u_master e ON c.ch_billno = e.ch_billno
                                                    LEFT JOIN ( SELECT DISTINCT
                                                                        ch_payno ,
                                                                        vch_computer
                                                                FROM    selrofen_u_checkout_detail
                                                              ) d ON d.ch_payno = c.ch_payno
                                          WHERE    1 = 1
                                         ");
                // Only checkouts in state 'Y' count. Because the test is on the left-joined c,
                // order lines without a checkout master row are excluded.
                dishQuerySb.Append(@" AND c.ch_state = 'Y'  ");

            }



            // IsNormalDay chooses between the operation timestamp and the business date column.
            // Both bounds are inclusive and are bound as @beginDate and @endDate.
            if (rptQueryParamsModel.IsNormalDay)
            {
                dishQuerySb.Append(@"  AND c.dt_operdate >= @beginDate
                                                    AND c.dt_operdate <= @endDate ");
            }
            else
            {
                dishQuerySb.Append(@" AND c.dt_date >= @beginDate
                                                    AND c.dt_date <= @endDate ");

            }

            // Each optional filter appends its condition and its parameter together, so SQL
            // placeholders and the parameter list stay in step. A null or empty value skips the
            // filter.
            if (!string.IsNullOrEmpty(rptQueryParamsModel.BusType))
            {
                dishQuerySb.Append(@" AND c.ch_bustype = @busType");
                filterParameters.Add(CreateFilterParameter("@busType", rptQueryParamsModel.BusType));
            }
            if (!string.IsNullOrEmpty(rptQueryParamsModel.OperID))
            {
                dishQuerySb.Append(@" AND a.vch_operID = @operID");
                filterParameters.Add(CreateFilterParameter("@operID", rptQueryParamsModel.OperID));
            }
            // The series filter applies only to the dish and PLU breakdowns. For other types
            // ItemClsNo is ignored even when it is set.
            if ((rptQueryParamsModel.IType == (int)QueryType.DishNo
                || rptQueryParamsModel.IType == (int)QueryType.PluNo)
                && !string.IsNullOrEmpty(rptQueryParamsModel.ItemClsNo))
            {
                dishQuerySb.Append(@" AND b.ch_seriesno = @itemClsNo");
                filterParameters.Add(CreateFilterParameter("@itemClsNo", rptQueryParamsModel.ItemClsNo));
            }
            // The inner GROUP BY must use the same expression as the key column chosen above;
            // otherwise the selected item is not a grouped value.
            if (rptQueryParamsModel.IType == (int)QueryType.Operator)
            {
                dishQuerySb.Append(@" GROUP BY a.vch_operID ");
            }
            else if (rptQueryParamsModel.IType == (int)QueryType.TypeNo)
            {
                dishQuerySb.Append(@"  GROUP BY b.ch_typeno ");
            }
            else if (rptQueryParamsModel.IType == (int)QueryType.Series)
            {
                dishQuerySb.Append(@"  GROUP BY b.ch_seriesno  ");
            }
            else if (rptQueryParamsModel.IType == (int)QueryType.DishNo)
            {
                dishQuerySb.Append(@"GROUP BY trim(a.ch_dishno) ");
            }
            else if (rptQueryParamsModel.IType == (int)QueryType.PluNo)
            {
                // Grouping repeats the ifnull of the key column, so null and empty specs of one
                // dish fall into the same group.
                dishQuerySb.Append(@"GROUP BY trim(a.ch_dishno) , ifnull(a.vch_spec, '')  ");
            }
            else if (rptQueryParamsModel.IType == (int)QueryType.SpecType) //点菜做法
            {
                dishQuerySb.Append(@"GROUP BY ifnull(a.vch_spec, '无')  ");
            }

            // Closes the inner subquery; the joins that follow add display names keyed on x.item.
            dishQuerySb.Append(" ) AS x  ");

            // DishNo and PluNo look up the name in the dish master by the trimmed number already
            // held in x.item.
            if (rptQueryParamsModel.IType == (int)QueryType.DishNo)
            {
                dishQuerySb.Append(@" LEFT JOIN selrofen_bt_dish t ON x.item  = trim(t.ch_dishno) ");
            }
            else if (rptQueryParamsModel.IType == (int)QueryType.PluNo)
            {
                dishQuerySb.Append(@" LEFT JOIN selrofen_bt_dish t ON x.item  = trim(t.ch_dishno) ");
            }
            else if (rptQueryParamsModel.IType == (int)QueryType.Operator)
            {
                // The extra '0000' row gives the built-in administrator a display name, since it
                // is not listed in selrofen_sys_emp.
                dishQuerySb.Append(@" LEFT JOIN (SELECT  vch_empno as vch_operID,
                                                    vch_empname as vch_operator
                                            FROM    selrofen_sys_emp
                                            UNION ALL
                                            SELECT  '0000' ,
                                                    '超级管理员') t ON x.item  = t.vch_operID ");
            }
            else if (rptQueryParamsModel.IType == (int)QueryType.TypeNo
                    || rptQueryParamsModel.IType == (int)QueryType.Series)
            {
                // Series and type names come from one union, so TypeNo and Series share a join.
                // Both number columns are exposed as ChSeriesno and matched against x.item, and
                // only VchSeriesname is read from y.
                dishQuerySb.Append(@"  LEFT JOIN ( SELECT  ch_seriesno AS ChSeriesno ,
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
            // IsDefault appends a WHERE whose only condition is 1=1, placed between the joins and
            // the outer GROUP BY.
            if (rptQueryParamsModel.IsDefault)
            {
                dishQuerySb.Append(@"  Where  1=1 ");
            }
            // The outer grouping is by key plus display name. For every non-SpecType case, the
            // trailing comma here is completed by the name column added just below.
            if (rptQueryParamsModel.IType != (int)QueryType.SpecType)
            {
                dishQuerySb.Append(@" GROUP BY x.item ,");
            }
            else
            {
                dishQuerySb.Append(@" GROUP BY  ");
            }
            // Because x.item is also grouped, a key with no lookup match still gets its own row,
            // with a null name.
            if (rptQueryParamsModel.IType == (int)QueryType.Operator)
            {
                dishQuerySb.Append(@" t.vch_operator ");
            }
            else if (rptQueryParamsModel.IType == (int)QueryType.Series
                || rptQueryParamsModel.IType == (int)QueryType.TypeNo)
            {
                dishQuerySb.Append(@"  y.VchSeriesname  ");
            }
            else if (rptQueryParamsModel.IType == (int)QueryType.PluNo)
            {
                // PluNo needs spec in the outer grouping too; otherwise lines of one dish with
                // different specs would merge into one row.
                dishQuerySb.Append(@" t.vch_dishname, x.spec ");
            }
            else if (rptQueryParamsModel.IType == (int)QueryType.DishNo)
            {
                dishQuerySb.Append(@" t.vch_dishname ");
            }
            else if (rptQueryParamsModel.IType == (int)QueryType.SpecType)
            {
                dishQuerySb.Append(@" x.spec ");
            }


            string sqlstr = dishQuerySb.ToString();
            DbParameter[] dbParameters = null;
            // On the non-SQLite path every ifnull in the text becomes coalesce. This is a plain
            // substring replace over the whole statement, so any identifier or literal containing
            // that text would change as well.
            if (!ClientConfig.Current.IsSqlite)
            {
                sqlstr = sqlstr.Replace("ifnull", "coalesce");
                // Dates are bound with DbType.DateTime on both providers, so the comparisons run
                // against date-time values rather than text.
                dbParameters = new Npgsql.NpgsqlParameter[]
                {
                    new Npgsql.NpgsqlParameter("@BEGINDATE", rptQueryParamsModel.BeginDate) { DbType = DbType.DateTime },
                    new Npgsql.NpgsqlParameter("@ENDDATE", rptQueryParamsModel.EndDate) {  DbType = DbType.DateTime }
                };
            }
            else {
                dbParameters = new System.Data.SQLite.SQLiteParameter[]
                {
                    new SQLiteParameter("@beginDate", rptQueryParamsModel.BeginDate) { DbType = DbType.DateTime },
                    new SQLiteParameter("@endDate", rptQueryParamsModel.EndDate) { DbType = DbType.DateTime }
                };
            }
            // When filters exist, the two date parameters are inserted at the front of
            // filterParameters and that list becomes the array. With no filters the date array is
            // passed as it is. Example: with BusType and OperID set, the order is begin date, end
            // date, @busType, @operID.
            if (filterParameters.Count > 0)
            {
                filterParameters.InsertRange(0, dbParameters);
                dbParameters = filterParameters.ToArray();
            }
            // The caller receives the table exactly as _dataHelper returns it; no rows are
            // processed here.
            var table = _dataHelper.ExecuteQueryAsDataTable(sqlstr, CommandType.Text, dbParameters);
            return table;
        }

        /// <summary>
        /// <para>经理查询--菜品退菜统计</para>
        /// </summary>
        /// <param name="rptQueryParamsModel"> </param>
        /// <returns></returns>
        public DataTable ManagerQueryReturnDish(ReportQueryParameterModel rptQueryParamsModel)
        {
            return null;
        }

        /// <summary>
        /// <para>经理查询--折扣使用情况（折让券使用情况）</para>
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        public DataTable ManagerQueryDiscountUse(ReportQueryParameterModel rptQueryParamsModel)
        {
            // BusMode "1" returns one row per order line that carries an allowance. Any other
            // value returns rows aggregated per checkout operator, allowance number, name and
            // amount. Both branches share the same base conditions, date filter and operator
            // filter.
            string sqlstr = string.Empty;
            List<DbParameter> filterParameters = new List<DbParameter>();
            if (string.Equals(rptQueryParamsModel.BusMode,"1"))//餐饮
            {
                // Each detail row reports num as 1 and allowance_amunt equal to num_allowance,
                // matching the columns that the aggregated branch sums. t1 names the operator who
                // entered the line and t2 the operator on the checkout. The WHERE tests
                // b.ch_state, so lines without a checkout master never appear, and lines whose
                // num_num equals num_back are excluded. allowancename falls back to the allowance
                // number, then to an empty string.
                sqlstr = sqlstr + string.Format(@"SELECT  a.ch_payno AS payno ,
                            a.int_id AS int_id ,
                            trim(a.ch_dishno) AS dishno ,
                            d.vch_dishname AS dishname ,
                            ifnull(a.vch_spec, '') AS spec ,
                            ifnull(a.ch_allowanceno,'') AS allowanceno ,
                            ifnull(c.vch_allowancename,  ifnull(a.ch_allowanceno, '')) AS allowancename ,
                            a.num_allowance AS aloowance ,
                            a.num_allowance * 1 AS allowance_amunt ,
                            1 AS num ,
                            b.vch_operID AS check_operID ,
                            a.vch_operID AS operID ,
                            t1.vch_operator AS operator ,
                            t2.vch_operator AS check_operator
                    FROM    selrofen_u_orderdish a
                            LEFT JOIN ( SELECT DISTINCT
                                                ch_allowanceno ,
                                                vch_allowancename
                                        FROM    selrofen_bt_dish_allowance
                                      ) c ON a.ch_allowanceno = c.ch_allowanceno
                            LEFT JOIN selrofen_u_checkout_master b ON a.ch_payno = b.ch_payno
                            LEFT JOIN selrofen_bt_dish d ON trim(a.ch_dishno) = trim(d.ch_dishno) --and ifnull(a.vch_spec, '') = ifnull(d.vch_spec, '')
                            LEFT JOIN ( SELECT  vch_empno as vch_operID,
                                                    vch_empname as vch_operator
                                            FROM    selrofen_sys_emp
                                            UNION ALL
                                            SELECT  '0000' ,
                                                    '超级管理员'
                                      ) t1 ON a.vch_operID = t1.vch_operID
                            LEFT JOIN ( SELECT  vch_empno as vch_operID,
                                                    vch_empname as vch_operator
                                            FROM    selrofen_sys_emp
                                            UNION ALL
                                            SELECT  '0000' ,
                                                    '超级管理员'
                                      ) t2 ON b.vch_operID = t2.vch_operID
                    WHERE   a.ch_allowanceflag = 'Y'
                            AND b.ch_state IN ( 'Y', 'T' )
                            AND ( a.num_num - a.num_back ) <> 0
                           ");
                // Uses the same date column choice as the consumption query, applied here to the
                // checkout master b.
                if (rptQueryParamsModel.IsNormalDay)
                {
                    sqlstr = sqlstr + string.Format(@"  AND b.dt_operdate >= @beginDate
                                                    AND b.dt_operdate <= @endDate ");
                }
                else
                {
                    sqlstr = sqlstr + string.Format(@" AND b.dt_date >= @beginDate
                                                    AND b.dt_date <= @endDate ");

                }
                // This operator filter tests the checkout operator b.vch_operID, not the operator
                // who entered the line.
                if (!string.IsNullOrEmpty(rptQueryParamsModel.OperID))
                {
                    sqlstr = sqlstr + string.Format(@"    AND b.vch_operID = @operID");
                    filterParameters.Add(CreateFilterParameter("@operID", rptQueryParamsModel.OperID));
                }
                // Detail rows are ordered by checkout operator, allowance number, allowance name
                // and amount.
                sqlstr = sqlstr + string.Format(@"
                            AND ifnull(b.vch_computer, '') LIKE '%'
                    ORDER BY b.vch_operID ,
                            a.ch_allowanceno ,
                            ifnull(c.vch_allowancename,  ifnull(a.ch_allowanceno, '')) ,
                            a.num_allowance");
            }
            else {
                // In the aggregated rows, num counts the order lines in each group, since
                // ch_allowanceflag is 'Y' on every row that passes the WHERE. allowance_amunt sums
                // num_allowance, and different amounts under one allowance number form separate
                // rows. Example: three lines with a 5.00 allowance under one operator and
                // allowance number give num 3 and allowance_amunt 15.00.
                sqlstr = sqlstr + string.Format(@" SELECT  b.vch_operID AS operID ,
                                        t.vch_operator AS operator ,
                                        ifnull(a.ch_allowanceno,'') AS allowanceno ,
                                        ifnull(c.vch_allowancename, ifnull(a.ch_allowanceno, '')) AS allowancename ,
                                        a.num_allowance AS allowance ,
                                        SUM(a.num_allowance ) AS allowance_amunt ,
                                        COUNT(a.ch_allowanceflag) AS num
                                FROM    selrofen_u_orderdish a
                                        LEFT JOIN ( SELECT DISTINCT
                                                            ch_allowanceno ,
                                                            vch_allowancename
                                                    FROM    selrofen_bt_dish_allowance
                                                  ) c ON a.ch_allowanceno = c.ch_allowanceno
                                        LEFT JOIN selrofen_u_checkout_master b ON a.ch_payno = b.ch_payno
                                        LEFT JOIN ( SELECT  vch_empno as vch_operID,
                                                    vch_empname as vch_operator
                                            FROM    selrofen_sys_emp
                                            UNION ALL
                                            SELECT  '0000' ,
                                                    '超级管理员'
                                                  ) t ON b.vch_operID = t.vch_operID
                                WHERE   a.ch_allowanceflag = 'Y'
                                        AND b.ch_state IN ( 'Y', 'T' )
                                        AND ( a.num_num - a.num_back ) <> 0
                                        ");
                if (rptQueryParamsModel.IsNormalDay)
                {
                    sqlstr = sqlstr + string.Format(@"  AND b.dt_operdate >= @beginDate
                                                    AND b.dt_operdate <= @endDate ");
                }
                else
                {
                    sqlstr = sqlstr + string.Format(@" AND b.dt_date >= @beginDate
                                                    AND b.dt_date <= @endDate ");

                }
                if (!string.IsNullOrEmpty(rptQueryParamsModel.OperID))
                {
                    sqlstr = sqlstr + string.Format(@"    AND b.vch_operID = @operID");
                    filterParameters.Add(CreateFilterParameter("@operID", rptQueryParamsModel.OperID));
                }
                // HAVING drops groups whose net quantity sums to zero. The WHERE already removes
                // lines with a zero net, so this only happens when positive and negative nets
                // cancel.
                sqlstr = sqlstr + string.Format(@" AND ifnull(b.vch_computer, '') LIKE '%'
                                GROUP BY b.vch_operID ,
                                        a.ch_allowanceno ,
                                        ifnull(c.vch_allowancename,  ifnull(a.ch_allowanceno, '')),
                                        a.num_allowance ,
                                        t.vch_operator
                                HAVING  SUM(a.num_num - a.num_back) <> 0
                                ORDER BY b.vch_operID ,
                                        a.ch_allowanceno ,
                                        ifnull(c.vch_allowancename,  ifnull(a.ch_allowanceno, '')),
                                        a.num_allowance 
                                ");
            }

            // Parameters are assembled the same way as in ManagerQueryConsumption: dates first,
            // then any filters.
            DbParameter[] dbParameters = null;
            if (!ClientConfig.Current.IsSqlite)
            {
                sqlstr = sqlstr.Replace("ifnull", "coalesce");
                dbParameters = new Npgsql.NpgsqlParameter[]
                {
                    new Npgsql.NpgsqlParameter("@BEGINDATE", rptQueryParamsModel.BeginDate) { DbType = DbType.DateTime },
                    new Npgsql.NpgsqlParameter("@ENDDATE", rptQueryParamsModel.EndDate) {  DbType = DbType.DateTime }
                };
            }
            else
            {
                dbParameters = new System.Data.SQLite.SQLiteParameter[]
                {
                    new SQLiteParameter("@beginDate", rptQueryParamsModel.BeginDate) { DbType = DbType.DateTime },
                    new SQLiteParameter("@endDate", rptQueryParamsModel.EndDate) { DbType = DbType.DateTime }
                };
            }
            if (filterParameters.Count > 0)
            {
                filterParameters.InsertRange(0, dbParameters);
                dbParameters = filterParameters.ToArray();
            }
            var table = _dataHelper.ExecuteQueryAsDataTable(sqlstr, CommandType.Text, dbParameters);
            return table;
        }

        /// <summary>
        /// <para>经理查询--外卖单统计</para>
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        public DataTable ManagerQueryTakeAway(ReportQueryParameterModel rptQueryParamsModel)
        {
            // Lists takeaway bills from selrofen_u_togo with delivery details and the checkout
            // they were paid on. The join to b requires both the bill number and the pay number to
            // match. t names the takeaway operator, and t2 names the operator recorded on the
            // takeaway row.
            string sqlstr = string.Empty;
            List<DbParameter> filterParameters = new List<DbParameter>();
            // total is cost minus discount, blotout and allowance, plus intend; for cost 100,
            // discount 10, blotout 0.5, allowance 5 and intend 3 it is 87.5. LIKE '%' holds for
            // any non-null vch_togo_operID, so bills with a null takeaway operator are left out.
            sqlstr = sqlstr + string.Format(@"   SELECT    a.ch_billno AS billno ,
                                                    a.num_cost AS cost ,
                                                    a.num_discount AS discount ,
                                                    a.num_present AS present ,
                                                    a.num_blotout AS blotout ,
                                                    a.num_intend AS intend ,
                                                    a.vch_togo_operID AS togo_operID ,
                                                    a.vch_address as addr, 
                                                    a.vch_person as per,
                                                    a.vch_tel as tel,
                                                    a.dt_deliver AS deliver ,
                                                    a.ch_payflag AS payflag ,
                                                    a.ch_payno AS payno ,
                                                    b.dt_operdate AS operdate ,
                                                    b.vch_operID AS operID ,
                                                    b.vch_computer AS computer ,
                                                    t.vch_operator AS togo_operator ,
                                                    t2.vch_operator AS operator,
			                                                     a.num_allowance as num_allowance,
                                                     a.num_cost - a.num_discount - a.num_blotout - a.num_allowance + a.num_intend AS total
                                          FROM      selrofen_u_togo AS a
                                                    LEFT JOIN selrofen_u_checkout_master b ON a.ch_billno = b.ch_billno
                                                                                          AND a.ch_payno = b.ch_payno
                                                    LEFT JOIN ( SELECT  vch_empno as vch_operID,
                                                    vch_empname as vch_operator
                                            FROM    selrofen_sys_emp
                                            UNION ALL
                                            SELECT  '0000' ,
                                                    '超级管理员'
                                                              ) t ON a.vch_togo_operID = t.vch_operID
                                                    LEFT JOIN ( SELECT  vch_empno as vch_operID,
                                                    vch_empname as vch_operator
                                            FROM    selrofen_sys_emp
                                            UNION ALL
                                            SELECT  '0000' ,
                                                    '超级管理员'
                                                              ) t2 ON a.vch_operID = t2.vch_operID
                                          WHERE      ( a.vch_togo_operID LIKE '%' )
                                                    
                                                    
                                                    --AND b.ch_state = 'Y'
");
            // The date condition is on the left-joined checkout b. A takeaway bill with no
            // matching checkout row has null dates and is therefore excluded.
            if (rptQueryParamsModel.IsNormalDay)
            {
                sqlstr = sqlstr + string.Format(@"  AND b.dt_operdate >= @beginDate
                                                    AND b.dt_operdate <= @endDate ");
            }
            else
            {
                sqlstr = sqlstr + string.Format(@" AND b.dt_date >= @beginDate
                                                    AND b.dt_date <= @endDate ");

            }
            // OperID filters on the takeaway operator here, not on the checkout operator.
            if (!string.IsNullOrEmpty(rptQueryParamsModel.OperID))
            {
                sqlstr = sqlstr + string.Format(@"    AND a.vch_togo_operID = @operID");
                filterParameters.Add(CreateFilterParameter("@operID", rptQueryParamsModel.OperID));
            }

            string sqlstr2 = sqlstr.ToString();
            // Date and filter parameters are built as in the other date-bounded reports.
            DbParameter[] dbParameters = null;
            if (!ClientConfig.Current.IsSqlite)
            {
                sqlstr2 = sqlstr2.Replace("ifnull", "coalesce");
                dbParameters = new Npgsql.NpgsqlParameter[]
                {
                    new Npgsql.NpgsqlParameter("@BEGINDATE", rptQueryParamsModel.BeginDate) { DbType = DbType.DateTime },
                    new Npgsql.NpgsqlParameter("@ENDDATE", rptQueryParamsModel.EndDate) {  DbType = DbType.DateTime }
                };
            }
            else {
                dbParameters = new System.Data.SQLite.SQLiteParameter[]
                {
                    new SQLiteParameter("@beginDate", rptQueryParamsModel.BeginDate) { DbType = DbType.DateTime },
                    new SQLiteParameter("@endDate", rptQueryParamsModel.EndDate) { DbType = DbType.DateTime }
                };
            }
            if (filterParameters.Count > 0)
            {
                filterParameters.InsertRange(0, dbParameters);
                dbParameters = filterParameters.ToArray();
            }
            var table = _dataHelper.ExecuteQueryAsDataTable(sqlstr, CommandType.Text, dbParameters);
            return table;
        }


        /// <summary>
        /// <para>经理查询--电话来电记录统计</para>
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        public DataTable ManagerQueryTelReceive(ReportQueryParameterModel rptQueryParamsModel)
        {
            // Lists incoming call records with the operator name. The date window always applies
            // to a.dt_date, and IsNormalDay has no effect on this report.
            string sqlstr = string.Empty;
            DbParameter[] dbParameters = null;
            // Parameters are built before the SQL because the optional flag filter below extends
            // this array. Only the Npgsql path passes the dates through Convert.ToDateTime.
            if (!ClientConfig.Current.IsSqlite)
            {
                dbParameters = new Npgsql.NpgsqlParameter[]
                {
                    new Npgsql.NpgsqlParameter("@beginDate", Convert.ToDateTime(rptQueryParamsModel.BeginDate)) { DbType = DbType.DateTime },
                    new Npgsql.NpgsqlParameter("@endDate", Convert.ToDateTime(rptQueryParamsModel.EndDate)) {  DbType = DbType.DateTime }
                };
            }
            else
            {
                dbParameters = new System.Data.SQLite.SQLiteParameter[]
                {
                    new SQLiteParameter("@beginDate", rptQueryParamsModel.BeginDate) { DbType = DbType.DateTime },
                    new SQLiteParameter("@endDate", rptQueryParamsModel.EndDate) { DbType = DbType.DateTime }
                };
            }
            // Rows with an empty phone number are excluded. A null vch_tel also fails the <> test,
            // so those rows are excluded too.
            sqlstr = sqlstr + string.Format(@"     SELECT    a.vch_tel AS tel ,
                                            a.vch_operid AS operid ,
                                            a.dt_date AS date ,
                                            a.ch_flag AS flag ,
                                            t.vch_operator AS operator
                                  FROM      selrofen_u_tmp_togo_tel a
                                            LEFT JOIN ( SELECT  vch_empno as vch_operID,
                                                    vch_empname as vch_operator
                                            FROM    selrofen_sys_emp
                                            UNION ALL
                                            SELECT  '0000' ,
                                                    '超级管理员'
                                                      ) t ON a.vch_operid = t.vch_operID
                                  WHERE     ( a.dt_date >= @beginDate
                                              AND a.dt_date <=  @endDate
                                            )
                                            AND vch_tel <> ''
");
            // Without OtherApprFlag the command runs with only the two date parameters.
            if (!string.IsNullOrEmpty(rptQueryParamsModel.OtherApprFlag))
            {
                sqlstr = sqlstr + string.Format(@"    AND a.ch_flag = @flag");
                // A new list is seeded with the date parameters, so the flag parameter is appended
                // after them.
                List<DbParameter> filterParameters = new List<DbParameter>(dbParameters);
                filterParameters.Add(CreateFilterParameter("@flag", rptQueryParamsModel.OtherApprFlag));
                dbParameters = filterParameters.ToArray();
            }

            var table = _dataHelper.ExecuteQueryAsDataTable(sqlstr, CommandType.Text, dbParameters);
            return table;

        }

        /// <summary>
        /// Counts tables per table type: total, open, empty, guest count and open amount. The query
        /// binds no parameters.
        /// </summary>
        public DataTable TableInfoQuery(ReportQueryParameterModel rptQueryParamsModel)
        {
            string sqlstr = string.Empty;

            // The first branch matches each table to an open entry with the same bill number and
            // no way number; COUNT(b.ch_tableno) counts the matched tables and the difference
            // gives the empty count. The second branch counts way entries in state '1', and its
            // WHERE on b drops unmatched tables, so there emptyCount is 0. Example: 5 tables, 2
            // open normally and 1 way entry give 5/2/3 and 1/1/0, summing to 6/3/3. UNION keeps
            // one copy of rows identical in every column.
            sqlstr = sqlstr + string.Format(@" SELECT  c.vch_typename AS typename ,
        a.typeno AS typeno ,
        SUM(a.totalCount) AS totalCount ,
        SUM(a.openCount) AS openCount ,
        SUM(a.person) AS person ,
        SUM(a.cost) AS cost ,
        SUM(a.emptyCount) AS emptyCount
FROM    ( SELECT    a.ch_typeno AS typeno ,
                    COUNT(a.ch_tableno) AS totalCount ,
                    COUNT(b.ch_tableno) AS openCount ,
                    COUNT(a.ch_tableno) - COUNT(b.ch_tableno) AS emptyCount ,
                    SUM(ifnull(b.int_person, 0)) AS person ,
                    SUM(ifnull(b.num_cost, 0)) AS cost
          FROM      selrofen_bt_table a
                    LEFT JOIN selrofen_u_tmp_table b ON a.ch_tableno = b.ch_tableno
                                                    AND b.ch_billno = a.ch_billno
                                                    AND ifnull(b.ch_wayno, '') = ''
          GROUP BY  a.ch_typeno
          UNION
          SELECT    a.ch_typeno AS typeno ,
                    COUNT(a.ch_tableno) AS totalCount ,
                    COUNT(b.ch_tableno) AS openCount ,
                    COUNT(a.ch_tableno) - COUNT(b.ch_tableno) AS emptyCount ,
                    SUM(ifnull(b.int_person, 0)) AS person ,
                    SUM(ifnull(b.num_cost, 0)) AS cost
          FROM      selrofen_bt_table a
                    LEFT JOIN selrofen_u_tmp_table b ON a.ch_tableno = b.ch_tableno
          WHERE     ifnull(b.ch_wayno, '') != ''
                    AND b.ch_state = '1'
          GROUP BY  a.ch_typeno
        ) AS a
        LEFT JOIN selrofen_bt_table_type c ON a.typeno = c.ch_typeno
GROUP BY c.vch_typename ,
        a.typeno
");

            // Only the ifnull rewrite differs between providers, since no parameters are bound.
            if (!ClientConfig.Current.IsSqlite)
            {
                sqlstr = sqlstr.Replace("ifnull", "coalesce");
            }
            var table = _dataHelper.ExecuteQueryAsDataTable(sqlstr, CommandType.Text, null);
            return table;
        }


        /// <summary>
        /// Lists every table with its open state, plus one extra row for each way entry in state
        /// '1' on a table, ordered by table number.
        /// </summary>
        public DataTable TableInfoDetailQuery(ReportQueryParameterModel rptQueryParamsModel)
        {
            string sqlstr = string.Empty;

            // The first branch shows each table once: '在用' when an open entry with the same bill
            // number and no way number exists, '空闲' otherwise, with an empty WayName. The second
            // branch names each way entry as the table name plus the way name in brackets, or the
            // way number when the name is empty; table A01 with way number 2 and no name becomes
            // A01(2). rowid is always 1, and ORDER BY sorts the combined union.
            sqlstr = sqlstr + string.Format(@" SELECT 1 AS rowid, a.ch_tableno AS Tableno ,
        a.vch_tablename AS Tablename ,
        a.ch_typeno AS Typeno ,
        a.ch_billno AS Billno ,
        CASE WHEN ifnull(e.ch_billno, '') = '' THEN '空闲'
             ELSE '在用'
        END AS state ,
        e.ch_wayno AS WayNo ,
        '' AS WayName ,
        c.vch_typename AS TypeName ,
        ifnull(e.num_cost, 0) * 1.00 AS Cost
FROM    selrofen_bt_table AS a
        LEFT JOIN selrofen_bt_table_type c ON a.ch_typeno = c.ch_typeno
        LEFT JOIN selrofen_u_tmp_table e ON e.ch_billno = a.ch_billno
                                        AND a.ch_tableno = e.ch_tableno
                                        AND ifnull(e.ch_wayno, '') = ''                                        

union 

SELECT  1 AS rowid,a.ch_tableno AS Tableno ,
        CASE WHEN ifnull(f.ch_wayname, '') = ''
             THEN a.vch_tablename || '('|| e.ch_wayno || ')'
             ELSE a.vch_tablename || '(' || f.ch_wayname || ')'
        END AS Tablename ,
        a.ch_typeno AS Typeno ,
        a.ch_billno AS Billno ,
        CASE WHEN ifnull(e.ch_billno, '') = '' THEN '空闲'
             ELSE '在用'
        END AS STATE ,
        e.ch_wayno AS Wayno ,
        f.ch_wayname AS WayName ,
        c.vch_typename AS TypeName ,
        ifnull(e.num_cost, 0) * 1.00 AS Cost
FROM    selrofen_bt_table AS a
        LEFT JOIN selrofen_bt_table_area b ON a.ch_areano = b.ch_areano
        LEFT JOIN selrofen_bt_table_type c ON a.ch_typeno = c.ch_typeno
        LEFT JOIN selrofen_u_tmp_table e ON a.ch_tableno = e.ch_tableno
        LEFT JOIN selrofen_u_tmp_master d ON e.ch_billno = d.ch_billno
        LEFT JOIN selrofen_bt_way f ON e.ch_wayno = f.ch_wayno
WHERE   ifnull(e.ch_wayno, '') != ''
        AND e.ch_state = '1'        


order by Tableno

");

            // As in TableInfoQuery, only the function name changes between providers.
            if (!ClientConfig.Current.IsSqlite)
            {
                sqlstr = sqlstr.Replace("ifnull", "coalesce");
            }
            var table = _dataHelper.ExecuteQueryAsDataTable(sqlstr, CommandType.Text, null);
            return table;
        }


        #endregion

        /// <summary>
        /// 按当前数据库类型创建查询条件参数
        /// </summary>
        private static DbParameter CreateFilterParameter(string name, object value)
        {
            // Creates the same provider type as the date parameters, so one array never mixes
            // Npgsql and SQLite parameters. A null value is sent as DBNull.Value, which the
            // provider binds as SQL NULL.
            if (!ClientConfig.Current.IsSqlite)
            {
                return new Npgsql.NpgsqlParameter(name, value ?? DBNull.Value);
            }
            return new SQLiteParameter(name, value ?? DBNull.Value);
        }
    }
}
