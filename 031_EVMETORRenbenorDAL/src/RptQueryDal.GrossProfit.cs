/*
 * Builds SQL Server report queries over summary, sales-flow and salesman tables. Each query goes,
 * with its parameters, to GCommonDal.GetPagingData, and the DataTable it gives back is returned.
 * The three gross-profit queries share one set of margin formulas and differ in grouping and
 * filters. They take their parameters from GetParam, so the names in their SQL must match what
 * GetParam supplies. The sales-summary queries build their own SqlParameter arrays and turn codes
 * into prefix patterns. GetMivotorSaleAnalyze also adjusts dataModel's ordering and totals, and
 * GetMivotorNewSalerCommSummary assembles its SQL in stages chosen by a system parameter.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.DAL.Common;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    public partial class RptQueryDal
    {
        public DataTable GetMivotorGrossProfitBrand(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // sale_amt adds so_amt, pos_amt and pos_ret_amt. The profit columns subtract
                // quantity times cost_price rather than avg_cost_amt, so avg_profitamt generally
                // differs from sale_amt minus avg_costamt, and pos_send_qty adds cost with no
                // matching amount. Example: so_amt 100, pos_amt 50 and pos_ret_amt -10 give
                // sale_amt 140; quantities 5, 3, -1 and 0 at cost_price 12 give cost 84, profit 56
                // and profit_rate 0.4. Each CASE returns 0 when its sales sum is 0, so a group
                // without sales raises no divide-by-zero error.
                var strSql = string.Format(@"SELECT  t_da_jxc_daysum.branch_no ,
                                                        t_bd_branch_info.branch_name ,
                                                        t_bd_item_info.item_brand ,
                                                        ( SELECT    code_name
                                                          FROM      dbo.t_bd_base_code
                                                          WHERE     code_id = t_bd_item_info.item_brand AND type_no='PP'
                                                        ) AS code_name ,
                                                        SUM(t_da_jxc_daysum.so_amt + pos_amt + pos_ret_amt) AS sale_amt ,
                                                        SUM(avg_cost_amt) AS avg_costamt ,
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
                                                        t_bd_branch_info
                                                WHERE   ( t_da_jxc_daysum.item_no = t_bd_item_info.item_no )
                                                        AND ( t_da_jxc_daysum.oper_date BETWEEN @beginDate
                                                                                        AND     @endDate )
                                                        AND ( t_da_jxc_daysum.branch_no LIKE @branchNo )
                                                        AND ( t_bd_item_info.item_brand LIKE @brandNo )
                                                        AND ( t_da_jxc_daysum.branch_no = t_bd_branch_info.branch_no )
                                                        AND t_da_jxc_daysum.branch_no IN (
                                                        SELECT  branch_no
                                                        FROM    t_bd_branch_info )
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
                                                         t_bd_item_info.item_brand");
                // The SQL refers to @beginDate, @endDate, @branchNo, @brandNo and @branchArea, so
                // the parameter set GetParam builds from model must carry those exact names. SQL
                // Server rejects a command that uses an undeclared parameter name.
                var sqlParms = GetParam(model);
                // The finished SQL and parameters go to GCommonDal.GetPagingData together with
                // dataModel, and the DataTable it returns is this method's result unchanged.
                return GCommonDal.GetPagingData(dataModel, strSql, sqlParms);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns the same sales, cost and margin columns as the brand report, grouped by branch
        /// and oper_date, so each row is one branch on one day. It applies no brand, area or
        /// trade_type filter. The branch_no IN subquery keeps only branches present in
        /// t_bd_branch_info, which the join already requires.
        /// </summary>
        public DataTable GetMivotorGrossProfitDay(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // item_clsno LIKE '%' matches every non-NULL class code, so items whose item_clsno
                // is NULL drop out, because LIKE against NULL is never true. The ('0' = '0') OR
                // (...) clause is satisfied by its constant first comparison, so days whose net
                // quantity sums to zero are still reported. The rate columns use the same zero
                // guard as the brand query.
                var strSql = string.Format(@"SELECT  t_da_jxc_daysum.branch_no ,
                                                        t_da_jxc_daysum.oper_date ,
                                                        SUM(t_da_jxc_daysum.so_amt + pos_amt + pos_ret_amt) AS sale_amt ,
                                                        SUM(avg_cost_amt) AS avg_costamt ,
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
                                                        END AS so_profit_rate ,
                                                        t_bd_branch_info.branch_name
                                                FROM    t_da_jxc_daysum ,
                                                        t_bd_item_info ,
                                                        t_bd_branch_info
                                                WHERE  ( t_da_jxc_daysum.branch_no = t_bd_branch_info.branch_no )
                                                        AND ( t_da_jxc_daysum.item_no = t_bd_item_info.item_no )
                                                        AND ( t_da_jxc_daysum.oper_date BETWEEN @beginDate
                                                                                        AND     @endDate )
                                                        AND ( t_da_jxc_daysum.branch_no LIKE @branchNo )
                                                        AND t_da_jxc_daysum.branch_no IN (
                                                        SELECT  branch_no
                                                        FROM    t_bd_branch_info)
                                                        AND ( t_bd_item_info.item_clsno LIKE '%' )
                                                        AND ( ( '0' = '0' )
                                                              OR ( '0' = '1'
                                                                   AND so_qty + pos_qty + pos_ret_qty + pos_send_qty <> 0
                                                                 )
                                                            )

                                                GROUP BY t_da_jxc_daysum.branch_no ,
                                                        t_da_jxc_daysum.oper_date ,
                                                        t_bd_branch_info.branch_name");
                // This query needs @beginDate, @endDate and @branchNo from the set GetParam
                // builds.
                var sqlParms = GetParam(model);
                return GCommonDal.GetPagingData(dataModel, strSql, sqlParms);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public DataTable GetMivotorGrossProfitBigCls(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // The @TransNo clause works as follows. When '0' LIKE @TransNo holds, as for '0'
                // or '%', every row passes. When only '1' matches, as for '1', rows whose so_qty +
                // pos_qty + pos_ret_qty + pos_send_qty is 0 are excluded before summing. A value
                // matching neither, such as '2', or a NULL excludes every row and yields an empty
                // result. The margin columns repeat the formulas and zero guards of the other
                // gross-profit queries.
                var strSql = string.Format(@"SELECT  t_bd_branch_info.branch_no ,
                                                        t_bd_branch_info.branch_name ,
                                                        t_bd_item_cls.item_clsno ,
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
                                                        AND t_da_jxc_daysum.branch_no = t_bd_branch_info.branch_no
                                                        AND ( t_bd_item_cls.item_clsno = LEFT(t_bd_item_info.item_clsno, 2) )
                                                        AND ( ( '0' LIKE @TransNo )
                                                              OR ( '1' LIKE @TransNo
                                                                   AND so_qty + pos_qty + pos_ret_qty + pos_send_qty <> 0
                                                                 )
                                                            )
                                                GROUP BY t_bd_branch_info.branch_no ,
                                                        t_bd_branch_info.branch_name ,
                                                        t_bd_item_cls.item_clsno ,
                                                        t_bd_item_cls.item_clsname");
                // This query needs @beginDate, @endDate, @branchNo, @ItemClsNo and @TransNo from
                // the set GetParam builds.
                var sqlParms = GetParam(model);
                return GCommonDal.GetPagingData(dataModel, strSql, sqlParms);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public DataTable GetMivotorBrandSaleSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Example: sale_qty 10, ret_qty -2 and giv_qty 1 give ret_qty 2 and sum_qty 9;
                // sale_amt 100 and ret_amt -20 give sum_amt 80 whatever giv_amt is. The isnull
                // expressions with the fixed label appear identically in SELECT and GROUP BY,
                // which SQL Server requires for non-aggregated columns. isnull(d.item_brand,'')
                // lets items without a brand still match the pattern '%'.
                var strSql = string.Format(@"
  SELECT isnull(a.branch_no, '其它') as branch_no,  
         isnull(b.branch_name, '其它') as branch_name,  
         d.item_brand,   
         BrandCodeName=isnull(c.code_name,d.item_brand),
         sum(a.sale_qty) as SaleQty,   
         sum(a.sale_amt) as SaleAmt,   
         sum(abs(a.ret_qty)) as ret_qty,   
         sum(abs(a.ret_amt)) as ret_amt,   
         sum(a.giv_qty) as giv_qty,   
         sum(a.giv_amt) as giv_amt,
         sum(a.sale_qty-abs(a.ret_qty) + a.giv_qty)  as sum_qty, 	
         sum(a.sale_amt-abs(a.ret_amt) ) as sum_amt 
	FROM 	t_bd_branch_info b,             
            t_bd_base_code c right join t_bd_item_info d on c.code_id = d.item_brand and c.type_no = 'PP' ,
            t_rm_daysum a 
   WHERE d.item_clsno IN ( SELECT   item_clsno  FROM  t_sys_data_grant
                WHERE    oper_id = @oper_id ) and
	     ( a.branch_no = b.branch_no ) and
         ( a.item_no = d.item_no ) and  
         ( a.oper_date between @date_begin and @date_end ) and
         ( a.branch_no like @branch_no) and
		 ( isnull(d.item_brand,'') like @pp_id) and
		 ( d.item_clsno like '%' ) and
         ( d.main_supcust like '%') 
GROUP BY isnull(a.branch_no, '其它'),   
         isnull(b.branch_name, '其它'),   
         d.item_brand,   
         isnull(c.code_name,d.item_brand)");
                DataTable dt = null;
                // Branch and brand codes become prefix patterns by appending %, so BranchNo 001
                // matches 001, 00105 and so on. If BranchNo or BrandNo is null, C# concatenation
                // yields just %, which matches every branch or every brand.
                var parameters = new[]{new SqlParameter("@date_begin",model.BeginDate),
                new SqlParameter("@date_end", model.EndDate),
                new SqlParameter("@branch_no",model.BranchNo+"%"),
                new SqlParameter("@pp_id",model.BrandNo+"%"),
                new SqlParameter("@oper_id",model.OperID)
                };
                // The paged DataTable is passed straight back to the caller.
                dt = GCommonDal.GetPagingData(dataModel, strSql, parameters);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

         /// <summary>
         /// Reports, per salesman, branch and calendar day, the total of sale_money, the number of
         /// distinct flow_no values and their average. Only t_rm_saleflow rows whose sell_way is A
         /// or B are counted. Rows with branch_no 'ALL' always pass the branch filter. The salesman
         /// name comes from t_rm_saleman, matching either the row's branch or a record whose
         /// branch_no is 'ALL'.
         /// </summary>
         public DataTable GetMivotorSaleAnalyze(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // convert(varchar(10), oper_date, 120) keeps only the yyyy-mm-dd part, and the
                // outer convert turns it back into a datetime at midnight. Sales at 09:15 and
                // 17:40 on the same day therefore fall into one group. The grouped expression must
                // match the selected one exactly.
                var strSql = string.Format(@"select a.sale_man,
       	    (select b.sale_name from t_rm_saleman b where b.sale_id = a.sale_man and (b.branch_no = a.branch_no or b.branch_no = 'ALL') ) as sale_name,
			a.branch_no,
            convert(datetime,convert(varchar(10),a.oper_date,120)) as oper_date,
			(select branch_name from t_bd_branch_info where branch_no = a.branch_no) as branch_name,
			sum(a.sale_money) as tol_amt,
			count(distinct a.flow_no) as count,sum(a.sale_money)/count(distinct a.flow_no) as avg_amt
            from t_rm_saleflow a
            where a.sale_man like @saleman and
			      (a.branch_no like @branchNo or a.branch_no = 'ALL') and
                  (oper_date between @date_begin and @date_end ) and
			      a.sell_way in ('A','B')
            group by a.sale_man,
			         a.branch_no,
                     convert(datetime,convert(varchar(10),a.oper_date,120))
            ");
                // Date bounds are passed as given, while branch and salesman codes become prefix
                // patterns. A null SaleMan yields %, which matches every salesman code except a
                // NULL sale_man.
                var parameters = new[]{
                new SqlParameter("@date_begin",model.BeginDate),
                new SqlParameter("@date_end", model.EndDate),
                new SqlParameter("@branchNo",model.BranchNo+"%"),
                new SqlParameter("@saleman",model.SaleMan+"%")
                };
                 // Sets newest day first, replacing any ordering the caller had put in
                 // dataModel.OrderStr before the paging call.
                 dataModel.OrderStr = "oper_date desc";
                DataTable dt = GCommonDal.GetPagingData(dataModel, strSql, parameters);
				 decimal tol_amt,count,avg_amt;
				 // After the call, the overall average is rebuilt from the totals held in
				 // dataModel.DicSum under tol_amt and count. Averages do not add up across rows,
				 // so totals are divided instead: 1000 over 8 flows gives 125.
				 tol_amt = dataModel.DicSum["tol_amt"];
				 count= dataModel.DicSum["count"];
				 // A zero count yields 0 instead of a DivideByZeroException from decimal division,
				 // and the result overwrites the avg_amt entry.
				 avg_amt = count == 0 ? 0 : tol_amt/count;
				dataModel.DicSum["avg_amt"] = avg_amt;
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Breaks t_rm_saleflow down by salesman, branch and brand, splitting rows by sell_way: A
        /// counts as sales, B as returns taken as absolute values, and C as giveaways. The salesman
        /// table is first reduced to one row per sale_id with MAX(sale_name), so a salesman listed
        /// more than once does not multiply the sales rows. Branch name and price rows are matched
        /// on the first three characters of a.branch_no.
        /// </summary>
        public DataTable GetMivotorOperBrandSaleSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Giveaway value is quantity times f.sale_price from t_pc_branch_price for that
                // branch prefix and item. Because that join is an inner one, an item with no price
                // row drops out of the report. sum_qnty is sales minus returns plus giveaways,
                // while sum_money is sales minus returns only. Example: A 10 units for 100, B -2
                // units for -20 and C 1 unit at price 12 give giv_money 12, sum_qnty 9 and
                // sum_money 80.
                var strSql = string.Format(@"
  SELECT isnull(a.branch_no, '其它') as branch_no,  
         isnull(b.branch_name, '其它') as branch_name,  
         d.item_brand,
         BrandCodeName=isnull(c.code_name,d.item_brand),
         e.sale_id,
         e.sale_name,
         sum(case when a.sell_way = 'A' then a.sale_qnty  else 0 end) as sale_qnty ,
         sum(case when a.sell_way = 'A' then a.sale_money  else 0 end) as sale_money ,
         sum(case when a.sell_way = 'B' then abs(a.sale_qnty)  else 0 end) as ret_qnty ,
         sum(case when a.sell_way = 'B' then abs(a.sale_money)  else 0 end) as ret_money ,
         sum(case when a.sell_way = 'C' then a.sale_qnty  else 0 end) as giv_qnty ,
         sum(case when a.sell_way = 'C' then a.sale_qnty * f.sale_price  else 0 end) as giv_money ,
         sum(case when a.sell_way = 'A' then a.sale_qnty  else 0 end) - sum(case when a.sell_way = 'B' then abs(a.sale_qnty)  else 0 end) + sum(case when a.sell_way = 'C' then a.sale_qnty  else 0 end) as sum_qnty,
         sum(case when a.sell_way = 'A' then a.sale_money  else 0 end) - sum(case when a.sell_way = 'B' then abs(a.sale_money)  else 0 end) as sum_money
	FROM 	t_bd_branch_info b,             
            t_bd_base_code c right join t_bd_item_info d on c.code_id = d.item_brand and c.type_no = 'PP' ,
			t_rm_saleflow a,
			( SELECT sale_id, MAX(sale_name) AS sale_name FROM t_rm_saleman GROUP BY sale_id ) e,
			t_pc_branch_price f
   WHERE    e.sale_id = a.sale_man and
			( left(a.branch_no,3) = b.branch_no ) and  
            ( a.item_no = d.item_no ) and
            a.item_no = f.item_no and
            left(a.branch_no,3) = f.branch_no and
            a.sale_man like @sale_man and
            ( convert(varchar(10),a.oper_date,120) between @date_begin and @date_end ) 
            and ( a.branch_no like @branch_no)
            and (isnull(d.item_brand,'') like @pp_id)
            and ( d.item_clsno like '%' ) 
            and ( d.main_supcust like '%') 
   GROUP BY 
		    e.sale_id,
		    e.sale_name,
		    isnull(a.branch_no, '其它'),   
		    isnull(b.branch_name, '其它'),   
		    d.item_brand,   
		    isnull(c.code_name,d.item_brand)
   
");
                DataTable dt = null;
                // Dates are sent as VarChar(10) because the WHERE clause compares
                // convert(varchar(10), oper_date, 120), a yyyy-mm-dd string, using BETWEEN. That
                // comparison is textual, so the bounds order correctly only when written in the
                // same zero-padded form, and the end bound then covers its whole day.
                var parameters = new[] {
                    new SqlParameter("@date_begin", SqlDbType.VarChar, 10),
                    new SqlParameter("@date_end", SqlDbType.VarChar, 10),
                    new SqlParameter("@branch_no",model.BranchNo+"%"),
                    new SqlParameter("@pp_id",model.BrandNo+"%"),
                    new SqlParameter("@oper_id",model.OperID),
                    new SqlParameter("@sale_man",model.SaleMan+"%")
                };
                // Values are assigned after construction because the SqlParameter constructor used
                // here takes a name, type and size but no value.
                parameters[0].Value = model.BeginDate;
                parameters[1].Value = model.EndDate;
                dt = GCommonDal.GetPagingData(dataModel, strSql, parameters);
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists, per branch and salesman, POS quantity and amount from t_da_saleman_daysum next to
        /// deduct_amt summed from t_da_saleman_deduct_flow under the same filters. deduct_rate is
        /// deduct_amt divided by sale_money. The left join keeps salesmen with no deduct rows, and
        /// isNull turns their deduct_amt into 0. The SQL is built in three ordered steps, and
        /// profit_amt appears only when the system parameter saleman_deduct_profit is 1.
        /// </summary>
        public DataTable GetMivotorNewSalerCommSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // This fragment ends inside the inner SELECT list right after sale_money, so the
                // optional column can still be appended there before the FROM text is added.
                // Example: sale_money 500 and deduct_amt 25 give deduct_rate 0.05; sale_money 0
                // gives 0 instead of a division error.
                var strSql = @"  
                      SELECT a.branch_no,   
         a.branch_name,   
         a.sale_id,   
         a.sale_name,   
         a.sale_qnty,   
         a.sale_money,   
         deduct_amt = isNull(b.deduct_amt , 0),
         CASE a.sale_money WHEN 0 THEN 0 ELSE isNull(b.deduct_amt , 0)/a.sale_money END AS deduct_rate 
         ,a.profit_amt
    FROM (
			  SELECT f.branch_no,   
						f.branch_name,   
						saleman.sale_id,   
						saleman.sale_name,    
						sale_qnty = sum(pos_qty + pos_ret_qty + pos_send_qty),   
						sale_money = sum(pos_amt + pos_ret_amt)";
                // GetSysParm is called with "000", the name saleman_deduct_profit and "0", and the
                // column is added only when it returns exactly "1".
                if (GCommonDal.GetSysParm("000", "saleman_deduct_profit", "0") == "1")
                {
                    // Profit is POS amount minus quantity times cost_price, as in the gross-profit
                    // queries. The alias profit_amt lets the outer a.profit_amt pick it up.
                    strSql += ",(sum(pos_amt + pos_ret_amt) - sum((pos_qty + pos_ret_qty + pos_send_qty) * cost_price)) as profit_amt";
                }
                else
                {
                    // Without the inner column the outer reference has to go, or the query would
                    // name an a.profit_amt that the derived table lacks. Replace removes the exact
                    // text ,a.profit_amt, so the outer select must keep that spelling.
                    strSql = strSql.Replace(",a.profit_amt", "");
                }
                // Branches visible to @operIdEqaul depend on the operator row. With area_manager
                // '1', only branches whose branch_clsno equals the operator's group_id are
                // visible; with area_manager '0' or NULL, every branch is. The saleman set adds
                // code 9999 with a fixed name, so daysum rows under that code still join. Operator
                // 1001 skips the item grant check, and every other operator sees only the items
                // listed for it in t_sys_oper_data_grant.
                strSql +=@" 
                        FROM t_da_saleman_daysum,   
						( SELECT sale_id, sale_name FROM t_rm_saleman UNION SELECT '9999', '默认营业员' ) as saleman,   
						( 
						  SELECT branch_no, branch_name 
							 FROM t_bd_branch_info 
							WHERE branch_clsno in(select group_id from t_sys_operator where oper_id = @operIdEqaul and area_manager = '1')
							UNION 
						  SELECT branch_no, branch_name 
							 FROM t_bd_branch_info 
							WHERE exists(select 1 from t_sys_operator where oper_id = @operIdEqaul and (area_manager = '0' or area_manager is null) )
						) f,   
						t_bd_item_info  
				WHERE ( t_da_saleman_daysum.oper_date between @beginDate and @endDate ) and  
						( t_da_saleman_daysum.branch_no like @branchNo ) and  
						( t_da_saleman_daysum.sale_id like @saleman ) and  
						( t_da_saleman_daysum.branch_no = f.branch_no ) and  
						( t_bd_item_info.item_clsno like @ItemClsNo ) and  
						( t_bd_item_info.item_brand like @brandNo ) and  
						( t_bd_item_info.item_no like @itemNo ) and  
						( @operIdEqaul='1001' or t_bd_item_info.item_no in(SELECT item_no FROM t_sys_oper_data_grant WHERE oper_id=@operIdEqaul) ) and 
						( t_bd_item_info.item_no = t_da_saleman_daysum.item_no ) and  
						( saleman.sale_id = t_da_saleman_daysum.sale_id )  
			GROUP BY f.branch_no,   
						f.branch_name,   
						saleman.sale_id,   
						saleman.sale_name
			) a LEFT JOIN 
			( 	
			  SELECT t_da_saleman_deduct_flow.branch_no,   
						t_da_saleman_deduct_flow.sale_man,    
						deduct_amt = sum(t_da_saleman_deduct_flow.deduct_amt) 
				 FROM t_da_saleman_deduct_flow,   
						t_bd_item_info  
				WHERE ( t_da_saleman_deduct_flow.oper_date between @beginDate and @endDate ) and  
						( t_da_saleman_deduct_flow.branch_no like @branchNo ) and  
						( t_da_saleman_deduct_flow.sale_man like @saleman ) and
						( t_bd_item_info.item_clsno like @ItemClsNo ) and  
						( t_bd_item_info.item_brand like @brandNo ) and  
						( t_bd_item_info.item_no like @itemNo ) and  
						( @operIdEqaul='1001' or t_bd_item_info.item_no in(SELECT item_no FROM t_sys_oper_data_grant WHERE oper_id=@operIdEqaul) ) AND 
						( t_bd_item_info.item_no = t_da_saleman_deduct_flow.item_no ) 
			GROUP BY t_da_saleman_deduct_flow.branch_no,   
						t_da_saleman_deduct_flow.sale_man
			) b  ON b.sale_man = a.sale_id and b.branch_no = a.branch_no  

			                ";
                // The query needs @beginDate, @endDate, @branchNo, @saleman, @ItemClsNo, @brandNo,
                // @itemNo and @operIdEqaul, spelled as written, from the set GetParam builds.
                var sqlParms = GetParam(model);
                return GCommonDal.GetPagingData(dataModel, strSql, sqlParms);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
