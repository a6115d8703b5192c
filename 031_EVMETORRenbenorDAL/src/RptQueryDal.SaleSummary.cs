/*
 * Builds sales and cashier summary reports as SQL Server queries and returns each result as a
 * DataTable. Most methods follow one path: compose a query over the payment flow, POS account,
 * day-sum or salesperson day-sum tables, append the GetGrantSQL filter for the item-info alias,
 * take named parameters from GetParam(model), set dataModel.OrderStr, then hand everything to
 * GCommonDal.GetPagingData. GetMivotorPay is the exception and calls a stored procedure through
 * DBHelper.GetData. The queries share parameter names such as @beginDate, @endDate, @branchNo and
 * @itemNo, so the array from GetParam must carry every name a query uses. Several reports group
 * branches by the first three characters of branch_no.
 */
using EVMETOR.Renbenor.DAL.Common;
using EVMETOR.Renbenor.Model;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;

namespace EVMETOR.Renbenor.DAL
{
    public partial class RptQueryDal
    {
       
        /// <summary>
        /// 营业款日结查询
        /// </summary>
        public DataTable GetMivotorPay(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // The procedure does the aggregation itself; this method only maps the filter
                // fields to the procedure's own parameter names (@adt_from, @adt_to, @as_operid,
                // @as_branchNO), so those names must match the procedure's signature.
                string proc = "p_cashier_daysum_report";

                // An empty operator id becomes the LIKE wildcard "%", so the report covers all
                // operators. The change is written back into the caller's model, so the caller
                // sees "%" afterwards.
                if (model.OperID == string.Empty)
                {
                    model.OperID = "%";
                }

                // Appending "%" turns the branch number into a prefix match: "001" becomes "001%"
                // and matches "001" and "00105", and an empty BranchNo becomes "%", which matches
                // every branch.
                SqlParameter[] parameter = new SqlParameter[]{
                    new SqlParameter("@adt_from",model.BeginDate),
                    new SqlParameter("@adt_to",model.EndDate),
                    new SqlParameter("@as_operid",model.OperID),
                    new SqlParameter("@as_branchNO",model.BranchNo+"%")
                    };

                return DBHelper.GetData(proc, parameter, true);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 日点算表查询
        /// </summary>
        public DataTable GetMivotorDayPay(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // In the payment columns of the query below, cash rows whose memo is '订金', '退订金' or
            // '挂账回款' are left out of sale_cash_RMB and counted in trade_cash_ord or sale_gzh
            // instead. Because sale_sum adds all of these columns, a memo row is counted only
            // once; if a memo exclusion is removed, that amount is counted twice.
            try
            {
                // The inner query c groups t_rm_payflow by branch, day (convert style 121 cut to
                // 10 characters gives yyyy-mm-dd), operator and coin_rate, and multiplies each
                // pay-way sum by coin_rate. For example, HKD rows of 100 and 50 at coin_rate 0.9
                // give sale_cash_HKD = 135. Rows from the same day with different coin_rate values
                // land in separate rows. sale_sum and sale_sumNotChG differ only by SALE_CHG plus
                // give_cash_RMB. The comma join to t_bd_branch_info keeps only branches that have
                // a branch row.
                string strSql = @"select c.*, b.branch_name, /*give_cash_RMB  = (case c.coin_rate when 1 then isnull(r.giv_amt,0) * c.coin_rate else 0 end),*/
		                                  sale_sum=(sale_cash_RMB+sale_cash_HKD+sale_cash_USD+sale_bill_RMB+sale_card_BANK+sale_card_SAV+sale_card_SAX+sale_card_SHP+sale_card_VIP+other_payway + trade_cash_ord +sale_gzh +SALE_CHG+give_cash_RMB),
                                          sale_sumNotChG=(sale_cash_RMB+sale_cash_HKD+sale_cash_USD+sale_bill_RMB+sale_card_BANK+sale_card_SAV+sale_card_SAX+sale_card_SHP+sale_card_VIP+other_payway + trade_cash_ord +sale_gzh) 
                                          from (
	                            SELECT a.branch_no, a.oper_id, a.coin_rate ,
			                            oper_name = (select oper_name from t_sys_operator where oper_id = a.oper_id ),
			                            oper_date = convert(char(10),a.oper_date,121),
			                            sale_cash_RMB  = sum(case 
					                             when a.pay_way='RMB' and sell_way='A' and isnull(memo,'') <> '订金'  and isnull(memo,'') <> '挂账回款' then isnull(pay_amount,0)
					                             when a.pay_way='RMB' and ((sell_way='B' and isnull(memo,'') <> '退订金') or sell_way='D') then isnull(pay_amount,0)
					                             else 0  end ) * coin_rate,
			                            sale_cash_HKD  = sum(case 
					                             when a.pay_way='HKD' and sell_way='A' then isnull(pay_amount,0)
					                             when a.pay_way='HKD' and (sell_way='B' or sell_way='D') then isnull(pay_amount,0)
					                             else 0 end )* coin_rate,
			                            sale_cash_USD  = sum(case 
					                             when a.pay_way='USD' and sell_way='A' then isnull(pay_amount,0)
					                             when a.pay_way='USD' and (sell_way='B' or sell_way='D') then isnull(pay_amount,0)
					                             else 0 end )* coin_rate,
			                            sale_bill_RMB  = sum(case 
					                             when a.pay_way='CHQ' and sell_way='A' then isnull(pay_amount,0)
					                             when a.pay_way='CHQ' and (sell_way='B' or sell_way='D') then isnull(pay_amount,0)
					                             else 0 end )* coin_rate,
			                            sale_card_BANK  = sum(case 
					                             when a.pay_way='CRD' and sell_way='A' then isnull(pay_amount,0)
					                             when a.pay_way='CRD' and (sell_way='B' or sell_way='D') then isnull(pay_amount,0)
					                             else 0 end )* coin_rate,
			                            sale_card_SAV  = sum(case 
					                             when a.pay_way='SAV' and sell_way='A' then isnull(pay_amount,0)
					                             when a.pay_way='SAV' and (sell_way='B' or sell_way='D') then isnull(pay_amount,0)
					                             else 0 end )* coin_rate,
			                            sale_card_SAX  = sum(case 
					                             when a.pay_way='SAX' and sell_way='A' then isnull(pay_amount,0)
					                             when a.pay_way='SAX' and (sell_way='B' or sell_way='D') then isnull(pay_amount,0)
					                             else 0 end )* coin_rate,
			                            sale_card_SHP  = sum(case 
					                             when a.pay_way='SHP' and sell_way='A' then isnull(pay_amount,0)
					                             when a.pay_way='SHP' and (sell_way='B' or sell_way='D') then isnull(pay_amount,0)
					                             else 0 end )* coin_rate,
			                            sale_card_VIP  = sum(case 
					                             when a.pay_way='VIP' and sell_way='A' then isnull(pay_amount,0)
					                             else 0 end )* coin_rate,
			                            trade_cash_gz  = sum(case 
					                             when a.pay_way='GZH' and sell_way='A' then isnull(pay_amount,0)
					                             else 0 end )* coin_rate,
			                            trade_cash_djf  = sum(case 
					                             when a.pay_way='DJF' and sell_way='A' then isnull(pay_amount,0)
					                             else 0 end )* coin_rate,
			                            other_payway  = sum(case 
					                             when a.pay_way not in('ORD','CHG','RMB', 'HKD', 'USD', 'CHQ', 'CRD', 'VIP', 'SAV','SAX', 'SHP', 'GZH', 'GIF','DJF') and sell_way='A' then isnull(pay_amount,0)
					                             when a.pay_way not in('ORD','CHG','RMB', 'HKD', 'USD', 'CHQ', 'CRD', 'VIP', 'SAV','SAX', 'SHP', 'GZH', 'GIF','DJF') and (sell_way='B' or sell_way='D') then isnull(pay_amount,0)
					                             else 0 end )* coin_rate,
			                            trade_cash_ord  = sum(case 
					                             when ( isnull(a.memo,'') = '订金' or isnull(a.memo,'') = '退订金') and isnull(a.memo,'') <> 'ORD_PAY' and (sell_way='A' or sell_way='B') then isnull(pay_amount,0)
					                             else 0 end )* coin_rate,
			                            SALE_CHG=sum(case 
					                             when a.pay_way='CHG' and sell_way='A' then isnull(pay_amount,0)
					                             else 0 end )* coin_rate,
			                            sale_gzh  = sum(case when isnull(memo,'') = '挂账回款' then isnull(pay_amount,0) else 0  end ) * coin_rate,
                                        give_cash_RMB = SUM(CASE WHEN a.pay_way = 'GIF' THEN a.pay_amount
                                                                 ELSE 0
                                                            END)
	                            FROM t_rm_payflow a 
	                            where 
		 	                             ( a.oper_date BETWEEN @beginDate AND @endDate )  and		
				                            ( a.oper_id like @operId ) and
				                            ( a.branch_no like @branchNo ) 
	                            group by 
	                              a.branch_no,
	                              convert(char(10),a.oper_date,121),
	                              a.oper_id,coin_rate
		                            ) c 
                            left join		
                            (select oper_date = convert(char(10),oper_date,121),branch_no,oper_id,sum(source_price * sale_qnty) giv_amt from t_rm_saleflow where oper_date  BETWEEN @beginDate AND @endDate and sell_way = 'C' group by branch_no,oper_id,convert(char(10),oper_date,121)
                            ) r on c.branch_no = r.branch_no and c.oper_id = r.oper_id  and c.oper_date = r.oper_date,
                            t_bd_branch_info b
                            WHERE c.branch_no = b.branch_no ";

                // The query uses @beginDate, @endDate, @operId and @branchNo; the saleflow
                // subquery r uses only the two dates. The array returned here must supply all four
                // names, or execution fails.
                SqlParameter[] parameter = GetParam(model);
                // All three sort keys are columns of c.*, so they resolve against the outer
                // select.
                dataModel.OrderStr = " branch_no asc,oper_id asc,oper_date asc";
                return GCommonDal.GetPagingData(dataModel, strSql, parameter);
             
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// pos日结合计表
        /// </summary>
        public DataTable GetMivotorPOSPay(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Each row is one POS account record as stored. Nothing is summed here, so the paging
            // call returns the records themselves.
            try
            {
                // cashier_id is aliased oper_id so the sort keys match the other reports. The left
                // join keeps records whose cashier has no operator row, and for those oper_name
                // falls back to the cashier id. branch_name comes from a correlated subquery and
                // is NULL when the branch is unknown.
                string strSql = @"  
                           SELECT t_rm_pos_account.branch_no, 
                             branch_name = ( select branch_name from t_bd_branch_info where t_bd_branch_info.branch_no = t_rm_pos_account.branch_no),  
                             t_rm_pos_account.pos_no,   
                             t_rm_pos_account.cashier_id as oper_id,   
                             isnull(t_sys_operator.oper_name,t_rm_pos_account.cashier_id) as oper_name,
                             t_rm_pos_account.oper_date,   
                             t_rm_pos_account.start_time,   
                             t_rm_pos_account.end_time,   
                             t_rm_pos_account.sale_amt,   
                             t_rm_pos_account.hand_amt,   
                             t_rm_pos_account.com_flag  
                        FROM t_rm_pos_account left join t_sys_operator on (t_rm_pos_account.cashier_id = t_sys_operator.oper_id )
                    Where t_rm_pos_account.oper_date between @beginDate and @endDate
                      and t_rm_pos_account.cashier_id like @operId
                      and t_rm_pos_account.branch_no like @branchNo  ";

                // The same GetParam array as in the other reports is reused. Only @beginDate,
                // @endDate, @operId and @branchNo are referenced.
                SqlParameter[] parameter = GetParam(model);
                // Date, pos_no and start time break ties, so rows with the same branch and
                // operator keep a fixed order between pages.
                dataModel.OrderStr = " branch_no asc,oper_id asc,oper_date asc,pos_no asc,start_time asc";
                return GCommonDal.GetPagingData(dataModel, strSql, parameter);
                          
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// 商品销售汇总表（合计）
        /// </summary>
        public DataTable GetMivotorItemSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Groups t_rm_daysum by item over the date range. sale_price is the average sale
                // price, sum(sale_amt)/sum(sale_qty), with 0 when the quantity sum is 0; for
                // example 50 over 4 gives 12.5. Returns are subtracted as abs values whatever
                // their stored sign. For example, sale_qty 10, ret_qty -2 and giv_qty 1 give
                // sum_qnty 9. sum_money leaves out giv_amt. Because the WHERE clause tests columns
                // of b, day-sum rows with no matching item row fail those LIKE tests and drop out.
                string strSql = @"  
                           SELECT a.item_no,   
                                 b.item_name as item_name,
		                         sale_price = (case when sum(a.sale_qty) = 0 then 0 else sum(a.sale_amt) / sum(a.sale_qty) end),
                                 b.sale_price as old_price,
                                 sum(a.sale_qty) sale_qnty,   
                                 sum(a.sale_amt) sale_money,   
                                 sum(abs(a.ret_qty)) ret_qnty,   
                                 sum(abs(a.ret_amt)) ret_money,   
                                 sum(a.giv_qty) giv_qnty,   
                                 sum(a.giv_amt) giv_money,  
		                         sum_qnty = sum(a.sale_qty - abs(a.ret_qty) + a.giv_qty),
		                         sum_money = sum(a.sale_amt - abs(a.ret_amt) ),
                                 b.item_subno,   
                                 b.item_subname,   
                                 b.unit_no,   
			                        b.item_clsno as item_clsno,
                                 item_clsname = (select item_clsname from t_bd_item_cls where t_bd_item_cls.item_clsno = b.item_clsno),
		                           b.item_size
                            FROM t_rm_daysum a left join  t_bd_item_info b on ( a.item_no = b.item_no) 
                           WHERE ( a.oper_date BETWEEN @beginDate AND @endDate )  and 
                                 ( a.branch_no like @branchNo	) and
                                 ( b.item_clsno like @ItemClsNo	) and
                                 ( a.item_no like @itemNo	) and 
                                 ( b.main_supcust like @supcustNo) and
			                     ( isnull(b.item_brand,'') like @brandNo) ";

                // A non-null, non-zero OrderStatus limits the report to rows where fewer than that
                // many days have passed between build_date and today. For example, 30 keeps rows
                // with build_date 0 to 29 days ago.
                if (model.OrderStatus != null && model.OrderStatus!=0)
                {
                    // The value goes through int.Parse before it is formatted into the SQL, so
                    // only integer text is appended. Text that is not an integer throws a
                    // FormatException, which the catch block rethrows.
                    strSql += string.Format(@" AND (  DATEDIFF( dd,  build_date , getdate() ) < {0} ) ",
                                    int.Parse(model.OrderStatus.ToString())
                                    );
                }
                // The grant filter is appended after the WHERE conditions and before GROUP BY, so
                // it narrows the rows; it does not change the grouping. The "b" arguments match
                // this query's alias for t_bd_item_info and must change with it.
                strSql += GetGrantSQL(null, "b", "b", model);

                // Every non-aggregated item column in the select list (sale_price, name,
                // sub-number, unit, size, class) must be listed here, or SQL Server rejects the
                // query.
                strSql += @"
                        GROUP BY a.item_no,   
                                 b.sale_price,
                                 b.item_name,  
                                 b.item_subno,   
                                 b.item_subname,   
                                 b.unit_no,   
                                 b.item_size,
			                     b.item_clsno,
                                 b.item_size ";

                SqlParameter[] parameter = GetParam(model);
                // item_no is the grouping key, so each item appears once and this sort gives a
                // fixed page order.
                dataModel.OrderStr = " item_no asc";
                return GCommonDal.GetPagingData(dataModel, strSql, parameter);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 商品销售汇总表（分柜）--sqlserver
        /// </summary>
        public DataTable GetMivotorItemBranchSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Sums t_rm_daysum per three-character branch prefix, item and day, so
                // sub-branches sharing a prefix, for example "00101" and "00102", fold into "001".
                // The branch name is joined on that prefix and the @branchNo filter also tests the
                // prefix. The average price and net totals follow the same formulas as the
                // combined item report.
                string strSql = @"  
                             SELECT left(a.branch_no,3) as branch_no, 
                                     c.branch_name as branch_name,   
                                     a.item_no,
                                     b.item_name as item_name,
			                         b.item_subname,
                                     a.oper_date,
                                     b.sale_price as old_price,
		                             sale_price = (case when sum(a.sale_qty) = 0 then 0 else sum(a.sale_amt) / sum(a.sale_qty) end),
                                     sum(a.sale_qty)as sale_qnty,   
                                     sum(a.sale_amt)as sale_money,  
                                     sum(abs(a.ret_qty)) as ret_qnty,   
                                     sum(abs(a.ret_amt)) as ret_money,  
                                     sum(a.giv_qty) as giv_qnty,   
                                     sum(a.giv_amt) as giv_money,
		                             sum_qnty = sum(a.sale_qty - abs(a.ret_qty) + a.giv_qty ),
		                             sum_money = sum(a.sale_amt - abs(a.ret_amt) ),
                                     b.item_subno,   
                                     b.unit_no,   
                                     b.item_size,   
			                         b.item_clsno as item_clsno ,
                                     item_clsname = (select item_clsname from t_bd_item_cls where t_bd_item_cls.item_clsno = b.item_clsno)
                                FROM t_rm_daysum a left join t_bd_item_info b on (b.item_no = a.item_no)
                                     left join  t_bd_branch_info c on ( left(a.branch_no,3) = c.branch_no )
                               WHERE (a.oper_date between @beginDate AND @endDate )  and
                                     ( a.item_no like @itemNo	) and
                                     ( b.item_clsno like @ItemClsNo	) and
                                     ( left(a.branch_no,3) like @branchNo) and
                                     ( b.main_supcust like @supcustNo) and
                                     ( isnull(b.item_brand,'') like @brandNo) ";
                // The alias "b" is this query's t_bd_item_info alias. The appended filter must
                // come before the GROUP BY that follows.
                strSql += GetGrantSQL(null, "b", "b", model);

                // The grouping repeats left(a.branch_no,3) as an expression, not the output alias,
                // because SQL Server cannot group by a select-list alias.
                strSql += @"         
                            group by left(a.branch_no,3) , 
                                     c.branch_name,   
                                     a.item_no,
                                     b.sale_price,
                                     b.item_name ,
                                     a.oper_date,   
                                     b.item_subno,   
                                     b.item_subname,   
                                     b.unit_no,   
                                     b.item_size,   
			                            b.item_clsno ";

                SqlParameter[] parameter = GetParam(model);
                // Rows also split by oper_date, so the date is part of the order and rows
                // with the same branch and item keep a fixed order between pages.
                dataModel.OrderStr = "branch_no asc, item_no asc, oper_date asc";
                return GCommonDal.GetPagingData(dataModel, strSql, parameter);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 商品类型汇总表--合计
        /// </summary>
        public DataTable GetMivotorItemClsSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Groups day-sum rows by the item's full class number and keeps only classes whose
                // item_flag is '0'. Because the class name comes from b, rows whose item or class
                // is missing fail the WHERE tests and drop out. item_clsno_grandfather and
                // item_clsno_father are the first 2 and 4 characters of the class number, for
                // example "010203" gives "01" and "0102". These are allowed only because they
                // derive from the grouped c.item_clsno.
                string strSql = @"  
                               SELECT c.item_clsno,   
                                     b.item_clsname,   
                                     sum(a.sale_qty) sale_qnty,   
                                     sum(a.sale_amt) sale_money,   
                                     sum(abs(a.ret_qty)) ret_qnty,   
                                     sum(abs(a.ret_amt)) ret_money,   
                                     sum(a.giv_qty) giv_qnty,   
                                     sum(a.giv_amt) giv_money,
		                             sum_qnty = sum(a.sale_qty - abs(a.ret_qty) + a.giv_qty ),
		                             sum_money = sum(a.sale_amt - abs(a.ret_amt) ),
		                             substring(c.item_clsno, 1, 2) as item_clsno_grandfather,
		                             substring(c.item_clsno, 1, 4) as item_clsno_father  
                                FROM t_rm_daysum a left join t_bd_item_info c on (c.item_no = a.item_no)
                                     left join t_bd_item_cls b on ( c.item_clsno = b.item_clsno ) 
                               WHERE ( a.oper_date BETWEEN @beginDate AND @endDate ) AND  
                                     ( c.item_clsno like @ItemClsNo	) and
                                     ( a.branch_no like @branchNo ) and
		                             ( a.item_no like @itemNo	) and 
                                     ( c.main_supcust like @supcustNo ) and
                                     ( b.item_flag = '0' )  and
                                     ( isnull(c.item_brand,'') like @brandNo) ";
                // The grant filter here is built against alias "c", the item-info table in this
                // query. The class table is b.
                strSql += GetGrantSQL(null, "c", "c", model);
                // Grouping by class number alone, and not by branch or date, means all branches
                // and days in the range merge into one row per class.
                strSql += @" GROUP BY c.item_clsno,   
                                     b.item_clsname ";

                SqlParameter[] parameter = GetParam(model);
                 dataModel.OrderStr = "item_clsno asc";
                return GCommonDal.GetPagingData(dataModel, strSql, parameter);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 商品类型汇总表--分柜 --sqlserver
        /// </summary>
        public DataTable GetMivotorClsBranchSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Like the class report, but split per three-character branch prefix and per day.
                // branch_name falls back to '其它' when no branch row matches the prefix.
                // sale_amt_notax divides (sale_amt + ret_amt + giv_amt) by 1 + sale_tax, for
                // example 110 at sale_tax 0.10 gives 100. ret_amt is added with its stored sign
                // here, unlike the abs() used in sum_money.
                string strSql = @"  
                               SELECT isnull(left(a.branch_no,3), '其它') as branch_no,  
                                     isnull(d.branch_name, '其它') as branch_name,    
                                     c.item_clsno,   
                                     b.item_clsname,   
                                     a.oper_date,   
                                     sum(a.sale_qty) sale_qnty,   
                                     sum(a.sale_amt) sale_money,  
                                     sum(abs(a.ret_qty)) ret_qnty,   
                                     sum(abs(a.ret_amt)) ret_money,   
                                     sum(a.giv_qty) giv_qnty,   
                                     sum(a.giv_amt) giv_money,
		                             sum_qnty = sum(a.sale_qty - abs(a.ret_qty) + a.giv_qty ),
		                             sum_money = sum(a.sale_amt - abs(a.ret_amt) ),
                                     sum((a.sale_amt + a.ret_amt+a.giv_amt) / (1 + c.sale_tax)) as sale_amt_notax
                                FROM t_rm_daysum a left join t_bd_item_info c on (c.item_no = a.item_no)
                                     left join t_bd_item_cls b  on (c.item_clsno = b.item_clsno)
                                     left join t_bd_branch_info d  on ( left(a.branch_no,3) = d.branch_no ) 
                               WHERE ( a.oper_date between @beginDate AND @endDate ) AND  
		                         ( b.item_flag = '0' ) and 
                                     ( a.branch_no like @branchNo) and
		                             ( a.item_no like @itemNo	) and 
                                     ( c.item_clsno like @ItemClsNo) and 
                                     ( c.main_supcust like @supcustNo) and
                                     ( isnull(c.item_brand,'') like @brandNo) ";
                // Alias "c" is this query's t_bd_item_info, as in the class report.
                strSql += GetGrantSQL(null, "c", "c", model);
                strSql += @"
                            GROUP BY isnull(left(a.branch_no,3), '其它'),   
                                     isnull(d.branch_name, '其它'),   
                                     c.item_clsno,   
                                     b.item_clsname,   
                                     a.oper_date";

                SqlParameter[] parameter = GetParam(model);
                // branch_no and item_clsno refer to the output columns, so branch_no sorts on the
                // three-character prefix or '其它'.
                dataModel.OrderStr = "branch_no asc ,item_clsno asc";
                return GCommonDal.GetPagingData(dataModel, strSql, parameter);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 商品大类销售汇总表（合计）
        /// </summary>
        public DataTable GetMivotorBigClsSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Rolls up to the first two characters of the item's class number and joins the
                // class table on that prefix, so item_clsname and the item_flag = '0' test belong
                // to the top-level class. For example, items in "0102" and "0105" both count under
                // "01". The @ItemClsNo filter still tests the full class number.
                string strSql = @"  
                                 SELECT substring(c.item_clsno, 1, 2) as item_clsno,
                                     b.item_clsname,   
                                     sum(a.sale_qty) sale_qnty,   
                                     sum(a.sale_amt) sale_money,   
                                     sum(abs(a.ret_qty)) ret_qnty,   
                                     sum(abs(a.ret_amt)) ret_money,   
                                     sum(a.giv_qty) giv_qnty,   
                                     sum(a.giv_amt) giv_money,
		                             sum_qnty = sum(a.sale_qty - abs(a.ret_qty) + a.giv_qty ),
		                             sum_money = sum(a.sale_amt - abs(a.ret_amt) ),
                                     sum((a.sale_amt + a.ret_amt+a.giv_amt) / (1 + c.sale_tax)) as sale_amt_notax		
                                FROM t_rm_daysum a left join t_bd_item_info c on (c.item_no = a.item_no)
                                     left join t_bd_item_cls b on (b.item_clsno = substring(c.item_clsno, 1, 2)) 
                               WHERE  ( a.oper_date BETWEEN @beginDate AND @endDate ) AND  
                                     ( c.item_clsno like @ItemClsNo	) and
                                     ( a.branch_no like @branchNo ) and
		                             ( a.item_no like @itemNo	) and 
                                     ( c.main_supcust like @supcustNo ) and
                                     ( b.item_flag = '0' )  and
                                     ( isnull(c.item_brand,'') like @brandNo) ";
                // The grant filter uses the item alias "c", even though the grouping is on the
                // class prefix.
                strSql += GetGrantSQL(null, "c", "c", model);
                strSql += @"
                            GROUP BY substring(c.item_clsno, 1, 2),   
                                     b.item_clsname ";

                SqlParameter[] parameter = GetParam(model);
                dataModel.OrderStr = "item_clsno asc ";

                return GCommonDal.GetPagingData(dataModel, strSql, parameter);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 按营业场地汇总表（合计） --sqlserver
        /// </summary>
        public DataTable GetMivotorBranchSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Totals t_rm_daysum per three-character branch prefix and day, with no item or
                // class columns in the output. The item joins and the class, supplier, item and
                // brand filters only decide which day-sum rows count. d.branch_name is NULL when
                // no branch matches the prefix. sale_amt_notax uses the same pre-tax formula as
                // the class reports.
                string strSql = @" SELECT left(a.branch_no,3) as branch_no, 
		                                     d.branch_name,
                                     a.oper_date,   
                                     sum(a.sale_qty) sale_qnty, 
                                     sum(a.sale_amt) sale_money, 
                                     sum(abs(a.ret_qty)) ret_qnty,
                                     sum(abs(a.ret_amt)) ret_money,
                                     sum(a.giv_qty) giv_qnty,
                                     sum(a.giv_amt) giv_money,
                                     sum_qnty = sum(a.sale_qty - abs(a.ret_qty) + a.giv_qty ),
		                             sum_money = sum(a.sale_amt - abs(a.ret_amt) ),
                                     sum((a.sale_amt + a.ret_amt+a.giv_amt) / (1 + c.sale_tax)) as sale_amt_notax
                                FROM t_rm_daysum a left join t_bd_item_info c on (c.item_no = a.item_no)
                                     left join t_bd_branch_info d  on ( left(a.branch_no,3) = d.branch_no ) 
                               WHERE ( a.oper_date between @beginDate AND @endDate ) AND  
			                         ( a.branch_no like @branchNo) and
                                     ( c.item_clsno like @ItemClsNo) and
                                     ( c.main_supcust like @supcustNo) and
		                             ( a.item_no like @itemNo	) and 
                                     ( isnull(c.item_brand,'') like @brandNo) ";
                strSql += GetGrantSQL(null, "c", "c", model);
                strSql += @"
                            GROUP BY left(a.branch_no,3),   
                                     d.branch_name,   
                                     a.oper_date";

                SqlParameter[] parameter = GetParam(model);
                // Both keys are grouping columns, so each page holds a fixed set of branch-day
                // rows.
                dataModel.OrderStr = "branch_no asc ,oper_date asc";
                return GCommonDal.GetPagingData(dataModel, strSql, parameter);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A variant of GetMivotorBranchSummary that groups by the full branch_no instead of its
        /// three-character prefix and scales sale amounts by model.Rate. The filters and grouping
        /// are otherwise the same.
        /// </summary>
        public DataTable GetMivotorBranchSummary1(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // The rate is formatted with the invariant culture so the decimal separator in the
                // SQL is always ".". For example, 1.5 stays "1.5" on a machine whose culture
                // writes "1,5".
                string rate = Convert.ToDecimal(model.Rate).ToString(CultureInfo.InvariantCulture);
                // The rate is written into the SQL text as a number literal, not as a parameter.
                // It multiplies only sale_amt: in sale_money, in sum_money and in the pre-tax sum.
                strSql.AppendFormat(@" SELECT a.branch_no as branch_no,d.branch_name,a.oper_date,sum(a.sale_qty) sale_qnty,sum(a.sale_amt*{0}) sale_money,", rate);
                strSql.AppendFormat(@"sum(abs(a.ret_qty)) ret_qnty,sum(abs(a.ret_amt)) ret_money,sum(a.giv_qty) giv_qnty,sum(a.giv_amt) giv_money,");
                // With rate 0.9, sale_amt 100 and ret_amt -10, sale_money is 90 and sum_money is
                // 90 - 10 = 80. Returns and gifts are not scaled, and giv_money stays at the
                // stored amount.
                strSql.AppendFormat(@"sum_qnty = sum(a.sale_qty - abs(a.ret_qty) + a.giv_qty ),sum_money = sum(a.sale_amt*{0} - abs(a.ret_amt)),sum((a.sale_amt*{0} + a.ret_amt+a.giv_amt) / (1 + c.sale_tax)) as sale_amt_notax ", rate);
                // The branch join uses the full branch_no, so its names match branch rows exactly
                // and not the three-character prefix.
                strSql.AppendFormat(@"  FROM t_rm_daysum a left join t_bd_item_info c on (c.item_no = a.item_no) left join t_bd_branch_info d  on ( a.branch_no = d.branch_no ) ");
                strSql.AppendFormat(@" WHERE ( a.oper_date between @beginDate AND @endDate ) AND ( a.branch_no like @branchNo) and ( c.item_clsno like @ItemClsNo) and ( c.main_supcust like @supcustNo) ");
                strSql.AppendFormat(@" and ( a.item_no like @itemNo	) and ( isnull(c.item_brand,'') like @brandNo) ");
                // Unlike the other reports, the grant text is passed to AppendFormat as the format
                // string itself, so it goes through composite-format parsing before it is
                // appended.
                strSql.AppendFormat(GetGrantSQL(null, "c", "c", model));
                strSql.AppendFormat(@" GROUP BY a.branch_no,d.branch_name,a.oper_date ");
                SqlParameter[] parameter = GetParam(model);
                dataModel.OrderStr = "branch_no asc ,oper_date asc";
                return GCommonDal.GetPagingData(dataModel, strSql.ToString(), parameter);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 按营业员商品提成毛利汇总表
        /// </summary>
        public DataTable GetMivotorSalerItemCommSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // The inner query t groups t_da_saleman_daysum per three-character branch,
                // salesperson and item. The outer query looks up the salesperson name from a row
                // for that branch or for 'ALL', takes the first match, and falls back to '默认营业员'.
                // porfit_amt is the amount minus quantity times cost_price. For example, amount
                // 180 and quantity 10 at cost 15 give 30, and porfit_rate is 30/180 ≈ 0.1667; a
                // zero or NULL sale amount gives rate 0. When @rate is 0, dpfm_amt sums per row:
                // type '1' multiplies quantity by the item's return_rate, and type '0' multiplies
                // the amount by sale_rate. Any other @rate gives amount × @rate, for example 180 ×
                // 0.05 = 9.
                string strSql = @"  
                    select branch_no,branch_name,sale_id,
                            sale_name=isnull((select top 1 sale_name from t_rm_saleman where (branch_no=t.branch_no or branch_no = 'ALL') and sale_id=t.sale_id),'默认营业员'),
                            item_no,item_name, 
                            sale_Money, porfit_amt,dpfm_amt,
		                    (case when sale_Money = 0 or sale_Money is null then 0 else porfit_amt/sale_Money end) as porfit_rate,
		                    (case when sale_Money = 0 or sale_Money is null then 0 else dpfm_amt/sale_Money end) as dpfm_rate
                    from (
                    SELECT left(t_da_saleman_daysum.branch_no,3) as branch_no,   
                             branch_name = (select branch_name from t_bd_branch_info WHERE branch_no = left(t_da_saleman_daysum.branch_no,3) ),   
                             t_da_saleman_daysum.sale_id,   
                             sale_name = (select top 1 sale_name from t_rm_saleman where (branch_no=left(t_da_saleman_daysum.branch_no,3) or branch_no = 'ALL')  and sale_id=t_da_saleman_daysum.sale_id),   
                             t_da_saleman_daysum.item_no,
                             t_bd_item_info.item_name,   
                             --sum(sale_rate_amt + sale_ration_amt ) as 'dpfm_amt',
                               (case @rate when 0 then ( 
                            sum( case dpfm_type 
                            when '1' then ( t_da_saleman_daysum.pos_qty + t_da_saleman_daysum.pos_ret_qty + t_da_saleman_daysum.pos_send_qty) * isnull(t_bd_item_info.return_rate,0)
                            when '0' then ( t_da_saleman_daysum.pos_amt + t_da_saleman_daysum.pos_ret_amt ) * (case 0 when 0 then isnull(t_da_saleman_daysum.sale_rate,0) else 0 end)                        
                            else 0 end) ) else sum((t_da_saleman_daysum.pos_amt + t_da_saleman_daysum.pos_ret_amt ) * @rate) end) as dpfm_amt,  
                             sum(pos_amt + pos_ret_amt) as 'sale_Money',    
		                     sum((pos_amt + pos_ret_amt) - (pos_qty+pos_ret_qty + pos_send_qty) * cost_price) as 'porfit_amt'
                        FROM t_da_saleman_daysum,t_bd_item_info  
                       WHERE (t_da_saleman_daysum.item_no = t_bd_item_info.item_no) and
                             ( sale_id like @saleman ) AND  
                             ( oper_date between @beginDate and @endDate ) 
			                    and (left(branch_no,3)  like @branchNo)  ";
                // Here the grant filter uses the unaliased table name t_bd_item_info, because this
                // query has no alias for it.
                strSql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                strSql += @"
                    GROUP BY left(t_da_saleman_daysum.branch_no,3),   
                             t_da_saleman_daysum.sale_id,
                             t_da_saleman_daysum.item_no,
                             t_bd_item_info.item_name
                    ) t ";
                // This array must also carry @saleman and @rate besides the date and branch names.
                // No OrderStr is set in this method, so the paging call gets whatever order
                // dataModel already holds.
                SqlParameter[] parameter = GetParam(model);
                return GCommonDal.GetPagingData(dataModel, strSql, parameter);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
