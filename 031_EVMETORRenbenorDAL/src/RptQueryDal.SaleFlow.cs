/*
 * Builds the sales-flow report queries of RptQueryDal: sale lines, payments, special sales and
 * held sales, deliveries, non-transaction receipts, order goods, and totals per operator and per
 * salesperson. Each method holds a fixed SQL text whose filters are LIKE patterns plus an
 * inclusive BETWEEN on a date column. It takes its SqlParameter array from GetParam(model), writes
 * a sort string into dataModel.OrderStr, and passes model, text and parameters to
 * GCommonDal.GetPagingData, returning that DataTable. The methods share no fields, but the one
 * GetParam call must supply every parameter name that any of these texts references.
 * GetMivotorSaleFlow and GetMivotorOrderGoodsQuery also append the text GetGrantSQL returns for
 * t_bd_item_info to their WHERE clauses.
 */
using System;
using System.Linq;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model;

using System.Data;
using System.Data.SqlClient;
using EVMETOR.Renbenor.DAL.Common;

namespace EVMETOR.Renbenor.DAL
{
    public partial class RptQueryDal
    {
        /// <summary>
        /// Returns one row per sale line in the date range, with branch, item, brand, supplier,
        /// operator, class and member data added through left joins. A line whose item or member
        /// record is missing still appears, with NULLs in those columns, as long as the filters
        /// still match. spec_flag maps the five price-change codes ps, pa, ds, da and pv to labels,
        /// and any other value, NULL included, gets the "none" label. maf_add_price reads 0 instead
        /// of NULL.
        /// </summary>
        public DataTable GetMivotorSaleFlow(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // In the query below, sale_name shows the code itself for salesperson '9999'. Any
            // other code takes the first salesperson row whose branch_no equals the line's branch
            // when the branch's trade_type is not 5. For trade_type 5 it uses the first three
            // characters of the branch number, so branch '00105' looks up '001'. A salesperson
            // stored under 'ALL' also matches. With no match at all, sale_name is NULL.
            try
            {
                // origin_money is quantity times source price, and discount_money is that minus
                // the money actually taken. For example, 2 units at source price 10 sold for 16
                // give origin_money 20 and discount_money 4. sale_rate is sale price over source
                // price, so 8 over 10 gives 0.8. It is forced to 0 when either price is 0, which
                // also keeps a zero source price out of the division.
                string strSql = @"SELECT  t_rm_saleflow.branch_no,        
                                        t_bd_branch_info.branch_name, 
                                        t_rm_saleflow.flow_no,
                                        t_rm_saleflow.oper_date,   
                                        t_bd_item_info.item_brand,  
                                        t_bd_base_code.code_name as brand_name, 
                                        t_rm_saleflow.item_no,          
                                        t_bd_item_info.item_name,    
                                        t_bd_item_info.item_subno,    
                                        t_bd_item_info.item_size,         
                                        t_bd_item_info.unit_no,
                                        (case t_rm_saleflow.sell_way when 'A' then '销售' when 'B' then '退货' else '赠送' end ) sell_way,      
                                        (t_rm_saleflow.sale_qnty ) sale_qnty,--统一前后台显示
                                        t_rm_saleflow.sale_price, 
                                        (t_rm_saleflow.sale_money) sale_money,  --统一前后台显示
                                        t_rm_saleflow.source_price,       
                                        (t_rm_saleflow.sale_qnty * t_rm_saleflow.source_price) origin_money,--统一前后台显示  
                                        ((t_rm_saleflow.sale_qnty * t_rm_saleflow.source_price) - t_rm_saleflow.sale_money) as discount_money,--统一前后台显示
                                        ( case when t_rm_saleflow.sale_price = 0 or t_rm_saleflow.source_price = 0 then 0 else t_rm_saleflow.sale_price/t_rm_saleflow.source_price end) sale_rate,
                                        t_rm_saleflow.oper_id,       
                                        t_sys_operator.oper_name,  
                                        t_rm_saleflow.sale_man,           
                                        sale_name=(case t_rm_saleflow.sale_man when '9999' then '9999' else (select top 1 sale_name from t_rm_saleman where ((branch_no=t_rm_saleflow.branch_no and t_bd_branch_info.trade_type <> 5) or (branch_no = left(t_rm_saleflow.branch_no,3) and t_bd_branch_info.trade_type = 5) or (branch_no = 'ALL'))  and sale_id=t_rm_saleflow.sale_man) end ),      
                                        t_bd_item_info.item_clsno,    
                                        t_bd_item_cls.item_clsname,    
                                        t_bd_item_info.main_supcust,  
                                        t_bd_supcust_info.sup_name, 
                                        card_no = t_rm_vip_info.card_no,        
                                        card_id = t_rm_saleflow.card_id,    
                                        t_rm_vip_info.vip_name,  
                                        ( case t_rm_saleflow.spec_flag when 'ps' then '单笔议价' when 'pa' then '整笔议价'when 'ds' then '单笔折扣' when 'da' then '整笔折扣' when 'pv' then '会员价/折扣' else '无' end) as spec_flag,
                                        --t_rm_saleflow.plan_no,
                                        --t_rm_saleflow.serials_no,
                                        t_rm_saleflow.maf_price_memo,
			                            isnull(t_rm_saleflow.maf_add_price,0) as maf_add_price,
                                        t_rm_saleflow.memo 
                                        FROM t_rm_saleflow left join t_bd_item_info on ( t_rm_saleflow.item_no = t_bd_item_info.item_no )       
                                        --left join t_rm_payflow on ( t_rm_payflow.branch_no = t_rm_saleflow.branch_no and t_rm_saleflow.flow_no = t_rm_payflow.flow_no and t_rm_payflow.oper_id = t_rm_saleflow.oper_id and t_rm_payflow.oper_date between @beginDate and @endDate ) 
                                        left join t_bd_branch_info on (t_rm_saleflow.branch_no = t_bd_branch_info.branch_no)  
                                        left join t_bd_supcust_info on (t_bd_supcust_info.supcust_no = t_bd_item_info.main_supcust)
                                        left join t_bd_base_code on (t_bd_base_code.code_id = t_bd_item_info.item_brand  and t_bd_base_code.type_no = 'PP' )
                                        left join t_sys_operator on (t_sys_operator.oper_id = t_rm_saleflow.oper_id)
                                        left join t_bd_item_cls on (t_bd_item_cls.item_clsno = t_bd_item_info.item_clsno)
                                        left join t_rm_vip_info on (t_rm_vip_info.card_id = t_rm_saleflow.card_id)
                                        WHERE --t_rm_payflow.flow_id=1 and
                                        t_rm_saleflow.oper_date between @beginDate and @endDate
                                        and t_rm_saleflow.oper_id like @operId
                                        and isnull(t_rm_saleflow.sale_man,'') like @saleman 
                                        and (t_rm_saleflow.item_no like @itemNo) 
                                        and t_rm_saleflow.flow_no like @posno 
                                        and isnull(t_rm_vip_info.card_no,'') like @cardid
                                        and t_rm_saleflow.sell_way like @transNo 
                                        --and isnull(vip_no,'') like @vipNo
                                        and t_rm_saleflow.flow_no like @flowno
                                        and isnull(t_bd_item_info.item_brand,'')  like @brandNo
                                        and isnull(t_bd_item_info.item_clsno,'')  like @ItemClsNo
                                        and isnull(t_bd_item_info.main_supcust,'')  like @supcustNo
                                        and isnull(t_rm_saleflow.branch_no,'') like @branchNo 
                                        and isnull(t_bd_item_info.item_subno,'')  like @item_subno
			                            ";
                // The WHERE clause joins every criterion with AND. Columns wrapped in
                // isnull(...,'') still match a pattern that accepts the empty string, such as '%',
                // when they are NULL. oper_id, item_no, flow_no and sell_way are tested raw, so a
                // NULL in any of them drops the line. flow_no is tested against both @posno and
                // @flowno, so a line must satisfy both. Whatever GetGrantSQL returns is appended
                // directly after the @item_subno condition.
                strSql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);

                // Every @name in the text must be among the returned parameters, or SQL Server
                // rejects the statement. That includes @ItemClsNo, @supcustNo and @item_subno,
                // which no other query in this class references.
                SqlParameter[] param = GetParam(model);
                // branch_no and oper_date are both output columns of the SELECT list, so the sort
                // string names columns the result actually has.
                dataModel.OrderStr = " branch_no asc,oper_date asc";
                // The paging call receives the finished text, parameters and sort, and its
                // DataTable is returned as is.
                return GCommonDal.GetPagingData(dataModel, strSql, param);
            }
            catch (Exception ex)
            {
                // Any exception from building or running the query goes on to the caller, so a
                // failure never yields an empty table.
                throw ex;
            }
        }

        public DataTable GetMivotorPayFlow(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // DISTINCT is needed because payment rows are joined to every matching sale line
                // of the same flow. A flow with four item lines would otherwise repeat each
                // payment four times. Sale and payment rows are matched on flow_no, branch_no and
                // oper_id, and both sides must fall inside the date range. Only sale rows with
                // flow_id 1 take part, so each flow contributes through one sale line before
                // DISTINCT. As in the sale-line query, card_no and sale_man are compared through
                // isnull here. A payment with a NULL card number or salesperson is kept when
                // those criteria are empty. The pay_way name subquery must return at most one
                // row per pay_way among pay_flag '0' and '1', or the statement fails at run time.
                string strSql = @"SELECT DISTINCT
                                        t_rm_payflow.flow_id ,
                                        t_rm_payflow.flow_no ,
                                        t_rm_payflow.pay_amount  as RMB_amount ,
                                        t_rm_payflow.branch_no ,
                                        t_rm_payflow.sale_amount,
                                        t_bd_branch_info.branch_name ,
                                        ( SELECT    pay_name
                                          FROM      t_bd_payment_info
                                          WHERE     t_bd_payment_info.pay_way = t_rm_payflow.pay_way
                                                    AND ( t_bd_payment_info.pay_flag = '0'
                                                          OR t_bd_payment_info.pay_flag = '1'
                                                        )
                                        ) pay_way ,
                                        ( CASE t_rm_payflow.sell_way
                                            WHEN 'A' THEN '销售'
                                            WHEN 'B' THEN '退货'
                                            ELSE '赠送'
                                          END ) sell_way ,
                                        t_rm_payflow.card_no ,
                                        t_rm_payflow.card_id ,
                                        t_rm_vip_info.vip_name ,
                                        t_rm_payflow.vip_no ,
                                        t_rm_payflow.coin_no ,
                                        t_rm_payflow.coin_rate ,
                                        t_rm_payflow.pay_amount ,
                                        t_rm_payflow.oper_date ,
                                        t_rm_payflow.oper_id ,
                                        t_sys_operator.oper_name ,
                                        t_rm_payflow.counter_no ,
                                        t_rm_payflow.sale_man ,
                                        t_rm_saleman.sale_name ,
                                        t_rm_payflow.memo ,
                                        t_rm_payflow.voucher_no
                                FROM    t_rm_saleflow ,
                                        t_rm_payflow
                                        LEFT JOIN t_rm_vip_info ON t_rm_payflow.card_id = t_rm_vip_info.card_id
                                        LEFT JOIN t_sys_operator ON t_rm_payflow.oper_id = t_sys_operator.oper_id
                                        LEFT JOIN t_rm_saleman ON t_rm_saleman.sale_id = t_rm_payflow.sale_man ,
                                        t_bd_branch_info
                                WHERE    t_rm_saleflow.oper_date BETWEEN @beginDate  AND  @endDate
        
                                        AND  t_rm_payflow.oper_date BETWEEN @beginDate  AND  @endDate
                                        AND ( t_rm_payflow.branch_no = t_bd_branch_info.branch_no )
                                        AND ( t_rm_saleflow.flow_no = t_rm_payflow.flow_no )
                                        AND ( t_rm_payflow.branch_no = t_rm_saleflow.branch_no )
                                        AND ( t_rm_payflow.oper_id = t_rm_saleflow.oper_id )
                                        AND ( t_rm_saleflow.flow_id = 1 )
                                        AND t_rm_payflow.oper_id LIKE @operId
                                        AND isnull(t_rm_payflow.sale_man,'') LIKE @saleman
                                        AND ( t_rm_saleflow.item_no LIKE @itemNo )
                                        AND t_rm_saleflow.flow_no LIKE @posno
                                        AND isnull(t_rm_payflow.card_no,'') LIKE @cardid
                                        AND t_rm_saleflow.sell_way LIKE @transNo
                                        AND ( t_rm_saleflow.flow_no LIKE @flowno )
                                        AND t_rm_payflow.pay_way LIKE @payway
                                        AND t_rm_saleflow.branch_no LIKE @branchNo
        ";

                // t_rm_saleflow and t_bd_branch_info are inner-joined through WHERE conditions,
                // while the three LEFT JOINs attach only to t_rm_payflow. A payment missing a
                // branch row or a matching sale line is dropped, but one missing a member,
                // operator or salesperson row is kept with NULL names. @payway is referenced only
                // by this query.
                SqlParameter[] param = GetParam(model);
                // Both the sale and payment dates are tested with BETWEEN, which includes both
                // ends. If @endDate carries a midnight time, records later on that day fall
                // outside the range.
                dataModel.OrderStr = " branch_no asc,oper_date asc";
                return GCommonDal.GetPagingData(dataModel, strSql, param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Lists shift '1' payments of transaction payment types (pay_flag '0') whose flow number
        /// is recorded as pay_no on a special-sale record, with branch, operator and customer
        /// details, in the date range for matching branches.
        /// </summary>
        public DataTable GetMivotorOrderBack(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // The inner join to t_rm_salespe_info on pay_no adds no columns, and the SELECT has no
            // DISTINCT. A payment whose flow number is the pay_no of two special-sale records
            // therefore appears twice with identical values, and one with no such record does not
            // appear at all.
            try
            {
                // When the memo is the repayment label, customer number and name come from the
                // special-sale row whose pay_no is this flow. Any other memo looks them up by
                // flow_no instead, which gives NULL when no special sale has that flow_no, even
                // though the join matched on pay_no. TOP 1 keeps each lookup to one value, and
                // RTRIM strips trailing blanks from the customer number. sell_way here also labels
                // 'D' as change.
                string strSql = @"SELECT t_rm_payflow.flow_no ,
                                        t_rm_payflow.sale_amount ,
                                        t_rm_payflow.branch_no ,
                                        t_bd_branch_info.branch_name ,
                                        t_rm_payflow.pay_way ,
                                        ( CASE t_rm_payflow.sell_way
                                            WHEN 'A' THEN '销售'
                                            WHEN 'B' THEN '退货'
                                            WHEN 'D' THEN '找零'
                                            ELSE '赠送'
                                          END ) sell_way ,
                                        t_rm_payflow.pay_amount ,
                                        t_rm_payflow.oper_date ,
                                        t_rm_payflow.oper_id ,
                                        oper_name = ( SELECT TOP 1
                                                                oper_name
                                                      FROM      t_sys_operator
                                                      WHERE     oper_id = t_rm_payflow.oper_id
                                                    ) ,
                                        t_bd_payment_info.pay_name ,
                                        t_rm_payflow.memo ,
                                        temp_cust_no = ( CASE t_rm_payflow.memo
                                                           WHEN '挂账回款'
                                                           THEN ( SELECT TOP 1
                                                                            RTRIM(temp_cust_no)
                                                                  FROM      t_rm_salespe_info
                                                                  WHERE     pay_no = t_rm_payflow.flow_no
                                                                )
                                                           ELSE ( SELECT TOP 1
                                                                            RTRIM(temp_cust_no)
                                                                  FROM      t_rm_salespe_info
                                                                  WHERE     flow_no = t_rm_payflow.flow_no
                                                                )
                                                         END ) ,
                                        temp_cust_name = ( CASE t_rm_payflow.memo
                                                             WHEN '挂账回款'
                                                             THEN ( SELECT TOP 1
                                                                            cust_name
                                                                    FROM    t_rm_salespe_info
                                                                    WHERE   pay_no = t_rm_payflow.flow_no
                                                                  )
                                                             ELSE ( SELECT TOP 1
                                                                            cust_name
                                                                    FROM    t_rm_salespe_info
                                                                    WHERE   flow_no = t_rm_payflow.flow_no
                                                                  )
                                                           END )
                                FROM    t_rm_payflow ,
                                        t_bd_payment_info ,
                                        t_bd_branch_info ,
                                        t_rm_salespe_info
                                WHERE   ( t_rm_payflow.pay_way = t_bd_payment_info.pay_way )
                                        AND ( t_rm_payflow.branch_no = t_bd_branch_info.branch_no )
                                        AND ( t_bd_payment_info.pay_flag = '0' )
                                        AND ( t_rm_payflow.shift_no = '1' )
                                        AND ( t_rm_payflow.oper_date BETWEEN @beginDate
                                                                     AND     @endDate )
                                        AND ( t_rm_payflow.branch_no LIKE @branchNo )
                                        AND ( t_rm_salespe_info.pay_no = t_rm_payflow.flow_no ) ";

                // The text references only @branchNo and the date pair, so operator, item or
                // pay-way criteria in the model do not narrow this report.
                SqlParameter[] param = GetParam(model);
                dataModel.OrderStr = " branch_no asc,oper_date asc";
                return GCommonDal.GetPagingData(dataModel, strSql, param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Lists special-sale records that carry a pay way, such as account repayments, deposits
        /// taken and deposits returned, for matching branches in the date range. Each row shows
        /// customer, settlement details and an amount summed from t_rm_payflow.
        /// </summary>
        public DataTable GetMivotorOrderQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // The pay_way codes GZ, DJ and RDJ get display names; any other code gives a NULL
                // pay_name. Rows with NULL pay_way are excluded, which separates these orders from
                // the held sales listed by GetMivotorTempSaleFlow. For GZ the amount only counts
                // payments of way GZH on the same flow, while other ways total every payment on
                // the flow. A flow with no payments yields NULL rather than 0, because sum over no
                // rows is NULL even with isnull inside. pay_flag values outside '0', '1' and '3'
                // display as NULL.
                string strSql = @"SELECT t_rm_salespe_info.flow_no,   
                                         t_rm_salespe_info.branch_no,
                                         t_bd_branch_info.branch_name,   
                                         t_rm_salespe_info.pay_way, 
                                         pay_name = (case pay_way when 'GZ' then '挂账回款' when 'DJ' then '收取订金' when 'RDJ' then '返还订金' end),  
                                         t_rm_salespe_info.cust_name,   
                                         t_rm_salespe_info.cust_man,   
                                         t_rm_salespe_info.cust_addr,   
                                         t_rm_salespe_info.cust_tel,   
                                         t_rm_salespe_info.cust_other1,   
                                         t_rm_salespe_info.cust_other2,   
                                         t_rm_salespe_info.oper_id,   
                                         t_rm_salespe_info.oper_date,   
                                         (case pay_way when 'GZ' then (select sum(isnull(pay_amount,0)) from t_rm_payflow where flow_no = t_rm_salespe_info.flow_no and pay_way = 'GZH') else (select sum(isnull(pay_amount,0)) from t_rm_payflow where flow_no = t_rm_salespe_info.flow_no) end) as sale_amt,   
                                         (case t_rm_salespe_info.pay_flag when '1' then '已结' when '0' then '未结' when '3' then '部分结算' end) as pay_flag,   
                                         t_rm_salespe_info.pay_no,   
                                         t_rm_salespe_info.pay_amt,   
                                         t_rm_salespe_info.pay_oper,   
                                         t_rm_salespe_info.pay_date,   
                                         t_rm_salespe_info.com_flag,
			                             t_rm_salespe_info.temp_cust_no  
                                    FROM t_rm_salespe_info,t_bd_branch_info  
                                   WHERE ( t_rm_salespe_info.pay_way is not null) AND
			                             ( t_rm_salespe_info.branch_no LIKE @branchNo ) AND
                                         ( t_rm_salespe_info.branch_no = t_bd_branch_info.branch_no ) and  
                                         ( t_rm_salespe_info.oper_date between @beginDate and @endDate ) ";

                // The comma join to t_bd_branch_info is an inner join, so a record whose branch
                // has no branch row is left out.
                SqlParameter[] param = GetParam(model);
                dataModel.OrderStr = " branch_no asc,oper_date asc";
                return GCommonDal.GetPagingData(dataModel, strSql, param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists held sales, meaning special-sale records whose pay_way is NULL, empty or only
        /// spaces, for matching branches in the date range. A blank but non-NULL pay_way passes the
        /// "is not null" test of GetMivotorOrderQuery too, so such a record appears in both lists.
        /// </summary>
        public DataTable GetMivotorTempSaleFlow(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Joining t_rm_saleflow on flow_No keeps only records that have at least one sale
                // line, and it yields one row per line. DISTINCT folds these back to one row per
                // record, because every selected column comes from the special-sale row, the
                // branch row or the per-flow sum. sale_amt adds up all sale lines of the flow with
                // no date or branch condition, so lines of 10 and 15 give 25. The sort names
                // branch_no and oper_date are columns of the derived table tt.
                string strSql = @"select * from ( SELECT distinct t_rm_salespe_info.flow_no,   
                                                 t_rm_salespe_info.branch_no,
                                                 t_bd_branch_info.branch_name,   
                                                 t_rm_salespe_info.pay_way,   
                                                 t_rm_salespe_info.cust_name,   
                                                 t_rm_salespe_info.cust_man,   
                                                 t_rm_salespe_info.cust_addr,   
                                                 t_rm_salespe_info.cust_tel,   
                                                 t_rm_salespe_info.cust_other1,   
                                                 t_rm_salespe_info.cust_other2,   
                                                 t_rm_salespe_info.oper_id,   
                                                 t_rm_salespe_info.oper_date,   
                                                 sale_amt = (select sum(sale_money) from t_rm_saleflow where t_rm_saleflow.flow_No = t_rm_salespe_info.flow_No), 
                                                 t_rm_salespe_info.pay_flag,   
                                                 t_rm_salespe_info.pay_no,   
                                                 t_rm_salespe_info.pay_amt,   
                                                 t_rm_salespe_info.pay_oper,   
                                                 t_rm_salespe_info.pay_date,   
                                                 t_rm_salespe_info.com_flag  
                                            FROM t_rm_salespe_info,t_bd_branch_info,t_rm_saleflow
                                           WHERE ( ltrim(rtrim(isnull(t_rm_salespe_info.pay_way,'')))='') AND
                                                    t_rm_saleflow.flow_No = t_rm_salespe_info.flow_No AND
			                                        ( t_rm_salespe_info.branch_no LIKE @branchNo ) AND
                                                 ( t_rm_salespe_info.branch_no = t_bd_branch_info.branch_no ) and  
                                                 ( t_rm_salespe_info.oper_date between @beginDate and @endDate )) tt ";

                // Only @branchNo and the date pair are referenced, so the other criteria GetParam
                // carries have no effect here.
                SqlParameter[] param = GetParam(model);
                dataModel.OrderStr = " branch_no asc,oper_date asc";
                return GCommonDal.GetPagingData(dataModel, strSql, param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataTable GetMivotorSaleSend(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Branch and operator names come from TOP 1 subqueries rather than joins, so a
                // record with no matching branch or operator row is kept with a NULL name.
                // pay_flag_name maps '0' to unsettled, '1' to settled and '2' to a returned order.
                // NULL and any other code fall to unsettled through ELSE. send_oper, oper_id and
                // flow_no are compared raw with LIKE, so a NULL in any of them drops the record.
                string strSql = @"  
                     SELECT t_rm_salecust_send.flow_no,   
                             t_rm_salecust_send.branch_no, 
                             branch_name=(select top 1 branch_name from t_bd_branch_info where branch_no=t_rm_salecust_send.branch_no),  
                             t_rm_salecust_send.cust_name,   
                             t_rm_salecust_send.cust_man,   
                             t_rm_salecust_send.cust_addr,   
                             t_rm_salecust_send.cust_tel,   
                             t_rm_salecust_send.cust_other1,   
                             t_rm_salecust_send.cust_other2,   
                             t_rm_salecust_send.cust_other3,   
                             t_rm_salecust_send.take_change,   
                             t_rm_salecust_send.send_oper,   
                             t_rm_salecust_send.sale_amt,   
                             t_rm_salecust_send.pay_flag,
                             pay_flag_name =  (CASE WHEN pay_flag='0' THEN '未结' WHEN pay_flag='1' THEN '已结' WHEN pay_flag='2' THEN '退单' ELSE '未结' end) ,  
                             t_rm_salecust_send.oper_id,
                             oper_name=(select top 1 oper_name from t_sys_operator where oper_id=t_rm_salecust_send.oper_id),    
                             t_rm_salecust_send.oper_date  

                        FROM t_rm_salecust_send  
                       WHERE ( t_rm_salecust_send.oper_date between @beginDate and @endDate  ) AND  
			                    ( t_rm_salecust_send.branch_no like @branchNo ) AND
                             ( t_rm_salecust_send.oper_id like @operId ) AND  
                             ( t_rm_salecust_send.send_oper like @saleman ) AND  
                            ( t_rm_salecust_send.flow_no like @flowno  ) ";

                SqlParameter[] param = GetParam(model);
                dataModel.OrderStr = " branch_no asc,oper_date asc";
                return GCommonDal.GetPagingData(dataModel, strSql, param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists non-transaction money movements in the date range: payments whose pay way belongs
        /// to a pay_flag '1' payment type, plus cash movements with pay way MOY.
        /// </summary>
        public DataTable GetMivotorNonExchange(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // sale_type shows the cash-movement label for MOY. Other ways take the pay_name of
                // their pay_flag '1' type, and that subquery has no TOP, so each pay_way must have
                // at most one flag '1' row or the statement fails at run time. The comma join to
                // t_bd_branch_info drops payments whose branch has no branch row. Only branch and
                // date filter this report.
                string strSql = @"  
                        SELECT t_rm_payflow.flow_no,   
                         t_rm_payflow.sale_amount,   
                         t_rm_payflow.branch_no, 
		                 t_bd_branch_info.branch_name,  
                         t_rm_payflow.pay_way,   
                         (case t_rm_payflow.sell_way when 'A' then '销售' when 'B' then '退货' else '赠送' end ) sell_way, 
                         t_rm_payflow.pay_amount,   
                         t_rm_payflow.oper_date,   
                         t_rm_payflow.oper_id,
		                 oper_name=(select top 1 oper_name from t_sys_operator where oper_id=t_rm_payflow.oper_id),
			                sale_type = (case  pay_way when 'MOY' then '现金收支' else (select pay_name from t_bd_payment_info where pay_flag = '1' and pay_way = t_rm_payflow.pay_way ) end ),
                         t_rm_payflow.memo
                   FROM t_rm_payflow ,t_bd_branch_info
                   WHERE (( t_rm_payflow.pay_way in ( select pay_way from t_bd_payment_info where pay_flag = '1' )) OR  
                         ( t_rm_payflow.pay_way = 'MOY' )) and
			             (t_rm_payflow.branch_no = t_bd_branch_info.branch_no) and
			             ( t_rm_payflow.oper_date between @beginDate and @endDate ) and
			             ( t_rm_payflow.branch_no like @branchNo) ";

                SqlParameter[] param = GetParam(model);
                dataModel.OrderStr = " branch_no asc,oper_date asc";
                return GCommonDal.GetPagingData(dataModel, strSql, param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists order-goods lines from t_rm_order_saleflow with item name and class, for matching
        /// branches, operators and item brands in the date range.
        /// </summary>
        public DataTable GetMivotorOrderGoodsQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // The item and branch tables are inner-joined, so a line whose item or branch row
                // is missing is left out. Style 121 cut to char(10) keeps only the yyyy-mm-dd
                // part, so oper_date and out_date come back as text without times. other1 maps
                // '0', '1' and '2' to unsettled, settled and cancelled-order labels, and any other
                // code shows NULL. The date filter still uses the raw datetime column.
                string strSql = @"  
                        SELECT   t_rm_order_saleflow.flow_no,   
                         t_rm_order_saleflow.branch_no, 
		                 t_bd_branch_info.branch_name,
                         t_rm_order_saleflow.item_no,
                         t_bd_item_info.item_name,          
                         t_rm_order_saleflow.sale_price,   
                         t_rm_order_saleflow.sale_qnty,   
                         t_rm_order_saleflow.sale_money,
                         t_rm_order_saleflow.oper_id,   
                         convert(char(10), t_rm_order_saleflow.oper_date,121) as oper_date, 
                         t_rm_order_saleflow.cust_no,   
                         t_rm_order_saleflow.cust_name,   
                         t_rm_order_saleflow.cust_addr,   
                         t_rm_order_saleflow.cust_tel,   
                         t_rm_order_saleflow.order_amt,   
                         convert(char(10), t_rm_order_saleflow.out_date,121) as out_date,  
                         t_rm_order_saleflow.memo,   
                         (case t_rm_order_saleflow.other1 when '0' then '未结' when '1' then '已结' when '2' then '退订' end) other1,   
                         t_rm_order_saleflow.other2  ,
			             t_bd_Item_info.item_clsno
                    FROM t_rm_order_saleflow ,t_bd_item_info,t_bd_branch_info  
                   Where t_rm_order_saleflow.item_no = t_bd_item_info.item_no and
			             t_rm_order_saleflow.branch_no = t_bd_branch_info.branch_no and
			             t_rm_order_saleflow.branch_no like @branchNo and
        	             t_rm_order_saleflow.oper_date between @beginDate  and @endDate  and
                         t_rm_order_saleflow.oper_id like @operId and
                         isnull(t_bd_item_info.item_brand,'') like @brandNo   
			                ";
                // The grant text is appended directly after the @brandNo condition, at the end of
                // this WHERE clause, as in GetMivotorSaleFlow.
                strSql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);

                SqlParameter[] param = GetParam(model);
                dataModel.OrderStr = " branch_no asc,oper_date asc";
                return GCommonDal.GetPagingData(dataModel, strSql, param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// Summarises payments in the date range per branch, operator, payment category and payment
        /// type, giving both raw totals and rate-converted totals.
        /// </summary>
        public DataTable GetMivotorOperPay(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // The inner query first groups payments by branch, operator, pay way, payment type
                // and memo. It also rewrites sell_way from the memo, so top-ups, repayments,
                // delivery cash and deposit movements each form their own category. Deposit memos
                // are renamed into order-deposit categories. Memos not listed keep the raw
                // sell_way code. The outer query merges rows that map to the same category and
                // sums them. Rows tagged ORD_PAY and pay ways DJF, ORD and GZH are excluded. The
                // memo test keeps NULL memos explicitly, because NULL <> 'ORD_PAY' is not true.
                // amt_exchange converts each amount by the payment type's rate and counts gift
                // rows ('C') as 0. An amount of 100 at rate 0.5 gives 50. A pay way with no
                // pay_flag '0' or '1' type has NULL rate and pay_flag. Such rows show as
                // non-transaction receipts with a NULL converted amount. The join to
                // t_rm_salespe_info adds no columns and matches at most one row per flow, so it
                // does not repeat payment rows.
                string strSql = @" 
                                select t.branch_no,t.branch_name,t.oper_id,t.oper_name,
                                (case when t.sell_way = 'A' then '销售' when t.sell_way = 'B' then '退货' when t.sell_way = 'C' then '赠送' else t.sell_way end )sell_way,
                                (select TOP 1 pay_name from t_bd_payment_info where pay_way = t.pay_way and (pay_flag = '0' or pay_flag = '1')) pay_way,
                                sum(t.real_amt) as real_amt,
                                (case when t.pay_flag = '0' then '交易收款' else '非交易收款' end) pay_flag,
                                t.rate,
                                sum(case when sell_way = 'C' then 0 else rate* real_amt end ) amt_exchange
                                from
                                (
                                SELECT a.branch_no, a.oper_id,a.pay_way, b.pay_flag,b.rate,a.memo,
                                (select branch_name from t_bd_branch_info where branch_no = a.branch_No) branch_name, 
                                (select oper_name from t_sys_operator where oper_id = a.oper_id ) as oper_name,   
                                (case  rtrim(ltrim(a.memo))
                                       WHEN '储值卡充值' THEN '储值卡充值'
                                        WHEN '储值卡充值(批量)' THEN '储值卡充值'
                                        WHEN '储值卡项目充值' THEN '储值卡项目充值'
                                        WHEN '挂账回款' THEN '挂账回款'
                                        WHEN '充值卡充值' THEN '充值卡充值'
                                        WHEN '充值卡项目充值' THEN '充值卡项目充值'
                                        WHEN '充值卡退卡' THEN '充值卡退卡'
                                        WHEN '外送零钱' THEN '外送零钱'
                                        WHEN '外送回款' THEN '外送回款'
                                        WHEN '外送退单' THEN '外送退单'
                                        WHEN '订金收取' THEN '订金收取'
                                        WHEN '订金返还' THEN '订金返还'
                                        WHEN '订金' THEN '订货订金'
                                        WHEN '退订金' THEN '订货退订'
                                else  a.sell_way end  ) as sell_way, 
                                sum(a.pay_amount) as real_amt
                                FROM t_rm_payflow a  left join t_bd_payment_info b on (a.pay_way = b.pay_way ) and ( b.pay_flag in ('0','1')) 
                                left join (select distinct flow_no from t_rm_salespe_info  ) c on (a.flow_no = c.flow_no)
                                WHERE  ( a.oper_id LIKE @operId )  and                                  
                                ( a.oper_date BETWEEN @beginDate AND @endDate ) and
                                ( a.branch_no like @branchNo ) 
                                and (a.memo <>'ORD_PAY' or a.memo is null) and a.pay_way <> 'DJF' and a.pay_way <> 'ORD' and a.pay_way <> 'GZH'    
                                GROUP BY a.branch_no,a.oper_id,b.pay_flag,a.sell_way,a.pay_way,b.rate,a.memo 
                                ) as t
                                group by t.branch_no,t.oper_id,t.oper_name,t.sell_way,t.pay_way,t.pay_flag,t.rate,t.branch_name  ";

                SqlParameter[] param = GetParam(model);
                // The grouped result has no oper_date column, so the sort uses oper_id after
                // branch_no.
                dataModel.OrderStr = " branch_no asc,oper_id asc";
                return GCommonDal.GetPagingData(dataModel, strSql, param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Summarises sale-line money and quantity in the date range per branch, salesperson and
        /// sell way, with the salesperson's display name.
        /// </summary>
        public DataTable GetMivotorSalerPay(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Totals are grouped per branch, salesperson and sell way. b.trade_type is in the
                // GROUP BY so the correlated subquery can use it. A NULL or '9999' salesperson, or
                // one with no matching salesperson row, shows the default-salesperson label. The
                // lookup resolves names as in GetMivotorSaleFlow: by branch, by the branch number's
                // first three characters for trade_type 5, or by 'ALL'. sale_man LIKE @saleman
                // drops NULL salespeople, so those rows never reach the default label unless the
                // code is '9999'.
                string strSql = @"  
                          SELECT a.branch_no,
                                 b.branch_name,
			                     a.sale_man,   
			                     sale_name=isnull((select top 1 (case when a.sale_man ='9999' or  a.sale_man is null then '默认营业员' 
                                                                      else sale_name end ) sale_name from t_rm_saleman 
                                                   where ((branch_no=a.branch_no and b.trade_type <> 5) 
                                                   or (branch_no = left(a.branch_no,3) 
                                                   and b.trade_type = 5) 
                                                   or (branch_no = 'ALL'))  
                                                   and sale_id=a.sale_man),'默认营业员'),
                                 (case when a.sell_way = 'A' then '销售' 
                                       when a.sell_way = 'B' then '退货' 
                                       when a.sell_way = 'C' then '赠送' 
                                       else a.sell_way end ) as sell_way,
                                 sum(a.sale_money) as sale_money,
                                 sum(a.sale_qnty) as sale_qnty
                            FROM t_rm_saleflow a,t_bd_branch_info b
                           WHERE ( a.sale_man LIKE @saleman) AND
                                 ( a.branch_no = b.branch_no) and	
                                 ( a.oper_date BETWEEN @beginDate and @endDate ) and 
                                 ( a.branch_no like @branchNo )
                        GROUP BY a.branch_no,b.branch_name,a.sale_man,a.sell_way,b.trade_type
			                ";

                // Only @saleman, @branchNo and the date pair are referenced. Sale lines whose
                // branch has no branch row drop out through the comma join.
                SqlParameter[] param = GetParam(model);
                // The grouped result has no oper_date column, so the sort uses sale_man after
                // branch_no.
                dataModel.OrderStr = " branch_no asc,sale_man asc";
                return GCommonDal.GetPagingData(dataModel, strSql, param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
