/*
 * Builds read-only report queries over customer flow, receipt, charge and cash sheets, and returns
 * one page of each result as a DataTable. Each public method fills in a fixed SQL text and builds
 * a SqlParameter array. It passes both, with the caller's PagingDataModel, to
 * GCommonDal.GetPagingData and returns what that call gives back. The customer reports take their
 * parameters from GetParam and set OrderStr to supcust_no first. The two cash-sheet reports build
 * their own parameters and leave OrderStr as it came. No state is kept between calls, and every
 * date filter uses BETWEEN, which includes both ends.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL.Common;
using EVMETOR.Renbenor.Common;

namespace EVMETOR.Renbenor.DAL
{
    public partial class RptQueryDal
    {
        /// <summary>
        /// Returns one row per open flow row, not one per customer, so a customer with several open
        /// vouchers appears several times with the same sup_name and stock_amt.
        /// </summary>
        public DataTable GetFimCusDueExpire(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // The comma join with t_bd_supcust_info works as an inner join, so flow rows whose
            // supcust_no has no customer row are dropped. region_no goes through ISNULL, so a
            // customer with no region still passes whenever the area pattern matches an empty
            // string. The sup_name and branch_name subqueries expect at most one row per key; with
            // two, SQL Server stops with a more-than-one-value subquery error.
            try
            {
                // This lists customer items still open on ralvibex_date in the range. Rows where
                // should_amt and already_amt are equal after rounding to 2 places are dropped; for
                // example, 100.004 against 100.001 rounds to 100.00 on both sides and is treated
                // as settled. remain_amt is should_amt - already_amt, and stock_amt is the stock
                // value of items whose main supplier is this customer, or 0 when there are none.
                // The @-names must match those produced by GetParam.
                string strSql = @"  
SELECT  t_fm_recpay_flow.supcust_no ,
        sup_name = ( SELECT sup_name
                     FROM   t_bd_supcust_info
                     WHERE  supcust_no = t_fm_recpay_flow.supcust_no
                   ) ,
        t_fm_recpay_flow.voucher_no ,
        should_amt = t_fm_recpay_flow.should_amt ,
        already_amt = t_fm_recpay_flow.already_amt ,
        --other_amt = ISNULL(t_fm_recpay_flow.other_amt, 0) ,
        t_fm_recpay_flow.ralvibex_date ,
        stock_amt = ISNULL(( SELECT SUM(stock_qty * avg_cost)
                             FROM   t_im_branch_stock
                             WHERE  item_no IN (
                                    SELECT  item_no
                                    FROM    t_bd_item_info
                                    WHERE   main_supcust = t_fm_recpay_flow.supcust_no )
                           ), 0) ,
        branch_no = t_fm_recpay_flow.branch_no ,
        remain_amt = should_amt - already_amt ,
        -- - ISNULL(t_fm_recpay_flow.other_amt, 0) ,
        branch_name = ( SELECT  branch_name
                        FROM    t_bd_branch_info
                        WHERE   branch_no = t_fm_recpay_flow.branch_no
                      ) ,
        t_fm_recpay_flow.pay_date
FROM    t_fm_recpay_flow ,
        t_bd_supcust_info
WHERE   ( ROUND(t_fm_recpay_flow.should_amt, 2) <> ROUND(t_fm_recpay_flow.already_amt,
                                                         2) )
        AND ( t_fm_recpay_flow.ralvibex_date BETWEEN @beginDate
                                        AND     @endDate )
        AND ( t_fm_recpay_flow.branch_no LIKE @branchNo )
        AND ( t_fm_recpay_flow.supcust_no = t_bd_supcust_info.supcust_no )
        AND ( ISNULL(t_bd_supcust_info.region_no, '') LIKE @customerArea )
        AND ( t_fm_recpay_flow.supcust_no LIKE @customerNo )
        AND ( t_fm_recpay_flow.ralvibex_type = 'C' )
			                ";
                // The same GetParam result feeds every customer query in this class, so each SQL
                // text can use only the parameter names that array carries.
                SqlParameter[] paramsName = GetParam(model);
                // The sort key must name an output column of the query; supcust_no is one in every
                // customer query here.
                dataModel.OrderStr = " supcust_no asc";

                // Hands the SQL, its parameters and the paging settings to
                // GCommonDal.GetPagingData and returns the DataTable it produces.
                return GCommonDal.GetPagingData(dataModel, strSql, paramsName);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取客户应付汇总账
        /// </summary>
        public DataTable GetFimCusPayableSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // For example, one customer with flow rows (should 100, already 40) and (should 50,
            // already 50) yields should_amt 150, already_amt 90 and remain_amt 60. Summing the
            // per-row differences matches the difference of the sums only while no amount is NULL,
            // because SUM skips NULL rows.
            try
            {
                // This gives one row per customer, summed over flow rows whose oper_date (not
                // ralvibex_date) falls in the range. The sup_name and stock_amt subqueries may use
                // supcust_no only because it is the GROUP BY key. Adding another plain column
                // requires adding it to the GROUP BY. Settled rows are included here.
                string strSql = @"  
SELECT  t_fm_recpay_flow.supcust_no ,
        sup_name = ( SELECT sup_name
                     FROM   t_bd_supcust_info
                     WHERE  supcust_no = t_fm_recpay_flow.supcust_no
                   ) ,
        should_amt = SUM(t_fm_recpay_flow.should_amt) ,
        already_amt = SUM(t_fm_recpay_flow.already_amt) ,
        --other_amt = SUM(ISNULL(t_fm_recpay_flow.other_amt, 0)) ,
        sheet_amt = SUM(t_fm_recpay_flow.sheet_amt) ,
        remain_amt = SUM(should_amt - already_amt),-- - ISNULL(other_amt, 0)) ,
        stock_amt = ISNULL(( SELECT SUM(stock_qty * avg_cost)
                             FROM   t_im_branch_stock
                             WHERE  item_no IN (
                                    SELECT  item_no
                                    FROM    t_bd_item_info
                                    WHERE   main_supcust = t_fm_recpay_flow.supcust_no )
                           ), 0)
FROM    t_fm_recpay_flow ,
        t_bd_supcust_info
WHERE   ( t_fm_recpay_flow.supcust_no LIKE @customerNo )
        AND ( t_fm_recpay_flow.branch_no LIKE @branchNo )
        AND ( t_fm_recpay_flow.supcust_no = t_bd_supcust_info.supcust_no )
        AND ( ISNULL(t_bd_supcust_info.region_no, '') LIKE @customerArea )
        AND ( t_fm_recpay_flow.oper_date BETWEEN @beginDate
                                         AND     @endDate )
        AND ( t_fm_recpay_flow.ralvibex_type = 'C' )
GROUP BY t_fm_recpay_flow.supcust_no
			                ";
                // stock_amt is taken over every row of t_im_branch_stock for items whose
                // main_supcust is the customer, with no branch condition. The branch filter
                // therefore narrows the flow rows but not the stock value.
                SqlParameter[] paramsName = GetParam(model);
                // Ordering by supcust_no gives one line per customer in code order, since the
                // GROUP BY leaves a single row per supcust_no.
                dataModel.OrderStr = " supcust_no asc";

                return GCommonDal.GetPagingData(dataModel, strSql, paramsName);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 获取客户应付明细账
        /// </summary>
        public DataTable GetFimCusPayableDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Lists open flow rows, using the same rounded should/already test as the due report,
            // but filters the date range on oper_date. Each row carries the memo and order_man of
            // its source sheet, and a voucher with no t_wm_sheet_master row gets NULL memo,
            // sale_id and sale_name.
            try
            {
                // The memo and sale_id subqueries, and the order_man lookup inside sale_name, read
                // t_wm_sheet_master by voucher_no without TOP 1. They expect at most one master
                // row per voucher. TOP 1 is applied only to the operator lookup, so a duplicated
                // oper_id yields its first name instead of an error.
                string strSql = @"  
SELECT  t_fm_recpay_flow.supcust_no ,
        sup_name = ( SELECT sup_name
                     FROM   t_bd_supcust_info
                     WHERE  supcust_no = t_fm_recpay_flow.supcust_no
                   ) ,
        memo = ( SELECT memo
                 FROM   t_wm_sheet_master
                 WHERE  sheet_no = t_fm_recpay_flow.voucher_no
               ) ,
        t_fm_recpay_flow.should_amt ,
        t_fm_recpay_flow.already_amt ,
        --other_amt = ISNULL(t_fm_recpay_flow.other_amt, 0) ,
        t_fm_recpay_flow.sheet_amt ,
        t_fm_recpay_flow.voucher_no ,
        t_fm_recpay_flow.oper_date ,
        t_fm_recpay_flow.ralvibex_date ,
        t_fm_recpay_flow.pay_date ,
        branch_no = t_fm_recpay_flow.branch_no ,
        branch_name = ( SELECT  branch_name
                        FROM    t_bd_branch_info
                        WHERE   branch_no = t_fm_recpay_flow.branch_no
                      ) ,
        remain_amt = should_amt - already_amt ,-- - ISNULL(other_amt, 0) ,
        stock_amt = ISNULL(( SELECT SUM(stock_qty * avg_cost)
                             FROM   t_im_branch_stock
                             WHERE  item_no IN (
                                    SELECT  item_no
                                    FROM    t_bd_item_info
                                    WHERE   main_supcust = t_fm_recpay_flow.supcust_no )
                           ), 0) ,
        sale_id = ( SELECT  order_man
                    FROM    t_wm_sheet_master
                    WHERE   sheet_no = t_fm_recpay_flow.voucher_no
                  ) ,
        sale_name = ( SELECT TOP 1
                                oper_name
                      FROM      t_sys_operator
                      WHERE     oper_id = ( SELECT  order_man
                                            FROM    t_wm_sheet_master
                                            WHERE   sheet_no = t_fm_recpay_flow.voucher_no
                                          )
                    )
FROM    t_fm_recpay_flow ,
        t_bd_supcust_info
WHERE   ( t_fm_recpay_flow.supcust_no LIKE @customerNo )
        AND ( t_fm_recpay_flow.branch_no LIKE @branchNo )
        AND ( t_fm_recpay_flow.supcust_no = t_bd_supcust_info.supcust_no )
        AND ( ISNULL(t_bd_supcust_info.region_no, '') LIKE @customerArea )
        AND ( ROUND(t_fm_recpay_flow.should_amt, 2) <> ROUND(t_fm_recpay_flow.already_amt,
                                                             2) )
        AND ( t_fm_recpay_flow.oper_date BETWEEN @beginDate
                                         AND     @endDate )
        AND ( t_fm_recpay_flow.ralvibex_type = 'C' )
			                ";
                // Same parameter set as the other customer reports, so @customerNo, @branchNo,
                // @customerArea, @beginDate and @endDate must all be present in it.
                SqlParameter[] paramsName = GetParam(model);
                dataModel.OrderStr = " supcust_no asc";

                // Returns the requested page of open detail rows sorted by customer code.
                return GCommonDal.GetPagingData(dataModel, strSql, paramsName);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 客户收款明细账
        /// </summary>
        public DataTable GetFimCusRecpayDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Unlike the payable reports, settled rows are kept, so this lists every customer flow
            // row whose oper_date falls in the range, with its remaining amount and its source
            // memo.
            try
            {
                // memo comes from t_wm_sheet_master when trans_no is 'SO' or 'RI', and from
                // t_fm_charge_master for any other code; for example, trans_no 'RC' reads the
                // charge master. ISNULL inside each lookup turns a stored NULL memo into an empty
                // string. A voucher with no row in the chosen table still yields NULL. TOP 1 keeps
                // a duplicated sheet_no from raising an error.
                string strSql = @"  
SELECT  t_fm_recpay_flow.supcust_no ,
        sup_name = ( SELECT sup_name
                     FROM   t_bd_supcust_info
                     WHERE  supcust_no = t_fm_recpay_flow.supcust_no
                   ) ,
        t_fm_recpay_flow.should_amt ,
        t_fm_recpay_flow.already_amt ,
        --other_amt = ISNULL(t_fm_recpay_flow.other_amt, 0) ,
        t_fm_recpay_flow.sheet_amt ,
        remain_amt = should_amt - already_amt,-- - ISNULL(other_amt, 0) ,
        t_fm_recpay_flow.voucher_no ,
        t_fm_recpay_flow.oper_date ,
        t_fm_recpay_flow.ralvibex_date ,
        t_fm_recpay_flow.pay_date ,
        branch_no = t_fm_recpay_flow.branch_no ,
        branch_name = ( SELECT  branch_name
                        FROM    t_bd_branch_info
                        WHERE   branch_no = t_fm_recpay_flow.branch_no
                      ) ,
        stock_amt = ISNULL(( SELECT SUM(stock_qty * avg_cost)
                             FROM   t_im_branch_stock
                             WHERE  item_no IN (
                                    SELECT  item_no
                                    FROM    t_bd_item_info
                                    WHERE   main_supcust = t_fm_recpay_flow.supcust_no )
                           ), 0) ,
        memo = ( CASE WHEN trans_no = 'SO'
                           OR trans_no = 'RI'
                      THEN ( SELECT TOP 1
                                    ISNULL(memo, '')
                             FROM   t_wm_sheet_master
                             WHERE  sheet_no = t_fm_recpay_flow.voucher_no
                           )
                      ELSE ( SELECT TOP 1
                                    ISNULL(memo, '')
                             FROM   t_fm_charge_master
                             WHERE  sheet_no = t_fm_recpay_flow.voucher_no
                           )
                 END ) ,
        trans_no
FROM    t_fm_recpay_flow ,
        t_bd_supcust_info
WHERE   ( t_fm_recpay_flow.supcust_no LIKE @customerNo )
        AND ( t_fm_recpay_flow.branch_no LIKE @branchNo )
        AND ( t_fm_recpay_flow.supcust_no = t_bd_supcust_info.supcust_no )
        AND ( t_fm_recpay_flow.oper_date BETWEEN @beginDate
                                         AND     @endDate )
        AND ( ISNULL(t_bd_supcust_info.region_no, '') LIKE @customerArea )
        AND ( t_fm_recpay_flow.ralvibex_type = 'C' )
			                ";
                SqlParameter[] paramsName = GetParam(model);
                // Rows of one customer come together because of this sort, but their order within
                // a customer is not fixed by this key.
                dataModel.OrderStr = " supcust_no asc";

                return GCommonDal.GetPagingData(dataModel, strSql, paramsName);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 客户付款明细账
        /// </summary>
        public DataTable GetFimCusPaidDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Reads receipt sheets from t_fm_recpay_master and t_fm_recpay_detail rather than from
            // the flow table. It keeps only approved sheets (approve_flag 1) whose work_date is in
            // the range, and admits any trans_no except 'RV'. No ralvibex_type condition applies
            // here.
            try
            {
                // Gives one row per sheet, with the sheet_amt_native of its detail lines summed;
                // for example, detail lines of 30 and 70 give 100. Every plain master column in
                // the select list is also in GROUP BY. The pay_way and sup_name subqueries may use
                // pay_way and supcust_no only because both are grouped. approve_flag is grouped
                // even though the filter already fixes it to 1.
                string strSql = @"  
                          SELECT t_fm_recpay_master.supcust_no,  
			                    sup_name = ( select sup_name from t_bd_supcust_info where supcust_no = t_fm_recpay_master.supcust_no ) ,   
                             t_fm_recpay_master.memo,
                             t_fm_recpay_master.work_date,   
                             t_fm_recpay_master.confirm_man,   
                             t_fm_recpay_master.sheet_no,   
                             (select pay_name from t_bd_payment_info where pay_way = t_fm_recpay_master.pay_way and (pay_flag = '2' or pay_flag = '0')) pay_way,  
                             sum(t_fm_recpay_detail.sheet_amt_native) as   sheet_amt_native
                        FROM t_fm_recpay_master,   
                             t_fm_recpay_detail  ,
			                    t_bd_supcust_info
                       WHERE ( t_fm_recpay_master.sheet_no = t_fm_recpay_detail.sheet_no )  and
                               ( t_fm_recpay_master.branch_no like @branchNo) and
			                    ( t_fm_recpay_master.supcust_no = t_bd_supcust_info.supcust_no ) and
			                    ( t_fm_recpay_master.approve_flag=1 ) and
			                    ( isnull(t_bd_supcust_info.region_no,'') like @customerArea ) and
                             ( t_fm_recpay_master.work_date between @beginDate and @endDate) and
                             ( t_fm_recpay_master.supcust_no like @customerNo) and
			                    --( t_fm_recpay_master.ralvibex_type = '2') and
			                    t_fm_recpay_master.trans_no <> 'RV'
	                    group by	t_fm_recpay_master.supcust_no,   
                             t_fm_recpay_master.work_date,   
                             t_fm_recpay_master.confirm_man,   
                             t_fm_recpay_master.approve_flag,   
                             t_fm_recpay_master.sheet_no ,
                             t_fm_recpay_master.pay_way,
                             t_fm_recpay_master.memo

			                ";
                // The pay_way column is replaced by the payment name whose pay_flag is '2' or '0'.
                // If one pay_way has rows under both flags, that subquery returns two values and
                // SQL Server stops with an error.
                SqlParameter[] paramsName = GetParam(model);
                dataModel.OrderStr = " supcust_no asc";

                return GCommonDal.GetPagingData(dataModel, strSql, paramsName);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 客户费用明细账
        /// </summary>
        public DataTable GetFimCusChargeDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Joins each flow row to the charge sheet named by its voucher_no and to every detail
            // line of that sheet. A sheet with three lines therefore yields three rows that repeat
            // the same should_amt, already_amt and remain_amt.
            try
            {
                // Only approved charge sheets (approve_flag '1') whose trans_no is not 'RC' pass,
                // and ralvibex_type is not checked. The branch filter tests the customer's own
                // branch_no in t_bd_supcust_info rather than the flow's. charge_name is looked up
                // under pay_flag '4', so a charge code with no such payment row gets NULL. sub_amt
                // is multiplied by inout_flag, so its sign follows the sheet's direction.
                string strSql = @"  
SELECT  t_fm_recpay_flow.supcust_no ,
        sup_name = ( SELECT sup_name
                     FROM   t_bd_supcust_info
                     WHERE  supcust_no = t_fm_recpay_flow.supcust_no
                   ) ,
        t_fm_charge_master.memo ,
        t_fm_recpay_flow.should_amt ,
        t_fm_recpay_flow.already_amt ,
        --other_amt = ISNULL(t_fm_recpay_flow.other_amt, 0) ,
        remain_amt = should_amt - already_amt,-- - ISNULL(other_amt, 0) ,
        t_fm_recpay_flow.sheet_amt ,
        t_fm_recpay_flow.voucher_no ,
        t_fm_recpay_flow.oper_date ,
        t_fm_recpay_flow.ralvibex_date ,
        t_fm_recpay_flow.pay_date ,
                                 --branch_no=(select branch_no from t_wm_sheet_master where sheet_no=   t_fm_recpay_flow.voucher_no),
                                 --branch_name=(select branch_name from t_bd_branch_info where branch_no =(select distinct branch_no from t_wm_sheet_master where sheet_no=   t_fm_recpay_flow.voucher_no)),
        stock_amt = ISNULL(( SELECT SUM(stock_qty * avg_cost)
                             FROM   t_im_branch_stock
                             WHERE  item_no IN (
                                    SELECT  item_no
                                    FROM    t_bd_item_info
                                    WHERE   main_supcust = t_fm_recpay_flow.supcust_no )
                           ), 0) ,
        t_fm_charge_detail.charge_no ,
        ( SELECT    pay_name
          FROM      t_bd_payment_info
          WHERE     pay_way = t_fm_charge_detail.charge_no
                    AND pay_flag = '4'
        ) AS charge_name ,
        t_fm_charge_master.inout_flag ,
        sub_amt = t_fm_charge_detail.sub_amt * t_fm_charge_master.inout_flag
FROM    t_fm_recpay_flow ,
        t_fm_charge_master ,
        t_fm_charge_detail ,
        t_bd_supcust_info
WHERE   ( t_fm_recpay_flow.voucher_no = t_fm_charge_master.sheet_no )
        AND ( t_bd_supcust_info.branch_no LIKE @branchNo )
        AND ( t_fm_recpay_flow.supcust_no = t_bd_supcust_info.supcust_no )
        AND ( t_fm_charge_master.sheet_no = t_fm_charge_detail.sheet_no )
        AND ( ISNULL(t_bd_supcust_info.region_no, '') LIKE @customerArea )
        AND ( t_fm_charge_master.trans_no <> 'RC' )
        AND ( t_fm_charge_master.approve_flag = '1' )
        AND ( t_fm_recpay_flow.supcust_no LIKE @customerNo )
        AND ( t_fm_recpay_flow.oper_date BETWEEN @beginDate
                                         AND     @endDate )  
			                ";
                SqlParameter[] paramsName = GetParam(model);
                dataModel.OrderStr = " supcust_no asc";

                // Returns the page of charge lines, sorted by customer code like the other
                // customer reports.
                return GCommonDal.GetPagingData(dataModel, strSql, paramsName);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// Runs exactly the same SQL text, parameters and ordering as GetFimCusRecpayDetail, so
        /// both return the same rows for the same inputs. A change to one must be copied to the
        /// other if they are to stay alike.
        /// </summary>
        public DataTable GetFimCusRecpayDetailByCus(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // memo takes its source from trans_no in the same way as GetFimCusRecpayDetail:
                // 'SO' or 'RI' read the sheet master, and all other codes read the charge master.
                string strSql = @"  
SELECT  t_fm_recpay_flow.supcust_no ,
        sup_name = ( SELECT sup_name
                     FROM   t_bd_supcust_info
                     WHERE  supcust_no = t_fm_recpay_flow.supcust_no
                   ) ,
        t_fm_recpay_flow.should_amt ,
        t_fm_recpay_flow.already_amt ,
        --other_amt = ISNULL(t_fm_recpay_flow.other_amt, 0) ,
        t_fm_recpay_flow.sheet_amt ,
        remain_amt = should_amt - already_amt,-- - ISNULL(other_amt, 0) ,
        t_fm_recpay_flow.voucher_no ,
        t_fm_recpay_flow.oper_date ,
        t_fm_recpay_flow.ralvibex_date ,
        t_fm_recpay_flow.pay_date ,
        branch_no = t_fm_recpay_flow.branch_no ,
        branch_name = ( SELECT  branch_name
                        FROM    t_bd_branch_info
                        WHERE   branch_no = t_fm_recpay_flow.branch_no
                      ) ,
        stock_amt = ISNULL(( SELECT SUM(stock_qty * avg_cost)
                             FROM   t_im_branch_stock
                             WHERE  item_no IN (
                                    SELECT  item_no
                                    FROM    t_bd_item_info
                                    WHERE   main_supcust = t_fm_recpay_flow.supcust_no )
                           ), 0) ,
        memo = ( CASE WHEN trans_no = 'SO'
                           OR trans_no = 'RI'
                      THEN ( SELECT TOP 1
                                    ISNULL(memo, '')
                             FROM   t_wm_sheet_master
                             WHERE  sheet_no = t_fm_recpay_flow.voucher_no
                           )
                      ELSE ( SELECT TOP 1
                                    ISNULL(memo, '')
                             FROM   t_fm_charge_master
                             WHERE  sheet_no = t_fm_recpay_flow.voucher_no
                           )
                 END ) ,
        trans_no
FROM    t_fm_recpay_flow ,
        t_bd_supcust_info
WHERE   ( t_fm_recpay_flow.supcust_no LIKE @customerNo )
        AND ( t_fm_recpay_flow.branch_no LIKE @branchNo )
        AND ( t_fm_recpay_flow.supcust_no = t_bd_supcust_info.supcust_no )
        AND ( t_fm_recpay_flow.oper_date BETWEEN @beginDate
                                         AND     @endDate )
        AND ( ISNULL(t_bd_supcust_info.region_no, '') LIKE @customerArea )
        AND ( t_fm_recpay_flow.ralvibex_type = 'C' ) 
			                ";
                SqlParameter[] paramsName = GetParam(model);
                dataModel.OrderStr = " supcust_no asc";

                return GCommonDal.GetPagingData(dataModel, strSql, paramsName);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This mirrors GetFimCusChargeDetail but keeps only 'RC' charge sheets and also requires
        /// ralvibex_type 'C'. The branch filter again tests t_bd_supcust_info.branch_no. sub_amt carries
        /// the sign of inout_flag; for example, sub_amt 80 with inout_flag -1 gives -80.
        /// </summary>
        public DataTable GetFimCusRepaidDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Each output row is one charge detail line, and the flow amounts are repeated for
            // every line of the same sheet. Totals of should_amt over this result therefore count
            // a sheet once per line.
            try
            {
                // Only approved sheets pass, tested with approve_flag = '1', the same test used
                // for non-RC charges. stock_amt is computed again for each line, so all lines of
                // one customer carry the same stock value.
                string strSql = @"  
SELECT  t_fm_recpay_flow.supcust_no ,
        sup_name = ( SELECT sup_name
                     FROM   t_bd_supcust_info
                     WHERE  supcust_no = t_fm_recpay_flow.supcust_no
                   ) ,
        t_fm_charge_master.memo ,
        t_fm_recpay_flow.should_amt ,
        t_fm_recpay_flow.already_amt ,
        --other_amt = ISNULL(t_fm_recpay_flow.other_amt, 0) ,
        remain_amt = should_amt - already_amt,-- - ISNULL(other_amt, 0) ,
        t_fm_recpay_flow.sheet_amt ,
        t_fm_recpay_flow.voucher_no ,
        t_fm_recpay_flow.oper_date ,
        t_fm_recpay_flow.ralvibex_date ,
        t_fm_recpay_flow.pay_date ,
                                     --branch_no=(select branch_no from t_wm_sheet_master where sheet_no=   t_fm_recpay_flow.voucher_no),
                                     --branch_name=(select branch_name from t_bd_branch_info where branch_no =(select distinct branch_no from t_wm_sheet_master where sheet_no=   t_fm_recpay_flow.voucher_no)),
        stock_amt = ISNULL(( SELECT SUM(stock_qty * avg_cost)
                             FROM   t_im_branch_stock
                             WHERE  item_no IN (
                                    SELECT  item_no
                                    FROM    t_bd_item_info
                                    WHERE   main_supcust = t_fm_recpay_flow.supcust_no )
                           ), 0) ,
        t_fm_charge_detail.charge_no ,
        ( SELECT    pay_name
          FROM      t_bd_payment_info
          WHERE     pay_way = t_fm_charge_detail.charge_no
                    AND pay_flag = '4'
        ) AS charge_name ,
        t_fm_charge_master.inout_flag ,
        sub_amt = t_fm_charge_detail.sub_amt * t_fm_charge_master.inout_flag
FROM    t_fm_recpay_flow ,
        t_fm_charge_master ,
        t_fm_charge_detail ,
        t_bd_supcust_info
WHERE   ( t_fm_recpay_flow.voucher_no = t_fm_charge_master.sheet_no )
        AND ( t_bd_supcust_info.branch_no LIKE @branchNo )
        AND ( t_fm_recpay_flow.supcust_no = t_bd_supcust_info.supcust_no )
        AND ( t_fm_charge_master.sheet_no = t_fm_charge_detail.sheet_no )
        AND ( t_fm_charge_master.trans_no = 'RC' )
        AND ( ISNULL(t_bd_supcust_info.region_no, '') LIKE @customerArea )
        AND ( t_fm_charge_master.approve_flag = '1' )
        AND ( t_fm_recpay_flow.supcust_no LIKE @customerNo )
        AND ( t_fm_recpay_flow.oper_date BETWEEN @beginDate
                                         AND     @endDate )
        AND ( t_fm_recpay_flow.ralvibex_type = 'C' )
			                ";
                // The parameter array must still supply @branchNo, which this query compares with
                // the customer record's branch_no.
                SqlParameter[] paramsName = GetParam(model);
                dataModel.OrderStr = " supcust_no asc";

                return GCommonDal.GetPagingData(dataModel, strSql, paramsName);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Totals fee_amount of approved cash sheets whose trans_no is 'AO' or 'BO', giving one row
        /// per fee code and branch over the work_date range.
        /// </summary>
        public DataTable GetFimAoAnalysis(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            StringBuilder strSql = new StringBuilder();
            // Grouping by fee_code together with branch_no and branch_name means a fee used in two
            // branches yields two rows. For example, AO and BO amounts of 20 and 30 for one fee in
            // one branch give sheet_amount_out 50. fee_name is looked up under pay_flag '6', and
            // the branch name comes from an inner join, so sheets of a branch missing from
            // t_bd_branch_info are dropped.
            strSql.Append(@"SELECT t_fm_cash_master.branch_no,
            t_bd_branch_info.branch_name as branch_name,
            fee_code =  t_fm_cash_detail.fee_code ,
            fee_name = (select pay_name From t_bd_payment_info where pay_flag = '6' and pay_way = t_fm_cash_detail.fee_code),
            sheet_amount_out = sum(fee_amount)--sum(case left(t_fm_cash_detail.sheet_no,2) when 'AO' then fee_amount  Else 0 end)
            
            FROM t_fm_cash_master,t_fm_cash_detail,t_bd_branch_info
            WHERE ( t_fm_cash_master.work_date between @beginDate and @endDate  ) AND
            (t_fm_cash_master.branch_no = t_bd_branch_info.branch_no) AND  
            ( t_fm_cash_master.approve_flag = '1' ) and 
            (t_fm_cash_master.sheet_no = t_fm_cash_detail.sheet_no) and
            (t_fm_cash_master.trans_no in('AO','BO')) and
            ( t_fm_cash_master.branch_no like @branch_no ) and
            (isnull(t_fm_cash_detail.fee_code,'') like @fee_code)    
              group by fee_code,t_fm_cash_master.branch_no,t_bd_branch_info.branch_name          
        ");
            // Parameters are built here rather than by GetParam, under the names @branch_no and
            // @fee_code that the text above uses. Dates go through Convert.ToDateTime and are
            // passed as 'yyyy-MM-dd HH:mm:ss' strings for the inclusive BETWEEN. The '{0}%' format
            // makes a prefix match: BranchNo '01' gives '01%', which matches '01' and '0105', and
            // an empty or null value gives '%', which matches everything. Null fee codes become an
            // empty string first, so they pass only when the pattern is '%'.
            SqlParameter[] paraName = new SqlParameter[] {
                new SqlParameter("@beginDate",System.Convert.ToDateTime(model.BeginDate).ToString("yyyy-MM-dd HH:mm:ss")),
                new SqlParameter("@endDate",System.Convert.ToDateTime(model.EndDate).ToString("yyyy-MM-dd HH:mm:ss")),
                new SqlParameter("@branch_no",string.Format( "{0}%",model.BranchNo)),
                new SqlParameter("@fee_code",string.Format("{0}%",model.FeeCode))
            };
            // dataModel.OrderStr is not assigned here, unlike the customer reports, so it keeps
            // whatever value the caller set.
            return GCommonDal.GetPagingData(dataModel, strSql.ToString(), paraName);

        }


        /// <summary>
        /// Lists every detail line of approved cash sheets with the master fields repeated, over
        /// the work_date range. There is no trans_no condition here, unlike GetFimAoAnalysis, so
        /// every cash sheet type is included. branch_name comes from a subquery instead of a join,
        /// so a branch missing from t_bd_branch_info still appears with a NULL name.
        /// </summary>
        public DataTable GetFimAoDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            StringBuilder strSql = new StringBuilder();
            // order_mans is the result of the database function dbo.fn_get_oper_name applied to
            // order_man. pay_wayName and fee_name are both looked up under pay_flag '6', and
            // either is NULL when no payment row matches.
            strSql.Append(@"SELECT sheet_no=t_fm_cash_master.sheet_no,   
                trans_no=t_fm_cash_master.trans_no,   
                branch_no=t_fm_cash_master.branch_no, 
                branch_name = (select branch_name from t_bd_branch_info where branch_no = t_fm_cash_master.branch_no),  
                voucher_no=t_fm_cash_master.voucher_no,   
                order_man=t_fm_cash_master.order_man,
                dbo.fn_get_oper_name (t_fm_cash_master.order_man) as order_mans, 
                pay_way=t_fm_cash_master.pay_way,   
                pay_wayName=(select  pay_name from t_bd_payment_info where pay_flag ='6' and t_bd_payment_info.pay_way = t_fm_cash_master.pay_way),
                coin_no=t_fm_cash_master.coin_no,   
                approve_flag=t_fm_cash_master.approve_flag,    
                oper_id=t_fm_cash_master.oper_id,   
                oper_date=t_fm_cash_master.oper_date,   
                confirm_man=t_fm_cash_master.confirm_man,   
                work_date=t_fm_cash_master.work_date,   
                memo=t_fm_cash_master.memo,   
                memo2=t_fm_cash_master.memo2 ,
                detail_memo = t_fm_cash_detail.memo,
                fee_code = t_fm_cash_detail.fee_code, 
                fee_name = 
                (select pay_name From t_bd_payment_info 
                where pay_way = t_fm_cash_detail.fee_code and pay_flag = '6'),
                fee_amount = (
                 t_fm_cash_detail.fee_amount  ) 
              FROM t_fm_cash_master,t_fm_cash_detail
            WHERE ( t_fm_cash_master.work_date between @beginDate and @endDate ) AND  
            ( t_fm_cash_master.approve_flag = '1' )  and
            (t_fm_cash_master.sheet_no = t_fm_cash_detail.sheet_no) and
            ( t_fm_cash_master.branch_no like @branch_no ) and
            (isnull(t_fm_cash_detail.fee_code,'') like @fee_code)
                                    ");
            // Built the same way as in GetFimAoAnalysis. The four names must match @beginDate,
            // @endDate, @branch_no and @fee_code in the text above, and the same prefix and
            // empty-value rules apply.
            SqlParameter[] paraName = new SqlParameter[] {
                new SqlParameter("@beginDate",System.Convert.ToDateTime(model.BeginDate).ToString("yyyy-MM-dd HH:mm:ss")),
                new SqlParameter("@endDate",System.Convert.ToDateTime(model.EndDate).ToString("yyyy-MM-dd HH:mm:ss")),
                new SqlParameter("@branch_no",string.Format( "{0}%",model.BranchNo)),
                new SqlParameter("@fee_code",string.Format("{0}%",model.FeeCode))
            };
            // As in GetFimAoAnalysis, no sort key is set, so the page follows the OrderStr already
            // held by dataModel.
            return GCommonDal.GetPagingData(dataModel, strSql.ToString(), paraName);

        }

    }
}
