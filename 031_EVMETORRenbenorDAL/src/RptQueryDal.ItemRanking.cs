/*
 * Builds and runs four item reports over the daily movement summary, branch stock and stock-sheet
 * tables: an overstock ratio, a sales ranking, slow or unsold items, and transfer in and out
 * totals. Each public method assembles SQL from fixed text, integers inlined through ToSqlNumber
 * and the filter text from GetGrantSQL, then hands it with a parameter array to
 * GCommonDal.GetPagingData and returns that table. Branch, class, brand and similar codes are sent
 * as prefix patterns by appending "%", so an empty or null code matches every row. Report options
 * arrive in general model fields (VipNo, VipType, TransNo), used here as day counts, row limits
 * and thresholds.
 */
using EVMETOR.Renbenor.DAL.Common;
using EVMETOR.Renbenor.Model;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace EVMETOR.Renbenor.DAL
{
    public partial class RptQueryDal
    {
        //商品积压分析
        public DataTable GetItemOverStock(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // The try only wraps query building and the paging call, and the catch passes any
            // exception on to the caller.
            try
            {
                // Items are inner-joined to three derived tables. e holds each item and branch's
                // latest daysum row, f holds sales summed over the last N days, and g holds stock
                // summed per item and branch. An item must therefore have rows in all three for
                // the branch to appear.
                string sql = @"select t_bd_item_info.item_no,
        t_bd_item_info.item_clsno,
        c.item_clsname,
        t_bd_item_info.item_subno,
        t_bd_item_info.item_name,
        t_bd_item_info.item_size,
        t_bd_item_info.price,
        t_bd_item_info.sale_price,
        t_bd_item_info.build_date,
        t_bd_item_info.main_supcust,  
        sup_name=(select top 1 sup_name from t_bd_supcust_info where supcust_no=t_bd_item_info.main_supcust),
		  isnull( (select max(oper_date) from t_da_jxc_daysum where item_no=t_bd_item_info.item_no and  branch_no=g.branch_no and pi_qty <> 0 ) ,'') as oper_date,
		  d_pi_qty = isnull((select top 1 pi_qty from t_da_jxc_daysum where  item_no=t_bd_item_info.item_no and  branch_no=g.branch_no and oper_date = (isnull( (select max(oper_date) from t_da_jxc_daysum where item_no=t_bd_item_info.item_no and  branch_no=g.branch_no and pi_qty <> 0 ) ,'1900-01-01'))),0.00),
		  d_pi_amt = isnull((select top 1 pi_amt from t_da_jxc_daysum where  item_no=t_bd_item_info.item_no and  branch_no=g.branch_no  and oper_date = (isnull( (select max(oper_date) from t_da_jxc_daysum where item_no=t_bd_item_info.item_no and  branch_no=g.branch_no and pi_qty <> 0 ) ,'1900-01-01')) ),0.00),
		 
        e.oper_date as e_oper_date,e.sale_qty,e.sale_amt,e.avg_profitamt,
        isnull(f.sale_qty,0) as f_sale_qty,f.sale_amt as f_sale_amt,f.avg_profitamt as f_avg_profitamt,
        g.stock_qty,
        t_bd_item_info.item_brand,
        brand_name = (select item_brandname from t_bd_item_brand where item_brandno = t_bd_item_info.item_brand),
        g.branch_no,
		  branch_name=(select top 1 branch_name from t_bd_branch_info where branch_no=g.branch_no),
t_bd_item_info.pro_code1,
t_bd_item_info.pro_code2
    from t_bd_item_info,
    		t_bd_item_cls as c,
			
			(select y.branch_no,y.item_no,y.oper_date,(so_qty +pos_qty +pos_ret_qty +pos_send_qty) as sale_qty,(so_amt + pos_amt+pos_ret_amt) as sale_amt,avg_profit_amt as avg_profitamt
				from t_da_jxc_daysum y
				where y.branch_no like @branch_no
              and y.item_no  in (select item_no from t_sys_oper_data_grant where oper_id=@OperID ) 
			     and y.oper_date = (select max(oper_date) from t_da_jxc_daysum where item_no=y.item_no and branch_no=y.branch_no)
			) as e,
			
			(select branch_no,item_no,sum(so_qty +pos_qty +pos_ret_qty +pos_send_qty) as sale_qty,sum(so_amt + pos_amt+pos_ret_amt) as sale_amt,sum(avg_profit_amt) as avg_profitamt
			  from t_da_jxc_daysum ";
                // VipNo is the look-back day count. It is inlined as a number, so "30" gives
                // dateadd(day,-(30),getdate()). The parentheses keep a negative value from
                // producing "--", which SQL Server reads as a comment start.
                // convert(char(10),...,121) keeps only the yyyy-mm-dd part, so the window starts
                // at midnight.
                sql += string.Format("where oper_date >= convert(char(10),dateadd(day,-({0}),getdate() ),121)", ToSqlNumber(model.VipNo));
                // The text starts on a new line so it joins cleanly after the inlined date
                // condition. The CASE test below lets items with no positive sales in the window
                // pass whenever stock is positive. Otherwise stock divided by sales must reach
                // @TxtMultiple: stock 120 over sales 30 gives 4, which passes for a multiple of 3
                // and fails for a multiple of 5.
                sql += @"
             and branch_no like @branch_no
			    and t_da_jxc_daysum.item_no in (select item_no from t_sys_oper_data_grant where oper_id=@OperID ) 
			  group by item_no,branch_no
			) as f,
			
			(SELECT  t_im_branch_stock.item_no,
                  t_im_branch_stock.branch_no,
						sum(t_im_branch_stock.stock_qty) as stock_qty
				 FROM t_im_branch_stock
				WHERE t_im_branch_stock.branch_no like @branch_no
             and t_im_branch_stock.item_no in (select item_no from t_sys_oper_data_grant where oper_id=@OperID ) 
				group by t_im_branch_stock.item_no,t_im_branch_stock.branch_no
			) as g

    where  t_bd_item_info.item_clsno like @ItemClsNo 
      and t_bd_item_info.item_brand like @BrandNo
      and g.branch_no like @branch_no
      and t_bd_item_info.status='1'
	  and t_bd_item_info.combine_sta ='0'
	  and t_bd_item_info.item_no not in (select item_no from t_bd_item_combsplit)
	  and t_bd_item_info.item_clsno = c.item_clsno
      and g.branch_no=e.branch_no
      and g.branch_no=f.branch_no
	  and t_bd_item_info.item_no = e.item_no
	  and t_bd_item_info.item_no= f.item_no
	  and t_bd_item_info.item_no = g.item_no
      and (case when f.sale_qty <= 0 then @TxtMultiple else g.stock_qty / f.sale_qty end) >= @TxtMultiple
	  and g.stock_qty > 0
                                ";
                // The grant filter text is appended at the end of the outer WHERE clause, so it
                // narrows the final item rows.
                sql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // BranchNo "01" becomes "01%", which matches branches such as "0101" and "0102".
                // VipType is sent as @TxtMultiple and compared with the stock-to-sales ratio.
                var param = new SqlParameter[]
                {
                    new SqlParameter("@branch_no",model.BranchNo+"%"),
                    new SqlParameter("@ItemClsNo",model.ItemClsNo + "%"),
                    new SqlParameter("@BrandNo",model.BrandNo + "%"),
                    new SqlParameter("@OperID",model.OperID),
                    new SqlParameter("@TxtDay",model.VipNo),
                    new SqlParameter("@TxtMultiple",model.VipType)
                };
                // GetPagingData receives the finished SQL and parameters and produces the returned
                // table.
                return GCommonDal.GetPagingData(dataModel, sql, param);
            }
            catch (Exception ex)
            {
                // The caught exception is thrown again to the caller rather than being handled
                // here.
                throw ex;
            }
        }

        //商品销售排行
        public DataTable GetItemSort(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Any exception raised while building or running the ranking query reaches the catch
            // below.
            try
            {
                // VipType sets the TOP row count. After ToSqlNumber, a blank or non-numeric value
                // becomes 0, and "top 0" returns no rows.
                var sql = string.Format(@"SELECT   top {0}", ToSqlNumber(model.VipType));
                // Movement columns are summed per item over the dates between @beginDate and
                // @endDate. Both averages check for a zero total before dividing: avg_sale_amt is
                // amount over quantity, and profitamtRate is profit over amount times 100, so a
                // profit of 25 on sales of 200 gives 12.5. dept_no is the first two characters of
                // the class code, and its name comes from the class row with item_flag '0'. Rows
                // whose movement columns are all zero are dropped before grouping.
                sql += @"
			                    t_bd_item_info.item_clsno,
                             t_bd_item_cls.item_clsname,
                             substring(t_bd_item_info.item_clsno,1,2) as dept_no,
                             dept_name=(select top 1 item_clsname from t_bd_item_cls where item_flag='0' and item_clsno=substring(t_bd_item_info.item_clsno,1,2)),
                             t_da_jxc_daysum.item_no ,
                             t_bd_item_info.item_subno ,   
                             t_bd_item_info.item_name ,			
                             sum(so_qty + pos_qty + pos_ret_qty + pos_send_qty ) as sale_qty,   
                             sum(so_amt + pos_amt + pos_ret_amt ) as  sale_amt,
                             case when isnull(sum(so_qty + pos_qty + pos_ret_qty + pos_send_qty),0) = 0 then 0
			                      when isnull(sum(so_qty + pos_qty + pos_ret_qty + pos_send_qty),0) <> 0 then sum(so_amt + pos_amt + pos_ret_amt )/ sum(so_qty + pos_qty + pos_ret_qty + pos_send_qty) end  as avg_sale_amt,
                             sum(t_da_jxc_daysum.avg_profit_amt) as avg_profitamt, 
                             case when isnull(sum(so_amt + pos_amt + pos_ret_amt),0) = 0 then 0
			                      when isnull(sum(so_amt + pos_amt + pos_ret_amt),0) <> 0 then sum(t_da_jxc_daysum.avg_profit_amt) / sum(so_amt + pos_amt + pos_ret_amt ) *100 end  as profitamtRate,
			                    t_bd_item_info.item_size,
                             t_bd_item_info.pro_code1,
                             t_bd_item_info.pro_code2,
                             t_bd_item_info.pro_code3,
                             t_bd_item_info.pro_code4,
                             t_bd_item_info.pro_code5,
                             t_bd_item_info.pro_code6,
			                    t_bd_item_info.unit_no,
			                    stock_qty = isnull((select sum (stock_qty)  from t_im_branch_stock where item_no = t_da_jxc_daysum.item_no and branch_no like @branch_no ),0.00), 
			                    t_bd_item_info.main_supcust,
			                    t_bd_supcust_info.sup_name
                    FROM     t_da_jxc_daysum,
                             t_bd_item_cls,
	                          t_bd_item_info, 
			                    t_bd_supcust_info
                    WHERE t_bd_item_info.main_supcust = t_bd_supcust_info.supcust_no and 
		                    t_bd_item_info.item_no in (select item_no from t_sys_oper_data_grant where oper_id=@OperID ) and
		                    ( t_da_jxc_daysum.item_no = t_bd_item_info.item_no) and
                          ( t_bd_item_cls.item_clsno = t_bd_item_info.item_clsno) and
                          ( t_da_jxc_daysum.oper_date between @beginDate and @endDate )  and 
                          (so_qty <>0 or pos_qty <>0 or pos_ret_qty <>0 or pos_send_qty <>0 or  so_amt <>0 or pos_amt <>0 or pos_ret_amt<>0 or  t_da_jxc_daysum.avg_profit_amt<>0)  and
                          ( t_da_jxc_daysum.branch_no like @branch_no ) and 
                          ( t_bd_item_info.item_clsno like @ItemClsNo) and
		                  ( t_bd_item_info.item_brand like @BrandNo) and
                          ( t_bd_item_info.build_date >= @TxtNewItemDay) ";
                // The grant filter is appended while the WHERE clause is still open, ahead of
                // GROUP BY, so it filters rows before they are grouped.
                sql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // Every non-aggregated column in the select list is repeated here. Adding a plain
                // column to the select therefore also needs it here. Rows are ranked by total
                // sales quantity, highest first, which together with TOP gives the best sellers.
                sql += @"   GROUP BY t_bd_item_info.item_clsno,
                             t_bd_item_cls.item_clsname,
                             substring(t_bd_item_info.item_clsno,1,2)  ,
                             t_da_jxc_daysum.item_no ,   
                             t_bd_item_info.item_subno ,   
                             t_bd_item_info.item_name,
                             t_bd_item_info.item_size,
                             t_bd_item_info.pro_code1,
                             t_bd_item_info.pro_code2,
                             t_bd_item_info.pro_code3,
                             t_bd_item_info.pro_code4,
                             t_bd_item_info.pro_code5,
                             t_bd_item_info.pro_code6,
			                    t_bd_item_info.unit_no, 
			                    t_bd_item_info.main_supcust,
			                    t_bd_supcust_info.sup_name
                    ORDER BY sum(so_qty + pos_qty + pos_ret_qty + pos_send_qty )  desc 


                    ";
                // VipNo is bound as @TxtNewItemDay, so only items with a build_date on or after it
                // are ranked. BeginDate and EndDate bound the movement dates, and BETWEEN includes
                // both ends.
                var param = new SqlParameter[]
                {
                    new SqlParameter("@beginDate",model.BeginDate),
                    new SqlParameter("@endDate",model.EndDate),
                    new SqlParameter("@branch_no",model.BranchNo + "%"),
                    new SqlParameter("@ItemClsNo",model.ItemClsNo + "%"),
                    new SqlParameter("@BrandNo",model.BrandNo + "%"),
                    new SqlParameter("@OperID",model.OperID),
                    new SqlParameter("@TxtNewItemDay",model.VipNo),
                    new SqlParameter("@TxtTop",model.VipType)
                };
                // The ranked, grouped query goes to the paging helper unchanged.
                return GCommonDal.GetPagingData(dataModel, sql,param);
            }
            catch (Exception ex)
            {
                // Failures are passed on to the caller by throwing the caught exception again.
                throw ex;
            }
        }

        //不动商品分析
        public DataTable GetItemBadsale(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Any failure in building or running the query surfaces through the catch below.
            try
            {
                // As in the ranking, VipType becomes the TOP count, and 0 when it does not parse.
                var sql = string.Format(@"SELECT   top {0}", ToSqlNumber(model.VipType));
                // Each output column is a correlated subquery on item a over branches matching
                // @branch_no. The pi_ columns take the latest day with a positive received
                // quantity and report that day's totals. The so_/sale_ columns do the same for the
                // latest day with sales, counting returns and sends by absolute value when finding
                // that day. Because of the nested max(oper_date) lookups, an item with no such day
                // gets NULL in these columns.
                sql += @"
			                a.item_no,
                            a.item_clsno,
                            (select top 1 item_clsname from t_bd_item_cls where item_flag='0' and item_clsno=a.item_clsno) as item_clsname,
                            a.item_subno,
                            a.item_name,
                            a.item_size,
                            a.price,
                            a.sale_price,
                            a.build_date,
                            a.main_supcust,
                            sup_name = (select top 1 sup_name from t_bd_supcust_info where supcust_no=a.main_supcust),
                            pi_oper_date=(select max(oper_date) from t_da_jxc_daysum x1 where x1.item_no=a.item_no and x1.branch_no like @branch_no  and x1.pi_qty>0 ),
                            pi_qty =     (select sum(x2.pi_qty) from t_da_jxc_daysum x2 where x2.item_no=a.item_no and x2.branch_no like @branch_no and
	                                   x2.oper_date=(select max(x3.oper_date) from t_da_jxc_daysum x3 where x3.item_no=x2.item_no and x3.branch_no like @branch_no  and x3.pi_qty>0 )),
                            pi_amt =     (select sum(x4.pi_amt) from t_da_jxc_daysum x4 where x4.item_no=a.item_no and x4.branch_no like @branch_no and
	                                   x4.oper_date=(select max(x5.oper_date) from t_da_jxc_daysum x5 where x5.item_no=x4.item_no and x5.branch_no like @branch_no and x5.pi_qty>0 )),
                            so_oper_date=(select max(oper_date) from t_da_jxc_daysum y1 where y1.item_no=a.item_no and y1.branch_no like @branch_no and (y1.so_qty + y1.pos_qty + abs(y1.pos_ret_qty) + abs(y1.pos_send_qty) ) >0  ),
                            sale_qty =   (select sum(y2.so_qty + y2.pos_qty + y2.pos_ret_qty + y2.pos_send_qty) from t_da_jxc_daysum y2 
                                          where y2.item_no=a.item_no and y2.branch_no like @branch_no and
	                                             y2.oper_date=(select max(y3.oper_date) from t_da_jxc_daysum y3 where y3.item_no=y2.item_no and y3.branch_no like @branch_no and (y3.so_qty + y3.pos_qty + abs(y3.pos_ret_qty) + abs(y3.pos_send_qty) ) > 0)),
                            sale_amt =   (select sum(y4.so_amt + y4.pos_amt + y4.pos_ret_amt ) from t_da_jxc_daysum y4 where y4.item_no=a.item_no and y4.branch_no like @branch_no and
	                                   y4.oper_date=(select max(y5.oper_date) from t_da_jxc_daysum y5 where y5.item_no=y4.item_no and y5.branch_no like @branch_no and (y5.so_qty + y5.pos_qty + abs(y5.pos_ret_qty) + abs(y5.pos_send_qty) ) > 0 )),
                            avg_profitamt=(select sum(y6.avg_profit_amt) from t_da_jxc_daysum y6 where y6.item_no=a.item_no and y6.branch_no like @branch_no and
	                                   y6.oper_date=(select max(y7.oper_date) from t_da_jxc_daysum y7 where y7.item_no=y6.item_no and y7.branch_no like @branch_no and (y7.so_qty + y7.pos_qty + + abs(y7.pos_ret_qty) + abs(y7.pos_send_qty)) > 0 )),
                            sale_qty_nday=isnull((select sum(z1.so_qty + z1.pos_qty + z1.pos_ret_qty + z1.pos_send_qty ) from t_da_jxc_daysum z1
                                              where z1.item_no = a.item_no and ";
                // The same N-day window as the exclusion filter below, taken from VipNo, sums
                // sales quantity for sale_qty_nday, with isnull turning no rows into 0.
                sql += String.Format("z1.oper_date >= convert(char(10),dateadd(day,-({0}),getdate()),121) and ", ToSqlNumber(model.VipNo));
                sql += @"                            
                                                    z1.branch_no like @branch_no ),0),
                            sale_amt_nday=(select sum(z2.so_amt + z2.pos_amt + pos_ret_amt ) from t_da_jxc_daysum z2
                                              where z2.item_no = a.item_no and ";
                // The N-day amount total uses the same window. It has no isnull, so an item
                // without rows in the window gets NULL.
                sql += String.Format("z2.oper_date >= convert(char(10),dateadd(day,-({0}),getdate()),121) and ", ToSqlNumber(model.VipNo));
                sql += @"                            
                                                    z2.branch_no like @branch_no ),
                            avg_profitamt_nday=(select sum(z3.avg_profit_amt) from t_da_jxc_daysum z3
                                              where z3.item_no = a.item_no and ";
                // The N-day profit total also uses the VipNo window and stays NULL when there are
                // no rows.
                sql += String.Format("z3.oper_date >= convert(char(10),dateadd(day,-({0}),getdate()),121) and ", ToSqlNumber(model.VipNo));
                sql += @"                            
                                                    z3.branch_no like @branch_no ),
                            stock_qty=(select sum(isnull(g.stock_qty,0)) from t_im_branch_stock g where g.item_no = a.item_no and g.branch_no like @branch_no ),
                            stop_pi=0,
                            a.pro_code1,
                            a.pro_code2,
                            a.pro_code3,
                            a.pro_code4,
                            a.pro_code5,
                            a.pro_code6	
                    from t_bd_item_info a
                    where a.item_no in (select item_no from t_sys_oper_data_grant where oper_id like @OperID ) and ";
                // With IsDefault set, items whose summed stock across the matched branches is zero
                // are left out. Otherwise zero-stock items stay in the list.
                if (model.IsDefault)
                {
                    // The stock subquery repeats the stock_qty column's expression, because a
                    // WHERE clause cannot refer to a select-list alias.
                    sql += String.Format("(select sum(isnull(g.stock_qty,0)) from t_im_branch_stock g where g.item_no = a.item_no and g.branch_no like @branch_no ) <> 0  and ");       
                }
                // The NOT IN on t_bd_item_combsplit drops items listed there whose combination
                // item does not have combine_sta '1'.
                sql += @"                            
                    a.status='1' and a.combine_sta ='0' and 
                          a.item_clsno like @ItemClsNo and
		                    a.main_supcust like @SupcustNo and
		                    a.item_brand like @BrandNo and
		                    a.item_no not in (select x.item_no from t_bd_item_combsplit x, t_bd_item_info y where x.comb_item_no = y.item_no and y.combine_sta <> '1') and 
                          a.item_no not in (
		                           select t_da_jxc_daysum.item_no from t_da_jxc_daysum, t_bd_item_info
		                            where t_da_jxc_daysum.item_no= t_bd_item_info.item_no and ";
                // The exclusion subquery collects items whose movement within the last N days
                // (VipNo) exceeds the threshold, so that list is filtered out of the result.
                sql += String.Format("t_da_jxc_daysum.oper_date >= convert(char(10),dateadd(day,-({0}),getdate() ),121) and ", ToSqlNumber(model.VipNo));
                sql += @"                            
	   		                            t_da_jxc_daysum.branch_no like @branch_no  ";
                // Sales are summed here with returns and sends as absolute values, and items above
                // @TxtNum are excluded. With a threshold of 5, an item that moved 3 units stays
                // and one that moved 8 is removed. Items with no rows in the window never enter
                // this list, so they stay as unsold. The closing parenthesis ends the NOT IN.
                sql += @"      group by t_da_jxc_daysum.item_no
		                           having sum(t_da_jxc_daysum.so_qty+t_da_jxc_daysum.pos_qty+abs(t_da_jxc_daysum.pos_ret_qty)+abs(t_da_jxc_daysum.pos_send_qty)) > @TxtNum )  ";
                // The grant filter is placed after the exclusion subquery, so it narrows the
                // outer item list.
                sql += GetGrantSQL(null, "a", "a", model);
                // Rows with the largest N-day sales come first, so TOP keeps the most active of
                // the slow items.
                sql += @"
                    order by sale_qty_nday desc

                    ";
                // TransNo carries the movement threshold as @TxtNum, compared with the summed
                // quantity in the HAVING clause.
                var param = new SqlParameter[]
                {
                    new SqlParameter("@branch_no",model.BranchNo + "%"),
                    new SqlParameter("@ItemClsNo",model.ItemClsNo + "%"),
                    new SqlParameter("@BrandNo",model.BrandNo + "%"),
                    new SqlParameter("@SupcustNo",model.SupcustNo + "%"),
                    new SqlParameter("@OperID",model.OperID),
                    new SqlParameter("@TxtNewItemDay",model.VipNo),
                    new SqlParameter("@TxtTop",model.VipType),
                    new SqlParameter("@TxtNum",model.TransNo)
                };
                // The assembled query and its parameters go to the paging helper, and its table is
                // returned.
                return GCommonDal.GetPagingData(dataModel, sql,param);
            }
            catch (Exception ex)
            {
                // Exceptions are passed on to the caller by throwing the caught exception again.
                throw ex;
            }
        }

        /// <summary>
        /// Totals approved DO and DI stock sheets in the date range per source branch, destination
        /// branch and item, giving quantities, cost amounts, sale amounts and tax for each
        /// direction. There is no try/catch here, so any exception from the query reaches the
        /// caller directly.
        /// </summary>
        public DataTable GetItemHZ(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // The query is built in a StringBuilder because an optional branch clause and the
            // grant filter are spliced in before GROUP BY.
            StringBuilder sb = new StringBuilder();
            // Each SUM uses CASE on trans_no to place a line's value in either the DO or the DI
            // columns, so one grouped row carries both directions. tax_amt takes the tax share out
            // of a tax-inclusive amount, adding it for DI and subtracting it for DO. For 10 units
            // at 11.3 with tax 0.13, 113 × 0.13 / 1.13 gives 13, which becomes -13 for DO. The
            // login-branch test keeps DI sheets received by the current branch prefix and DO
            // sheets sent from it. MAX(m.branch_no) simply returns the group's branch, since the
            // query groups by branch_no.
            sb.Append(@" SELECT MAX(m.branch_no) branch_no ,
                                    branch_name = dbo.fn_get_branch_name(MAX(m.branch_no)) ,
                                    MAX(m.d_branch_no) d_branch_no ,
                                    d_branch_name = dbo.fn_get_branch_name(MAX(m.d_branch_no)) ,
                                    RTRIM(i.item_no) AS item_no ,
                                    i.item_subno AS item_subno ,
                                    i.item_name AS item_name ,
                                    i.sale_price AS sale_price ,
                                    i.item_size AS item_size ,
                                    i.item_brand AS item_brand ,
                                    i.unit_no AS unit_no ,
                                    item_brandname = ( SELECT   code_name
                                                       FROM     t_bd_base_code
                                                       WHERE    code_id = i.item_brand and type_no='PP'
                                                     ) ,
                                    i.pro_code1 AS pro_code1 ,
                                    i.pro_code2 AS pro_code2 ,
                                    i.pro_code3 AS pro_code3 ,
                                    i.pro_code4 AS pro_code4 ,
                                    i.pro_code5 AS pro_code5 ,
                                    i.pro_code6 AS pro_code6 ,
                                    mo_qty = SUM(CASE m.trans_no
                                                   WHEN 'DO' THEN d.real_qty
                                                   ELSE 0
                                                 END) ,
                                    SUM(CASE m.trans_no
                                          WHEN 'DI' THEN d.real_qty
                                          ELSE 0
                                        END) AS mi_qty ,
                                    SUM(CASE m.trans_no
                                          WHEN 'DO' THEN d.real_qty * d.valid_price
                                          ELSE 0
                                        END) AS mo_amt ,
                                    SUM(CASE m.trans_no
                                          WHEN 'DI' THEN d.real_qty * d.valid_price
                                          ELSE 0
                                        END) AS mi_amt ,
                                    SUM(CASE m.trans_no
                                          WHEN 'DO' THEN d.sale_price
                                          ELSE 0
                                        END) AS mo_sale_price ,
                                    SUM(CASE m.trans_no
                                          WHEN 'DI' THEN d.sale_price
                                          ELSE 0
                                        END) AS mi_sale_price ,
                                    SUM(CASE m.trans_no
                                          WHEN 'DO' THEN d.real_qty * d.sale_price
                                          ELSE 0
                                        END) AS mo_sale_amt ,
                                    SUM(CASE m.trans_no
                                          WHEN 'DI' THEN d.real_qty * d.sale_price
                                          ELSE 0
                                        END) AS mi_sale_amt ,
                                    SUM(CASE m.trans_no
                                          WHEN 'DI'
                                          THEN d.real_qty * d.valid_price * d.tax / ( 1 + d.tax )
                                          WHEN 'DO'
                                          THEN -d.real_qty * d.valid_price * d.tax / ( 1 + d.tax )
                                          ELSE 0
                                        END) AS tax_amt ,
                                    i.item_clsno ,
                                    ( SELECT    item_clsname
                                      FROM      t_bd_item_cls
                                      WHERE     item_clsno = i.item_clsno
                                    ) AS item_clsname ,
                                    valid_price = SUM(ISNULL(d.valid_price, 0)) ,
                                    cost_price = ( SELECT   ISNULL(avg_cost, 0)
                                                   FROM     t_im_branch_stock
                                                   WHERE    branch_no = m.branch_no
                                                            AND item_no = i.item_no
                                                 )
                             FROM   t_bd_item_info i ,
                                    t_im_sheet_master m ,
                                    t_im_sheet_detail d
                             WHERE  ( m.trans_no = 'DO'
                                      OR m.trans_no = 'DI'
                                    )
                                    AND ((M.trans_no = 'DI' and M.d_branch_no like @login_branch_no) or (M.trans_no = 'DO' and M.branch_no like @login_branch_no)) 
                                    AND ( m.approve_flag = '1' )
                                    AND ( m.sheet_no = d.sheet_no )
                                    AND ( d.item_no = i.item_no )
                                    AND ( m.work_date BETWEEN @begionDate AND @endDate )
                                    AND ( m.branch_no LIKE @branch_no )
                                    AND ( m.d_branch_no LIKE @d_branch_no )
                                    AND i.item_no LIKE @item_no
                                    AND i.item_clsno LIKE @item_clsno
                                    AND i.item_brand LIKE @item_brand");
            // The data-grant branch limit is added only when a value is set. An empty or null
            // value leaves every branch in scope.
            if (!string.IsNullOrEmpty(model.DataGrantBranch))
            {
                // A sheet passes when either its source or its destination branch falls under the
                // granted prefix.
                sb.Append(" AND (m.branch_no like @data_grant_branch OR m.d_branch_no like @data_grant_branch) ");
            }            
            // The grant filter goes after the optional branch clause and before GROUP BY, so it
            // still filters detail rows rather than groups.
            sb.Append(GetGrantSQL(null, "i", "i", model));
            // "Group by" starts with its own space, so it stays separate from the text before it.
            sb.Append(@" Group by m.branch_no,
				                    m.d_branch_no,
				                    i.item_no, 
				                    i.item_subno, 
				                    i.item_name,
				                    i.sale_price,
				                    i.item_size,
				                    i.item_brand,
                                    i.pro_code1,
                                    i.pro_code2,
                                    i.pro_code3,
                                    i.pro_code4,
                                    i.pro_code5,
                                    i.pro_code6,
		                            i.item_clsno,
                                    i.unit_no ");
            // Every code filter, including the item number here, is a prefix pattern.
            // @login_branch_no comes from the global current branch rather than the model, so
            // results depend on who is logged in.
            var param = new[]{
                new SqlParameter("@item_no", string.Format("{0}%", model.ItemNo)),
                new SqlParameter("@item_clsno",string.Format("{0}%",model.ItemClsNo)),
                new SqlParameter("@branch_no",string.Format("{0}%",model.BranchNo)),
                new SqlParameter("@begionDate",model.BeginDate),
                new SqlParameter("@endDate",model.EndDate),
                new SqlParameter("@d_branch_no",string.Format("{0}%",model.D_branchNo)),
                new SqlParameter("@item_brand",string.Format("{0}%",model.BrandNo)),
                new SqlParameter("@login_branch_no", EVMETOR.Renbenor.Common.Global.GVar.BranchNo + "%"),
                new SqlParameter("@data_grant_branch", model.DataGrantBranch + "%")
            };
            // The grouped transfer query is paged by the shared helper, and its table is returned.
            return GCommonDal.GetPagingData(dataModel, sb.ToString(), param);
        }

        /// <summary>
        /// Turns a report option into a whole number that can be written straight into SQL text, so
        /// only an integer's digits and sign enter the statement.
        /// </summary>
        private static long ToSqlNumber(object value)
        {
            // Starts at 0, which is also the result when parsing fails.
            long number;
            // Convert.ToString turns null into an empty string. TryParse then fails and leaves 0,
            // as it does for text such as "abc" or "7.5", while "30" gives 30.
            long.TryParse(Convert.ToString(value), out number);
            // A failed parse returns 0, which makes TOP return no rows and puts the day window at
            // today's date.
            return number;
        }

    }
}
