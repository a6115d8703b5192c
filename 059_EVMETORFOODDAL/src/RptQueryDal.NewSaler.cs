/*
 * Builds and runs report queries for daily gross profit per branch, brand sales per branch and
 * salesperson commission at three levels of detail, each returning a paged DataTable. Every method
 * builds one SQL text, binds its parameters (through GetParam or an inline array) and passes both,
 * with the paging model, to GCommonDal.GetPagingData. All queries narrow the data to the items
 * granted to the operator in t_sys_oper_data_grant and to branches chosen by the operator's
 * area_manager flag. The three commission methods share one shape: a sales aggregate "a" is
 * left-joined to a commission aggregate "b" built at the same grain, and a system parameter
 * decides whether a profit column is included.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.FOOD.DAL.Common;

namespace EVMETOR.FOOD.DAL
{
    public partial class RptQueryDal
    {
        /// <summary>
        /// Returns one row per branch and operating day with total, POS and wholesale (so_*)
        /// amounts, cost at cost_price, profit and profit rate, read from t_da_jxc_daysum.
        /// </summary>
        public DataTable GetMivotorGrossProfitDay(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Each rate divides profit by its own amount, and a CASE returns 0 when that
                // amount sums to zero so the division never runs; for example, sale_amt 200 and
                // cost 150 give profit 50 and profit_rate 0.25. The branch filter lets an operator
                // whose area_manager is '1' see only branches whose branch_clsno is one of their
                // group_id values, while area_manager '0' admits every branch. The @branchArea
                // clause admits a branch whose class matches, or a branch with a blank class and
                // trade_type '5' whose first three characters are a branch number in a matching
                // class. The text has no format placeholders, so string.Format returns it
                // unchanged; adding a brace would make it throw FormatException.
                string strSql = string.Format(@"
SELECT t_da_jxc_daysum.branch_no,   
         t_da_jxc_daysum.oper_date,
         sum(t_da_jxc_daysum.so_amt + pos_amt + pos_ret_amt ) as sale_amt,
         sum((so_qty + pos_qty + pos_ret_qty + pos_send_qty) * t_da_jxc_daysum.cost_price) as avg_costamt,   
sum(t_da_jxc_daysum.so_amt + pos_amt + pos_ret_amt ) - (sum((so_qty + pos_qty + pos_ret_qty + pos_send_qty) * t_da_jxc_daysum.cost_price)) as avg_profitamt,
         	CASE sum(t_da_jxc_daysum.so_amt + pos_amt + pos_ret_amt ) WHEN 0 THEN 0 ELSE	(sum(t_da_jxc_daysum.so_amt + pos_amt + pos_ret_amt ) - (sum((so_qty + pos_qty + pos_ret_qty + pos_send_qty) * t_da_jxc_daysum.cost_price)))/sum(t_da_jxc_daysum.so_amt + pos_amt + pos_ret_amt ) END as profit_rate,

			sum(pos_amt + pos_ret_amt ) as pos_amt,
			sum((pos_qty + pos_ret_qty + pos_send_qty) * t_da_jxc_daysum.cost_price) as pos_cost_amt,
			sum(pos_amt + pos_ret_amt ) - sum((pos_qty + pos_ret_qty + pos_send_qty) * t_da_jxc_daysum.cost_price) as pos_profit,
		CASE sum(pos_amt + pos_ret_amt ) WHEN 0 THEN 0 ELSE (sum(pos_amt + pos_ret_amt )-sum((pos_qty + pos_ret_qty + pos_send_qty) * t_da_jxc_daysum.cost_price))/sum(pos_amt + pos_ret_amt ) END AS pos_profit_rate,

			sum(t_da_jxc_daysum.so_amt) as so_amt,
			sum(cost_price * so_qty) as so_cost_amt,
			sum(t_da_jxc_daysum.so_amt) - sum(t_da_jxc_daysum.so_qty * t_da_jxc_daysum.cost_price ) as so_profit,
		CASE sum(t_da_jxc_daysum.so_amt) WHEN 0 THEN 0 ELSE (sum(t_da_jxc_daysum.so_amt)-sum(cost_price * so_qty))/ sum(t_da_jxc_daysum.so_amt) END AS so_profit_rate,

         t_bd_branch_info.branch_name
    FROM t_da_jxc_daysum,
		   t_bd_item_info,
         t_bd_branch_info
WHERE 	t_da_jxc_daysum.item_no in (select item_no from t_sys_oper_data_grant where oper_id LIKE @operId ) and
( t_da_jxc_daysum.branch_no = t_bd_branch_info.branch_no ) and
      	( t_da_jxc_daysum.item_no = t_bd_item_info.item_no) and 
      	( t_da_jxc_daysum.oper_date  between @beginDate and @endDate )  and 
			( t_da_jxc_daysum.branch_no like @branchNo) and 
t_da_jxc_daysum.branch_no  in 
(select branch_no from t_bd_branch_info where branch_clsno IN (select group_id from t_sys_operator where oper_id LIKE @operId and area_manager = '1')
union  select branch_no from t_bd_branch_info  where (select TOP 1 area_manager from t_sys_operator where oper_id LIKE @operId) = '0') and






      	( t_bd_item_info.item_clsno like '%' ) and
         (('0'='0') or ('0'='1' and so_qty + pos_qty + pos_ret_qty + pos_send_qty<>0 )) and
         (t_da_jxc_daysum.branch_no in(select branch_no from t_bd_branch_info where isnull  (branch_clsno,'') like @branchArea)
         or ((select isnull(ltrim(rtrim(branch_clsno)),'') from t_bd_branch_info where t_bd_branch_info.branch_no=t_da_jxc_daysum.branch_no)=''
              and exists (select 1 from t_bd_branch_info where trade_type='5' and t_bd_branch_info.branch_no=t_da_jxc_daysum.branch_no) 
              and left(t_da_jxc_daysum.branch_no,3) in(select branch_no from t_bd_branch_info where isnull(branch_clsno,'') like @branchArea
             )
            )
         )
group by t_da_jxc_daysum.branch_no,   
         t_da_jxc_daysum.oper_date,
         t_bd_branch_info.branch_name
");

                // The SQL expects @operId, @beginDate, @endDate, @branchNo and @branchArea, so the
                // array returned here must bind every one of those names.
                SqlParameter[] pras = GetParam(model);
                // Paging is done by GCommonDal.GetPagingData, which receives the full query; the
                // query itself has no ORDER BY.
                DataTable dt = GCommonDal.GetPagingData(dataModel, strSql, pras);

                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns sales, return and giveaway quantities and amounts per branch and item brand from
        /// t_rm_daysum, with giveaway value taken from the sales flow.
        /// </summary>
        public DataTable GetMivotorBrandSaleSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Brand names come from a right join, so an item whose brand has no row in
                // t_bd_item_brand still appears, with its brand code used as BrandCodeName.
                // Returns are stored with a sign, so abs() makes them positive before the totals:
                // sale 10, return -2 and give 1 give sum_qty 9, and in_price is sale_amt minus the
                // absolute return amount. Subquery e keeps only flow rows with sell_way 'C',
                // values them at source_price times quantity, and groups them by the first ten
                // characters of the style-120 date text (yyyy-mm-dd), so it holds one row per
                // branch, item and day before the join. Branches and names with no match fall back
                // to a fixed label through isnull.
                string strSql = string.Format(@"
  SELECT isnull(a.branch_no, '其它') as branch_no,  
         isnull(b.branch_name, '其它') as branch_name,  
         d.item_brand,   
         BrandCodeName=isnull(c.item_brandname,d.item_brand),
         sum(a.sale_qty) as SaleQty,   
         sum(a.sale_amt) as SaleAmt,   
         sum(abs(a.ret_qty)) as ret_qty,   
         sum(abs(a.ret_amt)) as ret_amt,   
         sum(a.giv_qty) as giv_qty,   
         sum(ISNULL(e.giv_amt,0)) as giv_amt,
         sum(a.sale_qty-abs(a.ret_qty)+a.giv_qty)  as sum_qty, 	
         sum(a.sale_amt) - sum(abs(a.ret_amt)) as in_price                        
	FROM 	t_bd_branch_info b,             
         t_bd_item_brand c right join t_bd_item_info d on c.item_brandno = d.item_brand ,
 t_rm_daysum a left join  
			(
				select branch_no,item_no,convert(char(10),oper_date,120) oper_date,sum(source_price * sale_qnty) giv_amt
				from t_rm_saleflow
				where sell_way = 'C'
				group by branch_no,item_no,convert(char(10),oper_date,120)
			) e
on a.item_no = e.item_no and 
	a.branch_no = e.branch_no and
	a.oper_date = e.oper_date 

   WHERE a.item_no in (select item_no from t_sys_oper_data_grant where oper_id=@oper_id ) and
			( a.branch_no = b.branch_no ) and  

         ( a.item_no = d.item_no ) and  
         ( a.oper_date between @date_begin and @date_end ) and
a.branch_no  in 
(select branch_no from t_bd_branch_info where branch_clsno = (select group_id from t_sys_operator where oper_id=@oper_id and area_manager = '1')
union  select branch_no from t_bd_branch_info  where (select area_manager from t_sys_operator where oper_id=@oper_id) = '0') and


         ( a.branch_no like @branch_no) and
			( isnull(d.item_brand,'') like @pp_id) and
			( d.item_clsno like '%' ) and
         ( d.main_supcust like '%') and
         (a.branch_no in(select branch_no from t_bd_branch_info where isnull(branch_clsno,'') like '%')
         or ((select isnull(ltrim(rtrim(branch_clsno)),'') from t_bd_branch_info where t_bd_branch_info.branch_no=a.branch_no)=''
              and exists (select 1 from t_bd_branch_info where trade_type='5' and t_bd_branch_info.branch_no=a.branch_no) 
              and left(a.branch_no,3) in(select branch_no from t_bd_branch_info where isnull(branch_clsno,'') like '%'
             )
            )
         )
GROUP BY isnull(a.branch_no, '其它'),   
         isnull(b.branch_name, '其它'),   
         d.item_brand,   
         isnull(c.item_brandname,d.item_brand)
	
   
");

                // The parameters are built here rather than through GetParam because this query
                // uses its own names (@date_begin, @date_end, @branch_no, @pp_id, @oper_id).
                DataTable rtn = null;
                // Branch and brand are matched as prefixes: BranchNo "001" becomes "001%", which
                // matches "001" and "0012". A null or empty value concatenates to "%", which
                // matches every row, and isnull(d.item_brand,'') lets items with no brand pass
                // that match as well.
                SqlParameter[] para = new[]
                {
                    new SqlParameter("@date_begin",model.BeginDate),
                    new SqlParameter("@date_end",model.EndDate),
                    new SqlParameter("@branch_no",model.BranchNo+"%"), 
                    new SqlParameter("@pp_id",model.BrandNo+"%"), 
                    new SqlParameter("@oper_id",model.OperID)
                };

                // The inline array is passed on exactly as built; a name added to the SQL must
                // also be added to the array above.
                rtn = GCommonDal.GetPagingData(dataModel, strSql, para);

                return rtn;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns one row per branch and salesperson with sold quantity and money, commission
        /// total and commission rate, plus profit when the system parameter enables it.
        /// </summary>
        public DataTable GetMivotorNewSalerCommSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // This first part ends inside the inner SELECT list, with no trailing comma, so
                // the optional profit column can be appended before the FROM part. The outer
                // deduct_rate is commission divided by sale money, and 0 when sale money is 0;
                // commission 12 on money 300 gives 0.04. A salesperson with no commission rows
                // gets null from the left join, which isNull turns into 0.
                string sql = string.Format(@"  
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
						sale_money = sum(pos_amt + pos_ret_amt + pos_send_amt)");

                // Only the value "1" of saleman_deduct_profit adds the column; any other value
                // takes the else branch.
                if (GCommonDal.GetSysParm("000", "saleman_deduct_profit", "0") == "1")
                {
                    // The fragment starts with a comma because it follows the last column of the
                    // inner SELECT; profit is POS money (including send amounts) minus quantity
                    // times cost_price.
                    sql += string.Format(",(sum(pos_amt + pos_ret_amt + pos_send_amt) - sum((pos_qty + pos_ret_qty + pos_send_qty) * cost_price)) as profit_amt");
                }
                else
                {
                    // The outer SELECT names a.profit_amt, so without the inner column that text
                    // must be removed or the query fails on an unknown column. The Replace runs
                    // before the FROM part is appended, so it can only touch the outer SELECT, and
                    // it works only while the outer text contains exactly ",a.profit_amt".
                    sql = sql.Replace(",a.profit_amt", "");
                }
                // The saleman set adds a fixed row with sale_id '9999' through UNION, so daysum
                // rows carrying that id still pass the inner join on sale_id. Set f gives the
                // operator's branch scope; here a null area_manager counts like '0' and admits all
                // branches. Operator '1001' skips the item grant check. Subquery b applies the
                // same date, branch, salesperson and item filters but not f; rows outside a's
                // scope are dropped by the left join on branch and sale_id.
                sql += string.Format(@" 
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

			                ");

                // The SQL expects @operIdEqaul, @beginDate, @endDate, @branchNo, @saleman,
                // @ItemClsNo, @brandNo and @itemNo, so GetParam must supply each of these names.
                SqlParameter[] pras = GetParam(model);
                DataTable dt = GCommonDal.GetPagingData(dataModel, sql, pras);

                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 营业员提成明细查询
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorNewSalerItemCommDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Same flow as the per-salesperson summary, with item number, item name and
            // pro_code1/pro_code2 added to the grouping.
            try
            {
                // Commission is matched per branch, salesperson and item, so b groups deduct flow
                // by item_no and the outer rate is per item; an item sold with no commission rows
                // shows 0 commission and 0 rate.
                string sql = string.Format(@"  
  SELECT a.branch_no,   
         a.branch_name,   
         a.sale_id,   
         a.sale_name,   
         a.item_no,   
         a.item_name,   
         a.sale_qnty,   
         a.sale_money,   
         a.pro_code1,   
         a.pro_code2,   
         deduct_amt = isNull(b.deduct_amt , 0),
         CASE a.sale_money WHEN 0 THEN 0 ELSE isNull(b.deduct_amt , 0)/a.sale_money END AS deduct_rate
         ,a.profit_amt
    FROM (
			  SELECT f.branch_no,   
						f.branch_name,   
						saleman.sale_id,   
						saleman.sale_name,   
						t_bd_item_info.item_no,   
						t_bd_item_info.item_name,   
						sale_qnty = sum(pos_qty + pos_ret_qty + pos_send_qty),   
						sale_money = sum(pos_amt + pos_ret_amt + pos_send_amt),   
						t_bd_item_info.pro_code1,   
						t_bd_item_info.pro_code2  ");
                // Only "1" adds profit_amt; the item grouping below needs no change either way,
                // because the column is an aggregate.
                if (GCommonDal.GetSysParm("000", "saleman_deduct_profit", "0") == "1")
                {
                    // The leading comma follows pro_code2, which is the last column of the inner
                    // SELECT.
                    sql += string.Format(",(sum(pos_amt + pos_ret_amt + pos_send_amt) - sum((pos_qty + pos_ret_qty + pos_send_qty) * cost_price)) as profit_amt");
                }
                else
                {
                    // Removes the outer reference before the FROM part is appended, so the inner
                    // SQL text cannot be altered by it.
                    sql = sql.Replace(",a.profit_amt", "");
                }
                // Any column added to the inner SELECT must also be added to its GROUP BY, since
                // every non-aggregate column here is listed there. The b subquery must keep
                // item_no in its output and grouping, because the ON clause joins on it.
                sql += string.Format(@"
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
						( t_bd_item_info.item_no like  @itemNo ) and  
						( @operIdEqaul = '1001' or t_bd_item_info.item_no in(SELECT item_no FROM t_sys_oper_data_grant WHERE oper_id=@operIdEqaul) ) and 
						( t_bd_item_info.item_no = t_da_saleman_daysum.item_no ) and  
						( saleman.sale_id = t_da_saleman_daysum.sale_id )  
			GROUP BY f.branch_no,   
						f.branch_name,   
						saleman.sale_id,   
						saleman.sale_name,   
						t_bd_item_info.item_no,   
						t_bd_item_info.item_name,   
						t_bd_item_info.pro_code1,   
						t_bd_item_info.pro_code2 
			) a LEFT JOIN 
			( 	
			  SELECT t_da_saleman_deduct_flow.branch_no,   
						t_da_saleman_deduct_flow.sale_man,   
						t_da_saleman_deduct_flow.item_no,    
						deduct_amt = sum(t_da_saleman_deduct_flow.deduct_amt) 
				 FROM t_da_saleman_deduct_flow,   
						t_bd_item_info  
				WHERE ( t_da_saleman_deduct_flow.oper_date between @beginDate and @endDate ) and  
						( t_da_saleman_deduct_flow.branch_no like @branchNo ) and  
						( t_da_saleman_deduct_flow.sale_man like @saleman ) and
						( t_bd_item_info.item_clsno like @ItemClsNo ) and  
						( t_bd_item_info.item_brand like @brandNo ) and  
						( t_bd_item_info.item_no like  @itemNo ) and  
						( @operIdEqaul = '1001' or t_bd_item_info.item_no in(SELECT item_no FROM t_sys_oper_data_grant WHERE oper_id=@operIdEqaul) ) AND 
						( t_bd_item_info.item_no = t_da_saleman_deduct_flow.item_no ) 
			GROUP BY t_da_saleman_deduct_flow.branch_no,   
						t_da_saleman_deduct_flow.sale_man,   
						t_da_saleman_deduct_flow.item_no
			) b  ON b.sale_man = a.sale_id and b.item_no = a.item_no and b.branch_no = a.branch_no
  

			                ");

                // Uses the same GetParam names as the per-salesperson summary; both queries share
                // the parameter set.
                SqlParameter[] pras = GetParam(model);
                DataTable dt = GCommonDal.GetPagingData(dataModel, sql, pras);

                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 营业员品牌提成明细查询
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorNewSalerBrandCommSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Same flow again, grouped by branch, salesperson and item brand, with the brand name
            // taken from t_bd_item_brand.
            try
            {
                // The outer rate divides the brand's commission by the brand's sale money, and is
                // 0 when that money is 0.
                string sql = string.Format(@"  
    SELECT a.branch_no,   
         a.branch_name,   
         a.sale_id,   
         a.sale_name,   
         a.item_brand,   
         a.item_brandname,   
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
						t_bd_item_info.item_brand,   
						t_bd_item_brand.item_brandname,   
						sale_qnty = sum(pos_qty + pos_ret_qty + pos_send_qty),   
						sale_money = sum(pos_amt + pos_ret_amt + pos_send_amt)");
                // The profit switch works as in the other two commission methods, and it is read
                // again on each call.
                if (GCommonDal.GetSysParm("000", "saleman_deduct_profit", "0") == "1")
                {
                    sql += string.Format(",(sum(pos_amt + pos_ret_amt + pos_send_amt) - sum((pos_qty + pos_ret_qty + pos_send_qty) * cost_price)) as profit_amt");
                }
                else
                {
                    // As in the other methods, the outer a.profit_amt reference is removed before
                    // the FROM part is added.
                    sql = sql.Replace(",a.profit_amt", "");
                }
                // Here t_bd_item_brand is inner-joined in set a, so sales of items whose brand has
                // no row in that table are left out. Subquery b groups commission by
                // t_bd_item_info.item_brand without that join, so commission for such brands finds
                // no matching row in a and drops out of the result.
                sql += string.Format(@" 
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
						t_bd_item_brand,   
						t_bd_item_info  
				WHERE ( t_da_saleman_daysum.oper_date between @beginDate and @endDate ) and  
						( t_da_saleman_daysum.branch_no like @branchNo ) and  
						( t_da_saleman_daysum.sale_id like @saleman ) and  
						( t_da_saleman_daysum.branch_no = f.branch_no ) and  
						( t_bd_item_info.item_clsno like @ItemClsNo ) and  
						( t_bd_item_info.item_brand like @brandNo ) and  
						( t_bd_item_info.item_no like @itemNo ) and  
						 
						( @operIdEqaul = '1001' or t_bd_item_info.item_no in(SELECT item_no FROM t_sys_oper_data_grant WHERE oper_id=@operIdEqaul) ) and 
						( t_bd_item_brand.item_brandno = t_bd_item_info.item_brand ) and  
						( t_bd_item_info.item_no = t_da_saleman_daysum.item_no ) and  
						( saleman.sale_id = t_da_saleman_daysum.sale_id )
			GROUP BY f.branch_no,   
						f.branch_name,   
						saleman.sale_id,   
						saleman.sale_name,   
						t_bd_item_info.item_brand,   
						t_bd_item_brand.item_brandname
			) a LEFT JOIN 
			( 	
			  SELECT t_da_saleman_deduct_flow.branch_no,   
						t_da_saleman_deduct_flow.sale_man,   
						t_bd_item_info.item_brand,    
						deduct_amt = sum(t_da_saleman_deduct_flow.deduct_amt) 
				 FROM t_da_saleman_deduct_flow,   
						t_bd_item_info  
				WHERE ( t_da_saleman_deduct_flow.oper_date between @beginDate and @endDate ) and  
						( t_da_saleman_deduct_flow.branch_no like @branchNo ) and  
						( t_da_saleman_deduct_flow.sale_man like @saleman ) and
						( t_bd_item_info.item_clsno like @ItemClsNo ) and  
						( t_bd_item_info.item_brand like @brandNo ) and  
						( t_bd_item_info.item_no like @itemNo ) and  
						( @operIdEqaul = '1001' or t_bd_item_info.item_no in(SELECT item_no FROM t_sys_oper_data_grant WHERE oper_id=@operIdEqaul) ) AND 
						( t_bd_item_info.item_no = t_da_saleman_deduct_flow.item_no ) 
			GROUP BY t_da_saleman_deduct_flow.branch_no,   
						t_da_saleman_deduct_flow.sale_man,   
						t_bd_item_info.item_brand
			) b  ON b.sale_man = a.sale_id and b.item_brand = a.item_brand and b.branch_no = a.branch_no
  
     
			                ");

                // Binds the same shared parameter set; all three commission queries read the same
                // names from it.
                SqlParameter[] pras = GetParam(model);
                DataTable dt = GCommonDal.GetPagingData(dataModel, sql, pras);

                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
