/*
 * Builds SQL Server sales report queries as text and hands each one, with its parameters, to a
 * shared paging routine that returns a DataTable. The first five methods read the daily summary
 * table, join item, class and branch data plus gift amounts from the sales flow, and group by
 * item, class, top-level class or branch. The last three report salesperson totals by item or
 * brand, joining a separately summed deduction flow. Every method follows the same order: base
 * SELECT and WHERE, then the grant fragment from GetGrantSQL, then GROUP BY, then parameters from
 * GetParam. Most then set a default order on the paging model before paging.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    public partial class RptQueryDal
    {

        #region 销售统计报表
        /// <summary> 单品销售报表
        /// 查询  
        /// </summary>
        public DataTable GetMivotorItemBranchSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Errors raised while the SQL is built or while the paging call runs are passed back
            // to the caller. No partial DataTable is returned.
            try
            {
                // string.Format gets no arguments here, and the text has no braces, so the text
                // passes through unchanged. Adding a literal brace would make Format throw a
                // FormatException. sale_price is the average price, sum(sale_amt)/sum(sale_qty),
                // with a zero-quantity guard: amounts 30 and 20 over quantities 6 and 4 give 50/10
                // = 5. sum_qnty adds gifts and subtracts the absolute return, so sale 10, return
                // -2 and gift 1 give 9. Subquery d totals source_price*sale_qnty for sell_way 'C'
                // rows per branch, item and yyyy-mm-dd date text. The join compares that text with
                // a.oper_date.
                string strSql = string.Format(@"  
                             SELECT a.branch_no as branch_no, 
                                     c.branch_name as branch_name,   
                                     a.item_no,
                                     b.item_name as item_name,
		                             b.item_subname,
                                     a.oper_date,
		                             sale_price = (case when sum(a.sale_qty) = 0 then 0 else sum(a.sale_amt) / sum(a.sale_qty) end),
                                     sum(a.sale_qty)as sale_qnty,   
                                     sum(a.sale_amt)as sale_money,  
                                     sum(abs(a.ret_qty)) as ret_qnty,   
                                     sum(abs(a.ret_amt)) as ret_money,  
                                     sum(a.giv_qty) as giv_qnty,   
                                     sum(d.giv_amt) as giv_money,
		                             sum_qnty = sum(a.sale_qty - abs(a.ret_qty) + a.giv_qty),
		                             sum_money = sum(a.sale_amt - abs(a.ret_amt)),
                                     b.item_subno,   
                                     b.unit_no,   
                                     b.item_size,   
			                            b.item_clsno as item_clsno ,
                                     item_clsname = (select item_clsname from t_bd_item_cls where t_bd_item_cls.item_clsno = b.item_clsno)
                                FROM t_rm_daysum a left join t_bd_item_info b on (b.item_no = a.item_no)
                                     left join  t_bd_branch_info c on ( a.branch_no = c.branch_no )
			                         left join (
				                            select branch_no,item_no,convert(char(10),oper_date,120) oper_date,sum(source_price * sale_qnty) giv_amt
				                            from t_rm_saleflow
				                            where sell_way = 'C'
				                            group by branch_no,item_no,convert(char(10),oper_date,120)
			                         ) d on (a.item_no = d.item_no and a.branch_no = d.branch_no and a.oper_date = d.oper_date)
                               WHERE (a.oper_date between @beginDate AND @endDate )  and
                                     ( a.item_no like @itemNo	) and
                                     ( b.item_clsno like @ItemClsNo	) and
                                     ( a.branch_no like @branchNo) and
                                     ( b.main_supcust like @supcustNo) and
                                     ( isnull(b.item_brand,'') like @brandNo) ");
                // The fragment is spliced between the WHERE conditions and the GROUP BY, so
                // whatever it returns becomes part of the filter. It gets the item alias "b" for
                // both alias arguments. It must be appended before the GROUP BY text that follows.
                strSql += GetGrantSQL(null, "b", "b", model);

                // The grouping keeps one row per branch, item and day. Every non-aggregated column
                // in the SELECT appears here except item_clsname, which is a scalar subquery on
                // the grouped b.item_clsno. A new plain column in the SELECT must be added here
                // too.
                strSql += @"         
                            group by a.branch_no , 
                                     c.branch_name,   
                                     a.item_no,
                                     b.item_name ,
                                     a.oper_date,   
                                     b.item_subno,   
                                     b.item_subname,   
                                     b.unit_no,   
                                     b.item_size,   
			                            b.item_clsno 
			                ";
                //设定这次操作的参赛beginDate,endDate,itemNo,custNo--自定义方法
                SqlParameter[] parms = GetParam(model);
                // The default order is written in terms of the SELECT's output aliases. It is set
                // on the caller's own paging model object before that model is passed to
                // GetPagingData.
                dataModel.DefaultOrder = "branch_no asc, item_no asc, oper_date asc";

                //调用Common层的GetPagingData进行数据的动态分页  
                return GCommonDal.GetPagingData(dataModel, strSql, parms);

            }
            catch (Exception ex)
            {
                // Any exception reaches the caller, so a failed query produces no DataTable from
                // this method.
                throw ex;
            }
        }
		
		 /// <summary>
        /// 大类统计(按门店、商品大类)
        /// </summary>
        /// <returns></returns>
        public DataTable GetMivotorClsBranchSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // This method returns one row per branch, item class and day. Rows whose daily record
            // has no branch number, or no branch info row, get a fixed text label instead of null.
            // That label is the same in the SELECT and the GROUP BY, so those rows group together.
            try
            {
                //先取得了需要统计数据的Sql的字符串
                string strSql = string.Format(@"  
                               SELECT isnull(a.branch_no, '其它') as branch_no,  
                                     isnull(d.branch_name, '其它') as branch_name,    
                                     c.item_clsno,   
                                     b.item_clsname,   
                                     a.oper_date,   
                                     sum(a.sale_qty) sale_qnty,   
                                     sum(a.sale_amt) sale_money,  
                                     sum(abs(a.ret_qty)) ret_qnty,   
                                     sum(abs(a.ret_amt)) ret_money,   
                                     sum(a.giv_qty) giv_qnty,   
                                     sum(e.giv_amt) giv_money,
		                             sum_qnty = sum(a.sale_qty - abs(a.ret_qty) + a.giv_qty),
		                             sum_money = sum(a.sale_amt - abs(a.ret_amt)),
                                     sum((a.sale_amt + a.ret_amt) / (1 + c.sale_tax)) as sale_amt_notax
                                FROM t_rm_daysum a left join t_bd_item_info c on (c.item_no = a.item_no)
                                     left join t_bd_item_cls b  on (c.item_clsno = b.item_clsno)
                                     left join t_bd_branch_info d  on ( a.branch_no = d.branch_no )
                                     left join
		                            (
			                            select branch_no,item_no,convert(char(10),oper_date,120) oper_date,sum(source_price * sale_qnty) giv_amt
			                            from t_rm_saleflow
			                            where sell_way = 'C'
			                            group by branch_no,item_no,convert(char(10),oper_date,120)
		                            ) e on ( a.item_no = e.item_no and a.branch_no = e.branch_no and a.oper_date = e.oper_date )
                               WHERE ( a.oper_date between @beginDate AND @endDate ) AND  
			                         ( b.item_flag = '0' ) and 
                                     ( a.branch_no like @branchNo) and
		                             ( a.item_no like @itemNo	) and 
                                     ( c.item_clsno like @ItemClsNo) and 
                                     ( c.main_supcust like @supcustNo) and
                                     ( isnull(c.item_brand,'') like @brandNo)");
                // The grant fragment is built against alias "c", the item table in this query.
                // Here b is the class table, so passing "b" would point at the wrong table.
                strSql += GetGrantSQL(null, "c", "c", model);
                // The GROUP BY must repeat the isnull expressions exactly as selected. SQL Server
                // rejects a select column whose expression is not in the grouping. sale_amt_notax
                // divides each row by 1 + sale_tax before summing, so 113 in sales at a tax of
                // 0.13 gives 100. Unlike sum_money, it uses ret_amt as stored rather than
                // abs(ret_amt).
                strSql += @"
                            GROUP BY isnull(a.branch_no, '其它'),   
                                     isnull(d.branch_name, '其它'),   
                                     c.item_clsno,   
                                     b.item_clsname,   
                                     a.oper_date

			                ";
                //设定这次操作的参赛beginDate,endDate,itemNo,custNo--自定义方法
                SqlParameter[] parms = GetParam(model);
                // Rows are ordered by branch, then class. No date key is given, so rows for
                // several days of the same branch and class have no set order among themselves.
                dataModel.DefaultOrder = "branch_no asc ,item_clsno asc";

                //调用Common层的GetPagingData进行数据的动态分页  
                return GCommonDal.GetPagingData(dataModel, strSql, parms);

            }
            catch (Exception ex)
            {
                // The exception goes back to the caller unchanged in type.
                throw ex;
            }
        }
		
		/// <summary>
        /// 小类统计(按商品小类)
        /// </summary>
        /// <returns></returns>
        public DataTable GetMivotorItemClsSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // This report totals across all branches and dates, one row per item class. Because
            // the WHERE tests columns of c and b, a daily row with no item or class match compares
            // null and drops out, so the left joins act like inner joins here. item_flag '0' keeps
            // only class rows carrying that flag.
            try
            {
                //先取得了需要统计数据的Sql的字符串
                string strSql = string.Format(@"  
                               SELECT c.item_clsno,   
                                     b.item_clsname,   
                                     sum(a.sale_qty) sale_qnty,   
                                     sum(a.sale_amt) sale_money,   
                                     sum(abs(a.ret_qty)) ret_qnty,   
                                     sum(abs(a.ret_amt)) ret_money,   
                                     sum(a.giv_qty) giv_qnty,   
                                     sum(d.giv_amt) giv_money,
		                             sum_qnty = sum(a.sale_qty - abs(a.ret_qty) + a.giv_qty),
		                             sum_money = sum(a.sale_amt - abs(a.ret_amt)),
		                             substring(c.item_clsno, 1, 2) as item_clsno_grandfather,
		                             substring(c.item_clsno, 1, 4) as item_clsno_father  
                                FROM t_rm_daysum a left join t_bd_item_info c on (c.item_no = a.item_no)
                                     left join t_bd_item_cls b on ( c.item_clsno = b.item_clsno )
                                     left join 
                                     (
			                            select branch_no,item_no,convert(char(10),oper_date,120) oper_date,sum(source_price * sale_qnty) giv_amt
			                            from t_rm_saleflow
			                            where sell_way = 'C'
			                            group by branch_no,item_no,convert(char(10),oper_date,120)
		                            ) d on (a.item_no = d.item_no and a.branch_no = d.branch_no and a.oper_date = d.oper_date )
                               WHERE ( a.oper_date BETWEEN @beginDate AND @endDate ) AND  
                                     ( c.item_clsno like @ItemClsNo	) and
                                     ( a.branch_no like @branchNo ) and
		                             ( a.item_no like @itemNo	) and 
                                     ( c.main_supcust like @supcustNo ) and
                                     ( b.item_flag = '0' )  and
                                     ( isnull(c.item_brand,'') like @brandNo)");

                // The grant fragment is appended after the last WHERE condition and uses the item
                // alias "c".
                strSql += GetGrantSQL(null, "c", "c", model);
                // Only the class code and name are grouped. The two prefix columns are substrings
                // of the grouped c.item_clsno, so SQL Server accepts them: '010203' yields '01'
                // and '0102'. Each day and branch for the class folds into one row.
                strSql += @" GROUP BY c.item_clsno,   
                                     b.item_clsname ";
                //设定这次操作的参赛beginDate,endDate,itemNo,custNo--自定义方法
                SqlParameter[] parms = GetParam(model);
                // Class codes sort as text, so '01' comes before '0102', which comes before '02'.
                dataModel.DefaultOrder = "item_clsno asc";

                //调用Common层的GetPagingData进行数据的动态分页  
                return GCommonDal.GetPagingData(dataModel, strSql, parms);

            }
            catch (Exception ex)
            {
                // A failure is handed back to the caller.
                throw ex;
            }
        }
		
		
		
		/// <summary>
        /// 大类统计(按商品大类)
        /// </summary>
        /// <returns></returns>
        public DataTable GetMivotorBigClsSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Classes are rolled up to their first two characters, and the class name is joined on
            // that prefix. An item in '0102' is reported under '01' with the name of class '01'.
            // The item_flag test applies to that top-level class row. The @ItemClsNo filter still
            // matches the full item class code. Unlike the other reports, giv_money wraps giv_amt
            // in ISNULL, so groups with no 'C' flow show 0 rather than null.
            try
            {
                //先取得了需要统计数据的Sql的字符串
                string strSql = string.Format(@"  
                                 SELECT substring(c.item_clsno, 1, 2) as item_clsno,
                                     b.item_clsname,   
                                     sum(a.sale_qty) sale_qnty,   
                                     sum(a.sale_amt) sale_money,   
                                     sum(abs(a.ret_qty)) ret_qnty,   
                                     sum(abs(a.ret_amt)) ret_money,   
                                     sum(a.giv_qty) giv_qnty,   
                                     sum(ISNULL(d.giv_amt,0)) giv_money,
		                             sum_qnty = sum(a.sale_qty - abs(a.ret_qty) + a.giv_qty),
		                             sum_money = sum(a.sale_amt - abs(a.ret_amt)),
                                     sum((a.sale_amt + a.ret_amt) / (1 + c.sale_tax)) as sale_amt_notax		
                                FROM t_rm_daysum a left join t_bd_item_info c on (c.item_no = a.item_no)
                                     left join t_bd_item_cls b on (b.item_clsno = substring(c.item_clsno, 1, 2))
                                     left join
			                         (
				                            select branch_no,item_no,convert(char(10),oper_date,120) oper_date,sum(source_price * sale_qnty) giv_amt
				                            from t_rm_saleflow
				                            where sell_way = 'C'
				                            group by branch_no,item_no,convert(char(10),oper_date,120)
			                          ) d on ( a.item_no = d.item_no and a.branch_no = d.branch_no and a.oper_date = d.oper_date)
                               WHERE  ( a.oper_date BETWEEN @beginDate AND @endDate ) AND  
                                     ( c.item_clsno like @ItemClsNo	) and
                                     ( a.branch_no like @branchNo ) and
		                             ( a.item_no like @itemNo	) and 
                                     ( c.main_supcust like @supcustNo ) and
                                     ( b.item_flag = '0' )  and
                                     ( isnull(c.item_brand,'') like @brandNo)");

                // The grant fragment is inserted before the GROUP BY, against the item alias "c".
                strSql += GetGrantSQL(null, "c", "c", model);
                // The GROUP BY must use the same substring expression as the SELECT, or SQL Server
                // would reject the selected item_clsno. Grouping on the name as well keeps one row
                // per prefix where the name join finds one row per code.
                strSql += @"
                            GROUP BY substring(c.item_clsno, 1, 2),   
                                     b.item_clsname  
			                ";
                //设定这次操作的参赛beginDate,endDate,itemNo,custNo--自定义方法
                SqlParameter[] parms = GetParam(model);
                // item_clsno here is the two-character prefix alias, so rows sort by top-level
                // class code.
                dataModel.DefaultOrder = "item_clsno asc ";

                //调用Common层的GetPagingData进行数据的动态分页  
                return GCommonDal.GetPagingData(dataModel, strSql, parms);

            }
            catch (Exception ex)
            {
                // The exception goes to the caller without a result.
                throw ex;
            }
        }
		
		/// <summary>
        /// 门店统计(按门店,日期)
        /// </summary>
        /// <returns></returns>
        public DataTable GetMivotorBranchSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // This method gives branch and day totals over every item that passes the item, class,
            // supplier and brand filters. Because the WHERE tests columns of c, daily rows with no
            // item info row are excluded from the totals.
            try
            {
                // The branch name comes from d, but the item table c is still joined. The class,
                // supplier, brand and grant filters work on item columns, and sale_amt_notax needs
                // c.sale_tax for the item. giv_money is summed from subquery e. It stays null for
                // a branch and day with no 'C' flow rows, because SUM ignores the nulls left by
                // the outer join.
                string strSql = string.Format(@" SELECT a.branch_no as branch_no, 
		                             d.branch_name,
                                     a.oper_date,   
                                     sum(a.sale_qty) sale_qnty, 
                                     sum(a.sale_amt) sale_money, 
                                     sum(abs(a.ret_qty)) ret_qnty,
                                     sum(abs(a.ret_amt)) ret_money,
                                     sum(a.giv_qty) giv_qnty,
                                     sum(e.giv_amt) giv_money,
                                     sum_qnty = sum(a.sale_qty - abs(a.ret_qty) + a.giv_qty),
		                             sum_money = sum(a.sale_amt - abs(a.ret_amt)),
                                     sum((a.sale_amt + a.ret_amt) / (1 + c.sale_tax)) as sale_amt_notax
                                FROM t_rm_daysum a left join t_bd_item_info c on (c.item_no = a.item_no)
                                     left join t_bd_branch_info d  on ( a.branch_no = d.branch_no )
			                         left join (
				                            select branch_no,item_no,convert(char(10),oper_date,120) oper_date,sum(source_price * sale_qnty) giv_amt
				                            from t_rm_saleflow
				                            where sell_way = 'C'
				                            group by branch_no,item_no,convert(char(10),oper_date,120)
			                         ) e on (a.item_no = e.item_no and a.branch_no = e.branch_no and a.oper_date = e.oper_date )
                               WHERE ( a.oper_date between @beginDate AND @endDate ) AND  
			                         ( a.branch_no like @branchNo) and
                                     ( c.item_clsno like @ItemClsNo) and
                                     ( c.main_supcust like @supcustNo) and
		                             ( a.item_no like @itemNo	) and 
                                     ( isnull(c.item_brand,'') like @brandNo)");
                // The grant fragment uses alias "c", the item table, even though the output is per
                // branch.
                strSql += GetGrantSQL(null, "c", "c", model);
                // Grouping on branch and date collapses every item into one row per branch per
                // day.
                strSql += @"
                            GROUP BY a.branch_no,   
                                     d.branch_name,   
                                     a.oper_date
			                ";
                //设定这次操作的参赛beginDate,endDate,itemNo,custNo--自定义方法
                SqlParameter[] parms = GetParam(model);
                // This default order sorts each branch's days in date order.
                dataModel.DefaultOrder = "branch_no asc ,oper_date asc";

                //调用Common层的GetPagingData进行数据的动态分页  
                return GCommonDal.GetPagingData(dataModel, strSql, parms);

            }
            catch (Exception ex)
            {
                // Errors go back to the caller.
                throw ex;
            }
        } 
        #endregion

        /// <summary>
        /// 商品营业员汇总报表
        /// </summary>
        public DataTable GetMivotorSalerItemCommSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // The query runs in two levels. An inner grouped query gives sales and profit per
            // branch, salesperson and item from the salesperson daily summary. Its result t is
            // then left-joined to deduction totals tc per branch, salesperson and item. dpfm_amt
            // and dpfm_rate in the output come from tc, not from the inner dpfm_amt.
            try
            {
                // The outer sale_name looks up the first salesperson row whose branch matches or
                // whose branch is 'ALL'. It falls back to a fixed label when none is found. The
                // inner branch_name column is only the branch number under another alias. In
                // porfit_amt, amounts 100 and -10, quantities 10, -1 and 1 and a cost of 6 give 90
                // - 10*6 = 30. porfit_rate is then 30/90. dpfm_rate is deduct_amt/sale_Money, and
                // ISNULL turns a missing tc row into 0.
                string strSql = string.Format(@"  
                    select t.branch_no,branch_name,t.sale_id,
                            sale_name=isnull((select top 1 sale_name from t_rm_saleman where (branch_no=t.branch_no or branch_no = 'ALL') and sale_id=t.sale_id),'默认营业员'),
                            t.item_no,item_name, 
                            sale_Money, porfit_amt,dpfm_amt = ISNULL(tc.deduct_amt, 0) ,
		                    (case when sale_Money = 0 or sale_Money is null then 0 else porfit_amt/sale_Money end) as porfit_rate,
		                    dpfm_rate = ISNULL(( CASE WHEN sale_Money = 0
                                         OR sale_Money IS NULL THEN 0
                                    ELSE deduct_amt / sale_Money
                                         END ), 0)
                            
                    from (
                    SELECT t_da_saleman_daysum.branch_no,   
                             branch_no as 'branch_name',   
                             t_da_saleman_daysum.sale_id,   
                             sale_name = (select top 1 sale_name from t_rm_saleman where (branch_no=t_da_saleman_daysum.branch_no or branch_no = 'ALL')  and sale_id=t_da_saleman_daysum.sale_id),   
                             t_da_saleman_daysum.item_no,
                             t_bd_item_info.item_name,   
                             sum(sale_rate_amt + sale_ration_amt ) as 'dpfm_amt',   
                             sum(pos_amt + pos_ret_amt) as 'sale_Money',    
		                     sum((pos_amt + pos_ret_amt) - (pos_qty+pos_ret_qty + pos_send_qty) * cost_price) as 'porfit_amt'
                        FROM t_da_saleman_daysum,t_bd_item_info  
                       WHERE (t_da_saleman_daysum.item_no = t_bd_item_info.item_no) and
                             ( sale_id like @saleman ) AND  
                             ( oper_date between @beginDate and @endDate ) 
			                    and (branch_no  like @branchNo)  ");
                // The grant fragment gets the full table name instead of an alias, because this
                // query names t_bd_item_info directly. It must come before the closing GROUP BY of
                // the inner query.
                strSql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // The inner GROUP BY closes the derived table t. Output columns of t are then
                // named by their aliases, such as sale_Money and porfit_amt, in the outer SELECT
                // and the outer join.
                strSql += @"
                    GROUP BY t_da_saleman_daysum.branch_no,   
                             t_da_saleman_daysum.sale_id,
                             t_da_saleman_daysum.item_no,
                             t_bd_item_info.item_name
                    ) t
  

			                ";
                // The deduction subquery compares oper_date with @beginDate and @endDate converted
                // by style 23 to yyyy-mm-dd text. It repeats the branch, salesperson, class, brand
                // and item filters on its own. The SQL refers to @beginDate, @endDate, @branchNo,
                // @saleman, @ItemClsNo, @brandNo, @itemNo and @operId, so GetParam must supply
                // each of them, or SQL Server raises an undeclared-variable error. It is joined on
                // branch, salesperson and item. A salesperson and item with sales but no
                // deductions keeps its row, with a deduction of 0.
                strSql += " LEFT JOIN (SELECT  t_da_saleman_deduct_flow.branch_no ,\r\n"
                + "        t_da_saleman_deduct_flow.sale_man ,\r\n"
                + "        t_da_saleman_deduct_flow.item_no,\r\n"
                + "        deduct_amt = SUM(t_da_saleman_deduct_flow.deduct_amt)\r\n"
                + "FROM    t_da_saleman_deduct_flow ,\r\n"
                + "        t_bd_item_info\r\n"
                + "WHERE   ( t_da_saleman_deduct_flow.oper_date BETWEEN CONVERT(varchar(100), @beginDate, 23) \r\n"
                + "                                             AND CONVERT(varchar(100), @endDate, 23) )\r\n"
                + "        AND ( t_da_saleman_deduct_flow.branch_no LIKE @branchNo )\r\n"
                + "        AND ( t_da_saleman_deduct_flow.sale_man LIKE @saleman )\r\n"
                + "        AND ( t_bd_item_info.item_clsno LIKE @ItemClsNo )\r\n"
                + "        AND ( t_bd_item_info.item_brand LIKE @brandNo )\r\n"
                + "        AND ( t_bd_item_info.item_no LIKE @itemNo )\r\n"
                + "        AND ( @operId = @operId\r\n"
                + "              OR t_bd_item_info.item_no IN ( SELECT item_no\r\n"
                + "                                             FROM   t_sys_oper_data_grant\r\n"
                + "                                             WHERE  oper_id = @operId )\r\n"
                + "            )\r\n"
                + "        AND ( t_bd_item_info.item_no = t_da_saleman_deduct_flow.item_no )\r\n"
                + "GROUP BY t_da_saleman_deduct_flow.branch_no ,\r\n"
                + "        t_da_saleman_deduct_flow.sale_man,\r\n"
                + "        t_da_saleman_deduct_flow.item_no) tc on tc.branch_no = t.branch_no AND tc.sale_man = t.sale_id AND tc.item_no = t.item_no ";
                //设定这次操作的参赛beginDate,endDate,itemNo,custNo--自定义方法
                SqlParameter[] parms = GetParam(model);

                //调用Common层的GetPagingData进行数据的动态分页  
                return GCommonDal.GetPagingData(dataModel, strSql, parms);
            }
            catch (Exception ex)
            {
                // The exception goes back to the caller. This method sets no DefaultOrder, so row
                // order depends on whatever the caller's paging model already holds.
                throw ex;
            }
        }

        /// <summary>
        /// 按商品的营业员提成明细
        /// </summary>        
        /// <returns></returns>
        public DataTable GetMivotorSalerItemCommDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // This is the item-level detail report. Unlike the summary, its inner query also
            // groups by sale_price, so one salesperson and item sold at two prices gives two rows.
            // The deduction subquery tc is keyed only by branch, salesperson and item, so each
            // price row of an item receives the same deduct_amt.
            try
            {
                // pos_qty adds sales, returns and the send quantity, matching the quantity used in
                // porfit_amt. The sale_name lookup here matches on sale_id only, without the
                // branch or 'ALL' condition used in the item summary. t_bd_item_info appears
                // twice, as a and c, both joined on the same item_no. Filtering and the grant
                // fragment use a, and the name is taken from c.
                string strSql = string.Format(@"  
                           select t.branch_no,branch_name,t.sale_id,sale_name,t.item_no,item_name,sale_price,pos_qty,sale_money,porfit_amt,dpfm_amt = ISNULL(tc.deduct_amt, 0) ,
		                            (case when sale_Money = 0 or sale_Money is null then 0 else porfit_amt/sale_Money end) as porfit_rate,
		                            dpfm_rate = ISNULL(( CASE WHEN sale_Money = 0
                                         OR sale_Money IS NULL THEN 0
                                    ELSE deduct_amt / sale_Money
                                         END ), 0)

                             from
                            (	
                            SELECT  	b.branch_no,
		  	                            b.branch_no as branch_name, 
			                            b.sale_id,   
   		                            sale_name = isnull((select top 1 sale_name from t_rm_saleman where sale_id=b.sale_id),'默认营业员'),
			                            a.item_no,
			                            c.item_name,
			                            sum(b.pos_qty+b.pos_ret_qty+b.pos_send_qty) as pos_qty,
			                            b.sale_price,
        	                            sum(sale_rate_amt + sale_ration_amt ) as dpfm_amt,
        	                            sum(pos_amt + pos_ret_amt) as sale_money,
			                            (sum((pos_amt + pos_ret_amt) - (pos_qty+pos_ret_qty+pos_send_qty) * cost_price))   as porfit_amt 
                            FROM t_bd_item_info a,
                                 t_da_saleman_daysum  b,
	                              t_bd_item_info c
                            WHERE ( b.item_no = a.item_no )  and 
		                            ( a.item_no = c.item_no ) and 
	                               ( b.sale_id LIKE @saleman ) and		
		                            ( b.oper_date between @beginDate and @endDate) 
		                            and (b.branch_no  like @branchNo)");
                // The grant fragment is built for alias "a", the first item table. It is placed
                // before the inner GROUP BY.
                strSql += GetGrantSQL(null, "a", "a", model);
                // b.sale_price is in the GROUP BY so it can be selected without aggregation. That
                // choice is what splits rows by price. The derived table is aliased t for the
                // outer SELECT and the deduction join.
                strSql += @"
                            GROUP BY b.branch_no, 
	                             b.sale_id,
	                             a.item_no,
	                             c.item_name,
	                             b.sale_price
                            ) t

			                ";
                // The deduction totals are built the same way as in the item summary: one row per
                // branch, salesperson and item within the style-23 date range, with the same
                // parameters referenced. GetParam must therefore supply @operId and the other
                // names used here.
                strSql += " LEFT JOIN (SELECT  t_da_saleman_deduct_flow.branch_no ,\r\n"
                + "        t_da_saleman_deduct_flow.sale_man ,\r\n"
                + "        t_da_saleman_deduct_flow.item_no,\r\n"
                + "        deduct_amt = SUM(t_da_saleman_deduct_flow.deduct_amt)\r\n"
                + "FROM    t_da_saleman_deduct_flow ,\r\n"
                + "        t_bd_item_info\r\n"
                + "WHERE   ( t_da_saleman_deduct_flow.oper_date BETWEEN CONVERT(varchar(100), @beginDate, 23) \r\n"
                + "                                             AND CONVERT(varchar(100), @endDate, 23) )\r\n"
                + "        AND ( t_da_saleman_deduct_flow.branch_no LIKE @branchNo )\r\n"
                + "        AND ( t_da_saleman_deduct_flow.sale_man LIKE @saleman )\r\n"
                + "        AND ( t_bd_item_info.item_clsno LIKE @ItemClsNo )\r\n"
                + "        AND ( t_bd_item_info.item_brand LIKE @brandNo )\r\n"
                + "        AND ( t_bd_item_info.item_no LIKE @itemNo )\r\n"
                + "        AND ( @operId = @operId\r\n"
                + "              OR t_bd_item_info.item_no IN ( SELECT item_no\r\n"
                + "                                             FROM   t_sys_oper_data_grant\r\n"
                + "                                             WHERE  oper_id = @operId )\r\n"
                + "            )\r\n"
                + "        AND ( t_bd_item_info.item_no = t_da_saleman_deduct_flow.item_no )\r\n"
                + "GROUP BY t_da_saleman_deduct_flow.branch_no ,\r\n"
                + "        t_da_saleman_deduct_flow.sale_man,\r\n"
                + "        t_da_saleman_deduct_flow.item_no) tc on tc.branch_no = t.branch_no AND tc.sale_man = t.sale_id AND tc.item_no = t.item_no ";
                //设定这次操作的参赛beginDate,endDate,itemNo,custNo--自定义方法
                SqlParameter[] parms = GetParam(model);

                //调用Common层的GetPagingData进行数据的动态分页  
                return GCommonDal.GetPagingData(dataModel, strSql, parms);

            }
            catch (Exception ex)
            {
                // The exception goes to the caller. No DefaultOrder is set, so ordering comes from
                // the paging model as passed in.
                throw ex;
            }
        }

        /// <summary>
        /// 品牌营业员汇总报表
        /// </summary>
        public DataTable GetMivotorSalerPpCommSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // The brand report reads the individual sales flow, not the daily summary. Its inner
            // query is a UNION ALL of two grouped halves, split by the branch's trade_type being
            // '5' or not. The combined rows m are left-joined to deduction totals per branch,
            // salesperson and brand.
            try
            {
                // For each flow row, sell_way 'A' and 'B' add sale_money and charge cost. 'C' only
                // charges cost. An 'A' row of 50 for 2 units at cost 10, plus a 'C' row of 1 unit
                // at cost 10, gives sale_money 50 and profit 50 - 30 = 20. The inner dpfm_amt
                // multiplies sale_money by brand_rate, taken as 0 when null. The join to g
                // requires a daily summary row with the same branch, item, salesperson and date,
                // where date is the first 10 characters of style 121. Each flow row is counted
                // once per matching g row.
                string strSql = string.Format(@"  
                         select m.branch_no,branch_name,m.sale_man as sale_id,sale_name,m.item_brand,brand_name,
		                            sale_Money, porfit_amt,dpfm_amt = ISNULL(tc.deduct_amt, 0) ,
		                            (case when sale_Money = 0 or sale_Money is null then 0 else porfit_amt/sale_Money end) as porfit_rate,
		                            dpfm_rate = ISNULL(( CASE WHEN sale_Money = 0
                                         OR sale_Money IS NULL THEN 0
                                    ELSE deduct_amt / sale_Money
                                         END ), 0)
                            from
                            (
                            SELECT a.branch_no,
		                            b.branch_name,
		                            a.sale_man,
                                    sale_name = isnull((select top 1 sale_name from t_rm_saleman where sale_id=a.sale_man),'默认营业员'),
		                            c.item_brand,
		                            brand_name = e.item_brandname,
		                            sum( case a.sell_way 
			                            when 'A' then  a.sale_money * isnull(a.brand_rate,0)
			                            when 'B' then a.sale_money * isnull(a.brand_rate,0) else 0 end   ) as dpfm_amt,
		                            sum(case a.sell_way when 'A' then sale_money when 'B' then sale_money else 0 end) as sale_money,
		                            sum(case a.sell_way when 'A' then sale_money when 'B' then sale_money else 0 end) - sum(case a.sell_way when 'A' then sale_qnty*cost_price  when 'C' then sale_qnty*cost_price when 'B' then sale_qnty*cost_price else 0 end )  as porfit_amt
                            FROM t_rm_saleflow a,
		                            
		                            t_bd_item_info c,
		                            t_bd_branch_info b,
		                            t_bd_item_brand e,
		                            (select branch_no,
			                            item_no,
			                            oper_date,
			                            sale_id,
			                            sale_rate from t_da_saleman_daysum  ) as g  
                            WHERE   ( b.branch_no = a.branch_no ) and
		                            (b.trade_type <> '5') and
		                            ( a.item_no = c.item_no ) and
		                            ( c.item_brand = e.item_brandno ) and
		                            ( a.sale_man LIKE @saleman ) and
		                            ( a.oper_date between @beginDate and @endDate ) and
		                            ( a.branch_no = g.branch_no) and
                                    ( a.branch_no  like @branchNo ) and
		                            ( a.item_no = g.item_no) and
		                            ( a.sale_man = g.sale_id) and
		                            ( convert(char(10),a.oper_date,121) = g.oper_date)");
                // Each half of the UNION has its own WHERE, so the grant fragment is appended once
                // here for the first half. It is appended again for the second half, both times
                // against the item alias "c".
                strSql += GetGrantSQL(null, "c", "c", model);
                // The second half must select the same number of columns, in the same order and
                // with compatible types, as the first. UNION ALL matches columns by position and
                // keeps duplicate rows. Its only difference in the WHERE is trade_type = '5' in
                // place of <> '5'.
                strSql += @"
                            GROUP BY a.branch_no,
		                            b.branch_name,
		                            a.sale_man,
		                            c.item_brand,
		                            e.item_brandname
                            union all
                            SELECT a.branch_no,
		                            b.branch_name,
		                            a.sale_man,
		                            sale_name = isnull((select top 1 sale_name from t_rm_saleman where sale_id=a.sale_man),'默认营业员'),
		                            c.item_brand,
		                            brand_name = e.item_brandname,
		                            sum( case a.sell_way 
			                            when 'A' then  a.sale_money * isnull(a.brand_rate,0)
			                            when 'B' then a.sale_money * isnull(a.brand_rate,0) else 0 end   ) as dpfm_amt,
		                            sum(case a.sell_way when 'A' then sale_money when 'B' then sale_money else 0 end) as sale_money,
		                            sum(case a.sell_way when 'A' then sale_money when 'B' then sale_money else 0 end) - sum(case a.sell_way when 'A' then sale_qnty*cost_price when 'C' then sale_qnty*cost_price when 'B' then sale_qnty*cost_price else 0 end )  as porfit_amt
                            FROM t_rm_saleflow a,
		                            t_bd_item_info c,
		                            t_bd_branch_info b,
		                            t_bd_item_brand e,
		                            (select branch_no,
			                            item_no,
			                            oper_date,
			                            sale_id,
			                            sale_rate from t_da_saleman_daysum  ) as g
                            WHERE 
                                     ( b.branch_no = a.branch_no ) and
			                            (b.trade_type = '5') and
                                     ( a.item_no = c.item_no ) and
                                     ( c.item_brand = e.item_brandno ) and
                                     ( a.sale_man LIKE @saleman ) and
                                     ( a.oper_date between @beginDate and @endDate ) and
                                     ( a.branch_no = g.branch_no) and
                                     ( a.branch_no  like @branchNo ) and
                                     ( a.item_no = g.item_no) and
                                     ( a.sale_man = g.sale_id) and
                                     ( convert(char(10),a.oper_date,121) = g.oper_date)";
                // This second grant fragment filters only the second half of the UNION. It has to
                // sit before that half's GROUP BY.
                strSql += GetGrantSQL(null, "c", "c", model);
                // Closing the parenthesis here ends the UNION and names the combined rows m. The
                // outer SELECT reads m.sale_man, renames it sale_id, and uses it again to join the
                // deductions.
                strSql += @"
                            GROUP BY a.branch_no,
			                            b.branch_name,
			                            a.sale_man,
			                            c.item_brand,
			                            e.item_brandname
                            ) m

			                ";
                // The deduction subquery joins flow rows to item info so it can group by
                // item_brand instead of item number. That matches the brand level of m. It refers
                // to the same parameter names as the other salesperson reports, @operId included.
                // m rows with no deduction row keep their sales and profit, with dpfm_amt and
                // dpfm_rate shown as 0.
                strSql += "LEFT JOIN (SELECT  t_da_saleman_deduct_flow.branch_no ,\r\n"
                + "        t_da_saleman_deduct_flow.sale_man ,\r\n"
                + "        t_bd_item_info.item_brand ,\r\n"
                + "        deduct_amt = SUM(t_da_saleman_deduct_flow.deduct_amt)\r\n"
                + "FROM    t_da_saleman_deduct_flow ,\r\n"
                + "        t_bd_item_info\r\n"
                + "WHERE   ( t_da_saleman_deduct_flow.oper_date BETWEEN CONVERT(varchar(100), @beginDate, 23) \r\n"
                + "                                             AND CONVERT(varchar(100), @endDate, 23) )\r\n"
                + "        AND ( t_da_saleman_deduct_flow.branch_no LIKE @branchNo )\r\n"
                + "        AND ( t_da_saleman_deduct_flow.sale_man LIKE @saleman )\r\n"
                + "        AND ( t_bd_item_info.item_clsno LIKE @ItemClsNo )\r\n"
                + "        AND ( t_bd_item_info.item_brand LIKE @brandNo )\r\n"
                + "        AND ( t_bd_item_info.item_no LIKE @itemNo )\r\n"
                + "        AND ( @operId = @operId\r\n"
                + "              OR t_bd_item_info.item_no IN ( SELECT item_no\r\n"
                + "                                             FROM   t_sys_oper_data_grant\r\n"
                + "                                             WHERE  oper_id = @operId )\r\n"
                + "            )\r\n"
                + "        AND ( t_bd_item_info.item_no = t_da_saleman_deduct_flow.item_no )\r\n"
                + "GROUP BY t_da_saleman_deduct_flow.branch_no ,\r\n"
                + "        t_da_saleman_deduct_flow.sale_man ,\r\n"
                + "        t_bd_item_info.item_brand) tc ON tc.sale_man = m.sale_man and tc.item_brand = m.item_brand and tc.branch_no = m.branch_no ";
                //设定这次操作的参数beginDate,endDate,itemNo,custNO--自定义方法
                SqlParameter[] parms = GetParam(model);

                //调用Common层的GetPagingData进行数据的动态分页
                return GCommonDal.GetPagingData(dataModel, strSql, parms);
            }
            catch (Exception ex)
            {
                // The exception goes back to the caller. Like the other salesperson reports, this
                // method leaves the paging model's order unchanged.
                throw ex;
            }
        }
    }
}
