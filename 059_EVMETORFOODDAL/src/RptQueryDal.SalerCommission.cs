/*
 * Builds the SQL Server report queries for salesperson sales, profit and commission, plus one
 * query for takings by hour of day. Each method builds its SQL string in pieces. The salesperson
 * methods add the operator's item grant filter from GetGrantSQL at the end of each WHERE block.
 * Every method then takes its parameters from GetParam(model) and passes SQL and parameters to
 * GCommonDal.GetPagingData, which returns the requested page as a DataTable. Most salesperson
 * queries share one shape: two inner selects over different branch sets joined by union all,
 * wrapped in an outer select that derives profit and commission rates with a guard against zero
 * sales.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using System.Data.OleDb;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.DAL.Common;
namespace EVMETOR.FOOD.DAL
{
    public partial class RptQueryDal
    {
        #region 营业员统计
        /// <summary>
        /// Totals sales, profit and commission per branch, salesperson and member card. Each
        /// day-summary row is matched to the sale-flow lines of the same branch, item, salesperson
        /// and calendar day that carry a card id. The card filter and per-card totals come from the
        /// flow table d, while cost price and commission rate come from the day summary a.
        /// </summary>
        public DataTable GetMivotorSalerVipCommSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Any exception from building or running the query reaches the caller through the
            // catch block.
            try
            {
                // Commission per flow line depends on the item's dpfm_type. For type '1', quantity
                // times the item return_rate, with quantity taken as 0 when the line's money is 0:
                // 3 units at 0.5 gives 1.5. For type '0', line money times the day summary's
                // sale_rate: 200 at 0.02 gives 4. Any other type earns 0. Profit is sales minus
                // quantity times a.cost_price. Comparing convert(char(10), ..., 121) strings
                // matches the two dates by day only.
                string strSql = @"  
                         select branch_no,branch_name,sale_id,sale_name,card_id,card_no,sum(sale_money) sale_money,sum(porfit_amt) porfit_amt,sum(dpfm_money) as dpfm_amt,
		                            (case when sum(sale_Money) = 0 or sum(sale_Money) is null then 0 else sum(porfit_amt)/sum(sale_Money) end) as porfit_rate,
		                                                (case when sum(sale_Money) = 0 or sum(sale_Money) is null then 0 else sum(dpfm_money)/sum(sale_Money) end) as dpfm_rate
                            from  
                            (SELECT a.branch_no,
                                     b.branch_name,
		                            a.sale_id as sale_id,  
                                     d.card_id,
                                     d.card_no, 
                                     sale_name = isnull((select top 1 sale_name from t_rm_saleman where sale_id = a.sale_id ),'默认营业员') ,	         
                                     sum( case c.dpfm_type 
                                       when '1' then (CASE d.sale_money WHEN 0 THEN 0 ELSE d.sale_qnty END) * isnull(c.return_rate,0)                        
                                       when '0' then (d.sale_money) * isnull(a.sale_rate,0)                        
                                       else 0 end) as dpfm_money,
                                     sum(d.sale_money) as sale_money,
			                            sum(d.sale_money) - sum(( d.sale_qnty )* a.cost_price) as porfit_amt
                            			
                                FROM t_da_saleman_daysum a,   
                                     t_bd_item_info c,
                                     t_bd_branch_info b,
                                     t_rm_saleflow d
                               WHERE ( a.sale_id LIKE @saleman ) and
                                     ( a.branch_no = b.branch_no ) and
			                            ( b.trade_type <> '5') and
                                     ( a.oper_date BETWEEN @beginDate and @endDate ) and
			                            (a.item_no = c.item_no) and (a.item_no=d.item_no) and
                                     (convert(char(10),a.oper_date,121)=convert(char(10),d.oper_date,121) )and
                                     (a.branch_no=d.branch_no ) and (d.card_id is not null) and 
                                     ( a.branch_no  like @branchNo) and
                                     (a.sale_id=d.sale_man)";
                // Aliases "c" name the item table in this query, so the grant fragment filters on
                // the item's fields. Because it is appended straight after the last condition, the
                // fragment must be empty or begin with its own connective.
                strSql += GetGrantSQL(null, "c", "c", model);
                // The union all half repeats the first select for branches whose trade_type is
                // '5', so each half covers a different branch set. Grouping on a.sale_rate can
                // split a card into several inner rows when the rate varies, which the outer GROUP
                // BY merges back together.
                strSql += @"
                            GROUP BY  a.branch_no,b.branch_name,a.sale_id,d.card_id,d.card_no,a.sale_rate
                            union all
                              SELECT a.branch_no,
                                     b.branch_name,
			                            a.sale_id as sale_id,  
                                     d.card_id,
                                     d.card_no, 
                                     sale_name = isnull((select top 1 sale_name from t_rm_saleman where sale_id = a.sale_id),'默认营业员' ),	         
                                      sum( case c.dpfm_type 
                                       when '1' then (CASE d.sale_money WHEN 0 THEN 0 ELSE d.sale_qnty END) * isnull(c.return_rate,0)                        
                                       when '0' then (d.sale_money) * isnull(a.sale_rate,0)                        
                                       else 0 end) as dpfm_money,
                                     sum(d.sale_money) as sale_money,
			                            sum(d.sale_money) - sum(( d.sale_qnty )* a.cost_price) as porfit_amt
                            			
                                FROM t_da_saleman_daysum a,   
                                     t_bd_item_info c,
                                     t_bd_branch_info b,
                                     t_rm_saleflow d
                               WHERE ( a.sale_id LIKE @saleman ) and
                                     ( a.branch_no = b.branch_no ) and
			                            ( b.trade_type = '5') and
                                         ( a.branch_no  like @branchNo) and
                                     ( a.oper_date BETWEEN @beginDate and @endDate ) and
			                            (a.item_no = c.item_no) and (a.item_no=d.item_no) and
                                     (convert(char(10),a.oper_date,121)=convert(char(10),d.oper_date,121) )and
                                     (a.branch_no=d.branch_no ) and (d.card_id is not null) and 
                                     (a.sale_id=d.sale_man)";
                // The same grant fragment is appended again, because each half of the union has
                // its own WHERE clause.
                strSql += GetGrantSQL(null, "c", "c", model);
                // The outer query drops rows with an empty card id and sums the halves per card.
                // Rates are computed from the summed values and return 0 when sales are 0 or null:
                // profit 100 on sales 500 gives porfit_rate 0.2.
                strSql += @"
                            GROUP BY  a.branch_no,b.branch_name,a.sale_id,d.card_id,d.card_no,a.sale_rate
                            ) m 
                            where isnull(card_id,'') <> ''
                            group by branch_no,branch_name,sale_id,sale_name,card_id,card_no


			                ";
                // The SQL names @saleman, @branchNo, @beginDate and @endDate, so GetParam must
                // supply each of them. Salesperson and branch are matched with LIKE, so a pattern
                // value selects several at once.
                SqlParameter[] parameters = GetParam(model);
                // Paging and ordering are left to the shared helper, since the SQL has no ORDER
                // BY.
                return GCommonDal.GetPagingData(dataModel, strSql, parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataTable GetMivotorSalerVipCommDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // rate shows the day summary's sale_rate only for dpfm_type '0', and ret_amt shows
                // the item return_rate only for type '1'. Each row therefore carries just the
                // input used by its commission formula. The first half looks up the salesperson
                // name by both id and branch, falling back to the fixed default name.
                string strSql = @"  
                         select branch_no,branch_name,sale_id,sale_name,card_id,card_no,item_no,item_name,sale_price,rate,ret_amt,
		                         sale_qnty as pos_qty,sale_money,porfit_amt,dpfm_money as dpfm_amt,
		                        (case when sale_Money = 0 or sale_Money is null then 0 else porfit_amt/sale_Money end) as porfit_rate,
		                        (case when sale_Money = 0 or sale_Money is null then 0 else dpfm_money/sale_Money end) as dpfm_rate
                        from (  
                        SELECT a.branch_no,
                                 b.branch_name,
		                        a.sale_id as sale_id,  
                                 d.card_id,
                                 d.card_no, 
                                 sale_name = isnull((select sale_name from t_rm_saleman where sale_id = a.sale_id and branch_no = a.branch_no ),'默认营业员'),
		                        a.item_no,
		                        c.item_name,
                                 c.sale_price,
                                 c.dpfm_type,
		                        rate = (case c.dpfm_type
                                   when '0' then a.sale_rate 
                                   else 0 end ),
                                 ret_amt = (case c.dpfm_type when '1' then isnull(c.return_rate ,0) else 0 end ),
                                 sum( d.sale_qnty ) as sale_qnty,
                                 sum( case c.dpfm_type 
                                   when '1' then (CASE d.sale_money WHEN 0 THEN 0 ELSE d.sale_qnty END) * isnull(c.return_rate,0)                        
                                   when '0' then (d.sale_money) *  isnull(a.sale_rate,0)                         
                                   else 0 end) as dpfm_money,
                                 sum(d.sale_money) as sale_money,
		                        sum(d.sale_money) - sum(( d.sale_qnty )* a.cost_price) as porfit_amt 
                            FROM t_da_saleman_daysum a,   
                                 t_bd_item_info c,
                                 t_bd_branch_info b,
                                 t_rm_saleflow d
                           WHERE ( a.sale_id LIKE @saleman ) and
                                 ( a.branch_no = b.branch_no ) and
		                     ( b.trade_type <> '5') and
                                 ( a.branch_no  like @branchNo) and
                                 ( a.oper_date BETWEEN @beginDate and @endDate ) and
		                     ( a.item_no = c.item_no) and (a.item_no=d.item_no) and
                                 ( convert(char(10),a.oper_date,121)=convert(char(10),d.oper_date,121) )and
                                 ( a.branch_no=d.branch_no ) and (d.card_id is not null) and 
                                 ( a.sale_id=d.sale_man) and (a.item_no like @itemNo ) and ( d.card_id like @VipNo ) ";
                // The grant fragment uses alias "c", the item table, as in the card summary.
                strSql += GetGrantSQL(null, "c", "c", model);
                // The trade_type '5' half looks up the salesperson under the first three
                // characters of the branch number and wraps the lookup in no isnull, so a missing
                // entry leaves sale_name NULL. The GROUP BY lists every non-aggregated column,
                // including c.item_clsno, which is grouped but not selected.
                strSql += @"
                        GROUP BY  a.branch_no,b.branch_name,a.sale_id,d.card_id,  d.card_no,a.item_no,c.item_name,c.sale_price,c.dpfm_type,a.sale_rate,c.return_rate,c.item_clsno
                        union all
                          SELECT a.branch_no,
                                 b.branch_name,
		                        a.sale_id as sale_id,  
                                 d.card_id,
                                 d.card_no, 
                                 sale_name = (select sale_name from t_rm_saleman where sale_id = a.sale_id and branch_no = left(a.branch_no,3)),
		                        a.item_no,
		                        c.item_name,
                                 c.sale_price,
                                 c.dpfm_type,
		                        rate = (case c.dpfm_type
                                   when '0' then  a.sale_rate
                                   else 0 end ),
                                 ret_amt = (case c.dpfm_type when '1' then isnull(c.return_rate ,0) else 0 end ),
                                 sum( d.sale_qnty ) as sale_qnty,
                                 sum( case c.dpfm_type 
                                   when '1' then (CASE d.sale_money WHEN 0 THEN 0 ELSE d.sale_qnty END) * isnull(c.return_rate,0)                        
                                   when '0' then (d.sale_money) *  isnull(a.sale_rate,0)                    
                                   else 0 end) as dpfm_money,
                                 sum(d.sale_money) as sale_money,
		                        sum(d.sale_money) - sum(( d.sale_qnty )* a.cost_price) as porfit_amt 
                            FROM t_da_saleman_daysum a,   
                                 t_bd_item_info c,
                                 t_bd_branch_info b,
                                 t_rm_saleflow d
                           WHERE ( a.sale_id LIKE @saleman ) and
                                 ( a.branch_no = b.branch_no ) and
		                        ( b.trade_type = '5') and
                                  (a.branch_no  like @branchNo) and
                                 ( a.oper_date BETWEEN @beginDate and @endDate ) and
		                        (a.item_no = c.item_no) and (a.item_no=d.item_no) and
                                 (convert(char(10),a.oper_date,121)=convert(char(10),d.oper_date,121) )and
                                 (a.branch_no=d.branch_no ) and (d.card_id is not null) and 
                                 (a.sale_id=d.sale_man) and (a.item_no like @itemNo ) and ( d.card_id like @VipNo ) ";
                // Appended again for the second WHERE block, since the grant applies to each half
                // separately.
                strSql += GetGrantSQL(null, "c", "c", model);
                // No outer GROUP BY here: each inner row passes through, with only empty card ids
                // removed and both rates computed per row.
                strSql += @"
                        GROUP BY  a.branch_no,b.branch_name,a.sale_id,d.card_id,  d.card_no,a.item_no,c.item_name,c.sale_price,c.dpfm_type,a.sale_rate,c.return_rate,c.item_clsno
                        ) m
                        where isnull(card_id,'') <> ''
		                ";
                // Besides the common parameters, this query needs @itemNo and @VipNo from
                // GetParam.
                SqlParameter[] parameters = GetParam(model);
                return GCommonDal.GetPagingData(dataModel, strSql, parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Totals sales, profit and commission per branch, salesperson and item category, reading
        /// only the day summary joined to item and category tables. No sale-flow lines are
        /// involved. branch_name holds the branch number itself.
        /// </summary>
        public DataTable GetMivotorSalerClsCommSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Commission here is the stored clss_rate_amt. Sales add pos_amt and pos_ret_amt.
                // Cost multiplies all sold, returned and sent quantities by cost_price: amounts
                // 300 and -20 with quantities 10, -1 and 1 at cost 20 give sales 280 and profit
                // 280 - 200 = 80. The first half takes branches outside trade type '5' and names
                // salespeople by branch or the 'ALL' entry.
                string strSql = @"  
                         select branch_no,branch_name,sale_id,sale_name,item_clsno,item_clsname,sale_money,porfit_amt,dpfm_amt,
		                            (case when sale_Money = 0 or sale_Money is null then 0 else porfit_amt/sale_Money end) as porfit_rate,
		                                                (case when sale_Money = 0 or sale_Money is null then 0 else dpfm_amt/sale_Money end) as dpfm_rate
                            from (
                            SELECT  c.branch_no,
		                              c.branch_no as branch_name, 
		                              c.sale_id,   
   	                              sale_name = isnull((select top 1 sale_name from t_rm_saleman where (branch_no=c.branch_no or branch_no = 'ALL')  and sale_id=c.sale_id),'默认营业员'),
		                              a.item_clsno,
		                              b.item_clsname as item_clsname,
                                    sum(clss_rate_amt ) as dpfm_amt,
                                    sum(pos_amt + pos_ret_amt) as sale_money,
		                              (sum((pos_amt + pos_ret_amt) - (pos_qty+pos_ret_qty+pos_send_qty) * cost_price)) as porfit_amt 
                            FROM t_bd_item_info a,
                                 t_bd_item_cls b,
                                 t_da_saleman_daysum  c
                            WHERE ( c.item_no = a.item_no ) and
                                  ( a.item_clsno = b.item_clsno ) and
                                  ( c.sale_id LIKE @saleman ) and	
                                    (c.branch_no  like @branchNo)	and
		                            ( c.oper_date between @beginDate and @endDate) and
	 	                            ( c.branch_no not in (select branch_no from t_bd_branch_info where trade_type = '5'))";
                // Alias "a" is the item table in the category queries, so the grant filters by
                // item fields.
                strSql += GetGrantSQL(null, "a", "a", model);
                // The second half takes only trade type '5' branches, so in and not in over the
                // same subquery give the two halves separate branch sets. Here salespeople are
                // looked up under the first three characters of the branch number.
                strSql += @"
                            GROUP BY c.branch_no, 
	 		                            c.sale_id,
	 		                            a.item_clsno,
    		                            b.item_clsname  
                            union all
                            SELECT  c.branch_no,
		                              c.branch_no as branch_name, 
		                              c.sale_id,   
   	                              sale_name = isnull((select top 1 sale_name from t_rm_saleman where (branch_no=left(c.branch_no,3))  and sale_id=c.sale_id),'默认营业员'),
		                              a.item_clsno,
		                              b.item_clsname as item_clsname,
                                    sum(clss_rate_amt ) as dpfm_amt,
                                    sum(pos_amt + pos_ret_amt) as sale_money,
		                              (sum((pos_amt + pos_ret_amt) - (pos_qty+pos_ret_qty+pos_send_qty) * cost_price)) as porfit_amt 
                            FROM t_bd_item_info a,
                                 t_bd_item_cls b,
                                 t_da_saleman_daysum  c
                            WHERE ( c.item_no = a.item_no ) and
                                  ( a.item_clsno = b.item_clsno ) and
                                  ( c.sale_id LIKE @saleman ) and
                                    (c.branch_no  like @branchNo)	and		
		                            ( c.oper_date between @beginDate and @endDate) and
	 	                            ( c.branch_no in (select branch_no from t_bd_branch_info where trade_type = '5'))";
                // The grant is repeated for the second half's WHERE block.
                strSql += GetGrantSQL(null, "a", "a", model);
                // The outer select adds only the rates, each returning 0 when sales are 0 or null.
                strSql += @"
                            GROUP BY c.branch_no, 
	 		                            c.sale_id,
	 		                            a.item_clsno,
    		                            b.item_clsname 
                            ) n


			                ";
                // GetParam must supply @saleman, @branchNo, @beginDate and @endDate.
                SqlParameter[] parameters = GetParam(model);
                return GCommonDal.GetPagingData(dataModel, strSql, parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Breaks the category summary down to item level. The commission shown does not come from
        /// the day summary: it comes from deduction-flow totals left-joined on branch, salesperson,
        /// category and item. Rows with no deductions show 0.
        /// </summary>
        public DataTable GetMivotorSalerClsCommDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // dpfm_amt and dpfm_rate are built from tc.deduct_amt, the joined deduction total,
                // wrapped in ISNULL. A row without a match therefore reports 0 instead of NULL.
                // porfit_rate still comes from the day summary's sales and cost.
                string strSql = @"  
                         select m.branch_no,branch_name,sale_id,sale_name,m.item_clsno,item_clsname,m.item_no,item_name,sale_money,porfit_amt,
                                    dpfm_amt = ISNULL(tc.deduct_amt, 0),
		                            (case when sale_Money = 0 or sale_Money is null then 0 else porfit_amt/sale_Money end) as porfit_rate,
		                            dpfm_rate = ISNULL(( CASE WHEN sale_Money = 0
                                         OR sale_Money IS NULL THEN 0
                                    ELSE deduct_amt / sale_Money
                               END ), 0)    
               
                            from (
                            SELECT  c.branch_no,
		                              c.branch_no as branch_name, 
		                              c.sale_id,   
   	                              sale_name = isnull((select top 1 sale_name from t_rm_saleman where (branch_no=c.branch_no or branch_no = 'ALL')  and sale_id=c.sale_id),'默认营业员'),
		                              a.item_clsno,
		                              b.item_clsname as item_clsname,
		                            a.item_no,
		                            a.item_name,
                                    sum(clss_rate_amt ) as dpfm_amt,
                                    sum(pos_amt + pos_ret_amt) as sale_money,
		                              (sum((pos_amt + pos_ret_amt) - (pos_qty + pos_ret_qty + pos_send_qty) * cost_price))  as porfit_amt
                            FROM t_bd_item_info a,
                                 t_bd_item_cls b,
                                 t_da_saleman_daysum  c

                            WHERE ( c.item_no = a.item_no ) and
                                  ( a.item_clsno = b.item_clsno )  and
                                  ( c.sale_id LIKE @saleman ) and	
                                    (c.branch_no  like @branchNo	) and
		                            ( c.oper_date between @beginDate and @endDate) and
		                            ( c.branch_no not in (select branch_no from t_bd_branch_info where trade_type = '5'))";
                // Grant fragment on alias "a", the item table, for the first half.
                strSql += GetGrantSQL(null, "a", "a", model);
                // The second half covers trade type '5' branches with the three-character
                // salesperson lookup. Both halves group down to item_no and item_name so that each
                // row can match a single deduction total.
                strSql += @"
                            GROUP BY c.branch_no, 
	 		                            c.sale_id,
	 		                            a.item_clsno,
    		                            b.item_clsname  ,
		                            a.item_no,
		                            a.item_name
                            union all
                            SELECT  c.branch_no,
		                              c.branch_no as branch_name, 
		                              c.sale_id,   
   	                              sale_name = isnull((select top 1 sale_name from t_rm_saleman where (branch_no=left(c.branch_no,3))  and sale_id=c.sale_id),'默认营业员'),
		                              a.item_clsno,
		                              b.item_clsname as item_clsname,
		                            a.item_no,
		                            a.item_name,
                                    sum(clss_rate_amt ) as dpfm_amt,
                                    sum(pos_amt + pos_ret_amt) as sale_money,
		                              (sum((pos_amt + pos_ret_amt) - (pos_qty+pos_ret_qty + pos_send_qty) * cost_price))  as porfit_amt
                            FROM t_bd_item_info a,
                                 t_bd_item_cls b,
                                 t_da_saleman_daysum  c

                            WHERE ( c.item_no = a.item_no ) and
                                  ( a.item_clsno = b.item_clsno )  and
                                  ( c.sale_id LIKE @saleman ) and		
                                    (c.branch_no  like @branchNo	) and
		                            ( c.oper_date between @beginDate and @endDate) and
	                               ( c.branch_no in (select branch_no from t_bd_branch_info where trade_type = '5'))";
                // The grant is appended again so that both halves are filtered.
                strSql += GetGrantSQL(null, "a", "a", model);
                strSql += @"
                            GROUP BY c.branch_no, 
	 		                            c.sale_id,
	 		                            a.item_clsno,
    		                            b.item_clsname  ,
		                            a.item_no,
		                            a.item_name
                            ) m

		                "; 

        // The deduction totals are limited by a fixed branch-number prefix in the literal, not by
        // @branchNo. Dates are compared against @beginDate and @endDate turned into style-23 day
        // strings. The join matches the deduction's sale_man to the inner row's sale_id and needs
        // all four keys to agree, so a total recorded under a different category for the same item
        // does not attach.
        strSql += @" LEFT JOIN (SELECT  a.branch_no ,
                                                a.sale_man ,
                                                b.item_clsno ,
                                                a.item_no ,
                                                SUM(deduct_amt) AS deduct_amt
                                        FROM    t_da_saleman_deduct_flow a
                                      LEFT JOIN t_bd_item_info b ON b.item_no = a.item_no
                                        WHERE   branch_no LIKE '000002%'
                                                AND oper_date BETWEEN CONVERT(varchar(100), @beginDate, 23) AND CONVERT(varchar(100), @endDate, 23)
                                       GROUP BY branch_no ,
                                                sale_man ,
                                                item_clsno ,
                                                a.item_no) tc ON tc.branch_no = m.branch_no
                                                              AND sale_man = sale_id
                                                              AND tc.item_clsno = m.item_clsno
                                                              AND tc.item_no = m.item_no";
                // The date parameters feed both the inner filters and the deduction subquery's
                // CONVERT calls.
                SqlParameter[] parameters = GetParam(model);
                return GCommonDal.GetPagingData(dataModel, strSql, parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Totals sales, profit and commission per branch and salesperson straight from the day
        /// summary. Only branches outside trade type '5' are included. Commission here sums
        /// return_rate_amt instead of the category amount used by the category queries.
        /// </summary>
        public DataTable GetMivotorSalerCommSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // The outer query looks up the name again, by branch or 'ALL' as in the inner
                // query, so a salesperson who exists in several branches gets this branch's name.
                string strSql = @"  
                         select branch_no,branch_name,sale_id,
                            sale_name=isnull((select top 1 sale_name from t_rm_saleman where (branch_no=t.branch_no or branch_no = 'ALL') and sale_id=t.sale_id),'默认营业员'), 
                            sale_Money, porfit_amt,dpfm_amt,
		                    (case when sale_Money = 0 or sale_Money is null then 0 else porfit_amt/sale_Money end) as porfit_rate,
		                    (case when sale_Money = 0 or sale_Money is null then 0 else dpfm_amt/sale_Money end) as dpfm_rate

                    from (
                      SELECT t_da_saleman_daysum.branch_no,   
                             branch_no as 'branch_name',   
                             t_da_saleman_daysum.sale_id,   
                             sale_name = isnull((select top 1 sale_name from t_rm_saleman where (branch_no=t_da_saleman_daysum.branch_no or branch_no = 'ALL')  and sale_id=t_da_saleman_daysum.sale_id),'默认营业员'),   
                             sum(return_rate_amt ) as 'dpfm_amt',    
                             sum(pos_amt + pos_ret_amt) as 'sale_Money',     
		                    (sum((pos_amt + pos_ret_amt) - (pos_qty+pos_ret_qty+pos_send_qty) * cost_price))  as 'porfit_amt' 
    
                        FROM t_da_saleman_daysum  
                       WHERE ( sale_id like @saleman ) AND  
                             ( oper_date between @beginDate and @endDate ) and
                                (branch_no  like @branchNo) 
		                    and (branch_no not in(select branch_no from t_bd_branch_info where trade_type = '5'))  ";
                // The day summary has no item table of its own, so the operator's category or
                // brand grant is applied through the items it lets through.
                string grantSql = GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // An empty grant adds no condition. Otherwise the fragment is placed after "where
                // 1 = 1", which lets it begin with its own connective just as it does when it is
                // appended after other conditions.
                if (!string.IsNullOrEmpty(grantSql))
                {
                    strSql += " and (item_no in (select item_no from t_bd_item_info where 1 = 1" + grantSql + "))";
                }
                // Grouping is by branch and salesperson only. The inner sale_name is not grouped,
                // and the outer select looks the name up again.
                strSql += @"
                    GROUP BY t_da_saleman_daysum.branch_no,   
                             t_da_saleman_daysum.sale_id 
                    ) t

		                ";

                // GetParam supplies @saleman, @branchNo, @beginDate and @endDate.
                SqlParameter[] parameters = GetParam(model);
                return GCommonDal.GetPagingData(dataModel, strSql,parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Like the category summary, but each row also carries a parent category: the first two
        /// characters of the category number and that code's name from the category table. Category
        /// '0103', for example, is grouped under '01'.
        /// </summary>
        public DataTable GetMivotorSalerClsCommSummaryEx(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // item_clsser and item_clssername depend only on a.item_clsno, which is grouped,
                // so they need no GROUP BY entry of their own. If no category exists for the
                // two-character code, the name subquery returns NULL.
                string strSql = @"  
                        select branch_no,branch_name,sale_id,sale_name,item_clsser,item_clssername,item_clsno,item_clsname,
	                           dpfm_amt,sale_money,porfit_amt,
		                        (case when sale_Money = 0 or sale_Money is null then 0 else porfit_amt/sale_Money end) as porfit_rate,
		                                            (case when sale_Money = 0 or sale_Money is null then 0 else dpfm_amt/sale_Money end) as dpfm_rate
                        from (
                        SELECT  c.branch_no,
		                          c.branch_no as branch_name, 
		                          c.sale_id,   
   	                          sale_name = isnull((select top 1 sale_name from t_rm_saleman where (branch_no=c.branch_no or branch_no = 'ALL')  and sale_id=c.sale_id),'默认营业员'),
		                        'item_clsser' =  left(a.item_clsno,2),
		                        'item_clssername' = ( select t_bd_item_cls.item_clsname from t_bd_item_cls where t_bd_item_cls.item_clsno =  left(a.item_clsno,2) ) ,
		                          a.item_clsno,
		                          b.item_clsname as item_clsname,
                                sum(clss_rate_amt ) as dpfm_amt,
                                sum(pos_amt + pos_ret_amt) as sale_money,
		                          (sum((pos_amt + pos_ret_amt) - (pos_qty+pos_ret_qty+pos_send_qty) * cost_price)) as porfit_amt 
                        FROM t_bd_item_info a,
                             t_bd_item_cls b,
                             t_da_saleman_daysum  c
                        WHERE ( c.item_no = a.item_no ) and
                              ( a.item_clsno = b.item_clsno ) and
                              ( c.sale_id LIKE @saleman ) and		
                                ( c.branch_no  like @branchNo ) and 
		                        ( c.oper_date between @beginDate and @endDate) and
	 	                        ( c.branch_no not in (select branch_no from t_bd_branch_info where trade_type = '5'))";

                // The grant filters on alias "a", the item table, for the non-'5' branches.
                strSql += GetGrantSQL(null, "a", "a", model);
                // The second half covers trade type '5' branches and names salespeople through the
                // three-character branch prefix, as in the other category queries.
                strSql += @"
                        GROUP BY c.branch_no, 
	 		                        c.sale_id,
	 		                        a.item_clsno,
    		                        b.item_clsname  
                        union all
                        SELECT  c.branch_no,
		                          c.branch_no as branch_name, 
		                          c.sale_id,   
   	                          sale_name = isnull((select top 1 sale_name from t_rm_saleman where (branch_no=left(c.branch_no,3))  and sale_id=c.sale_id),'默认营业员'),
		                        'item_clsser' =  left(a.item_clsno,2),
		                        'item_clssername' = ( select t_bd_item_cls.item_clsname from t_bd_item_cls where t_bd_item_cls.item_clsno =  left(a.item_clsno,2) ) ,
		                          a.item_clsno,
		                          b.item_clsname as item_clsname,
                                sum(clss_rate_amt ) as dpfm_amt,
                                sum(pos_amt + pos_ret_amt) as sale_money,
		                          (sum((pos_amt + pos_ret_amt) - (pos_qty+pos_ret_qty+pos_send_qty) * cost_price)) as porfit_amt 
                        FROM t_bd_item_info a,
                             t_bd_item_cls b,
                             t_da_saleman_daysum  c
                        WHERE ( c.item_no = a.item_no ) and
                              ( a.item_clsno = b.item_clsno ) and
                                ( c.branch_no  like @branchNo ) and 
                              ( c.sale_id LIKE @saleman ) and		
		                        ( c.oper_date between @beginDate and @endDate) and
	 	                        ( c.branch_no in (select branch_no from t_bd_branch_info where trade_type = '5'))";
                // The grant is appended again for the trade type '5' half.
                strSql += GetGrantSQL(null, "a", "a", model);
                // The outer select only adds the zero-guarded profit and commission rates to each
                // inner row.
                strSql += @"
                        GROUP BY c.branch_no, 
	 		                        c.sale_id,
	 		                        a.item_clsno,
    		                        b.item_clsname 
                        ) m

		                ";
                // GetParam supplies @saleman, @branchNo, @beginDate and @endDate.
                SqlParameter[] parameters = GetParam(model);
                return GCommonDal.GetPagingData(dataModel, strSql,parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 营业分布分析
        /// <summary>
        /// Counts bills and sums takings per hour of day from the sale flow, for sell_way 'A', 'B'
        /// and 'C' within the date range and branch pattern. It returns one row per hour that had
        /// sales. No salesperson or grant filter applies.
        /// </summary>
        public DataTable GetMivotorHourAnalyzeByBill(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // hour_leve adds the hour to 1000 and keeps the last two digits, which zero-pads
                // it: hour 9 gives 1009, so '09', and 1010 gives '10', producing '09:00-10:00'.
                // Hour 23 produces '23:00-24:00'. Rows with sell_way 'C' count toward the number
                // of distinct bills but add 0 to sale_amt, so they lower bill_price. Sales of 900
                // over 3 bills give a bill_price of 300.
                string strSql = @"  
                        select hour_leve = right(cast(power(10,3) as varchar) + DATEPART(hour, oper_date),2) + ':00-'+right(cast(power(10,3) as varchar) + DATEPART(hour, oper_date)+1,2) + ':00',
		                             count = count(distinct flow_no), 
		                             sale_amt = sum(case sell_way when 'C' then 0 else sale_money end),
		                             bill_price = (case when count(distinct flow_no) = 0 then 0 else sum(case sell_way when 'C' then 0 else sale_money end)/count(distinct flow_no) end) 
                            from   t_rm_saleflow
                            where  sell_way in ('A','B','C')
	                            and (oper_date between @beginDate and @endDate)
                               and (branch_no like @branchNo)
                            group by right(cast(power(10,3) as varchar) + DATEPART(hour, oper_date),2) + ':00-'+right(cast(power(10,3) as varchar) + DATEPART(hour, oper_date)+1,2) + ':00'
			                ";
                // GetParam supplies @beginDate, @endDate and @branchNo for this query.
                SqlParameter[] parameters = GetParam(model);
                // The SQL has no ORDER BY, so the order is passed through the paging model.
                // Because the labels are zero-padded, sorting them ascending as text puts the
                // hours in time order.
                dataModel.DefaultOrder = " hour_leve asc ";
                return GCommonDal.GetPagingData(dataModel, strSql, parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
