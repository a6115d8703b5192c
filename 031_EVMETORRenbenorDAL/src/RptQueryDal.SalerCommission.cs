/*
 * Builds SQL text for salesperson commission, profit and hourly sales reports over the daily
 * salesperson summary table t_da_saleman_daysum and the sale flow table t_rm_saleflow, and hands
 * each query to a shared paging helper. Every method except the hourly one follows the same
 * sequence. It writes a literal query, appends the permission condition from GetGrantSQL at the
 * end of the WHERE conditions and before GROUP BY, then appends the grouping. It builds named
 * parameters with GetParam from the same query model and returns the DataTable from
 * GCommonDal.GetPagingData. Because each grant fragment is spliced in where the WHERE clause ends,
 * the string pieces must keep that order.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using EVMETOR.Renbenor.DAL.Common;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    public partial class RptQueryDal
    {
        /// <summary>
        /// 营业员商品提成明细
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetMivotorSalerItemCommDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Returns one row per three-character branch prefix, salesperson and item, with
            // quantity, sales, profit and commission. An outer select over the grouped rows adds
            // profit and commission rates. t_bd_item_info is joined to itself on item_no: the
            // grant condition is written against alias a, while item name, dpfm_type and
            // return_rate are read from c.
            try
            {
                // The outer select divides by sale_money only when it is neither 0 nor null,
                // otherwise the rate is 0; e.g. porfit_amt 80 over sale_money 200 gives
                // porfit_rate 0.4. When @rate is 0, items of dpfm_type '1' earn quantity times
                // return_rate (4 units at 1.5 give 6). Type '0' earns amount times the row's
                // sale_rate, because the inner case on the constant 0 always picks
                // isnull(sale_rate,0). Other types earn 0. Any other @rate makes commission amount
                // times @rate for every item (200 at 0.02 gives 4).
                string strSQL = @"  
                         select branch_no,branch_name,sale_id,sale_name,item_no,item_name,pos_qty,sale_money,porfit_amt,dpfm_amt,
		                            (case when sale_Money = 0 or sale_Money is null then 0 else porfit_amt/sale_Money end) as porfit_rate,
		                                                (case when sale_Money = 0 or sale_Money is null then 0 else dpfm_amt/sale_Money end) as dpfm_rate
                            from
                            (	
                            SELECT  	left(b.branch_no,3) as branch_no,
		  	                            branch_name = (select branch_name from t_bd_branch_info WHERE branch_no = left(b.branch_no,3) ), 
			                            b.sale_id,   
   		                            sale_name = isnull((select top 1 sale_name from t_rm_saleman where sale_id=b.sale_id),'默认营业员'),
			                            a.item_no,
			                            c.item_name,
			                            sum(b.pos_qty+b.pos_ret_qty+b.pos_send_qty) as pos_qty,
			                            --b.sale_price,
        	                            --sum(sale_rate_amt + sale_ration_amt ) as dpfm_amt,
                                        (case @rate when 0 then ( 
                                            sum( case c.dpfm_type 
                                           when '1' then (b.pos_qty + b.pos_ret_qty + b.pos_send_qty) * isnull(c.return_rate,0)                        
                                           when '0' then (b.pos_amt + b.pos_ret_amt) * (case 0 when 0 then isnull(b.sale_rate,0) else 0 end)                          
                                           else 0 end) ) else sum((b.pos_amt + b.pos_ret_amt)*@rate) end) as dpfm_amt,
        	                            sum(pos_amt + pos_ret_amt) as sale_money,
			                            (sum((pos_amt + pos_ret_amt) - (pos_qty+pos_ret_qty+pos_send_qty) * cost_price))   as porfit_amt 
                            FROM t_bd_item_info a,
                                 t_da_saleman_daysum  b,
	                              t_bd_item_info c
                            WHERE ( b.item_no = a.item_no )  and 
		                            ( a.item_no = c.item_no ) and 
	                               ( b.sale_id LIKE @saleman ) and		
		                            ( b.oper_date between @beginDate and @endDate) 
		                            and (left(b.branch_no,3)  like @branchNo)";
                // 2.权限DIY
                strSQL += GetGrantSQL(null, "a", "a", model);
                // GROUP BY uses the same left(branch_no,3) expression as the select list, so rows
                // from all branches sharing a prefix fold into one row. The closing ') t' names
                // the derived table, which SQL Server requires before the outer select can read
                // from it.
                strSQL += @"
                            GROUP BY (left(b.branch_no,3)), 
	                             b.sale_id,
	                             a.item_no,
	                             c.item_name
                            ) t ";

                // GetParam must supply every name this text uses (@rate, @saleman, @beginDate,
                // @endDate, @branchNo), since SQL Server rejects a batch that references an
                // undeclared variable. Salesperson and branch are compared with LIKE, so wildcards
                // in those values widen the match. BETWEEN includes both end dates.
                SqlParameter[] paraSQL = GetParam(model);

                // No ORDER BY is written into the text; the query goes to GetPagingData together
                // with dataModel, and the DataTable it returns is this method's result.
                return GCommonDal.GetPagingData(dataModel, strSQL, paraSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取营业员商品平均提成(品牌)
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetMivotorSalerPpCommSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Returns one row per branch prefix, salesperson and item brand. The brand name comes
            // from base codes of type 'PP'. Commission and profit use the same formulas as the
            // item detail report, but this query has no outer rate columns.
            try
            {
                // The derived table a cuts branch_no to three characters before the join with
                // t_bd_branch_info. Only daysum rows whose prefix exists as a branch row survive
                // that inner join, and branch_name comes from that branch row. Profit is total
                // sales minus the total of quantity times cost_price; e.g. sales of 200 with 4
                // units at cost 30 give 80.
                string strSQL = @"
                         SELECT a.branch_no,
                                b.branch_name,
			                    a.sale_id as sale_id,   
                                sale_name = isnull((select top 1 sale_name from t_rm_saleman where sale_id=a.sale_id),'默认营业员'),
			                    c.item_brand,
			                    brand_name = (select code_name from t_bd_base_code where type_no = 'PP' and code_id = c.item_brand ),
                                (case @rate when 0 then ( 
                                sum( case dpfm_type 
                                when '1' then (a.pos_qty + a.pos_ret_qty + a.pos_send_qty) * isnull(c.return_rate,0)
                                when '0' then (a.pos_amt + a.pos_ret_amt) * (case 0 when 0 then isnull(a.sale_rate,0) else 0 end)
                                else 0 end)) else sum((a.pos_amt + a.pos_ret_amt) * @rate) end) as dpfm_amt,
                                sum(a.pos_amt + a.pos_ret_amt) as sale_money,
			                    sum(a.pos_amt + a.pos_ret_amt) - sum(( a.pos_qty + a.pos_ret_qty + pos_send_qty )*cost_price) as porfit_amt
                            FROM (select left(branch_no,3) as branch_no,sale_id,pos_qty,pos_ret_qty,pos_send_qty,sale_rate,oper_date,item_no,
		                         pos_amt,pos_ret_amt,cost_price from t_da_saleman_daysum) a,   
                                 t_bd_item_info c,
                                 t_bd_branch_info b
                           WHERE ( a.sale_id LIKE @saleman ) and
                                 ( a.branch_no = b.branch_no ) and
                                 ( a.oper_date between @beginDate and @endDate ) and
                                 ( a.branch_no  like @branchNo) and
			                        a.item_no = c.item_no";
                // 2.权限DIY
                strSQL += GetGrantSQL(null, "c", "c", model);
                // Grouping by brand code merges all items of a brand. brand_name and sale_name are
                // correlated lookups on grouped columns, so they need no grouping entries of their
                // own.
                strSQL += @"
                        GROUP BY a.branch_no,b.branch_name, a.sale_id,c.item_brand";

                // The parameters must again cover @rate, @saleman, @beginDate, @endDate and
                // @branchNo.
                SqlParameter[] paraSQL = GetParam(model);

                return GCommonDal.GetPagingData(dataModel, strSQL, paraSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 会员提成查询（汇总按营业员会员）
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetMivotorSalerVipCommSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Returns one row per branch prefix, salesperson and member card. The daily
            // salesperson totals are combined with sale flow lines that carry a card.
            try
            {
                // Flow lines d are matched to daysum rows on item, branch prefix and salesperson,
                // and on the same calendar day: style 121 renders 'yyyy-mm-dd hh:mi:ss.mmm', and
                // char(10) keeps only the date. Only lines with a non-empty card_id are kept. This
                // query has no @rate override, so commission always follows dpfm_type. sale_name
                // has neither top 1 nor a default name, filters by branch as well, and yields null
                // when no salesperson row matches.
                string strSQL = @"
                          SELECT a.branch_no,
                                 b.branch_name,
			                     a.sale_id as sale_id,  
                                 d.card_id,
                                 d.card_no, 
                                 sale_name = (select sale_name from t_rm_saleman where sale_id = a.sale_id and branch_no = a.branch_no ),
                                 sum( case c.dpfm_type 
                                 when '1' then (a.pos_qty + a.pos_ret_qty + a.pos_send_qty) * isnull(c.return_rate,0)                        
                                 when '0' then (a.pos_amt + a.pos_ret_amt) * (case 0 when 0 then isnull(a.sale_rate,0) else 0 end)                          
                                 else 0 end) as dpfm_amt,
                                 sum(a.pos_amt + a.pos_ret_amt) as sale_money,
			                     sum(a.pos_amt + a.pos_ret_amt) - sum(( a.pos_qty + a.pos_ret_qty + pos_send_qty )* a.cost_price) as porfit_amt
                            FROM (select left(branch_no,3) as branch_no,sale_id,pos_qty,pos_ret_qty,pos_send_qty,sale_rate,oper_date,item_no,
		                         pos_amt,pos_ret_amt,cost_price from t_da_saleman_daysum) a,   
                                 t_bd_item_info c,
                                 t_bd_branch_info b,
                                 t_rm_saleflow d
                           WHERE ( a.sale_id LIKE @saleman ) and
                                 ( a.branch_no = b.branch_no ) and
                                 (a.branch_no  like @branchNo) and
                                 ( a.oper_date  BETWEEN @beginDate and @endDate ) and
			                     (a.item_no = c.item_no) and (a.item_no=d.item_no) and
                                 (convert(char(10),a.oper_date,121)=convert(char(10),d.oper_date,121) )and
                                 (a.branch_no=left(d.branch_no,3) ) and (isnull(d.card_id,'')<>'') and 
                                 (a.sale_id=d.sale_man)";
                // 2.权限DIY
                strSQL += GetGrantSQL(null, "c", "c", model);
                // Grouping by card_id and card_no keeps each member's totals apart, even under the
                // same salesperson.
                strSQL += @"
                        GROUP BY  a.branch_no,b.branch_name,a.sale_id,card_id,card_no                      
                        ";

                // This text references @saleman, @branchNo, @beginDate and @endDate, but not
                // @rate.
                SqlParameter[] paraSQL = GetParam(model);

                return GCommonDal.GetPagingData(dataModel, strSQL, paraSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 会员提成查询（明细按营业员会员）
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetMivotorSalerVipCommDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Returns member commission per item. Each row covers one branch prefix, salesperson,
            // card and item, and one distinct combination of the grouped quantity, rate and item
            // attribute columns.
            try
            {
                // rate shows return_rate only for dpfm_type '0', and ret_amt only for '1'; each is
                // 0 otherwise. dpfm_amt multiplies c.return_rate by quantity for type '1' and by
                // amount for type '0', and never uses the daysum sale_rate. pos_qty is not summed,
                // so daysum rows with different quantities stay on separate rows. Two more LIKE
                // filters narrow the result by card and by item.
                string strSQL = @"SELECT a.branch_no,
                                          b.branch_name,
			                              a.sale_id as sale_id,  
                                          d.card_id,
                                          d.card_no, 
                                          sale_name = (select sale_name from t_rm_saleman where sale_id = a.sale_id and branch_no = a.branch_no ),
			                              a.item_no,
			                              c.item_name,
                                          c.sale_price,
                                          c.dpfm_type,
			                              rate = (case c.dpfm_type
                                          when '0' then c.return_rate 
                                          else 0 end ),
                                          ret_amt = (case c.dpfm_type when '1' then isnull(c.return_rate ,0) else 0 end ),
                                          ( a.pos_qty + a.pos_ret_qty + a.pos_send_qty ) as pos_qty,
                                          sum( case c.dpfm_type 
                                          when '1' then (a.pos_qty + a.pos_ret_qty + a.pos_send_qty) * isnull(c.return_rate,0)                        
                                          when '0' then (a.pos_amt + a.pos_ret_amt) * isnull(c.return_rate,0)                          
                                          else 0 end) as dpfm_amt,
                                          c.return_rate,
                                          sum(a.pos_amt + a.pos_ret_amt) as sale_money,
			                              sum(a.pos_amt + a.pos_ret_amt) - sum(( a.pos_qty + a.pos_ret_qty + pos_send_qty )* a.cost_price) as porfit_amt ,
			                              c.item_clsno
                        FROM (select left(branch_no,3) as branch_no,sale_id,pos_qty,pos_ret_qty,pos_send_qty,sale_rate,oper_date,item_no,
		                     pos_amt,pos_ret_amt,cost_price from t_da_saleman_daysum) a,   
                             t_bd_item_info c,
                             t_bd_branch_info b,
                             t_rm_saleflow d
                       WHERE ( a.sale_id LIKE @saleman ) and
                             ( a.branch_no = b.branch_no ) and
                             (a.branch_no  like @branchNo) and
                             ( a.oper_date BETWEEN @beginDate and @endDate ) and
			                    (a.item_no = c.item_no) and (a.item_no=d.item_no) and
                             (convert(char(10),a.oper_date,121)=convert(char(10),d.oper_date,121) )and
                             (a.branch_no=left(d.branch_no,3) ) and (isnull(d.card_id,'')<>'') and 
                             (a.sale_id=d.sale_man) and (d.card_id like @cardid) and (d.item_no like @itemNo)";
                // 2.权限DIY
                strSQL += GetGrantSQL(null, "c", "c", model);
                // Every plain select column is listed here, because SQL Server requires each
                // non-aggregated select column to be grouped. sale_rate is grouped too, even
                // though it is not selected.
                strSQL += @" GROUP BY  a.branch_no,
                                       b.branch_name,a.sale_id,a.item_no,c.item_name,c.sale_price,c.dpfm_type,
                                       a.pos_qty,a.pos_ret_qty,a.pos_send_qty,a.sale_rate,c.return_rate,
                                       c.item_clsno,d.card_id,  d.card_no";

                // Besides the shared names, the model must supply @cardid and @itemNo for this
                // text.
                SqlParameter[] paraSQL = GetParam(model);

                return GCommonDal.GetPagingData(dataModel, strSQL, paraSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 营业员类别提成查询（汇总）
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetMivotorSalerClsCommSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Returns category commission per branch, salesperson and item category, with rate
            // columns computed over the union of two branch groups. Commission here is the
            // clss_rate_amt value summed from the daysum table, not a figure derived from item
            // rates.
            try
            {
                // branch_no is kept in full rather than cut to three characters, and branch_name
                // simply repeats branch_no. This first half covers branches whose trade_type is
                // not '5'. It looks up the salesperson name under the same branch or the 'ALL'
                // branch, and falls back to the default name.
                string strSQL = @"  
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
                // 2.权限DIY
                strSQL += GetGrantSQL(null, "a", "a", model);
                // The second half of the union covers only trade_type '5' branches. It matches the
                // salesperson row on the first three characters of the branch instead.
                strSQL += @"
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
                // 2.权限DIY
                strSQL += GetGrantSQL(null, "a", "a", model);
                // Each SELECT of a union keeps its own WHERE clause, so the grant condition is
                // appended to each half separately. The closing ') n' names the derived table for
                // the outer select.
                strSQL += @"
                            GROUP BY c.branch_no, 
	 		                            c.sale_id,
	 		                            a.item_clsno,
    		                            b.item_clsname 
                            ) n


		                ";

                // Both halves use the same parameter names, so one parameter set serves the whole
                // text.
                SqlParameter[] paraSQL = GetParam(model);

                return GCommonDal.GetPagingData(dataModel, strSQL, paraSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 营业员类别提成查询（明细）
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetMivotorSalerClsCommDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Uses the same two-part branch split as the category summary, with item number and
            // name added to each group, so each row is one item within its category.
            try
            {
                // The first half, for branches not of trade_type '5', counts sales as pos_amt plus
                // pos_ret_amt only.
                string strSQL = @"  
                         select branch_no,branch_name,sale_id,sale_name,item_clsno,item_clsname,item_no,item_name,sale_money,dpfm_amt,porfit_amt,
		                            (case when sale_Money = 0 or sale_Money is null then 0 else porfit_amt/sale_Money end) as porfit_rate,
		                                                (case when sale_Money = 0 or sale_Money is null then 0 else dpfm_amt/sale_Money end) as dpfm_rate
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
                // 2.权限DIY
                strSQL += GetGrantSQL(null, "a", "a", model);
                // The second half, for trade_type '5' branches, also adds pos_send_amt into
                // sale_money and into profit. For example, amounts of 200, 0 and 20 with 4 units
                // at cost 30 give sale_money 220 and profit 100 here, against 200 and 80 in the
                // first half.
                strSQL += @"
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
                                    sum(pos_amt + pos_ret_amt+pos_send_amt) as sale_money,
		                              (sum((pos_amt + pos_ret_amt+pos_send_amt) - (pos_qty+pos_ret_qty + pos_send_qty) * cost_price))  as porfit_amt
                            FROM t_bd_item_info a,
                                 t_bd_item_cls b,
                                 t_da_saleman_daysum  c

                            WHERE ( c.item_no = a.item_no ) and
                                  ( a.item_clsno = b.item_clsno )  and
                                  ( c.sale_id LIKE @saleman ) and		
                                    (c.branch_no  like @branchNo	) and
		                            ( c.oper_date between @beginDate and @endDate) and
	                               ( c.branch_no in (select branch_no from t_bd_branch_info where trade_type = '5'))";
                // 2.权限DIY
                strSQL += GetGrantSQL(null, "a", "a", model);
                // Both halves group by the same six columns and so produce the same column list,
                // which union all needs. The closing ') m' names the derived table.
                strSQL += @"
                            GROUP BY c.branch_no, 
	 		                            c.sale_id,
	 		                            a.item_clsno,
    		                            b.item_clsname  ,
		                            a.item_no,
		                            a.item_name
                            ) m

		                ";

                // One parameter set covers both halves and both grant fragments.
                SqlParameter[] paraSQL = GetParam(model);

                return GCommonDal.GetPagingData(dataModel, strSQL, paraSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 营业员提成查询（汇总）
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetMivotorSalerCommSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Unlike the category reports, this summary computes no outer rate columns; the rows
            // hold amounts only.
            try
            {
                // Totals are per salesperson and three-character branch prefix. The @rate override
                // applies here in the same way as in the item reports. The grant condition on the
                // item table c keeps out items outside the user's categories or brands.
                string strSQL = @"  SELECT a.branch_no,
                                     b.branch_name,
			                         a.sale_id as sale_id,   
                                     sale_name =isnull((select top 1 sale_name from t_rm_saleman where sale_id=a.sale_id),'默认营业员'),
                                     (case @rate when 0 then ( 
                                       sum( case dpfm_type 
                                       when '1' then ( a.pos_qty + a.pos_ret_qty + a.pos_send_qty) * isnull(c.return_rate,0)
                                       when '0' then ( a.pos_amt + a.pos_ret_amt ) * (case 0 when 0 then isnull(a.sale_rate,0) else 0 end)                        
                                       else 0 end)) else sum(( a.pos_amt + a.pos_ret_amt ) * @rate) end ) as dpfm_amt,
                                     sum(a.pos_amt + a.pos_ret_amt) as sale_money,
			                           sum(a.pos_amt + a.pos_ret_amt) - sum(( a.pos_qty + a.pos_ret_qty + pos_send_qty )*cost_price) as porfit_amt 
			
                                FROM (select left(branch_no,3) as branch_no,sale_id,pos_qty,pos_ret_qty,pos_send_qty,sale_rate,oper_date,item_no,
		                                pos_amt,pos_ret_amt,cost_price from t_da_saleman_daysum) a,   
                                     t_bd_item_info c,
                                     t_bd_branch_info b  
                               WHERE ( a.item_no = c.item_no ) and
                                     ( a.branch_no = b.branch_no ) and
                                        (a.branch_no  like @branchNo	) and
                                     ( a.sale_id LIKE @saleman ) and
                                     ( a.oper_date between @beginDate and @endDate )";
                // 2.权限DIY
                strSQL += GetGrantSQL(null, "c", "c", model);
                // Grouping by prefix, branch name and salesperson merges every item a salesperson
                // sold in those branches into a single row.
                strSQL += @"
                            GROUP BY a.branch_no,
                                     b.branch_name,
			                            a.sale_id ";

                // The parameters must cover @rate as well as the date, branch and salesperson
                // names.
                SqlParameter[] paraSQL = GetParam(model);

                return GCommonDal.GetPagingData(dataModel, strSQL, paraSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 商品大类及类别提成
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetMivotorSalerClsCommSummaryEx(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Adds a higher category level to the category summary. item_clsser is the first two
            // characters of item_clsno, so '0103' gives '01'. Its name is looked up in
            // t_bd_item_cls under that two-character code and is null when no such category row
            // exists.
            try
            {
                // The first half covers branches not of trade_type '5' and uses the
                // branch-or-'ALL' salesperson lookup, as in the category summary.
                string strSQL = @"  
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
                // 2.权限DIY
                strSQL += GetGrantSQL(null, "a", "a", model);
                // The second half covers trade_type '5' branches, matches the salesperson on the
                // branch prefix, and adds pos_send_amt to sale_money and profit, as in the
                // category detail report.
                strSQL += @"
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
                                sum(pos_amt + pos_ret_amt+pos_send_amt) as sale_money,
		                          (sum((pos_amt + pos_ret_amt+pos_send_amt) - (pos_qty+pos_ret_qty+pos_send_qty) * cost_price)) as porfit_amt 
                        FROM t_bd_item_info a,
                             t_bd_item_cls b,
                             t_da_saleman_daysum  c
                        WHERE ( c.item_no = a.item_no ) and
                              ( a.item_clsno = b.item_clsno ) and
                                ( c.branch_no  like @branchNo ) and 
                              ( c.sale_id LIKE @saleman ) and		
		                        ( c.oper_date between @beginDate and @endDate) and
	 	                        ( c.branch_no in (select branch_no from t_bd_branch_info where trade_type = '5'))";
                // 2.权限DIY
                strSQL += GetGrantSQL(null, "a", "a", model);
                // left(a.item_clsno,2) and its name lookup need no grouping entries, because both
                // derive from the grouped item_clsno.
                strSQL += @"
                        GROUP BY c.branch_no, 
	 		                        c.sale_id,
	 		                        a.item_clsno,
    		                        b.item_clsname 
                        ) m

		                ";

                // Both halves share the same parameter names.
                SqlParameter[] paraSQL = GetParam(model);

                return GCommonDal.GetPagingData(dataModel, strSQL, paraSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        #region 2010-10-30 客服营业时段分析

        /// <summary>
        /// Returns sales by hour of day from the sale flow table: the bill count, sales and average
        /// per bill, one row per hour label.
        /// </summary>
        public DataTable GetMivotorHourAnalyzeByBill(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // cast(power(10,3) as varchar) is '1000'. Adding the int hour converts it back to
                // a number, so hour 9 gives 1009 and right(...,2) gives '09'. The end hour adds 1
                // first and gives '10', so the label is '09:00-10:00', and hour 23 gives
                // '23:00-24:00'. Rows of sell_way 'C' add 0 to sale_amt, yet their flow_no still
                // counts among the distinct bills. bill_price is sale_amt over that count; e.g.
                // 150 over 3 bills gives 50. GROUP BY repeats the label expression because SQL
                // Server cannot group by a select alias.
                string strSQL = @"  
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
                // Only @beginDate, @endDate and @branchNo are referenced, and no grant condition
                // is appended to this query.
                SqlParameter[] paraSQL = GetParam(model);

                // The ordering travels in dataModel rather than in the SQL text, and it sorts on
                // the text label; the zero padding keeps '09' ahead of '10'.
                dataModel.OrderStr = " hour_leve asc ";

                return GCommonDal.GetPagingData(dataModel, strSQL, paraSQL);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        #endregion
    }
}
