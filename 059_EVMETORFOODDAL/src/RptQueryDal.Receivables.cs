/*
 * Builds paged report queries over VIP point-exchange flows, VIP stored-value records, and
 * customer receivable, payment and charge flows. Each of the nine methods follows the same path:
 * it composes one fixed SELECT, builds its SqlParameter array, hands both with the caller's
 * PagingDataModel to GCommonDal.GetPagingData, and returns that DataTable. The three VIP queries
 * build their parameters inline and limit branches through the operator's area_manager flag. The
 * six customer queries take parameters from GetParam(model) and set dataModel.DefaultOrder to
 * supcust_no before paging. Card, branch, type, region and customer filters are LIKE patterns, and
 * date ranges use inclusive BETWEEN.
 */
using System;
using EVMETOR.FOOD.DAL;
using System.Data.SqlClient;
using System.Data;
using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace   EVMETOR.FOOD.DAL
{
    public partial class RptQueryDal
    {

        /// <summary>
        /// VIP积分兑换查询
        /// </summary>
        /// <param name="model">参数</param>
        /// <param name="dataModel">分页对象</param>
        public System.Data.DataTable GetVipIntegralExchangeQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        { 
            // Any failure in date conversion, parameter creation or the paging call goes to the
            // catch below and is rethrown, so the caller always sees the error.
            try
            { 
 
                    // Lists point-exchange flow rows with item, member and branch details. The
                    // left joins keep a flow even when its item, branch or member row is missing.
                    // In that case the joined columns come back null and TotalAmt falls back to 0.
                    // A row must pass four filters: its item is granted to the operator in
                    // t_sys_oper_data_grant, its branch is in the operator's scope, its oper_date
                    // is in range, and its vip_no or card_id contains the card text.
                    string sqlText =@"
    SELECT t_rm_vip_good_flow.flow_no,   
         t_rm_vip_good_flow.branch_no,
		(case when t_bd_branch_info.branch_name is null then 
		 case when t_rm_vip_good_flow.branch_no='ALL' then '所有门店' else (select branch_clsname from dbo.t_bd_branch_area where branch_clsno=t_rm_vip_good_flow.branch_no) end   
		else t_bd_branch_info.branch_name end)as branch_name,   
         t_rm_vip_good_flow.card_id,   
         t_rm_vip_good_flow.vip_no,   
         t_rm_vip_good_flow.item_no,   
         t_rm_vip_good_flow.item_num,   
         t_rm_vip_good_flow.vip_num,   
         t_rm_vip_good_flow.oper_id,   
         t_rm_vip_good_flow.oper_date,   
         t_rm_vip_good_flow.memo,   
         t_rm_vip_good_flow.com_flag,  
        t_rm_vip_info.vip_name, 
         t_bd_item_info.item_name, 
		t_bd_item_info.price,
		t_bd_item_info.sale_price,  
         t_bd_item_info.item_clsno,
        ISNULL(t_rm_vip_good_flow.item_num,0) * ISNULL(t_bd_item_info.price,0) AS  TotalAmt,
		vip_tel=(select isnull(vip_tel,'') from t_rm_vip_info where card_id = t_rm_vip_good_flow.card_id),
		mobile=(select isnull(mobile,'') from t_rm_vip_info where card_id = t_rm_vip_good_flow.card_id)
    FROM t_rm_vip_good_flow left join   
         t_bd_item_info on t_rm_vip_good_flow.item_no = t_bd_item_info.item_no 
		left join t_bd_branch_info  on t_rm_vip_good_flow.branch_no = t_bd_branch_info.branch_no  
            left join t_rm_vip_info  on t_rm_vip_good_flow.card_id = t_rm_vip_info.card_id  
 WHERE    t_rm_vip_good_flow.item_no in (select item_no from t_sys_oper_data_grant where oper_id=@oper_id ) and
		( t_rm_vip_good_flow.branch_no in(
						select branch_no from t_bd_branch_info where branch_clsno = (select group_id from t_sys_operator where oper_id=@oper_id and area_manager = '1')
						union  select branch_no from t_bd_branch_info  where (select area_manager from t_sys_operator where oper_id=@oper_id) = '0')) and 
         ( t_rm_vip_good_flow.oper_date between @beginDate and @endDate ) and  
         ( t_rm_vip_good_flow.vip_no like @card_id or t_rm_vip_good_flow.card_id like @card_id)   and
		( t_rm_vip_good_flow.branch_no LIKE @branch_no) 
";

                    // Both dates are sent as "yyyy-MM-dd HH:mm:ss" strings, and BETWEEN includes
                    // both ends. If EndDate carries no time, it becomes 00:00:00 and later flows
                    // that day fall outside the range. CardID "123" becomes "%123%" and matches
                    // "A1234". An empty CardID gives "%%", which matches every non-null value.
                    // BranchNo "01" becomes "01%" and matches "01" and "012". A null or empty
                    // BranchNo gives "%".
                    SqlParameter[] spsa = new SqlParameter[]{
                new SqlParameter("@beginDate", Convert.ToDateTime(model.BeginDate).ToString("yyyy-MM-dd HH:mm:ss")),
                new SqlParameter("@endDate", Convert.ToDateTime(model.EndDate).ToString("yyyy-MM-dd HH:mm:ss")), 
                new SqlParameter("@card_id", string.Format("%{0}%", model.CardID)), 
                 new SqlParameter("@branch_no", model.BranchNo + "%"),
                new SqlParameter("@oper_id", model.OperID)
                                         };

                    // dataModel is passed through untouched; unlike the customer queries, no
                    // DefaultOrder is set here.
                    DataTable dt = GCommonDal.GetPagingData(dataModel, sqlText, spsa);

                    return dt;
            }
            catch (Exception ex)
            {
                // Rethrows the caught exception to the caller.
                throw ex;
            }
        }
        
        /// <summary>
        /// 会员充值金额查询
        /// </summary>
        /// <param name="model">参数</param>
        /// <param name="dataModel">分页对象</param>
        public System.Data.DataTable GetVipRechargeRecordsQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        { 
            // Same error path as the other methods: the exception is caught and rethrown.
            try
            { 
 
                    // Lists stored-value records whose oper_type is '4', '6', 'G' or 'H'. The
                    // comma joins are inner joins, so a record is dropped if its card, branch or
                    // card type has no matching row. yh_amt is the amount charged minus the amount
                    // actually paid, with a null real_amt read as 0. For example, consum_amt 100
                    // with real_amt 90 gives 10. pay_way and rate use top 1 with no ORDER BY, so
                    // if several payment rows share a payway, which one is used is not fixed. The
                    // card_type LIKE '%' test only requires a non-null card_type.
                    string sqlText =@"
    SELECT t_rm_vip_savelist.flow_id,   
         t_rm_vip_savelist.card_id,   
         t_rm_vip_savelist.card_no,
         t_rm_vip_info.vip_name,   
         t_rm_vip_info.card_type, 
            t_rm_vip_type.type_name,  
         t_rm_vip_savelist.branch_no,
         t_bd_branch_info.branch_name,   
         t_rm_vip_savelist.oper_type,   
         t_rm_vip_savelist.oper_id,   
         t_rm_vip_savelist.ope_date,   
         t_rm_vip_savelist.flow_no,   
         t_rm_vip_savelist.consum_amt,   
         t_rm_vip_savelist.ralvibex_num,   
         t_rm_vip_savelist.new_cardno,   
         t_rm_vip_savelist.oper_des,   
         t_rm_vip_savelist.memo,   
         t_rm_vip_savelist.com_flag,
            t_rm_vip_savelist.consum_amt - isnull(t_rm_vip_savelist.real_amt,0) AS yh_amt,
         f_branch_no = t_rm_vip_info.branch_no,
         f_branch_name = (select branch_name from t_bd_branch_info where t_bd_branch_info.branch_no = t_rm_vip_info.branch_no),
		isnull(t_rm_vip_savelist.real_amt,0) as real_amt,
		pay_way = (select top 1 pay_name from t_bd_payment_info where pay_way =  t_rm_vip_savelist.payway),
		rate = (select top 1 rate from t_bd_payment_info where pay_way =  t_rm_vip_savelist.payway)
    FROM t_rm_vip_savelist,t_bd_branch_info ,t_rm_vip_info,t_rm_vip_type 
   WHERE (t_rm_vip_savelist.card_id=t_rm_vip_info.card_id) and 
         ( t_rm_vip_savelist.branch_no = t_bd_branch_info.branch_no ) and 
          (t_rm_vip_info.card_type = t_rm_vip_type.type_id) and 
		( t_rm_vip_savelist.branch_no in(
						select branch_no from t_bd_branch_info where branch_clsno = (select group_id from t_sys_operator where oper_id=@oper_id and area_manager = '1')
						union  select branch_no from t_bd_branch_info  where (select area_manager from t_sys_operator where oper_id=@oper_id) = '0')) and 
         ( t_rm_vip_savelist.ope_date between @beginDate and @endDate  ) AND  
         ( t_rm_vip_savelist.card_id like @card_id )   and
		( t_rm_vip_savelist.branch_no LIKE @branch_no) and 
		( t_rm_vip_info.card_type like '%') and
         ( t_rm_vip_savelist.oper_type = '4' or 
		  t_rm_vip_savelist.oper_type = '6' or 
		  t_rm_vip_savelist.oper_type = 'G' or
           t_rm_vip_savelist.oper_type = 'H') 
";

                    // Uses the same parameter set as the point-exchange query. @card_id is matched
                    // against card_id only, with a contains pattern. @oper_id feeds both branches
                    // of the branch-scope union.
                    SqlParameter[] spsa = new SqlParameter[]{
                new SqlParameter("@beginDate", Convert.ToDateTime(model.BeginDate).ToString("yyyy-MM-dd HH:mm:ss")),
                new SqlParameter("@endDate", Convert.ToDateTime(model.EndDate).ToString("yyyy-MM-dd HH:mm:ss")), 
                new SqlParameter("@card_id", string.Format("%{0}%", model.CardID)), 
                 new SqlParameter("@branch_no", model.BranchNo + "%"),
                new SqlParameter("@oper_id", model.OperID)
                                         };

                    // The raw query and parameters go straight to the shared paging helper. The
                    // result is whatever page it returns.
                    DataTable dt = GCommonDal.GetPagingData(dataModel, sqlText, spsa);

                    return dt;
            }
            catch (Exception ex)
            {
                // Rethrows to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// VIP充值付款查询
        /// </summary>
        /// <param name="model">参数</param>
        /// <param name="dataModel">分页对象</param>
        public System.Data.DataTable GetVipRechargePaidQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        { 
            // Errors from any step are rethrown unchanged in the catch.
            try
            { 
 
                    // Lists stored-value rows with oper_type '5' only. The type name comes from
                    // the savelist row's own card_type, but the @card_type filter tests
                    // t_rm_vip_info.card_type. Those two can differ when a card's type has
                    // changed. Because branch_no is wrapped in isnull(...,''), a row with no
                    // branch still passes when the branch pattern is just "%". The inner join to
                    // t_bd_branch_info, however, still needs a matching branch.
                    string sqlText =@"  SELECT t_rm_vip_savelist.flow_id,   
                     t_rm_vip_savelist.card_id,   
                     t_rm_vip_info.card_no,   
                     t_rm_vip_savelist.card_type,
                     type_name = (select t_rm_vip_type.type_name from t_rm_vip_type where t_rm_vip_type.type_id = t_rm_vip_savelist.card_type),   
                     t_rm_vip_savelist.branch_no,
                     t_bd_branch_info.branch_name,   
                     t_rm_vip_savelist.oper_type,   
                     t_rm_vip_savelist.oper_id,   
                     t_rm_vip_savelist.ope_date,   
                     flow_no = t_rm_vip_savelist.flow_no,   
                     t_rm_vip_savelist.consum_amt,   
                     t_rm_vip_savelist.ralvibex_num,   
                     t_rm_vip_savelist.new_cardno,   
                     t_rm_vip_savelist.oper_des,   
                     t_rm_vip_savelist.memo,   
                     t_rm_vip_savelist.com_flag,   
                     t_rm_vip_info.vip_name,
                     f_branch_no = t_rm_vip_info.branch_no,
                     f_branch_name = (select branch_name from t_bd_branch_info where t_bd_branch_info.branch_no = t_rm_vip_info.branch_no) 
                FROM t_rm_vip_savelist,   
                     t_rm_vip_info,
                     t_bd_branch_info  
               WHERE ( t_rm_vip_savelist.card_id = t_rm_vip_info.card_id ) and
                     ( t_rm_vip_savelist.branch_no = t_bd_branch_info.branch_no ) and  			
			            ( t_rm_vip_savelist.branch_no in(
						            select branch_no from t_bd_branch_info where branch_clsno = (select group_id from t_sys_operator where oper_id=@oper_id and area_manager = '1')
						            union  select branch_no from t_bd_branch_info  where (select area_manager from t_sys_operator where oper_id=@oper_id) = '0')) and
                     ( t_rm_vip_savelist.ope_date between @beginDate and @endDate  ) AND  
                     ( t_rm_vip_savelist.card_id like @card_id ) AND  
                     ( t_rm_vip_savelist.oper_type = '5' ) AND 
			            ( t_rm_vip_info.card_type like @card_type )  AND  
                     ( isnull(t_rm_vip_savelist.branch_no,'') like @branch_no)
    
                                                ";

                    // VipType is used as a prefix. "1" becomes "1%" and matches types "1" and
                    // "10". An empty VipType matches every type. The other parameters mirror the
                    // two VIP queries above.
                    SqlParameter[] spsa = new SqlParameter[]{
                new SqlParameter("@beginDate", Convert.ToDateTime(model.BeginDate).ToString("yyyy-MM-dd HH:mm:ss")),
                new SqlParameter("@endDate", Convert.ToDateTime(model.EndDate).ToString("yyyy-MM-dd HH:mm:ss")), 
                new SqlParameter("@card_id", string.Format("%{0}%", model.CardID)), 
                new SqlParameter("@card_type", string.Format("{0}%", model.VipType)),
                 new SqlParameter("@branch_no", model.BranchNo + "%"),
                new SqlParameter("@oper_id", model.OperID)
                                         };

                    // Paging runs without a DefaultOrder being set here.
                    DataTable dt = GCommonDal.GetPagingData(dataModel, sqlText, spsa);

                    // Returns the page table as produced by GetPagingData.
                    return dt;
            }
            catch (Exception ex)
            {
                // Rethrows to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// 客户应收、应补、核销查询
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public System.Data.DataTable GetFimCusDueExpire(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Every customer query below shares this shape: an SQL string, GetParam(model), a
            // default order, then the paging call.
            try
            {
                // A row counts as due when should_amt and already_amt plus other_amt still differ
                // after rounding to 2 places. For example, 100.004 against 100.00 is treated as
                // settled. Only ralvibex_type 'C' rows are included, and the date range applies to
                // ralvibex_date.
                string sql = @"  
                  SELECT t_fm_recpay_flow.supcust_no,   
                 sup_name = ( select sup_name from t_bd_supcust_info where supcust_no = t_fm_recpay_flow.supcust_no ) ,   
                 t_fm_recpay_flow.voucher_no,   
                 should_amt = t_fm_recpay_flow.should_amt,   
                 already_amt = t_fm_recpay_flow.already_amt, 
                 other_amt = isnull(t_fm_recpay_flow.other_amt,0),  
                 t_fm_recpay_flow.ralvibex_date ,
			        stock_amt=isnull((select sum(stock_qty*avg_cost) from t_im_branch_stock 
where item_no in ( select item_no from t_bd_item_info 
										  where main_supcust=t_fm_recpay_flow.supcust_no)),0),
			      branch_no=t_fm_recpay_flow.branch_no,
                 remain_amt = should_amt -  already_amt - isnull(t_fm_recpay_flow.other_amt,0),  
                 branch_name=(select branch_name from t_bd_branch_info where branch_no =t_fm_recpay_flow.branch_no),
                 t_fm_recpay_flow.pay_date   
            FROM t_fm_recpay_flow  ,
			        t_bd_supcust_info
           WHERE ( round(t_fm_recpay_flow.should_amt,2) <> round((t_fm_recpay_flow.already_amt + isnull(t_fm_recpay_flow.other_amt,0)),2) ) and
			        ( t_fm_recpay_flow.ralvibex_date between @beginDate and @endDate ) AND
                    ( t_fm_recpay_flow.branch_no like @branchNo) and
			        ( t_fm_recpay_flow.supcust_no = t_bd_supcust_info.supcust_no ) and 
			        ( isnull(t_bd_supcust_info.region_no,'') like @customerArea ) and
                 ( t_fm_recpay_flow.supcust_no like @customerNo )  and
			        ( t_fm_recpay_flow.ralvibex_type = 'C' )
			                ";
                // The SQL names @beginDate, @endDate, @branchNo, @customerArea and @customerNo, so
                // the array from GetParam has to carry those exact names.
                SqlParameter[] param = GetParam(model);
                // This sets the sort on the caller's dataModel. The value stays on that object
                // after this method returns.
                dataModel.DefaultOrder = " supcust_no asc";
                // Each output row is one recpay flow. remain_amt is should_amt minus already_amt
                // minus other_amt. For example, 500 − 300 − 20 gives 180. stock_amt sums stock_qty
                // × avg_cost across t_im_branch_stock for every item whose main_supcust is this
                // customer, and is 0 when there are none.
                return GCommonDal.GetPagingData(dataModel, sql, param);
            }
            catch (Exception ex)
            {
                // Rethrows to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// 客户应收账款汇总信息
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public System.Data.DataTable GetFimCusPayableSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Exceptions are rethrown from the catch below.
            try
            {
                // Rolls flows up to one row per customer. There is no settled-row filter, so fully
                // paid flows still add to the totals. The date range is tested on oper_date, not
                // ralvibex_date. Take two flows, 100/60/0 and 50/50/0. They give should_amt 150,
                // already_amt 110 and remain_amt 40. sup_name and stock_amt depend only on
                // supcust_no, so they can sit beside the aggregates under this GROUP BY.
                string sql = @"  
                    SELECT t_fm_recpay_flow.supcust_no,   
		sup_name = (select sup_name from t_bd_supcust_info where supcust_no = t_fm_recpay_flow.supcust_no ),   
         should_amt = sum(t_fm_recpay_flow.should_amt),   
         already_amt = sum(t_fm_recpay_flow.already_amt), 
         other_amt = sum(isnull(t_fm_recpay_flow.other_amt,0)),  
         sheet_amt = sum(t_fm_recpay_flow.sheet_amt),   
		 remain_amt = sum(should_amt -  already_amt - isnull(other_amt,0)),
		stock_amt=isnull((select sum(stock_qty*avg_cost) from t_im_branch_stock 
			where item_no in ( select item_no from t_bd_item_info 
									  where main_supcust=t_fm_recpay_flow.supcust_no)),0)
	FROM  t_fm_recpay_flow ,
			t_bd_supcust_info 
	WHERE ( t_fm_recpay_flow.supcust_no like @customerNo ) and
            ( t_fm_recpay_flow.branch_no like @branchNo) and
			( t_fm_recpay_flow.supcust_no = t_bd_supcust_info.supcust_no ) and 
			( isnull(t_bd_supcust_info.region_no,'') like @customerArea ) and
      	   	( t_fm_recpay_flow.oper_date between @beginDate and @endDate)  and
			( t_fm_recpay_flow.ralvibex_type = 'C' )
	GROUP BY t_fm_recpay_flow.supcust_no
			                ";
                // Same parameter names as the other customer queries.
                SqlParameter[] param = GetParam(model);
                // The summary has one row per supcust_no, so this default sort gives each customer
                // a single, ordered position.
                dataModel.DefaultOrder = " supcust_no asc";
                // Returns the paged summary table.
                return GCommonDal.GetPagingData(dataModel, sql, param);
            }
            catch (Exception ex)
            {
                // Rethrows to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// 客户应收账款明细
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public System.Data.DataTable GetFimCusPayableDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // The catch rethrows any failure.
            try
            {
                // Lists only unsettled flows, using the same 2-decimal rounding test as the due
                // query. The date range is tested on oper_date. sale_id reads order_man from the
                // sheet whose number equals voucher_no, and is null when no such sheet exists.
                // sale_name then takes the first operator with that id. The sale_id subquery
                // expects at most one sheet per sheet_no, or SQL Server raises an error.
                string sql = @"  
                      SELECT t_fm_recpay_flow.supcust_no,   
                             sup_name = ( select sup_name from t_bd_supcust_info where supcust_no = t_fm_recpay_flow.supcust_no ),   
                             t_fm_recpay_flow.should_amt,   
                             t_fm_recpay_flow.already_amt, 
                             other_amt=isnull(t_fm_recpay_flow.other_amt,0),  
                             t_fm_recpay_flow.sheet_amt,   
                             t_fm_recpay_flow.voucher_no,   
                             t_fm_recpay_flow.oper_date,   
                             t_fm_recpay_flow.ralvibex_date,   
                             t_fm_recpay_flow.pay_date,
                             branch_no=t_fm_recpay_flow.branch_no,
                             branch_name=(select branch_name from t_bd_branch_info where branch_no =t_fm_recpay_flow.branch_no),
			                    remain_amt = should_amt -  already_amt - isnull(other_amt,0),
			                    stock_amt=isnull((select sum(stock_qty*avg_cost) from t_im_branch_stock 
				                    where item_no in ( select item_no from t_bd_item_info 
										                      where main_supcust=t_fm_recpay_flow.supcust_no)),0),
			                    sale_id = (select order_man from t_wm_sheet_master where sheet_no = t_fm_recpay_flow.voucher_no),
			                    sale_name = (select top 1 oper_name from t_sys_operator where oper_id =(select order_man from t_wm_sheet_master where sheet_no = t_fm_recpay_flow.voucher_no))
                        FROM t_fm_recpay_flow ,
			                    t_bd_supcust_info
                       WHERE ( t_fm_recpay_flow.supcust_no like @customerNo )  and
                               ( t_fm_recpay_flow.branch_no like @branchNo) and
			                    ( t_fm_recpay_flow.supcust_no = t_bd_supcust_info.supcust_no ) and 
			                    ( isnull(t_bd_supcust_info.region_no,'') like @customerArea ) and
      	                    ( round(t_fm_recpay_flow.should_amt ,2)<> round(t_fm_recpay_flow.already_amt + isnull(t_fm_recpay_flow.other_amt,0),2) ) and
 		                    ( t_fm_recpay_flow.oper_date between @beginDate and  @endDate)  and
			                    ( t_fm_recpay_flow.ralvibex_type = 'C' )
			                ";
                // Reuses the customer parameter set.
                SqlParameter[] param = GetParam(model);
                // Sorts by customer unless the paging model is given another order.
                dataModel.DefaultOrder = " supcust_no asc";
                // Returns the detail page.
                return GCommonDal.GetPagingData(dataModel, sql, param);
            }
            catch (Exception ex)
            {
                // Rethrows to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// 客户应收款项明细
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public System.Data.DataTable GetFimCusRecpayDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // The catch rethrows any failure.
            try
            {
                // Lists every type 'C' flow in the oper_date range, settled or not, with its memo.
                // The memo comes from t_wm_sheet_master when trans_no is 'SO' or 'RI', and from
                // t_fm_charge_master otherwise. The isnull turns a null memo into '', but a
                // voucher with no sheet row yields null, because top 1 then returns nothing.
                string sql = @"  
                        SELECT t_fm_recpay_flow.supcust_no,   
                             sup_name = ( select sup_name from t_bd_supcust_info where supcust_no = t_fm_recpay_flow.supcust_no ),   
                             t_fm_recpay_flow.should_amt,   
                             t_fm_recpay_flow.already_amt,
                             other_amt = isnull(t_fm_recpay_flow.other_amt,0),   
                             t_fm_recpay_flow.sheet_amt,   
		                     remain_amt = should_amt -  already_amt - isnull(other_amt,0),  
                             t_fm_recpay_flow.voucher_no,   
                             t_fm_recpay_flow.oper_date,   
                             t_fm_recpay_flow.ralvibex_date,   
                             t_fm_recpay_flow.pay_date,
                             branch_no=t_fm_recpay_flow.branch_no,
                             branch_name=(select branch_name from t_bd_branch_info where branch_no =t_fm_recpay_flow.branch_no),
 			                    stock_amt=isnull((select sum(stock_qty*avg_cost) from t_im_branch_stock 
				                    where item_no in ( select item_no from t_bd_item_info 
										                      where main_supcust=t_fm_recpay_flow.supcust_no)),0),
		                     memo = (case when trans_no = 'SO' or trans_no = 'RI' then 
                                               (select top 1 isnull( memo,'') from t_wm_sheet_master where sheet_no=t_fm_recpay_flow.voucher_no)
                                     else 
                                             (select top 1 isnull( memo,'') from t_fm_charge_master where sheet_no=t_fm_recpay_flow.voucher_no)
                                     end),
                             trans_no       
                        FROM t_fm_recpay_flow ,
			                    t_bd_supcust_info
                       WHERE ( t_fm_recpay_flow.supcust_no like @customerNo )  and
                               ( t_fm_recpay_flow.branch_no like @branchNo) and
			                    ( t_fm_recpay_flow.supcust_no = t_bd_supcust_info.supcust_no ) and  
 		                    ( t_fm_recpay_flow.oper_date between @beginDate and  @endDate)  and
			                    ( isnull(t_bd_supcust_info.region_no,'') like @customerArea ) and
			                    ( t_fm_recpay_flow.ralvibex_type = 'C' )
			                ";
                // Reuses the customer parameter set.
                SqlParameter[] param = GetParam(model);
                // Sorts by customer by default.
                dataModel.DefaultOrder = " supcust_no asc";
                // Returns the paged detail rows.
                return GCommonDal.GetPagingData(dataModel, sql, param);
            }
            catch (Exception ex)
            {
                // Rethrows to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// 客户收款明细
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public System.Data.DataTable GetFimCusPaidDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // The catch rethrows any failure.
            try
            {
                // Reads payment sheets, not flows. It has one row per approved sheet, and the
                // detail amounts are summed into sheet_amt_native. Sheets with trans_no 'RV' are
                // left out, and the date range is tested on work_date. The payment name comes only
                // from pay_flag '2' or '0' rows, so another flag gives null. It has to return at
                // most one row per pay_way. approve_flag is in the GROUP BY but is fixed at 1 by
                // the filter, so it does not split groups.
                string sql = @"  
                          SELECT t_fm_recpay_master.supcust_no,  
			                    sup_name = ( select sup_name from t_bd_supcust_info where supcust_no = t_fm_recpay_master.supcust_no ) ,   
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
                            t_fm_recpay_master.pay_way

			                ";
                // Reuses the customer parameter set. The branch pattern here is tested on the
                // master's branch_no.
                SqlParameter[] param = GetParam(model);
                // Sorts by customer by default.
                dataModel.DefaultOrder = " supcust_no asc";
                // Returns the paged payment rows.
                return GCommonDal.GetPagingData(dataModel, sql, param);
            }
            catch (Exception ex)
            {
                // Rethrows to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// 客户收费明细
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public System.Data.DataTable GetFimCusChargeDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // The catch rethrows any failure.
            try
            {
                // Branch filtering here uses the customer's mbranch_no, not the branch on the
                // flow, so a flow booked at another branch is still shown. ralvibex_type is not
                // filtered.
                string sql = @"  
                            SELECT t_fm_recpay_flow.supcust_no,   
                                 sup_name =( select sup_name from t_bd_supcust_info where supcust_no = t_fm_recpay_flow.supcust_no ) ,   
                                 t_fm_recpay_flow.should_amt,   
                                 t_fm_recpay_flow.already_amt,
                                 other_amt=isnull(t_fm_recpay_flow.other_amt,0),  
		                         remain_amt = should_amt -  already_amt - isnull(other_amt,0),  
                                 t_fm_recpay_flow.sheet_amt,   
                                 t_fm_recpay_flow.voucher_no,   
                                 t_fm_recpay_flow.oper_date,   
                                 t_fm_recpay_flow.ralvibex_date,   
                                 t_fm_recpay_flow.pay_date,
                                 --branch_no=(select branch_no from t_wm_sheet_master where sheet_no=   t_fm_recpay_flow.voucher_no),
                                 --branch_name=(select branch_name from t_bd_branch_info where branch_no =(select distinct branch_no from t_wm_sheet_master where sheet_no=   t_fm_recpay_flow.voucher_no)),
 			                        stock_amt=isnull((select sum(stock_qty*avg_cost) from t_im_branch_stock 
				                        where item_no in ( select item_no from t_bd_item_info 
										                          where main_supcust=t_fm_recpay_flow.supcust_no)),0),
                                 t_fm_charge_detail.charge_no,
                                 (select pay_name from t_bd_payment_info where pay_way = t_fm_charge_detail.charge_no and pay_flag = '4') as charge_name,
                                 t_fm_charge_master.inout_flag,
			                        sub_amt=t_fm_charge_detail.sub_amt*t_fm_charge_master.inout_flag
                              FROM t_fm_recpay_flow,
				                        t_fm_charge_master,
				                        t_fm_charge_detail ,
				                        t_bd_supcust_info
                           WHERE ( t_fm_recpay_flow.voucher_no=t_fm_charge_master.sheet_no)and
                                 ( t_bd_supcust_info.mbranch_no like @branchNo) and
			                        ( t_fm_recpay_flow.supcust_no = t_bd_supcust_info.supcust_no ) and  
                                 ( t_fm_charge_master.sheet_no=t_fm_charge_detail.sheet_no) and
			                        ( isnull(t_bd_supcust_info.region_no,'') like @customerArea ) and
                                 ( t_fm_charge_master.trans_no <>'RC') and
                                 ( t_fm_charge_master.approve_flag='1') and
                                 ( t_fm_recpay_flow.supcust_no like @customerNo )  and
 			                        ( t_fm_recpay_flow.oper_date between @beginDate and  @endDate)  

			                ";
                // The query joins flow → charge master → charge detail. That yields one row per
                // charge detail line, so a flow's should/already/remain amounts repeat on each of
                // its lines. sub_amt is the line amount times inout_flag. With an inout_flag of
                // -1, a 30 line becomes -30. Only approved ('1') charge sheets with trans_no other
                // than 'RC' appear.
                SqlParameter[] param = GetParam(model);
                // Sorts by customer by default.
                dataModel.DefaultOrder = " supcust_no asc";
                // Returns the paged charge rows.
                return GCommonDal.GetPagingData(dataModel, sql, param);
            }
            catch (Exception ex)
            {
                // Rethrows to the caller.
                throw ex;
            }
        }
    }
}
