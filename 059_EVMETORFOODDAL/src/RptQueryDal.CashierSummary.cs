/*
 * Runs report queries over sales flow, payment flow, cash payin sheets, delivery records and
 * promotion plans, and returns one page of each as a DataTable. Every method follows the same
 * path: it writes a full SELECT as a verbatim string, gets its SqlParameter array from
 * GetParam(model), and passes the text, the parameters and dataModel to GCommonDal.GetPagingData.
 * Most filters are LIKE tests against the parameters, so a parameter value of '%' leaves that
 * filter matching everything. The methods share no state; the only thing some of them change is
 * dataModel.DefaultOrder, set just before the paging call.
 */
using System;
using System.Data.Common;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using EVMETOR.FOOD.DAL.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Model;
namespace EVMETOR.FOOD.DAL
{
    public partial class RptQueryDal
    {
        /// <summary>
        /// Sums sale flow per hour of day and per item class prefix, giving counts, quantities,
        /// list and sold amounts, promotion amounts and the promotion share. Rows with sell_way 'C'
        /// add zero to the amount columns. They still add to count and qnty, since those two sums
        /// have no sell_way case.
        /// </summary>
        public DataTable GetMivotorHourAnalyzeByCls(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // item_clsno is cut to a prefix one character shorter than @ItemClsNo, so a filter
            // such as '0102%' (length 5) groups rows under their first 4 characters, '0102'. When
            // the parameter is exactly '%', the cut is fixed at 2 characters. item_clsname looks
            // up t_bd_item_cls by that same prefix, so the name is null when no class has exactly
            // that code.
            try
            {

                // hour_leve zero-pads the hour by adding it to 1000 and keeping the last two
                // digits; SQL Server turns the varchar '1000' into a number because int has higher
                // precedence. Hour 9 gives 1009, so '09', and the upper bound 1010 gives '10',
                // making '09:00-10:00'; hour 23 ends as '23:00-24:00'. discount_amt is list minus
                // sold per row: source_price 10, sale_qnty 3 and sale_money 24 give 6.
                // prom_percent is promotion_sale_amt over sale_amt, for example 50 over 200 gives
                // 0.25, and it is 1 when sale_amt is zero.
                string whereStr = @"  
                        select hour_leve = right(cast(power(10,3) as varchar) + DATEPART(hour, oper_date),2) + ':00-'+right(cast(power(10,3) as varchar) + DATEPART(hour, oper_date)+1,2) + ':00',
                                       item_clsno = (case when @ItemClsNo = '%' then left(t_bd_item_info.item_clsno,2) else left(t_bd_item_info.item_clsno, len(@ItemClsNo)-1) end ),
                                        item_clsname = (select item_clsname from t_bd_item_cls where item_clsno = (case when @ItemClsNo = '%' then left(t_bd_item_info.item_clsno,2) else left(t_bd_item_info.item_clsno, len(@ItemClsNo)-1) end )),
	                                    count = count(*), 
	                                    qnty = sum(sale_qnty), 
	                                    source_amt = sum(case sell_way when 'C' then 0 else source_price * sale_qnty end),
	                                    sale_amt = sum(case sell_way when 'C' then 0 else sale_money end) ,
	                                    promotion_sale_amt = sum(case when source_price>t_rm_saleflow.sale_price then sale_money else 0 end),
	                                    discount_amt = sum((case sell_way when 'C' then 0 else source_price * sale_qnty end) - (case sell_way when 'C' then 0 else sale_money end)),
	                                    prom_percent = (case when sum(case sell_way when 'C' then 0 else sale_money end) = 0 then 1 else sum(case when source_price>t_rm_saleflow.sale_price then sale_money else 0 end)/sum(case sell_way when 'C' then 0 else sale_money end) end)
                                    from t_rm_saleflow, t_bd_item_info, t_bd_item_cls
                                    where (t_rm_saleflow.item_no = t_bd_item_info.item_no)
	                                    and (t_bd_item_cls.item_clsno = t_bd_item_info.item_clsno)
	                                    and (t_bd_item_info.item_clsno LIKE @ItemClsNo)
	                                    and (sell_way in ('A','B','C'))
	                                    and (oper_date between @beginDate and @endDate)
                                       and (t_rm_saleflow.branch_no like @branchNo)";
                // The grant text is appended after the last WHERE condition and before GROUP BY,
                // so whatever GetGrantSQL returns becomes part of the filter on t_bd_item_info
                // rows. The call has to stay between the two string parts to land in that clause.
                whereStr += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // GROUP BY repeats the hour and prefix expressions in full because SQL Server does
                // not accept SELECT aliases there. Any change to those expressions in the SELECT
                // list has to be made here as well, or the query stops compiling.
                whereStr += @"
                                    group by right(cast(power(10,3) as varchar) + DATEPART(hour, oper_date),2) + ':00-'+right(cast(power(10,3) as varchar) + DATEPART(hour, oper_date)+1,2) + ':00', 
                                    (case when @ItemClsNo = '%' then left(t_bd_item_info.item_clsno,2) else left(t_bd_item_info.item_clsno, len(@ItemClsNo)-1) end )
			                ";
                // Every @name in the text, here @ItemClsNo, @beginDate, @endDate and @branchNo,
                // has to be present in the array GetParam builds from model.
                SqlParameter[] parameters = GetParam(model);
                // The query has no ORDER BY of its own; the order, hour label then class prefix,
                // travels to GetPagingData on dataModel. The zero-padded hour label sorts
                // correctly as text, with '09' before '10'.
                dataModel.DefaultOrder = " hour_leve asc,item_clsno asc ";
                return GCommonDal.GetPagingData(dataModel, whereStr, parameters);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reconciles, per branch, day, cashier and payment way, what the sales flow says should be
        /// collected against what approved payin sheets record as paid in. diff_amt is pay_amt
        /// minus should_payamt, so 500 due against 480 paid gives -20.
        /// </summary>
        public DataTable GetMivotorCDKSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Derived table t1 reads t_rm_payflow. For pay_way DJF, ORD or LEV, coin_no takes the
            // place of pay_way in both the output and the grouping, so those rows are reported per
            // coin. sale_amt drops sell_way 'C' rows and the listed memo values. should_payamt
            // drops sell_way 'C' rows and the listed pay ways. Both multiply pay_amount by
            // coin_rate.
            try
            {
                // The FULL OUTER JOIN keeps groups found on only one side, and each ISNULL pair
                // takes the key from whichever side is present, with missing amounts read as 0.
                // The comma joins to t3 and t4 act as inner joins. A row is dropped when its pay
                // way has no t_bd_payment_info row with pay_flag '0' or '1', or when its cashier
                // has no t_sys_operator row. Dates are compared as 'yyyy-mm-dd' text, made from
                // style 121 cut to 10 characters and from style 23, so the whole end day is
                // included.
                string whereStr = @"SELECT  branch_no = ISNULL(t1.branch_no, t2.branch_no) ,
        branch_name = ISNULL(t1.branch_name, t2.branch_name) ,
        cashier_id = ISNULL(t1.cashier_no, t2.casher_id) ,
        t4.oper_name ,
        oper_date = ISNULL(t1.oper_date, t2.oper_date) ,
        pay_way = ISNULL(t1.pay_way, t2.pay_way) ,
        t3.pay_name ,
        sale_amt = ISNULL(t1.sale_amt, 0) ,
        should_payamt = ISNULL(t1.should_payamt, 0) ,
        pay_amt = ISNULL(t2.pay_amt, 0) ,
        diff_amt = ISNULL(t2.pay_amt, 0) - ISNULL(t1.should_payamt, 0)
FROM    ( SELECT    payflow.branch_no ,
                    branch.branch_name ,
                    oper_date = CONVERT(CHAR(10), payflow.oper_date, 121) ,
                    cashier_no = oper_id ,
                    pay_way = ( CASE WHEN pay_way IN ( 'DJF', 'ORD', 'LEV' )
                                     THEN coin_no
                                     ELSE pay_way
                                END ) ,
                    sale_amt = SUM(( CASE sell_way
                                       WHEN 'C' THEN 0
                                       ELSE ( CASE WHEN memo IN ( '订金收取',
                                                              '订金返还', '订金',
                                                              '退订金', '挂账回款' )
                                                   THEN 0
                                                   ELSE pay_amount * coin_rate
                                              END )
                                     END )) ,
                    should_payamt = SUM(( CASE sell_way
                                            WHEN 'C' THEN 0
                                            ELSE ( CASE WHEN pay_way IN (
                                                             'DJF', 'VIP',
                                                             'SAV', 'ORD',
                                                             'GZH', 'CHG',
                                                             'LEP' ) THEN 0
                                                        ELSE pay_amount
                                                             * coin_rate
                                                   END )
                                          END ))
          FROM      t_rm_payflow payflow ,
                    ( SELECT    branch_no ,
                                branch_name
                      FROM      t_bd_branch_info
                      WHERE     trade_type NOT IN ( '6' )
                    ) branch
          WHERE     ( CONVERT(CHAR(10), oper_date, 121) BETWEEN CONVERT(varchar(100), @beginDate, 23) 
                                             AND CONVERT(varchar(100), @endDate, 23) )
                    AND ( payflow.branch_no LIKE @branchNo )
                    AND ( payflow.oper_id LIKE @operId )
                    AND ( branch.branch_no = payflow.branch_no )
          GROUP BY  payflow.branch_no ,
                    branch.branch_name ,
                    CONVERT(CHAR(10), payflow.oper_date, 121) ,
                    oper_id ,
                    ( CASE WHEN pay_way IN ( 'DJF', 'ORD', 'LEV' )
                           THEN coin_no
                           ELSE pay_way
                      END )
        ) t1
        FULL OUTER JOIN ( SELECT    a.branch_no ,
                                    branch.branch_name ,
                                    oper_date = CONVERT(CHAR(10), a.selldate, 121) ,
                                    b.casher_id ,
                                    b.pay_way ,
                                    pay_amt = SUM(b.amount * b.par_value * b.rate)
                          FROM      t_rm_payin_master a ,
                                    t_rm_payin_detail b ,
                                    ( SELECT    branch_no ,
                                                branch_name
                                      FROM      t_bd_branch_info
                                      WHERE     trade_type NOT IN ( '6' )
                                    ) branch
                          WHERE     ( a.approve_flag = '1' )
                                    AND ( CONVERT(CHAR(10), a.selldate, 121) BETWEEN CONVERT(varchar(100), @beginDate, 23) 
                                             AND CONVERT(varchar(100), @endDate, 23) )
                                    AND ( a.branch_no LIKE @branchNo )
                                    AND ( b.sheet_no = a.sheet_no )
                                    AND ( b.casher_id LIKE @operId )
                                    AND ( branch.branch_no = a.branch_no )
                                    AND ( b.pay_way NOT IN ( 'DJF', 'VIP',
                                                             'SAV', 'ORD',
                                                             'GZH', 'CHG',
                                                             'LEP', 'LEV' ) )
                          GROUP BY  a.branch_no ,
                                    branch.branch_name ,
                                    CONVERT(CHAR(10), a.selldate, 121) ,
                                    b.casher_id ,
                                    b.pay_way
                        ) t2 ON t1.branch_no = t2.branch_no
                                AND t1.oper_date = t2.oper_date
                                AND t1.cashier_no = t2.casher_id
                                AND t1.pay_way = t2.pay_way ,
        t_bd_payment_info t3 ,
        t_sys_operator t4
WHERE   ( t3.pay_flag IN ( '0', '1' ) )
        AND ( ISNULL(t1.pay_way, t2.pay_way) = t3.pay_way )
        AND ( ISNULL(t1.cashier_no, t2.casher_id) = t4.oper_id )";

                // No DefaultOrder is set here, so the page order is whatever dataModel already
                // carries. The text binds @beginDate, @endDate, @branchNo and @operId.
                SqlParameter[] parameters = GetParam(model);
                return GCommonDal.GetPagingData(dataModel, whereStr, parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists payin sheets with the paid-in total per sheet and cashier: amount × par_value ×
        /// rate, summed over detail rows other than pay_way 'SAV'. A sheet whose detail rows name
        /// two cashiers yields two rows, because casher_id is part of the grouping.
        /// </summary>
        public DataTable GetMivotorJkRecords(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Unlike the reconciliation queries, this one has no approve_flag condition, so sheets
            // are listed whatever their approval state. selldate is compared to the parameters
            // directly, not as day text, so any time part of @endDate is the upper limit.
            try
            {

                // branch_name and casher_name come from scalar subqueries rather than joins, so a
                // sheet with no matching branch or operator still appears, with that name null.
                // Every other selected master column is in the GROUP BY so it can sit next to the
                // sum.
                string whereStr = @"  
                          SELECT t_rm_payin_master.sheet_no,   
                                 t_rm_payin_master.trans_no,   
                                 t_rm_payin_master.branch_no, 
                                 branch_name =(select  branch_name from t_bd_Branch_info where branch_no=t_rm_payin_master.branch_no ) ,
                                 t_rm_payin_master.selldate,   
                                 t_rm_payin_master.oper_date,   
                                 t_rm_payin_master.payin_date,   
                                 t_rm_payin_master.oper_id,  
                                 casher_name =(select oper_name from t_sys_operator where  oper_id= t_rm_payin_detail.casher_id ),
                                 t_rm_payin_detail.casher_id,   
                                 t_rm_payin_master.confirm_man,   
                                 t_rm_payin_master.work_date,   
                                 t_rm_payin_master.posid,
			                        sum(t_rm_payin_detail.amount*t_rm_payin_detail.par_value*t_rm_payin_detail.rate) as payin_amount
                            FROM t_rm_payin_master,t_rm_payin_detail
                           WHERE ( t_rm_payin_master.sheet_no = t_rm_payin_detail.sheet_no ) AND 
			                        ( t_rm_payin_master.selldate between @beginDate and @endDate ) AND  
                                 ( t_rm_payin_master.branch_no like @branchNo ) AND  
                                 ( t_rm_payin_detail.casher_id like @operId ) and 
			                        (t_rm_payin_detail.pay_way <>'SAV') 
                        group by t_rm_payin_master.sheet_no,   
                                 t_rm_payin_master.trans_no,   
                                 t_rm_payin_master.branch_no,   
                                 t_rm_payin_master.selldate,   
                                 t_rm_payin_master.oper_date,   
                                 t_rm_payin_master.payin_date,   
                                 t_rm_payin_master.oper_id,   
                                 t_rm_payin_detail.casher_id,   
                                 t_rm_payin_master.confirm_man,   
                                 t_rm_payin_master.work_date,   
                                 t_rm_payin_master.posid  

			                ";
                SqlParameter[] parameters = GetParam(model);
                return GCommonDal.GetPagingData(dataModel, whereStr, parameters);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Compares sales-flow takings with approved paid-in amounts per branch, day and payment
        /// way, across all cashiers together. c_diff is payin_amount minus sale_amount: sales of
        /// 300 against a payin of 310 give 10, and a pay way with payins but no sales gives the
        /// whole payin as the difference.
        /// </summary>
        public DataTable GetMivotorCDKDaySummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // t1 counts only sell_way 'A' and 'B' rows, each weighted by the rate held in
            // t_bd_payment_info, and leaves out the listed pay ways. Both sides filter on @payway
            // as well as branch and cashier. A cashier filter therefore narrows the totals even
            // though the output has no cashier column.
            try
            {
                // t2 formats selldate with style 120 in WHERE but style 121 in GROUP BY. Cut to 10
                // characters, both give 'yyyy-mm-dd', so the filter and the grouping use the same
                // day. t3 is the payment table limited to pay_flag '0' or '1'. The final WHERE
                // keeps only rows whose pay way is in t3, which also supplies pay_name.
                string whereStr = @"SELECT  ISNULL(t1.branch_no, t2.branch_no) AS branch_no ,
        ISNULL(t1.oper_date, t2.oper_date) AS oper_date ,
        ISNULL(t1.sale_amount, 0) AS sale_amount ,
        t3.pay_name ,
        ( CASE WHEN t1.pay_way IN ( 'SAV', 'VIP' ) THEN t1.sale_amount
               ELSE ISNULL(t2.payin_amount, 0)
          END ) AS payin_amount,
          c_diff = (case when t1.pay_way='SAV' Or t1.pay_way='VIP' then t1.sale_amount else isnull(t2.payin_amount,0) end) - ISNULL(sale_amount,0)
FROM    ( SELECT    t_rm_payflow.branch_no AS branch_no ,
                    CONVERT(CHAR(10), t_rm_payflow.oper_date, 121) AS oper_date ,
                    SUM(CASE t_rm_payflow.sell_way
                          WHEN 'A'
                          THEN t_rm_payflow.pay_amount
                               * t_bd_payment_info.rate
                          WHEN 'B'
                          THEN t_rm_payflow.pay_amount
                               * t_bd_payment_info.rate
                          ELSE 0
                        END) AS sale_amount ,
                    t_rm_payflow.pay_way AS pay_way
          FROM      t_rm_payflow ,
                    t_bd_payment_info
          WHERE     ( t_rm_payflow.pay_way = t_bd_payment_info.pay_way )
                    AND ( t_bd_payment_info.pay_flag IN ( '0', '1' ) )
                    AND ( CONVERT(CHAR(10), t_rm_payflow.oper_date, 121) BETWEEN CONVERT(varchar(100), @beginDate, 23) 
                                             AND CONVERT(varchar(100), @endDate, 23) )
                    AND ( t_rm_payflow.oper_id LIKE @operId )
                    AND ( t_rm_payflow.branch_no LIKE @branchNo )
                    AND ( t_rm_payflow.pay_way LIKE @payway )
                    AND t_rm_payflow.pay_way NOT IN ( 'CHG', 'GIF', 'DJF',
                                                      'ORD', 'GZH', 'SAV', 'VIP' )
          GROUP BY  t_rm_payflow.branch_no ,
                    CONVERT(CHAR(10), t_rm_payflow.oper_date, 121) ,
                    t_rm_payflow.pay_way
        ) AS t1
        FULL OUTER JOIN ( SELECT    t_rm_payin_master.branch_no AS branch_no ,
                                    CONVERT(CHAR(10), t_rm_payin_master.selldate, 121) AS oper_date ,
                                    SUM(t_rm_payin_detail.amount
                                        * t_rm_payin_detail.par_value
                                        * t_rm_payin_detail.rate) AS payin_amount ,
                                    t_rm_payin_detail.pay_way AS pay_way
                          FROM      t_rm_payin_master ,
                                    t_rm_payin_detail
                          WHERE     ( t_rm_payin_master.sheet_no = t_rm_payin_detail.sheet_no )
                                    AND ( CONVERT(CHAR(10), t_rm_payin_master.selldate, 120) BETWEEN CONVERT(varchar(100), @beginDate, 23) 
                                             AND CONVERT(varchar(100), @endDate, 23) )
                                    AND ( t_rm_payin_detail.casher_id LIKE @operId )
                                    AND ( t_rm_payin_detail.pay_way LIKE @payway )
                                    AND ( t_rm_payin_detail.pay_way NOT IN (
                                          'DJF', 'VIP', 'SAV', 'ORD', 'GZH',
                                          'CHG', 'LEP', 'LEV' ) )
                                    AND ( t_rm_payin_master.branch_no LIKE @branchNo )
                                    AND ( t_rm_payin_master.approve_flag = '1' )
                          GROUP BY  t_rm_payin_master.branch_no ,
                                    CONVERT(CHAR(10), t_rm_payin_master.selldate, 121) ,
                                    t_rm_payin_detail.pay_way
                        ) AS t2 ON t1.branch_no = t2.branch_no
                                   AND t1.oper_date = t2.oper_date
                                   AND t1.pay_way = t2.pay_way ,
        ( SELECT    pay_name ,
                    pay_way
          FROM      t_bd_payment_info
          WHERE     ( t_bd_payment_info.pay_flag IN ( '0', '1' ) )
        ) AS t3
WHERE   ISNULL(t1.pay_way, t2.pay_way) = t3.pay_way";

                // GetParam must supply @payway in addition to the date, branch and operator
                // parameters used by the other reconciliation queries.
                SqlParameter[] parameters = GetParam(model);
                return GCommonDal.GetPagingData(dataModel, whereStr, parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same reconciliation as GetMivotorCDKDaySummary, but with oper_id and casher_id added to
        /// the keys on both sides, so each row is one cashier's day for one pay way and the full
        /// join matches on cashier too. A cashier who paid in without any sales in the flow still
        /// gets a row, with sale_amount 0 and c_diff equal to the payin.
        /// </summary>
        public DataTable GetMivotorCDKDay(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // The two sides exclude slightly different pay ways: GIF is left out only on the sales
            // side, and LEP and LEV only on the payin side. Rows for those ways therefore come
            // from one side alone, with the other side's amount read as 0.
            try
            {
                // ISNULL on cashier_id lets the output key come from whichever side holds the row.
                string whereStr = @"SELECT  ISNULL(t1.branch_no, t2.branch_no) AS branch_no ,
        ISNULL(t1.oper_date, t2.oper_date) AS oper_date ,
        ISNULL(t1.cashier_id, t2.cashier_id) AS cashier_id ,
        ISNULL(t1.sale_amount, 0) AS sale_amount ,
        t3.pay_name ,
        ( CASE WHEN t1.pay_way IN ( 'SAV', 'VIP' ) THEN t1.sale_amount
               ELSE ISNULL(t2.payin_amount, 0)
          END ) AS payin_amount,
        c_diff = (case when t1.pay_way='SAV' Or t1.pay_way='VIP' then t1.sale_amount else isnull(t2.payin_amount,0) end) - isnull(sale_amount,0)
FROM    ( SELECT    t_rm_payflow.branch_no AS branch_no ,
                    CONVERT(CHAR(10), t_rm_payflow.oper_date, 121) AS oper_date ,
                    t_rm_payflow.oper_id AS cashier_id ,
                    SUM(CASE t_rm_payflow.sell_way
                          WHEN 'A'
                          THEN t_rm_payflow.pay_amount
                               * t_bd_payment_info.rate
                          WHEN 'B'
                          THEN t_rm_payflow.pay_amount
                               * t_bd_payment_info.rate
                          ELSE 0
                        END) AS sale_amount ,
                    t_rm_payflow.pay_way AS pay_way
          FROM      t_rm_payflow ,
                    t_bd_payment_info
          WHERE     ( t_rm_payflow.pay_way = t_bd_payment_info.pay_way )
                    AND ( t_bd_payment_info.pay_flag IN ( '0', '1' ) )
                    AND ( CONVERT(CHAR(10), t_rm_payflow.oper_date, 121) BETWEEN CONVERT(varchar(100), @beginDate, 23) 
                                             AND CONVERT(varchar(100), @endDate, 23) )
                    AND ( t_rm_payflow.oper_id LIKE @operId )
                    AND ( t_rm_payflow.branch_no LIKE @branchNo )
                    AND t_rm_payflow.pay_way NOT IN ( 'GIF', 'CHG', 'DJF',
                                                      'ORD', 'GZH', 'SAV', 'VIP' )
                    AND t_rm_payflow.pay_way LIKE @payway
          GROUP BY  t_rm_payflow.branch_no ,
                    CONVERT(CHAR(10), t_rm_payflow.oper_date, 121) ,
                    t_rm_payflow.oper_id ,
                    t_rm_payflow.pay_way
        ) AS t1
        FULL OUTER JOIN ( SELECT    t_rm_payin_master.branch_no AS branch_no ,
                                    CONVERT(CHAR(10), t_rm_payin_master.selldate, 121) AS oper_date ,
                                    t_rm_payin_detail.casher_id AS cashier_id ,
                                    SUM(t_rm_payin_detail.amount
                                        * t_rm_payin_detail.par_value
                                        * t_rm_payin_detail.rate) AS payin_amount ,
                                    t_rm_payin_detail.pay_way AS pay_way
                          FROM      t_rm_payin_master ,
                                    t_rm_payin_detail
                          WHERE     ( t_rm_payin_master.sheet_no = t_rm_payin_detail.sheet_no )
                                    AND ( CONVERT(CHAR(10), t_rm_payin_master.selldate, 120) BETWEEN CONVERT(varchar(100), @beginDate, 23) 
                                             AND CONVERT(varchar(100), @endDate, 23) )
                                    AND ( t_rm_payin_detail.casher_id LIKE @operId )
                                    AND ( t_rm_payin_detail.pay_way LIKE @payway )
                                    AND ( t_rm_payin_detail.pay_way NOT IN (
                                          'DJF', 'VIP', 'SAV', 'ORD', 'GZH',
                                          'CHG', 'LEP', 'LEV' ) )
                                    AND ( t_rm_payin_master.branch_no LIKE @branchNo )
                                    AND ( t_rm_payin_master.approve_flag = '1' )
                          GROUP BY  t_rm_payin_master.branch_no ,
                                    CONVERT(CHAR(10), t_rm_payin_master.selldate, 121) ,
                                    t_rm_payin_detail.casher_id ,
                                    t_rm_payin_detail.pay_way
                        ) AS t2 ON t1.branch_no = t2.branch_no
                                   AND t1.oper_date = t2.oper_date
                                   AND t1.cashier_id = t2.cashier_id
                                   AND t1.pay_way = t2.pay_way ,
        ( SELECT    pay_name ,
                    pay_way
          FROM      t_bd_payment_info
          WHERE     ( t_bd_payment_info.pay_flag IN ( '0', '1' ) )
        ) AS t3
WHERE   ISNULL(t1.pay_way, t2.pay_way) = t3.pay_way";

                SqlParameter[] parameters = GetParam(model);
                return GCommonDal.GetPagingData(dataModel, whereStr, parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists delivery sale records from t_rm_salecust_send with the branch name, the entering
        /// operator's name and the sender's name. The LEFT JOINs keep a record whose branch or
        /// operators are missing. In that case send_name falls back to the raw send_oper code,
        /// while branch_name and oper_name stay null.
        /// </summary>
        public DataTable GetMivotorDeliverySaleFlow(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // This query binds @brandNo, @senderId and @flowno in addition to the date and
                // operator parameters, so those names must be in the array from GetParam.
                // oper_date is compared directly, so any time part of @endDate bounds the last
                // day.
                string whereStr = @"
                        SELECT a.flow_no, a.branch_no, b.branch_name, a.cust_name, a.cust_man
	                        , a.cust_addr, a.cust_tel, a.cust_other1, a.cust_other2, a.cust_other3
	                        , a.take_change, a.send_oper, ISNULL(d.oper_name, a.send_oper) AS send_name, a.sale_amt, a.pay_flag
	                        , a.oper_id, c.oper_name, a.oper_date
                        FROM t_rm_salecust_send a LEFT JOIN t_bd_branch_info b ON a.branch_no = b.branch_no LEFT JOIN t_sys_operator c ON a.oper_id = c.oper_id LEFT JOIN t_sys_operator d ON a.send_oper = d.oper_id
                        WHERE a.oper_date BETWEEN @beginDate AND @endDate
	                        AND a.branch_no LIKE @brandNo
	                        AND a.send_oper LIKE @senderId
	                        AND a.oper_id LIKE @operId
	                        AND a.flow_no LIKE @flowno";

                SqlParameter[] parameters = GetParam(model);
                // Records are paged in order of entry time, earliest first.
                dataModel.DefaultOrder = "oper_date asc";
                return GCommonDal.GetPagingData(dataModel, whereStr, parameters);
            }
            catch(Exception ex){
                throw ex;
            }
        }

        /// <summary>
        /// Lists promotion plans with operator, rule, range and branch names resolved. Plans are
        /// filtered by branch, plan number, overlap with the date range, approval state, rule and
        /// range.
        /// </summary>
        public DataTable GetMivotorSpecQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // EXISTS tests t_rm_plan_branch without joining it, so a plan linked to several
            // matching branches is still returned once. The date test keeps every plan whose
            // period overlaps the requested one: a plan running from day 5 to day 20 matches a
            // query for days 18 to 25, because 5 <= 25 and 20 >= 18.
            try
            {
                // approve_name and range_name turn flag codes into labels. approve_flag '1' and
                // '2' and range_flag 'A', 'B' and 'C' each get their own label, and any other
                // value falls to the last one. rule_name takes top 1, so only one description is
                // picked when a rule number has several rows. Plan number, rule number and range
                // flag are filtered through @FlowNo, @transNo and @vipType.
                string whereStr = @" select t_rm_plan_master.plan_no,
                                            t_rm_plan_master.plan_name,
                                            t_rm_plan_master.plan_memo,
                                            t_rm_plan_master.begin_date,
                                            t_rm_plan_master.end_date,
                                            t_rm_plan_master.oper_date,
                                            t_rm_plan_master.oper_man,
                                            dbo.fn_get_oper_name(t_rm_plan_master.oper_man) as oper_name,
                                            t_rm_plan_master.confirm_date,
                                            t_rm_plan_master.confirm_man,
                                            dbo.fn_get_oper_name(t_rm_plan_master.confirm_man) as confirm_name,
                                            t_rm_plan_master.stop_man,
                                            dbo.fn_get_oper_name(t_rm_plan_master.stop_man) as stop_name,
                                            t_rm_plan_master.approve_flag,
                                            (case t_rm_plan_master.approve_flag when '1' then '已审核' when '2' then '已终止' else '未审核' end) as approve_name,
                                            t_rm_plan_master.rule_no,
                                            ( select top 1 rule_describe from t_rm_plan_rule where rule_no = t_rm_plan_master.rule_no) as rule_name,
                                            t_rm_plan_master.range_flag,
                                            (case t_rm_plan_master.range_flag when 'A' then '全场' when 'B' then '品牌' when 'C' then '类别'  else '商品' end)  as range_name,
                                            t_rm_plan_master.oper_branch,
                                            dbo.fn_get_branch_name(t_rm_plan_master.oper_branch) as branch_name
                                   from t_rm_plan_master
                                   where exists (select 1 from t_rm_plan_branch where t_rm_plan_branch.plan_no = t_rm_plan_master.plan_no and t_rm_plan_branch.branch_no like @branchNo) 
                                     and (t_rm_plan_master.plan_no like @FlowNo)
                                     and (t_rm_plan_master.begin_date <= @endDate and t_rm_plan_master.end_date >= @beginDate )
                                     and (t_rm_plan_master.approve_flag like @approveFlag)
                                     and (t_rm_plan_master.rule_no like @transNo )
                                     and (t_rm_plan_master.range_flag like @vipType ) ";

                SqlParameter[] parameters = GetParam(model);
                // Pages come back in plan_no order.
                dataModel.DefaultOrder = " plan_no asc ";
                return GCommonDal.GetPagingData(dataModel, whereStr, parameters);
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }
    }
}
