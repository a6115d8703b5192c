/*
 * Builds and runs the SQL behind a manager's consumption report: a detailed per-dish breakdown, a
 * one-row-per-group summary, and the lookup lists a report screen fills its filters from. The
 * constructor picks either an SQLite or a PostgreSQL helper, and every query goes through that
 * helper. The two report methods assemble their SQL in fixed order from the same IType switch:
 * select list, inner aggregate select, WHERE filters, GROUP BY, then name joins. They then rewrite
 * SQLite-only functions and bind provider-specific date parameters. Dialect and parameter types
 * are chosen from ClientConfig.Current.IsSqlite, while the helper is chosen from ClientType, so
 * the two settings must agree for a query to run.
 */
using EVMETOR.Client.Common;
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Reports;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.Reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

using System.Linq.Expressions;

namespace EVMETOR.Services.Reports
{
    /// <summary>
    /// 管理者查询
    /// </summary>
    public partial class MangerQueryService : IMangerQueryService
    {
        /// <summary>
        /// Set once in the constructor and shared by every query method; it is never reassigned
        /// afterwards.
        /// </summary>
        private IDatabaseHelper _dataHelper = null;

        public MangerQueryService()
        {
            // A ClientType of "0" opens the local SQLite item data file with the configured
            // password; any other value uses the global PostgreSQL connection string.
            if (ClientConfig.Current.ClientType == "0")
            {
                _dataHelper = new SqliteHelper(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
            }
            else
            {
                _dataHelper = new PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings);
            }
        }

        #region 消费统计

        /// <summary>
        /// 获取消费查询汇总汇总数据
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        public DataTable GetConsumptionQuery(ReportQueryParameterModel rptQueryParamsModel)
        {
            // The SQL is an outer SELECT over an inner aggregate x, so the receivable, average and
            // name lookups can work on the already summed columns.
            StringBuilder cmdText = new StringBuilder();
            // Holds the optional filter parameters, created with the same provider type as the
            // date parameters they are later concatenated with.
            var filterParameters = new List<DbParameter>();
            // The receivable here is amount minus present and discount, as in the summary query.
            // avgAmount returns 0 when the net quantity is zero or null, so a line that was fully
            // returned does not divide by zero.
            cmdText.Append(@"SELECT  x.* ,x.amount - x.present - x.discount AS recevable,CASE when ifnull(x.num,0) = 0  THEN 0 ELSE  x.amount/x.num END AS avgAmount,
                                        y.VchSeriesname AS BigSeriesName ,
                                        z.VchSeriesname AS SmallSeriesName ,
");

            #region 类型字段

            // IType picks the grouping: 1 series, 2 type, 3 operator, 4 computer, 5 business type,
            // 6 pay number, 7 spec. Only 3 and 6 add an operator name column here, taken from the
            // t join appended at the end; each fragment ends with a comma because UnitName
            // follows.
            if (rptQueryParamsModel.IType == 3)
            {
                //操作员
                cmdText.Append(" t.vch_operator as operator  , ");
            }
            else if (rptQueryParamsModel.IType == 6)
            {
                //账单
                cmdText.Append(" t.vch_operator as payname  , ");
            }

            #endregion

            // The outer select list ends here, and the inner aggregate begins; the item column
            // chosen below becomes x.item.
            cmdText.Append(@"                      w.vch_unitname AS UnitName
                                FROM    ( SELECT   
");

            #region 类型字段

            // Each branch aliases its grouping key as item, which the outer joins and callers
            // read; it must match the leading GROUP BY column chosen further down for the same
            // IType.
            if (rptQueryParamsModel.IType == 3)
            {
                //操作员
                cmdText.Append(" a.vch_operID  as item ,a.vch_operID as operID , ");
            }
            else if (rptQueryParamsModel.IType == 1)
            {
                //大类
                cmdText.Append(" b.ch_seriesno  as item , ");
            }
            else if (rptQueryParamsModel.IType == 2)
            {
                //小类
                cmdText.Append(" b.ch_typeno as item , ");
            }
            else if (rptQueryParamsModel.IType == 4)
            {
                //台号
                cmdText.Append(" d.vch_computer as item , ");
            }
            else if (rptQueryParamsModel.IType == 5)
            {
                //市别
                cmdText.Append(@" case when  c.ch_bustype = '01' then '早市' 
                                    when   c.ch_bustype = '02' then '午市' 
                                    when   c.ch_bustype = '03' then '晚市' 
else '' end  as item , ");
            }
            else if (rptQueryParamsModel.IType == 6)
            {
                //账单
                cmdText.Append(@" a.ch_payno as item , c.vch_operID as payid ,
        c.dt_operdate as paydate ,
        a.vch_operID as operID ,
        a.dt_operdate as operdate ,
        a.ch_tableno as tablename ,");
            }
            else if (rptQueryParamsModel.IType == 7)
            {
                //规格（口味做法）
                cmdText.Append(" ifnull(a.vch_spec, '') as item , ");
            }

            #endregion

            // Per dish: amount = (ordered − returned) × price + add-on price. For example, 3
            // ordered, 1 returned, price 10 and add-on 2 gives amount 22; int_discount 90 gives
            // discount 22 × 10 × 0.01 = 2.2; if flagged present, present = 22 × 90 × 0.01 = 19.8,
            // so receivable is 22 − 19.8 − 2.2 = 0. Suit and normal quantities split the net
            // quantity by ch_suitflag.
            cmdText.Append(@"        b.ch_seriesno AS seriesno ,
                                                    b.ch_typeno AS typeno ,
                                                    a.ch_dishno AS dishno ,
                                                    b.vch_dishname AS dishname ,
                                                    b.ch_unitno AS unit ,
                                                    ifnull(a.vch_spec, '') AS spec,
                                                    SUM(num_num) AS num_num ,
                                                    SUM(num_back) AS num_back ,
                                                    SUM(num_num - num_back) AS num ,
                                                    SUM(CASE a.ch_suitflag
                                                          WHEN 'N' THEN 0
                                                          ELSE a.num_num - a.num_back
                                                        END) AS suit_num ,
                                                    SUM(CASE a.ch_suitflag
                                                          WHEN 'N' THEN a.num_num - a.num_back
                                                          ELSE 0
                                                        END) AS nomal_num ,
                                                    SUM(( ( num_num - num_back ) * num_price + num_price_add )) AS amount ,
                                                    SUM(( ( num_num - num_back ) * num_price + num_price_add )
                                                        * ( 100 - int_discount ) * 0.01) AS discount ,
                                                    SUM(CASE ch_presentflag
                                                          WHEN 'Y'
                                                          THEN ( ( num_num - num_back ) * num_price
                                                                 + num_price_add ) * int_discount * 0.01
                                                          ELSE 0
                                                        END) AS present
                                          FROM      selrofen_u_orderdish a ,
                                                    selrofen_bt_dish b ,
                                                    selrofen_u_master e ,
                                                    selrofen_u_checkout_master c
                                             LEFT JOIN (SELECT DISTINCT ch_payno,vch_computer FROM selrofen_u_checkout_detail) d ON d.ch_payno = c.ch_payno
                                          WHERE     a.ch_dishno = b.ch_dishno  
                                                     AND a.ch_payno = c.ch_payno 
                                                     AND c.ch_billno = e.ch_billno 
                                                    AND c.dt_operdate >= @beginDate
                                                    AND c.dt_operdate < @endDate AND c.ch_state = 'Y'  ");

            #region 条件

            // ItemNo is a contains match: it is wrapped in % and compared with both the dish
            // number and the dish spell code.
            if (rptQueryParamsModel.ItemNo != null)
            {
                cmdText.Append(" AND (a.ch_dishno like @itemNo OR b.vch_spell LIKE @itemNo ) ");
                filterParameters.Add(CreateParameter("@itemNo", "%" + rptQueryParamsModel.ItemNo + "%"));
            }
            // A null BusMode applies no business-mode filter; any value other than the literal
            // packing mode is matched exactly against the master's ch_busmode.
            if (rptQueryParamsModel.BusMode != null)
            {
                //业务方式索引0不为全部
                if (rptQueryParamsModel.BusMode != "打包")
                {
                    cmdText.Append(" AND e.ch_busmode = @busMode ");
                    filterParameters.Add(CreateParameter("@busMode", rptQueryParamsModel.BusMode));
                }
                else
                {
                    // For the packing mode the order line's bill, and its int_id, must both appear
                    // among memo rows of the same bill whose print memo contains the literal; the
                    // int_id subquery is also scoped only by bill number.
                    cmdText.Append(string.Format(@" AND a.ch_billno IN (
                                                    SELECT  ch_billno
                                                    FROM    selrofen_u_orderdish_memo
                                                    WHERE   a.ch_billno = selrofen_u_orderdish_memo.ch_billno
                                                            AND selrofen_u_orderdish_memo.vch_print_memo LIKE '%打包%' )
                                                    AND a.int_id IN (
                                                    SELECT  int_id
                                                    FROM    selrofen_u_orderdish_memo
                                                    WHERE   a.ch_billno = selrofen_u_orderdish_memo.ch_billno
                                                            AND selrofen_u_orderdish_memo.vch_print_memo LIKE '%打包%' )"));
                }
            }
            // The class-specific filter is applied only for the IType that groups by that class.
            // Its value goes to LIKE unchanged, so it matches exactly unless the caller includes
            // wildcards.
            if (rptQueryParamsModel.IType == 1)
            {
                //根据大类
                if (rptQueryParamsModel.ItemClsNo != null)
                {
                    cmdText.Append(" AND b.ch_seriesno LIKE @itemClsNo ");
                    filterParameters.Add(CreateParameter("@itemClsNo", rptQueryParamsModel.ItemClsNo));
                }
            }
            else if (rptQueryParamsModel.IType == 2)
            {
                //根据小类
                if (rptQueryParamsModel.SmallClsNo != null)
                {
                    cmdText.Append(" AND b.ch_typeno LIKE @smallClsNo ");
                    filterParameters.Add(CreateParameter("@smallClsNo", rptQueryParamsModel.SmallClsNo));
                }
            }
            else if (rptQueryParamsModel.IType == 3)
            {
                //操作员
                if (rptQueryParamsModel.OperID != null)
                {
                    cmdText.Append(" AND a.vch_operID = @operID ");
                    filterParameters.Add(CreateParameter("@operID", rptQueryParamsModel.OperID));
                }
            }
            else if (rptQueryParamsModel.IType == 4)
            {
                //台号
                if (rptQueryParamsModel.Computer != null)
                {
                    cmdText.Append(" AND d.vch_computer like @computer ");
                    filterParameters.Add(CreateParameter("@computer", rptQueryParamsModel.Computer));
                }
            }
            else if (rptQueryParamsModel.IType == 5)
            {
                //市别
                if (rptQueryParamsModel.BusType != null)
                {
                    cmdText.Append(" AND c.ch_bustype like @busType ");
                    filterParameters.Add(CreateParameter("@busType", rptQueryParamsModel.BusType));
                }
            }
            else if (rptQueryParamsModel.IType == 6)
            {
                //账单
                if (rptQueryParamsModel.SheetNo != null)
                {
                    // Unlike the other per-type filters, the bill number is wrapped in % for a
                    // contains match.
                    cmdText.Append(" AND a.ch_payno like @sheetNo ");
                    filterParameters.Add(CreateParameter("@sheetNo", "%" + rptQueryParamsModel.SheetNo + "%"));
                }
            }
            else if (rptQueryParamsModel.IType == 7)
            {
                //规格（口味做法）
                if (rptQueryParamsModel.Spec != null)
                {
                    // The same ifnull expression as the select and grouping is used, so filtering
                    // for '' finds dishes with no spec.
                    cmdText.Append(" AND ifnull(a.vch_spec, '') like @spec ");
                    filterParameters.Add(CreateParameter("@spec", rptQueryParamsModel.Spec));
                }
            }

            #endregion

            #region 类型分组

            // Every grouping keeps series, type, dish, name, spec and unit, so the detail result
            // has one row per dish and spec within each item. IType 1 and 2 share one GROUP BY
            // that has no separate item column, because their item is already the series or type
            // code.
            if (rptQueryParamsModel.IType == 3)
            {
                //操作员
                cmdText.Append(" GROUP BY a.vch_operID,b.ch_seriesno,b.ch_typeno,a.ch_dishno,b.vch_dishname,ifnull(a.vch_spec,''),b.ch_unitno ");
            }
            else if (rptQueryParamsModel.IType == 1 || rptQueryParamsModel.IType == 2)
            {
                //按大类、小类统计
                cmdText.Append("  GROUP BY b.ch_seriesno,b.ch_typeno,a.ch_dishno,b.vch_dishname,ifnull(a.vch_spec,''),b.ch_unitno  ");
            }
            else if (rptQueryParamsModel.IType == 4)
            {
                //台号统计
                cmdText.Append("GROUP BY d.vch_computer,b.ch_seriesno,b.ch_typeno,a.ch_dishno,b.vch_dishname,ifnull(a.vch_spec,''),b.ch_unitno  ");
            }
            else if (rptQueryParamsModel.IType == 5)
            {
                //市别统计
                cmdText.Append("GROUP BY c.ch_bustype,b.ch_seriesno,b.ch_typeno,a.ch_dishno,b.vch_dishname,ifnull(a.vch_spec,''),b.ch_unitno  ");
            }
            else if (rptQueryParamsModel.IType == 6)
            {
                //以账单号统计
                cmdText.Append(" GROUP BY a.ch_payno,b.ch_seriesno,b.ch_typeno,a.ch_dishno,b.vch_dishname,ifnull(a.vch_spec,''),b.ch_unitno , c.vch_operID, c.dt_operdate, a.vch_operID, a.dt_operdate, a.ch_tableno  ");
            }
            else if (rptQueryParamsModel.IType == 7)
            {
                //以规格统计
                cmdText.Append(" GROUP BY ifnull(a.vch_spec,''),b.ch_seriesno,b.ch_typeno,a.ch_dishno,b.vch_dishname,b.ch_unitno  ");
            }

            #endregion

            // y and z are the same union of series (ParentNo null) and types (ParentNo = series).
            // y is joined on x.item, so BigSeriesName resolves only when item holds a series or
            // type code; z is joined on the dish's type code for SmallSeriesName. The unit join
            // supplies UnitName.
            cmdText.Append(@" ) AS x
                                        LEFT JOIN ( SELECT  ch_seriesno AS ChSeriesno ,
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
                                                  ) AS y ON x.item = y.ChSeriesno
                                        LEFT JOIN ( SELECT  ch_seriesno AS ChSeriesno ,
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
                                                  ) AS z ON x.typeno = z.ChSeriesno
                                        LEFT JOIN selrofen_bt_dish_unit AS w ON x.unit = w.ch_unitno 
");

            #region 类型关联
            // The operator list is extended with a literal '0000' row so that ID resolves to a
            // name; operator grouping joins on the order operator, while bill grouping joins on
            // the checkout operator (payid).
            if (rptQueryParamsModel.IType == 3)
            {
                //操作员
                cmdText.Append(@" LEFT JOIN (SELECT vch_operID,vch_operator FROM  selrofen_sys_operator
		UNION ALL SELECT '0000','超级管理员') t ON x.operID  = t.vch_operID ");
            }
            else if (rptQueryParamsModel.IType == 6)
            {
                //操作员
                cmdText.Append(@" LEFT JOIN (SELECT vch_operID,vch_operator FROM  selrofen_sys_operator
		UNION ALL SELECT '0000','超级管理员') t ON x.payid  = t.vch_operID ");
            }
            #endregion

            // Every "ifnull" in the text, including those in GROUP BY and filters, is replaced by
            // coalesce for PostgreSQL, which has no ifnull.
            var sql = cmdText.ToString();
            DbParameter[] parameters = null;
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
                // The date parameters must be the same provider type as the helper's command; the
                // filter parameters from CreateParameter follow the same IsSqlite switch.
                parameters = new Npgsql.NpgsqlParameter[]
                {
                    new Npgsql.NpgsqlParameter("@BEGINDATE", rptQueryParamsModel.BeginDate){ DbType = DbType.DateTime},
                    new Npgsql.NpgsqlParameter("@ENDDATE", rptQueryParamsModel.EndDate){ DbType = DbType.DateTime}
                };
            }
            else
            {
                parameters = new System.Data.SQLite.SQLiteParameter[]
                {
                    new System.Data.SQLite.SQLiteParameter("@beginDate", rptQueryParamsModel.BeginDate){ DbType = DbType.DateTime},
                    new System.Data.SQLite.SQLiteParameter("@endDate", rptQueryParamsModel.EndDate){ DbType = DbType.DateTime}
                };
            }
            // Date parameters come first, then the filters in the order they were appended; a
            // query with no filters passes just the two dates.
            DataTable dt = _dataHelper.ExecuteQueryAsDataTable(sql, CommandType.Text, parameters.Concat(filterParameters).ToArray());
            return dt;
        }

        /// <summary>
        /// 菜品大小类
        /// </summary>
        /// <returns></returns>
        public IList<DishSeriesModel> GetDishSeries()
        {
            // Series rows have a null ParentNo and empty label/token flags, while type rows carry
            // their series number as ParentNo, so callers can tell the two levels apart in the
            // single list.
            var cmdText = @"SELECT  ch_seriesno AS ChSeriesno,
                        vch_seriesname AS VchSeriesname, NULL AS ParentNo, '' AS LablePrint, '' AS TokenFlag 
                FROM selrofen_bt_dish_series
                UNION ALL
                SELECT  ch_typeno AS ChSeriesno,
                        vch_typename AS VchSeriesname,
                        ch_seriesno AS ParentNo,
                        --ch_giftflag ,
                        --num_giftunit ,
                        --num_giftamount ,
                         ch_labelprint_flag AS LablePrint,
                         ch_tokenflag AS TokenFlag
                        --,vch_picname ,ch_order
                         FROM selrofen_bt_dish_type";
            IList<DishSeriesModel> modelList = _dataHelper.ExecuteQueryAsListWithMapper<DishSeriesModel>(cmdText, CommandType.Text);
            return modelList;
        }

        /// <summary>
        /// 菜品档案
        /// </summary>
        /// <returns></returns>
        public IList<DishModel> GetDish()
        {
            // Stopped dishes (ch_stopflag 'Y') are excluded. A dish whose stop flag is null is
            // also dropped, because a null fails the <> comparison.
            var cmdText = @" SELECT * FROM selrofen_bt_dish WHERE ch_stopflag <> 'Y' ";
            var daoModelList = _dataHelper.ExecuteQueryAsListWithMapper<Middleware.Entities.BaseData.Dish>(cmdText, CommandType.Text);
            // The rows are read as database entities first and then converted to the model type
            // with AutoMapper, so a mapping between the two types must already be configured.
            IList<DishModel> modelList = AutoMapper.Mapper.Map<IList<DishModel>>(daoModelList);
            return modelList;
        }

        /// <summary>
        /// 查询操作员
        /// </summary>
        public List<OperatorModel> QueryOperator()
        {
            // The same literal '0000' row as in the report joins is added, so the filter list
            // offers every operator ID those joins can resolve.
            var sql = @"SELECT vch_operID AS VchOperID,vch_operator AS VchOperator FROM selrofen_sys_operator
UNION ALL
SELECT '0000','超级管理员'";
            IList<OperatorModel> result = _dataHelper.ExecuteQueryAsListWithMapper<OperatorModel>(sql);
            return result.ToList();
        }

        /// <summary>
        /// 查询台号
        /// </summary>
        public DataTable QueryComputer()
        {
            // Computer numbers are taken from the checkout detail rows themselves, not from a
            // master table: distinct, non-null and sorted.
            var sql = @"Select DISTINCT vch_computer AS Computer from selrofen_u_checkout_detail where vch_computer is not null order by vch_computer  
";
            DataTable result = _dataHelper.ExecuteQueryAsDataTable(sql);
            return result;
        }

        /// <summary>
        /// 查询市别
        /// </summary>
        public List<BusyTypeModel> QueryBusType()
        {
            // DISTINCT applies to the code and name pair, so one code with two names would appear
            // twice.
            var sql = @"Select distinct  ch_bustype AS Bustype,vch_name AS  Name FROM selrofen_bt_bustype order by ch_bustype  
";
            IList<BusyTypeModel> result = _dataHelper.ExecuteQueryAsListWithMapper<BusyTypeModel>(sql);
            return result.ToList();
        }

        /// <summary>
        /// 查询天气
        /// </summary>
        public DataTable QueryWeather()
        {
            // Weather codes are returned sorted by their code, with the column aliases weatherno
            // and weathername.
            var sql = @"select ch_weatherno AS weatherno, vch_weathername AS weathername from t_sys_weather order BY ch_weatherno
";
            DataTable result = _dataHelper.ExecuteQueryAsDataTable(sql);
            return result;
        }

        /// <summary>
        /// 查询规格(口味做法)
        /// </summary>
        public DataTable QuerySpec()
        {
            // UNION removes duplicates across both sources, and the null specs of both become '',
            // so a single empty entry stands for "no spec"; this matches the ifnull(vch_spec,'')
            // key used by IType 7.
            string sql = "select distinct  ifnull(vch_spec, '') AS spec  from selrofen_bt_dish union select distinct  ifnull(vch_spec, '') AS spec from selrofen_bt_dish_spec order by  ifnull(vch_spec, '')    ";
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
            }
            DataTable result = _dataHelper.ExecuteQueryAsDataTable(sql);
            return result;
        }

        #endregion

        #region 消费统计汇总

        /// <summary>
        /// 获取消费查询统计汇总数据
        /// </summary>
        /// <param name="rptQueryParamsModel"></param>
        /// <returns></returns>
        public DataTable GetConsumptionSummaryQuery(ReportQueryParameterModel rptQueryParamsModel)
        {
            // The summary has the same outer/inner shape as the detail query, but groups only by
            // the item and adds no dish, unit or small-class columns.
            StringBuilder cmdText = new StringBuilder();
            var filterParameters = new List<DbParameter>();
            // dis and pre are fractions of the amount, e.g. discount 2.2 on amount 22 gives 0.1;
            // all three ratios return 0 when the divisor is zero or null.
            cmdText.Append(@"SELECT  x.* ,
                            x.amount - x.present - x.discount AS recevable ,--应收金额
                            CASE WHEN ifnull(x.num, 0) = 0 THEN 0
                                 ELSE x.amount / x.num
                            END AS avgAmount ,  --均价
		                    CASE WHEN ifnull(x.amount,0) = 0 THEN 0
		                    ELSE x.discount/x.amount END AS dis, -- 折扣率
		                    CASE WHEN ifnull(x.amount,0) = 0 THEN 0
		                    ELSE x.present/x.amount END AS pre  -- 赠送率
");

            #region 类型字段

            // These columns start with a comma because the fixed select list above ends without
            // one; IType 1 and 2 take their name from the y join added for them below.
            if (rptQueryParamsModel.IType == 3)
            {
                //操作员
                cmdText.Append(" , t.vch_operator as operator   ");
            }
            else if (rptQueryParamsModel.IType == 1 || rptQueryParamsModel.IType == 2)
            {
                cmdText.Append(" , y.VchSeriesname AS SeriesName  ");
            }

            #endregion
            // The outer select list ends here and the inner aggregate begins.
            cmdText.Append(@"                   
                                FROM    ( SELECT   
");

            #region 类型字段

            // Each item alias must match the single GROUP BY column chosen below for the same
            // IType, because the item is the only non-aggregated column.
            if (rptQueryParamsModel.IType == 3)
            {
                //操作员
                cmdText.Append(" a.vch_operID  as item , ");
            }
            else if (rptQueryParamsModel.IType == 1)
            {
                //大类
                cmdText.Append(" b.ch_seriesno  as item , ");
            }
            else if (rptQueryParamsModel.IType == 2)
            {
                //小类
                cmdText.Append(" b.ch_typeno as item , ");
            }
            else if (rptQueryParamsModel.IType == 4)
            {
                //台号
                cmdText.Append(" d.vch_computer as item , ");
            }
            else if (rptQueryParamsModel.IType == 5)
            {
                //市别
                cmdText.Append(@" case when  c.ch_bustype = '01' then '早市' 
                                    when   c.ch_bustype = '02' then '午市' 
                                    when   c.ch_bustype = '03' then '晚市' 
else '' end  as item , ");
            }
            else if (rptQueryParamsModel.IType == 6)
            {
                //账单
                cmdText.Append(@" a.ch_payno as item ,");
            }
            else if (rptQueryParamsModel.IType == 7)
            {
                //规格（口味做法）
                cmdText.Append(" ifnull(a.vch_spec, '') as item , ");
            }

            #endregion

            // These totals use the same formulas as the detail query, so for one date range and
            // grouping the summary's amount, discount and present equal the sums of the detail
            // rows.
            cmdText.Append(@"        SUM(num_num - num_back) AS num , --数量
                                    SUM(( ( num_num - num_back ) * num_price ) + num_price_add) AS amount ,
                                    SUM(( ( num_num - num_back ) * num_price + num_price_add ) * ( 100
                                                                                          - int_discount )
                                        * 0.01) AS discount ,  --折扣
                                    SUM(CASE ch_presentflag
                                          WHEN 'Y'
                                          THEN ( ( num_num - num_back ) * num_price + num_price_add )
                                               * int_discount * 0.01
                                          ELSE 0
                                        END) AS present  --赠送
                                          FROM      selrofen_u_orderdish a ,
                                                    selrofen_bt_dish b ,
                                                    selrofen_u_master e ,
                                                    selrofen_u_checkout_master c
 LEFT JOIN (SELECT DISTINCT ch_payno,vch_computer FROM selrofen_u_checkout_detail) d ON d.ch_payno = c.ch_payno
                                          WHERE     a.ch_dishno = b.ch_dishno  
                                                     AND a.ch_payno = c.ch_payno 
                                                     AND c.ch_billno = e.ch_billno 
                                                    AND c.dt_operdate >= @beginDate
                                                    AND c.dt_operdate < @endDate AND c.ch_state = 'Y'  ");

            #region 条件

            // Only the business-mode filter is applied in the summary; the dish-number and
            // per-type filters of the detail query are not added here.
            if (rptQueryParamsModel.BusMode != null)
            {
                //业务方式索引0不为全部
                if (rptQueryParamsModel.BusMode != "打包")
                {
                    cmdText.Append(" AND e.ch_busmode = @busMode ");
                    filterParameters.Add(CreateParameter("@busMode", rptQueryParamsModel.BusMode));
                }
                else
                {
                    cmdText.Append(string.Format(@" AND a.ch_billno IN (
                                                    SELECT  ch_billno
                                                    FROM    selrofen_u_orderdish_memo
                                                    WHERE   a.ch_billno = selrofen_u_orderdish_memo.ch_billno
                                                            AND selrofen_u_orderdish_memo.vch_print_memo LIKE '%打包%' )
                                                    AND a.int_id IN (
                                                    SELECT  int_id
                                                    FROM    selrofen_u_orderdish_memo
                                                    WHERE   a.ch_billno = selrofen_u_orderdish_memo.ch_billno
                                                            AND selrofen_u_orderdish_memo.vch_print_memo LIKE '%打包%' )"));
                }
            }
            #endregion

            #region 类型分组

            // Unlike the detail query, IType 1 and 2 group separately, by series or by type code
            // alone.
            if (rptQueryParamsModel.IType == 3)
            {
                //操作员
                cmdText.Append(" GROUP BY a.vch_operID ");
            }
            else if (rptQueryParamsModel.IType == 1)
            {
                //按大类、小类统计
                cmdText.Append("  GROUP BY b.ch_seriesno  ");
            }
            else if (rptQueryParamsModel.IType == 2)
            {
                //按大类、小类统计
                cmdText.Append("  GROUP BY b.ch_typeno ");
            }
            else if (rptQueryParamsModel.IType == 4)
            {
                //台号统计
                cmdText.Append("GROUP BY d.vch_computer ");
            }
            else if (rptQueryParamsModel.IType == 5)
            {
                //市别统计
                cmdText.Append("GROUP BY c.ch_bustype ");
            }
            else if (rptQueryParamsModel.IType == 6)
            {
                //以账单号统计
                cmdText.Append(" GROUP BY a.ch_payno ");
            }
            else if (rptQueryParamsModel.IType == 7)
            {
                //以规格统计
                cmdText.Append(" GROUP BY ifnull(a.vch_spec,'') ");
            }

            #endregion

            // After the inner aggregate closes, only operator and class groupings join in a name;
            // the other groupings return the item code or label as it is.
            cmdText.Append(@" ) AS x  ");
            #region 类型关联
            // The item here is the order operator ID, joined against the operator list extended
            // with the '0000' row.
            if (rptQueryParamsModel.IType == 3)
            {
                //操作员
                cmdText.Append(@" LEFT JOIN (SELECT vch_operID,vch_operator FROM  selrofen_sys_operator
		UNION ALL SELECT '0000','超级管理员') t ON x.item  = t.vch_operID ");
            }
            else if (rptQueryParamsModel.IType == 1 || rptQueryParamsModel.IType == 2)
            {
                // Because the union holds both series and type codes, a single join on x.item
                // supplies SeriesName for either IType 1 or 2.
                cmdText.Append(@"  LEFT JOIN ( SELECT  ch_seriesno AS ChSeriesno ,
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
            #endregion
            // The dialect rewrite and date parameter binding are the same as in the detail query.
            var sql = cmdText.ToString();
            DbParameter[] parameters = null;
            if (!ClientConfig.Current.IsSqlite)
            {
                sql = sql.Replace("ifnull", "coalesce");
                parameters = new Npgsql.NpgsqlParameter[]
                {
                    new Npgsql.NpgsqlParameter("@BEGINDATE", rptQueryParamsModel.BeginDate){ DbType = DbType.DateTime},
                    new Npgsql.NpgsqlParameter("@ENDDATE", rptQueryParamsModel.EndDate){ DbType = DbType.DateTime}
                };
            }
            else
            {
                parameters = new System.Data.SQLite.SQLiteParameter[]
                {
                    new System.Data.SQLite.SQLiteParameter("@beginDate", rptQueryParamsModel.BeginDate){ DbType = DbType.DateTime},
                    new System.Data.SQLite.SQLiteParameter("@endDate", rptQueryParamsModel.EndDate){ DbType = DbType.DateTime}
                };
            }
            // The two dates come first, then the business-mode parameter if one was added.
            DataTable dt = _dataHelper.ExecuteQueryAsDataTable(sql, CommandType.Text, parameters.Concat(filterParameters).ToArray());
            return dt;
        }

        #endregion

        /// <summary>
        /// 按当前数据库类型创建查询参数
        /// </summary>
        private static DbParameter CreateParameter(string name, object value)
        {
            // The provider is chosen from the same IsSqlite flag as the date parameters, so all
            // parameters in one command share a type.
            if (!ClientConfig.Current.IsSqlite)
            {
                return new Npgsql.NpgsqlParameter(name, value);
            }
            return new System.Data.SQLite.SQLiteParameter(name, value);
        }
    }

}
