/*
 * Builds SQL Server report queries over item data: item master rows, item-to-barcode pairs,
 * price-change history, and gross profit per branch and item or per branch and item class. Each
 * method assembles the SQL text and gathers its parameters from the same SheetQueryParamsEntity,
 * either inline or through GetParam. The method then hands the SQL, the parameters and the
 * PagingDataModel to GCommonDal.GetPagingData and returns its DataTable. The first three methods
 * also append the text from GetGrantSQL for t_bd_item_info. The two profit methods aggregate rows
 * of t_da_jxc_daysum and compute profit and profit rates inside SQL.
 */
using EVMETOR.Renbenor.DAL.Common;
using EVMETOR.Renbenor.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 报表查询DAL
    /// </summary>
    public partial class RptQueryDal
    {
        /// <summary>
        /// 获取商品信息表
        /// </summary>
        public DataTable GetItemInfo(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Every catch block in this file rethrows whatever the query building or GetPagingData
            // raises. Nothing is logged or turned into an empty table, so callers must handle
            // failures themselves.
            try
            {
                // The WHERE clause is built piece by piece. Each optional item condition ends with
                // a dangling "and" that the supplier condition appended later completes.
                StringBuilder sql = new StringBuilder();
                // The scalar subqueries resolve the class name, brand name (base codes of type
                // 'PP') and main supplier name, where the supplier row must have supcust_flag 'S'.
                // A missing row yields NULL rather than dropping the item. The CASE turns
                // combine_sta codes '0' to '7' into display text, and any other code yields NULL.
                // The text ends with a bare "where", so the next appended piece must start with a
                // condition.
                sql.Append(@"
                select rtrim(t_bd_item_info.item_no) as item_no ,
                        t_bd_item_info.item_subno ,
                        t_bd_item_info.item_name ,
                        t_bd_item_info.item_subname ,
                        t_bd_item_info.item_clsno ,
                        item_clsname = ( SELECT TOP 1
                                                item_clsname
                                         FROM   t_bd_item_cls
                                         WHERE  item_clsno = t_bd_item_info.item_clsno
                                       ) ,
                        t_bd_item_info.item_brand ,
                        --t_bd_item_info.item_brandname ,
                        brand_name = (SELECT code_name FROM t_bd_base_code WHERE type_no = 'PP' AND code_id =t_bd_item_info.item_brand),
                        t_bd_item_info.unit_no ,
                        t_bd_item_info.item_size ,
                        t_bd_item_info.price ,
                        t_bd_item_info.base_price ,
                        t_bd_item_info.sale_price ,
                        --t_bd_item_info.combine_sta ,
                        combine_sta =(case combine_sta when '0' then '普通商品' when '1' then '捆绑商品' when '2' then '制单拆分' when '3' then '制单组合'  when '4' then '原料' when '5' then '包装辅料' when '6' then '半成品' when '7' then '辅料' end),
                        t_bd_item_info.status ,
                        t_bd_item_info.display_flag ,
                        t_bd_item_info.po_cycle ,
                        t_bd_item_info.so_cycle ,
                        t_bd_item_info.automin_flag ,
                        t_bd_item_info.en_dis ,
                        t_bd_item_info.change_price ,
                        t_bd_item_info.purchase_tax ,
                        t_bd_item_info.sale_tax ,
                        t_bd_item_info.purchase_spec ,
                        t_bd_item_info.shipment_spec ,
                        --t_bd_item_info.item_supcust ,
                        main_supcust = (SELECT sup_name FROM t_bd_supcust_info WHERE supcust_no = t_bd_item_info.main_supcust AND supcust_flag = 'S'),
                        t_bd_item_info.main_supcust as main_supcustNo ,
                        t_bd_item_info.item_stock ,
                        t_bd_item_info.build_date ,
                        t_bd_item_info.modify_date ,
                        t_bd_item_info.stop_date ,
                        t_bd_item_info.abc ,
                        t_bd_item_info.branch_price ,
                        t_bd_item_info.item_rem ,
                        t_bd_item_info.vip_price ,
                        t_bd_item_info.sale_min_price ,
                        t_bd_item_info.com_flag ,
                        t_bd_item_info.vip_ralvibex_flag ,
                        t_bd_item_info.vip_ralvibex_num ,
                        t_bd_item_info.dpfm_type ,
                        t_bd_item_info.return_rate ,
                        t_bd_item_info.pro_code1 ,
                        t_bd_item_info.pro_code2 ,
                        t_bd_item_info.pro_code3 ,
                        t_bd_item_info.pro_code4 ,
                        t_bd_item_info.pro_code5 ,
                        t_bd_item_info.pro_code6 ,
                        t_bd_item_info.item_picture ,
                        t_bd_item_info.scheme_price ,
                        t_bd_item_info.vip_price2 ,
                        t_bd_item_info.vip_price3 ,
                        t_bd_item_info.vip_price4 ,
                        t_bd_item_info.vip_price5 ,
                        t_bd_item_info.valid_days ,
                        t_bd_item_info.memo ,
                        t_bd_item_info.item_com
                        FROM      t_bd_item_info where");

                // IsDefault selects substring matching on item number, name or item_rem. Otherwise
                // the match must be exact. Both modes search the same three columns with one
                // value.
                if (model.IsDefault)
                {
                    // @itemNo carries the search text wrapped in %. For example, ItemNo "A1"
                    // matches item_no "XA12", or any name containing "A1".
                    sql.Append(" (item_no like @itemNo or item_name like @itemNo or item_rem like @itemNo ) and");
                }
                else
                {
                    // In exact mode ItemNo may be null. When it is null or
                    // blank, no item condition is added and only the supplier and rights
                    // filters apply.
                    if (!string.IsNullOrWhiteSpace(model.ItemNo))
                        sql.Append("  (item_no=@itemNoEq or item_name=@itemNoEq or item_rem=@itemNoEq ) and");
                }
                // This condition is appended in every case. It closes the trailing "and" of either
                // item branch and keeps the WHERE valid when no item condition was added. Removing
                // it would leave "where and" or a bare "where". With SupcustNo null or empty,
                // @supcust becomes "%%", which matches any non-null main_supcust but still
                // excludes NULL suppliers.
                sql.Append("  main_supcust like @supcust");

                // SheetAmt is read here as a number of days back from today, not as an amount.
                // When it is non-null, items are limited to those built in that window.
                if (model.SheetAmt != null)
                {
                    // The range runs from midnight N days ago to 23:59:59.997 today. For example,
                    // SheetAmt "7" covers the seven previous days plus today. The .997 is the last
                    // value a SQL Server datetime can hold before midnight, and .999 would round
                    // into the next day. TryDou is called with 0 as its second argument. With 0
                    // days, the range is just today. The dates are formatted into the text rather
                    // than passed as parameters.
                    sql.AppendFormat(" and build_date between '{0}' and '{1}' ", DateTime.Now.AddDays
                        (-EVMETOR.Renbenor.Util.SIString.TryDou(model.SheetAmt, 0)).ToString("yyyy-MM-dd 00:00:00"),
                        DateTime.Now.ToString("yyyy-MM-dd 23:59:59.997"));
                }
                // The text from GetGrantSQL is appended directly after a complete condition.
                // Whatever it returns has to start with its own connective, or be empty, for the
                // SQL to stay valid.
                sql.Append(GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model));

                // All five parameters are always sent, though each match mode references only one
                // of @itemNo and @itemNoEq. string.Format renders a null value as empty, so a null
                // filter becomes "%%". @itemNoEq uses an empty string instead of null, so the
                // parameter never has a null value.
                SqlParameter[] parm = new SqlParameter[]
                {
                    new SqlParameter("@itemNo", string.Format("%{0}%",model.ItemNo)),
                    new SqlParameter("@supcust", string.Format("%{0}%",model.SupcustNo)),
                    new SqlParameter("@dpfm_type_oper", string.Format("%{0}%",model.SheetNo)),
                    new SqlParameter("@dpfm_type_orderman", string.Format("%{0}%",model.TransNo)),
                    new SqlParameter("@itemNoEq", model.ItemNo ?? string.Empty)
                };

                // GetPagingData reads the ordering from dataModel, not from the SQL text. The
                // query therefore has no ORDER BY of its own. item_no here refers to the
                // right-trimmed alias in the select list.
                dataModel.OrderStr = " item_no asc ";

                // The assembled text, the parameter array and dataModel with its order string go
                // to GCommonDal.GetPagingData. Its DataTable is returned unchanged.
                DataTable dt = GCommonDal.GetPagingData(dataModel, sql.ToString(), parm);

                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取商品条码对照信息
        /// </summary>
        public DataTable GetItemBarcode(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Exceptions are rethrown to the caller unchanged, as in GetItemInfo.
            try
            {
                // Returns one row per barcode. An item with three barcodes appears three times,
                // and an item with no row in t_bd_item_barcode does not appear at all, because of
                // the inner join.
                StringBuilder sql = new StringBuilder();

                // item_no is trimmed on both sides in the output. The join and filters still
                // compare the untrimmed column values.
                sql.Append("select  Rtrim(Ltrim(t_bd_item_info.item_no))as item_no,t_bd_item_info.item_subno,t_bd_item_info.item_name,B.item_barcode ");
                sql.Append(" from t_bd_item_info  inner join t_bd_item_barcode B on t_bd_item_info.item_no=B.item_no ");
                // As in GetItemInfo, IsDefault chooses between substring and exact matching on
                // item number, name or item_rem. Here, though, the WHERE keyword is part of each
                // branch.
                if (model.IsDefault)
                {
                    sql.Append(" where (t_bd_item_info.item_no like @itemNo or t_bd_item_info.item_name like @itemNo or t_bd_item_info.item_rem like @itemNo) ");
                }
                else
                {
                    // Unlike GetItemInfo, exact mode always adds this condition. With ItemNo null
                    // or blank, @itemNoEq is an empty string, so only rows whose number, name or
                    // item_rem equal that value can match.
                    sql.Append(" where (t_bd_item_info.item_no=@itemNoEq or t_bd_item_info.item_name=@itemNoEq or t_bd_item_info.item_rem=@itemNoEq )");
                }
                // Rights filtering is appended after the closing parenthesis of the item
                // condition, the same way as in GetItemInfo.
                sql.Append(GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model));

                // @itemNo is not created in this method, so the default branch depends on GetParam
                // supplying it under that name.
                List<SqlParameter> parmList = new List<SqlParameter>(GetParam(model));
                // @itemNoEq is added only in exact mode, the only branch whose SQL references it.
                if (!model.IsDefault)
                    parmList.Add(new SqlParameter("@itemNoEq", model.ItemNo ?? string.Empty));
                SqlParameter[] parm = parmList.ToArray();

                // The order string is stored on dataModel and applied by GetPagingData rather than
                // written into the SQL.
                dataModel.OrderStr = " item_no asc ";

                return GCommonDal.GetPagingData(dataModel, sql.ToString(), parm);
            }
            catch (Exception ex)
            {
                // Exceptions are passed on unchanged.
                throw ex;
            }
        }

        /// <summary>
        /// 获取商品价格信息
        /// </summary>
        public DataTable GetItemPrice(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Lists price-change detail lines joined to their master sheet. Only masters with
            // trans_no 'PX' are included, and each line is enriched with item, class, brand,
            // supplier and operator names.
            try
            {
                StringBuilder sql = new StringBuilder();

                // money1 is stock_qty times the price change. For example, 10 in stock with
                // old_price 2.50 and new_price 3.00 gives 5.00, and a price cut gives a negative
                // value. The class-name lookup has no TOP 1 and also requires item_flag '0', so it
                // expects at most one matching class row. Because item_brand is compared with LIKE
                // without ISNULL, items whose brand is NULL are excluded even when @brandNo is
                // "%". valid_date must fall between @BeginDate and @EndDate inclusive.
                string strSql = @"
SELECT  C.sheet_no ,
        C.valid_date ,
        RTRIM(LTRIM(t_bd_item_info.item_no)) AS item_no ,
        t_bd_item_info.item_subno ,
        t_bd_item_info.item_name ,
        A.stock_qty AS num1 ,
        stock_qty * ( new_price - old_price ) AS money1 ,
        A.old_price ,
        A.new_price ,
        A.old_price2 AS old_base_price ,
        A.new_price2 AS new_base_price ,
        A.old_price3 AS old_sale_price ,
        A.new_price3 AS new_sale_price ,
        A.old_price4 AS old_scheme_price ,
        A.new_price4 AS new_sheme_price ,
        A.old_vip1 AS old_vip_price ,
        A.new_vip1 AS new_vip_price ,
        A.old_vip2 ,
        A.new_vip2 ,
        A.old_vip3 ,
        A.new_vip3 ,
        A.old_vip4 ,
        A.new_vip4 ,
        A.old_vip5 ,
        A.new_vip5 ,
        /*A.old_base1 ,
        A.new_base1 ,
        A.old_base2 ,
        A.new_base2 ,
        A.old_base3 ,
        A.new_base3 ,
        A.old_base4 ,
        A.new_base4 ,
        A.old_base5 ,
        A.new_base5 ,
        A.old_base6 ,
        A.new_base6 ,
        A.old_base7 ,
        A.new_base7 ,
        A.old_base8 ,
        A.new_base8 ,*/
        RTRIM(LTRIM(t_bd_item_info.item_clsno)) AS item_clsno ,        
         item_clsname = (SELECT item_clsname FROM t_bd_item_cls WHERE item_clsno = t_bd_item_info.item_clsno AND item_flag ='0'),
        RTRIM(LTRIM(t_bd_item_info.item_brand)) AS item_brand ,
        brand_name = (SELECT code_name FROM t_bd_base_code WHERE type_no = 'PP' AND code_id =t_bd_item_info.item_brand),
        t_bd_item_info.main_supcust ,
        supcust_name = (SELECT sup_name FROM t_bd_supcust_info WHERE supcust_no = t_bd_item_info.main_supcust AND supcust_flag = 'S'),
        C.oper_id ,
        oper_name = (SELECT isnull(oper_name,'') from t_sys_operator where oper_id=C.oper_id),
        C.confirm_man ,
        confirm_name = (SELECT isnull(oper_name,'') from t_sys_operator where oper_id=C.confirm_man)
FROM    t_pc_price_flow_detail A
        INNER JOIN t_pc_price_flow_master C ON A.sheet_no = C.sheet_no
                                               AND trans_no = 'PX'
        INNER JOIN t_bd_item_info ON A.item_no = t_bd_item_info.item_no
WHERE   t_bd_item_info.item_no LIKE @itemNo
        AND t_bd_item_info.item_clsno LIKE @ItemClsNo
        AND t_bd_item_info.item_brand LIKE @brandNo
        AND ( C.valid_date BETWEEN @BeginDate AND @EndDate ) 
";
                // The statement ends inside the WHERE clause, so the rights text appended next
                // continues that clause.
                sql.Append(strSql);
                sql.Append(GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model));

                // None of the parameters named in the text (@itemNo, @ItemClsNo, @brandNo,
                // @BeginDate, @EndDate) are created in this method. They must all come from
                // GetParam.
                SqlParameter[] parm = GetParam(model);
                // Sorting by sheet_no first keeps all lines of one price sheet together. Within a
                // sheet, lines sort by item number.
                dataModel.OrderStr = " sheet_no,item_no asc ";
                DataTable dt = GCommonDal.GetPagingData(dataModel, sql.ToString(), parm);
                return dt;
            }
            catch (Exception ex)
            {
                // Exceptions are rethrown without handling.
                throw ex;
            }
        }

        /// <summary>
        /// 门店商品毛利
        /// </summary>
        public DataTable GetMivotorGrossProfitItem(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Aggregates the daily summary rows for each branch and item over @beginDate to
            // @endDate. No order string is set here, so the ordering is whatever dataModel already
            // carries.
            try
            {
                // The so_ and pos_ figures are costed row by row as cost_price times quantity,
                // then summed. Profit is amount minus cost, and each rate is profit divided by
                // amount, with a CASE returning 0 when the amount sums to 0. For example, so_amt
                // 100, pos_amt 50 and pos_ret_amt -10 give total_amt 140. With cost_price 2 and
                // quantities 20, 15, -3 and 0, the cost is 64, avg_profit_amt is 76 and
                // profit_rate is about 0.543. The output column pos_qty is the combined pos,
                // return and send quantity, while pos_sell_qty is plain pos_qty. A branch passes
                // the area test if its own branch_clsno matches @branchArea. A trade type '5'
                // branch with a blank class also passes when the branch numbered by its first
                // three characters matches; for example, '00105' is checked through '001'. The
                // template contains no braces, and adding a literal { or } would make
                // string.Format throw.
                string sql = string.Format(@"SELECT  t_da_jxc_daysum.branch_no ,
                                                        t_bd_branch_info.branch_name ,
                                                        t_da_jxc_daysum.item_no ,
                                                        t_bd_item_info.item_subno ,
                                                        t_bd_item_info.item_name ,
                                                        t_bd_item_info.item_size ,
                                                        t_bd_item_info.unit_no ,
                                                        SUM(t_da_jxc_daysum.so_qty) AS so_qty ,
                                                        SUM(t_da_jxc_daysum.so_amt) AS so_amt ,
                                                        SUM(cost_price * so_qty) AS so_cost_amt ,
                                                        SUM(pos_qty + pos_ret_qty + pos_send_qty) AS pos_qty ,
                                                        SUM(pos_amt + pos_ret_amt) AS pos_amt ,
                                                        SUM(( pos_qty + pos_ret_qty + pos_send_qty )
                                                            * t_da_jxc_daysum.cost_price) AS pos_cost_amt ,
                                                        SUM(t_da_jxc_daysum.so_qty + pos_qty + pos_ret_qty + pos_send_qty) AS total_qty ,
                                                        SUM(t_da_jxc_daysum.so_amt + pos_amt + pos_ret_amt) AS total_amt ,
                                                        SUM(cost_price * so_qty) + SUM(( pos_qty + pos_ret_qty + pos_send_qty )
            * t_da_jxc_daysum.cost_price) AS avg_cost_amt ,
                                                        SUM(t_da_jxc_daysum.so_amt + pos_amt + pos_ret_amt) - ( SUM(( so_qty
                                                                                                              + pos_qty
                                                                                                              + pos_ret_qty
                                                                                                              + pos_send_qty )
                                                                                                              * t_da_jxc_daysum.cost_price) ) AS avg_profit_amt ,
                                                        CASE SUM(t_da_jxc_daysum.so_amt + pos_amt + pos_ret_amt)
                                                          WHEN 0 THEN 0
                                                          ELSE ( SUM(t_da_jxc_daysum.so_amt + pos_amt + pos_ret_amt)
                                                                 - ( SUM(( so_qty + pos_qty + pos_ret_qty + pos_send_qty )
                                                                         * t_da_jxc_daysum.cost_price) ) )
                                                               / SUM(t_da_jxc_daysum.so_amt + pos_amt + pos_ret_amt)
                                                        END AS profit_rate ,
                                                        SUM(t_da_jxc_daysum.so_amt) - SUM(cost_price * so_qty) AS so_profit ,
                                                        CASE SUM(t_da_jxc_daysum.so_amt)
                                                          WHEN 0 THEN 0
                                                          ELSE ( SUM(t_da_jxc_daysum.so_amt) - SUM(cost_price * so_qty) )
                                                               / SUM(t_da_jxc_daysum.so_amt)
                                                        END AS so_profit_rate ,
                                                        SUM(pos_amt + pos_ret_amt) - SUM(( pos_qty + pos_ret_qty
                                                                                           + pos_send_qty )
                                                                                         * t_da_jxc_daysum.cost_price) AS pos_profit ,
                                                        CASE SUM(pos_amt + pos_ret_amt)
                                                          WHEN 0 THEN 0
                                                          ELSE ( SUM(pos_amt + pos_ret_amt) - SUM(( pos_qty + pos_ret_qty
                                                                                                    + pos_send_qty )
                                                                                                  * t_da_jxc_daysum.cost_price) )
                                                               / SUM(pos_amt + pos_ret_amt)
                                                        END AS pos_profit_rate ,
                                                        t_bd_item_info.main_supcust ,
                                                        sup_name = ( SELECT TOP 1
                                                                            sup_name
                                                                     FROM   t_bd_supcust_info
                                                                     WHERE  supcust_no = t_bd_item_info.main_supcust
                                                                   ) ,
                                                        t_bd_item_info.item_stock ,
                                                        t_bd_item_info.sale_tax ,
                                                        t_bd_item_info.pro_code1 ,
                                                        t_bd_item_info.pro_code2 ,
                                                        t_bd_item_info.pro_code3 ,
                                                        t_bd_item_info.pro_code4 ,
                                                        t_bd_item_info.pro_code5 ,
                                                        t_bd_item_info.pro_code6 ,
                                                        SUM(t_da_jxc_daysum.pos_qty) AS pos_sell_qty ,
                                                        SUM(ABS(t_da_jxc_daysum.pos_ret_qty)) AS pos_ret_qty ,
                                                        SUM(t_da_jxc_daysum.pos_send_qty) AS pos_send_qty ,
                                                        t_bd_item_info.item_brand ,
                                                        ( SELECT    code_name
                                                          FROM      dbo.t_bd_base_code
                                                          WHERE     code_id = t_bd_item_info.item_brand AND type_no='PP'
                                                        ) AS item_brand_name ,
                                                        t_bd_item_info.item_clsno
                                                FROM    t_da_jxc_daysum ,
                                                        t_bd_item_info ,
                                                        t_bd_branch_info
                                                WHERE   ( t_da_jxc_daysum.item_no = t_bd_item_info.item_no ) 
                                                        AND ( t_da_jxc_daysum.oper_date BETWEEN @beginDate
                                                                                        AND     @endDate )
                                                        AND ( t_da_jxc_daysum.branch_no LIKE @branchNo )
                                                        AND ( t_da_jxc_daysum.item_no LIKE @itemNo )
                                                        AND ( t_bd_item_info.item_clsno LIKE @ItemClsNo )
                                                        AND ( t_bd_item_info.item_subno LIKE '%' )
                                                        AND ( t_bd_item_info.main_supcust LIKE @supcustNo )
                                                        AND
                                                        ( t_da_jxc_daysum.branch_no = t_bd_branch_info.branch_no )
                                                        AND   t_da_jxc_daysum.branch_no IN (
                                                        SELECT  branch_no
                                                        FROM    t_bd_branch_info)
                                                        AND ( t_bd_branch_info.trade_type IN ( '3', '4', '5', '6', '7', '8',
                                                                                               '2' ) )
                                                        AND ( ISNULL(t_bd_item_info.item_brand, '') LIKE @brandNo )
                                                        AND ( ( '0' = '0' )
                                                              OR ( '0' = '1'
                                                                   AND so_qty + pos_qty + pos_ret_qty + pos_send_qty <> 0
                                                                 )
                                                            )
                                                        AND ( t_da_jxc_daysum.branch_no IN (
                                                              SELECT    branch_no
                                                              FROM      t_bd_branch_info
                                                              WHERE     ISNULL(branch_clsno, '') LIKE @branchArea )
                                                              OR ( ( SELECT ISNULL(LTRIM(RTRIM(branch_clsno)), '')
                                                                     FROM   t_bd_branch_info
                                                                     WHERE  t_bd_branch_info.branch_no = t_da_jxc_daysum.branch_no
                                                                   ) = ''
                                                                   AND EXISTS ( SELECT  1
                                                                                FROM    t_bd_branch_info
                                                                                WHERE   trade_type = '5'
                                                                                        AND t_bd_branch_info.branch_no = t_da_jxc_daysum.branch_no )
                                                                   AND LEFT(t_da_jxc_daysum.branch_no, 3) IN (
                                                                   SELECT   branch_no
                                                                   FROM     t_bd_branch_info
                                                                   WHERE    ISNULL(branch_clsno, '') LIKE @branchArea )
                                                                 )
                                                            )
                                                GROUP BY t_da_jxc_daysum.branch_no ,
                                                        t_bd_branch_info.branch_name ,
                                                        t_da_jxc_daysum.item_no ,
                                                        t_bd_item_info.item_subno ,
                                                        t_bd_item_info.item_name ,
                                                        t_bd_item_info.item_size ,
                                                        t_bd_item_info.unit_no ,
                                                        t_bd_item_info.main_supcust ,
                                                        t_bd_item_info.item_stock ,
                                                        t_bd_item_info.sale_tax ,
                                                        t_bd_item_info.pro_code1 ,
                                                        t_bd_item_info.pro_code2 ,
                                                        t_bd_item_info.pro_code3 ,
                                                        t_bd_item_info.pro_code4 ,
                                                        t_bd_item_info.pro_code5 ,
                                                        t_bd_item_info.pro_code6 ,
                                                        t_bd_item_info.item_brand ,
                                                        t_bd_item_info.item_clsno");

                // Every parameter the text uses (@beginDate, @endDate, @branchNo, @itemNo,
                // @ItemClsNo, @supcustNo, @brandNo, @branchArea) comes from GetParam. No rights
                // text is appended for this query.
                SqlParameter[] parm = GetParam(model);

                // The grouped query is paged by GetPagingData, so each page holds branch-and-item
                // groups, not raw daily rows.
                return GCommonDal.GetPagingData(dataModel, sql, parm);
            }
            catch (Exception ex)
            {
                // Exceptions are rethrown unchanged.
                throw ex;
            }
        }

        /// <summary>
        /// 门店商品类毛利
        /// </summary>
        public DataTable GetMivotorGrossProfitCls(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Aggregates the same daily summary as GetMivotorGrossProfitItem, grouped per branch
            // and item class instead of per item. This query has no item, supplier or brand
            // filter.
            try
            {
                // The join to t_bd_item_cls drops items whose class number has no class row. A
                // class with several rows for one number would multiply the sums. avg_costamt sums
                // the stored avg_cost_amt column, while avg_profitamt recomputes cost as
                // cost_price times quantities, so sale_amt minus avg_costamt need not equal
                // avg_profitamt. The rates use the same zero-amount CASE guard and the same
                // branch-area rule as the per-item query.
                string sql = string.Format(@"SELECT  t_da_jxc_daysum.branch_no ,
                                                        t_bd_branch_info.branch_name ,
                                                        t_bd_item_info.item_clsno ,
                                                        t_bd_item_cls.item_clsname ,
                                                        SUM(t_da_jxc_daysum.so_amt + pos_amt + pos_ret_amt) AS sale_amt ,
                                                        SUM(t_da_jxc_daysum.avg_cost_amt) AS avg_costamt ,
                                                        SUM(t_da_jxc_daysum.so_amt + pos_amt + pos_ret_amt) - ( SUM(( so_qty
                                                                                                              + pos_qty
                                                                                                              + pos_ret_qty
                                                                                                              + pos_send_qty )
                                                                                                              * t_da_jxc_daysum.cost_price) ) AS avg_profitamt ,
                                                        CASE SUM(t_da_jxc_daysum.so_amt + pos_amt + pos_ret_amt)
                                                          WHEN 0 THEN 0
                                                          ELSE ( SUM(t_da_jxc_daysum.so_amt + pos_amt + pos_ret_amt)
                                                                 - ( SUM(( so_qty + pos_qty + pos_ret_qty + pos_send_qty )
                                                                         * t_da_jxc_daysum.cost_price) ) )
                                                               / SUM(t_da_jxc_daysum.so_amt + pos_amt + pos_ret_amt)
                                                        END AS profit_rate ,
                                                        SUM(pos_amt + pos_ret_amt) AS pos_amt ,
                                                        SUM(( pos_qty + pos_ret_qty + pos_send_qty )
                                                            * t_da_jxc_daysum.cost_price) AS pos_cost_amt ,
                                                        SUM(pos_amt + pos_ret_amt) - SUM(( pos_qty + pos_ret_qty
                                                                                           + pos_send_qty )
                                                                                         * t_da_jxc_daysum.cost_price) AS pos_profit ,
                                                        CASE SUM(pos_amt + pos_ret_amt)
                                                          WHEN 0 THEN 0
                                                          ELSE ( SUM(pos_amt + pos_ret_amt) - SUM(( pos_qty + pos_ret_qty
                                                                                                    + pos_send_qty )
                                                                                                  * t_da_jxc_daysum.cost_price) )
                                                               / SUM(pos_amt + pos_ret_amt)
                                                        END AS pos_profit_rate ,
                                                        SUM(t_da_jxc_daysum.so_amt) AS so_amt ,
                                                        SUM(cost_price * so_qty) AS so_cost_amt ,
                                                        SUM(t_da_jxc_daysum.so_amt) - SUM(t_da_jxc_daysum.so_qty
                                                                                          * t_da_jxc_daysum.cost_price) AS so_profit ,
                                                        CASE SUM(t_da_jxc_daysum.so_amt)
                                                          WHEN 0 THEN 0
                                                          ELSE ( SUM(t_da_jxc_daysum.so_amt) - SUM(cost_price * so_qty) )
                                                               / SUM(t_da_jxc_daysum.so_amt)
                                                        END AS so_profit_rate
                                                FROM    t_da_jxc_daysum ,
                                                        t_bd_item_info ,
                                                        t_bd_item_cls ,
                                                        t_bd_branch_info
                                                WHERE   ( t_da_jxc_daysum.item_no = t_bd_item_info.item_no )
                                                        AND ( t_da_jxc_daysum.oper_date BETWEEN @beginDate
                                                                                        AND     @endDate )
                                                        AND ( t_da_jxc_daysum.branch_no LIKE @branchNo )
                                                        AND ( t_bd_item_info.item_clsno LIKE @ItemClsNo )
                                                        AND ( t_bd_item_cls.item_clsno = t_bd_item_info.item_clsno )
                                                        AND ( t_da_jxc_daysum.branch_no = t_bd_branch_info.branch_no )
                                                        AND t_da_jxc_daysum.branch_no IN (
                                                        SELECT  branch_no
                                                        FROM    t_bd_branch_info)
                                                        AND ( t_bd_branch_info.trade_type IN ( '3', '4', '5', '6', '7', '8',
                                                                                               '2' ) )
                                                        AND ( ( '0' = '0' )
                                                              OR ( '0' = '1'
                                                                   AND so_qty + pos_qty + pos_ret_qty + pos_send_qty <> 0
                                                                 )
                                                            )
                                                        AND ( t_da_jxc_daysum.branch_no IN (
                                                              SELECT    branch_no
                                                              FROM      t_bd_branch_info
                                                              WHERE     ISNULL(branch_clsno, '') LIKE @branchArea )
                                                              OR ( ( SELECT ISNULL(LTRIM(RTRIM(branch_clsno)), '')
                                                                     FROM   t_bd_branch_info
                                                                     WHERE  t_bd_branch_info.branch_no = t_da_jxc_daysum.branch_no
                                                                   ) = ''
                                                                   AND EXISTS ( SELECT  1
                                                                                FROM    t_bd_branch_info
                                                                                WHERE   trade_type = '5'
                                                                                        AND t_bd_branch_info.branch_no = t_da_jxc_daysum.branch_no )
                                                                   AND LEFT(t_da_jxc_daysum.branch_no, 3) IN (
                                                                   SELECT   branch_no
                                                                   FROM     t_bd_branch_info
                                                                   WHERE    ISNULL(branch_clsno, '') LIKE @branchArea )
                                                                 )
                                                            )
                                                GROUP BY t_da_jxc_daysum.branch_no ,
                                                        t_bd_branch_info.branch_name ,
                                                        t_bd_item_info.item_clsno ,
                                                        t_bd_item_cls.item_clsname
                                                ");

                // GetParam must supply @beginDate, @endDate, @branchNo, @ItemClsNo and
                // @branchArea. Any other parameters it returns are not referenced here.
                SqlParameter[] parm = GetParam(model);

                // No order string is set, so the ordering of the class rows comes from whatever
                // dataModel already holds.
                return GCommonDal.GetPagingData(dataModel, sql, parm);
            }
            catch (Exception ex)
            {
                // Exceptions are rethrown without handling.
                throw ex;
            }
        }
    }
}
