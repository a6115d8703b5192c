/*
 * Builds the SQL behind customer statement, customer receipt, branch expense, branch shared-fee
 * and customer sales reports, and returns each result as a paged DataTable. Each method puts
 * together a fixed query with named parameters. The three sales summaries also append the
 * GetGrantSQL fragment before their GROUP BY. Parameters come from GetParam(model) or are built
 * inline as prefix LIKE patterns and formatted date strings. Everything then goes to
 * GCommonDal.GetPagingData with the caller's PagingDataModel. The methods share no state beyond
 * the objects passed in.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.DAL.Common;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 报表查询数据层
    /// </summary>
    public partial class RptQueryDal
    {
        /// <summary>
        /// 用于客户对帐表
        /// </summary>
        public DataTable GetFimCusRecpayDetailByCus(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Exceptions raised while building parameters or running the query are caught and
            // rethrown to the caller unchanged.
            try
            {
                // One row per customer receivable flow row of type 'C'. remain_amt is should_amt
                // minus already_amt minus other_amt, with a null other_amt counted as 0, so should
                // 500, already 300 and other null gives 200. stock_amt adds stock_qty*avg_cost
                // over all t_im_branch_stock rows for items whose main_supcust is this customer,
                // and it is not narrowed by @branchNo. memo is read from the sheet master for SO
                // and RI flows and from the charge master otherwise.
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
                // The SQL names @customerNo, @branchNo, @beginDate, @endDate and @customerArea, so
                // GetParam must supply all of them. SQL Server rejects the command if a referenced
                // variable is left undeclared.
                SqlParameter[] param = this.GetParam(model);
                // The order uses the supcust_no output column and is set on dataModel before that
                // object is handed to the paging call.
                dataModel.DefaultOrder = " supcust_no asc";
                return GCommonDal.GetPagingData(dataModel, sql, param);
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        /// <summary>
        /// 用于客户收款明细表
        /// </summary>
        public DataTable GetFimCusRepaidDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Failures are rethrown as they are, the same as in the customer statement method.
            try
            {
                // The inner joins to charge master and detail repeat a flow row once per charge
                // detail line, so should_amt, already_amt and remain_amt appear on each of those
                // lines. sub_amt is multiplied by inout_flag: sub_amt 50 with inout_flag -1 yields
                // -50. Only approved 'RC' charge sheets take part. The branch filter tests the
                // customer's mbranch_no rather than the flow's branch_no.
                string sql = @"  
                              SELECT t_fm_recpay_flow.supcust_no,   
                                     sup_name =  ( select sup_name from t_bd_supcust_info where supcust_no = t_fm_recpay_flow.supcust_no ) ,   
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
                                  FROM  t_fm_recpay_flow,
				                            t_fm_charge_master,
				                            t_fm_charge_detail ,
				                            t_bd_supcust_info
                               WHERE ( t_fm_recpay_flow.voucher_no=t_fm_charge_master.sheet_no)and
                                       ( t_bd_supcust_info.mbranch_no like @branchNo) and
			                            ( t_fm_recpay_flow.supcust_no = t_bd_supcust_info.supcust_no ) and 
                                     ( t_fm_charge_master.sheet_no=t_fm_charge_detail.sheet_no) and
                                     ( t_fm_charge_master.trans_no ='RC') and
			                            ( isnull(t_bd_supcust_info.region_no,'') like @customerArea ) and
                                     ( t_fm_charge_master.approve_flag='1') and
                                     ( t_fm_recpay_flow.supcust_no like @customerNo )  and
 			                            ( t_fm_recpay_flow.oper_date between @beginDate and  @endDate)  and
			                            ( t_fm_recpay_flow.ralvibex_type = 'C' )
			                ";
                // The same GetParam parameter set is reused, so @customerNo, @branchNo,
                // @customerArea and the two dates must all be present.
                SqlParameter[] param = this.GetParam(model);
                // supcust_no is the paging order, the same as in the statement report.
                dataModel.DefaultOrder = " supcust_no asc";
                return GCommonDal.GetPagingData(dataModel, sql, param);
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        /// <summary>
        /// 用于门店其他费用分析汇总
        /// </summary>
        public DataTable GetFimAoAnalysis(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {

            // Sums fee_amount per branch and fee_code over approved cash sheets of trans_no AO or
            // BO whose work_date is in range. fee_name is looked up among payment entries with
            // pay_flag '5'. Unlike the GetParam-based reports, this method has no try/catch, so
            // errors go straight to the caller.
            StringBuilder sbSql = new StringBuilder();

            sbSql.Append(@"SELECT t_fm_cash_master.branch_no,
            dbo.fn_get_branch_name(t_fm_cash_master.branch_no) as branch_name,
            fee_code =  t_fm_cash_detail.fee_code ,
            fee_name = (select pay_name From t_bd_payment_info where pay_flag = '5' and pay_way = t_fm_cash_detail.fee_code),
            sheet_amount_out = sum(fee_amount)--sum(case left(t_fm_cash_detail.sheet_no,2) when 'AO' then fee_amount  Else 0 end)
            
            FROM t_fm_cash_master,t_fm_cash_detail
            WHERE ( t_fm_cash_master.work_date between @beginDate and @endDate  ) AND  
            ( t_fm_cash_master.approve_flag = '1' ) and 
            (t_fm_cash_master.sheet_no = t_fm_cash_detail.sheet_no) and
            (t_fm_cash_master.trans_no in('AO','BO')) and
            ( t_fm_cash_master.branch_no like @branch_no ) and
            (isnull(t_fm_cash_detail.fee_code,'') like @fee_code)    
              group by fee_code,t_fm_cash_master.branch_no           
        ");

            // Both dates are passed through Convert.ToDateTime and sent as "yyyy-MM-dd HH:mm:ss"
            // strings. If work_date carries a time of day, an end date at midnight leaves out
            // later rows from that day. BranchNo and FeeCode become prefix patterns: a null or
            // empty value formats to "%". Fee codes are wrapped in isnull, so a null fee_code
            // still matches "%". A null branch_no does not.
            SqlParameter[] param = new SqlParameter[]{ 
			new SqlParameter("@beginDate",Convert.ToDateTime(model.BeginDate).ToString("yyyy-MM-dd HH:mm:ss")), 
			new SqlParameter("@endDate",Convert.ToDateTime(model.EndDate).ToString("yyyy-MM-dd HH:mm:ss")), 
			new SqlParameter("@branch_no",string.Format("{0}%",model.BranchNo)),  
            new SqlParameter("@fee_code", string.Format("{0}%", model.FeeCode))};

            // No DefaultOrder is set here, so the order is whatever dataModel already holds.
            return GCommonDal.GetPagingData(dataModel, sbSql.ToString(), param);
        }

        /// <summary>
        /// 用于门店其他费用分析明细
        /// </summary>
        public DataTable GetFimAoDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {

            // Lists one row per approved cash sheet detail line, with operator name, payment way
            // name (pay_flag '2') and fee name (pay_flag '5'). Unlike the summary, it places no
            // limit on trans_no, so every transaction type whose work_date, branch and fee code
            // fit is included.
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(@"SELECT sheet_no=t_fm_cash_master.sheet_no,   
                trans_no=t_fm_cash_master.trans_no,   
                branch_no=t_fm_cash_master.branch_no, 
                branch_name = (select branch_name from t_bd_branch_info where branch_no = t_fm_cash_master.branch_no),  
                voucher_no=t_fm_cash_master.voucher_no,   
                order_man=t_fm_cash_master.order_man,
                dbo.fn_get_oper_name (t_fm_cash_master.order_man) as order_mans, 
                pay_way=t_fm_cash_master.pay_way,   
                pay_wayName=(select  pay_name from t_bd_payment_info where pay_flag ='2' and t_bd_payment_info.pay_way = t_fm_cash_master.pay_way),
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
                where pay_way = t_fm_cash_detail.fee_code and pay_flag = '5'),
                fee_amount = (
                 t_fm_cash_detail.fee_amount  ) 
              FROM t_fm_cash_master,t_fm_cash_detail
            WHERE ( t_fm_cash_master.work_date between @beginDate and @endDate ) AND  
            ( t_fm_cash_master.approve_flag = '1' )  and
            (t_fm_cash_master.sheet_no = t_fm_cash_detail.sheet_no) and
            ( t_fm_cash_master.branch_no like @branch_no ) and
            (isnull(t_fm_cash_detail.fee_code,'') like @fee_code)
                                    ");

            // The parameters are built exactly as in the expense summary, so the same prefix and
            // date rules apply.
            SqlParameter[] param = new SqlParameter[]{ 
			new SqlParameter("@beginDate",Convert.ToDateTime(model.BeginDate).ToString("yyyy-MM-dd HH:mm:ss")), 
			new SqlParameter("@endDate",Convert.ToDateTime(model.EndDate).ToString("yyyy-MM-dd HH:mm:ss")), 
			new SqlParameter("@branch_no",string.Format("{0}%",model.BranchNo)), 
            new SqlParameter("@fee_code", string.Format("{0}%", model.FeeCode))};

            // As in the summary, DefaultOrder is left as the caller set it.
            return GCommonDal.GetPagingData(dataModel, sbSql.ToString(), param);
        }

        /// <summary>
        /// 门店分担费用表
        /// </summary>
        public DataTable GetFimAoBranch(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {

            // Lists approved 'FB' charge detail lines joined to their flow rows, one row per
            // detail line. sup_name is looked up in the branch table by supcust_no, so these flow
            // rows carry a branch number in supcust_no. notpaid is should_amt minus already_amt,
            // becoming 0 when either is null. For example, 800 and 500 give 300, while 800 and
            // null give 0. Neither ralvibex_type nor customer area is filtered.
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(@"  SELECT t_fm_recpay_flow.supcust_no,   
                             sup_name = ( select branch_name from t_bd_branch_info
						                    where branch_no = t_fm_recpay_flow.supcust_no ),   
                             t_fm_recpay_flow.should_amt,   
                             t_fm_recpay_flow.already_amt,  
		                    notpaid = isnull((t_fm_recpay_flow.should_amt - t_fm_recpay_flow.already_amt),0), 
                             t_fm_recpay_flow.sheet_amt,   
                             t_fm_recpay_flow.voucher_no,   
                             t_fm_recpay_flow.oper_date,   
                             t_fm_recpay_flow.ralvibex_date,   
                             t_fm_recpay_flow.pay_date,			
                             t_fm_charge_detail.charge_no,
                             t_fm_charge_detail.sub_amt,
                             t_fm_charge_detail.remark,
                             (select pay_name from t_bd_payment_info where pay_way = t_fm_charge_detail.charge_no and pay_flag = '4' ) as charge_name,
                             t_fm_charge_master.inout_flag
                          FROM t_fm_recpay_flow,t_fm_charge_master,t_fm_charge_detail
                       WHERE (t_fm_recpay_flow.voucher_no=t_fm_charge_master.sheet_no)and
                             (t_fm_charge_master.sheet_no=t_fm_charge_detail.sheet_no) and
                             (t_fm_charge_master.approve_flag='1') and
                             (t_fm_charge_master.trans_no  ='FB') and
                             ( t_fm_recpay_flow.branch_no like @branch_no )  and
 		                     ( t_fm_recpay_flow.oper_date between @beginDate and @endDate)
                                    ");

            // Only the dates and the branch prefix are bound here, since the query has no fee
            // code, customer or area filter.
            SqlParameter[] param = new SqlParameter[]{ 
			new SqlParameter("@beginDate",Convert.ToDateTime(model.BeginDate).ToString("yyyy-MM-dd HH:mm:ss")), 
			new SqlParameter("@endDate",Convert.ToDateTime(model.EndDate).ToString("yyyy-MM-dd HH:mm:ss")), 
			new SqlParameter("@branch_no",string.Format("{0}%",model.BranchNo))};

            // The result goes to the paging call without setting a default order.
            return GCommonDal.GetPagingData(dataModel, sbSql.ToString(), param);
        }

        /// <summary>
        /// 用于客户销售汇总表
        /// </summary>
        public DataTable GetWsmCusSaleSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // real_qty, return_qty, send_qty, send_amt, real_amt and return_amt count only SO and
            // RI rows, and CO rows add to sub_qty, sub_amt, notax_amt and tax_amt alone. In
            // sub_qty, any row that is not SO and not a CO of an SO voucher is negated. SO real 10
            // send 2 plus RI real 3 gives 12 - 3 = 9. @TransNo can narrow the three allowed types
            // further.
            try
            {
                // Sales rows are signed by trans_no: RI rows are negated and CO rows take the sign
                // of their voucher_no prefix (SO or RI). The tax split treats b.tax as a fraction:
                // qty 10 at valid_price 11.3 with tax 0.13 gives notax_amt 10*11.3/1.13 = 100 and
                // tax_amt 113 - 100 = 13. sub_qty and sub_amt sign CO rows the same way.
                // a.region_no is compared without isnull, so customers with a null region never
                // match, even for a "%" filter.
                string sql = @"  
              SELECT c.supcust_no,   
         a.sup_name,
         sum(case c.trans_no when 'SO' then b.real_qty else 0 end) as real_qty,   
         sum(case c.trans_no when 'RI' then b.real_qty else 0 end)*-1 as return_qty,  
         sum(case c.trans_no when 'RI' then -isnull(b.send_qty,0) when 'SO' then isnull(b.send_qty,0) else 0 end) as send_qty,   
         sum(case c.trans_no when 'SO' then isnull(b.send_qty * valid_price,0) when 'RI' then - isnull(b.send_qty * valid_price,0) else 0 end ) as send_amt, 
         sum(case c.trans_no when 'SO' then b.real_qty * valid_price else 0 end ) as real_amt,  
         sum(case c.trans_no when 'RI' then b.real_qty * valid_price else 0 end )*-1 as return_amt  ,
        sum(case when c.trans_no = 'SO' or (c.trans_no = 'CO' and left(c.voucher_no,2)='SO') then b.real_qty + isnull(b.send_qty,0) else (-1)*(b.real_qty + isnull(b.send_qty,0)) end) as sub_qty, 
        sum(case when c.trans_no = 'SO' or (c.trans_no = 'CO' and left(c.voucher_no,2)='SO') then b.real_qty * valid_price else (-1)*(b.real_qty * valid_price) end) as sub_amt, 
			sum(case when c.trans_no ='SO' then b.real_qty * b.valid_price / (1 + b.tax)
						when c.trans_no ='RI' then b.real_qty * b.valid_price / (1 + b.tax) * -1
						when c.trans_no ='CO' and left(c.voucher_no,2)='SO' then b.real_qty * b.valid_price / (1 + b.tax)
						when c.trans_no ='CO' and left(c.voucher_no,2)='RI' then b.real_qty * b.valid_price / (1 + b.tax) * -1
						else 0 end) as notax_amt,
        sum((case when c.trans_no ='SO' then b.real_qty * (b.valid_price-b.valid_price / (1 + b.tax))
						when c.trans_no ='RI' then b.real_qty * (b.valid_price- b.valid_price / (1 + b.tax)) * -1
						when c.trans_no ='CO' and left(c.voucher_no,2)='SO' then b.real_qty * (b.valid_price- b.valid_price / (1 + b.tax))
						when c.trans_no ='CO' and left(c.voucher_no,2)='RI' then b.real_qty * (b.valid_price- b.valid_price / (1 + b.tax)) * -1
						else 0 end)) as tax_amt 
    FROM t_bd_supcust_info a,   
         t_wm_sheet_detail b,   
         t_wm_sheet_master c ,
			t_bd_item_info	d 
   WHERE ( b.sheet_no = c.sheet_no ) and  
         ( c.supcust_no = a.supcust_no ) and
			( b.item_no = d.item_no )	and  
         ( c.trans_no = 'SO' or c.trans_no = 'RI' or c.trans_no = 'CO' ) AND  
         ( c.approve_flag='1') and
         ( c.work_date between @beginDate and @endDate )  and
         ( c.supcust_no like @customerNo ) and  
         ( c.branch_no like @branchNo ) and
         (a.region_no like @CustomerArea) and
          (c.trans_no like @TransNo) ";
                // The grant fragment is built for alias "d", the item table, and is appended to
                // the WHERE text. It therefore has to come before the GROUP BY added next.
                sql += GetGrantSQL(null, "d", "d", model);
                // Grouping by supcust_no and sup_name yields one row per customer.
                sql+= @"
   group by c.supcust_no,
			a.sup_name
			";
                // GetParam must also supply @CustomerArea and @TransNo, which this query adds to
                // the statement report's parameter names.
                SqlParameter[] param = this.GetParam(model);
                // Rows are paged by customer number.
                dataModel.DefaultOrder = " supcust_no asc";
                return GCommonDal.GetPagingData(dataModel, sql, param);
            }
            catch (Exception error)
            {
                // Exceptions are passed on unchanged.
                throw error;
            }
        }
        /// <summary>
        /// 用于客户商品销售汇总表
        /// </summary>
        public DataTable GetWsmCusItemSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Has the same sums as the customer summary, grouped per customer and item, and adds
            // item filters @ItemNo and @ItemClsNo. sale_amt values quantities at the item's
            // current sale_price rather than valid_price. Only SO counts positive, and RI and CO
            // rows of either prefix are subtracted. SO 10 and a CO on an SO voucher of 2 at
            // sale_price 5 give 50 - 10 = 40, while sub_qty counts both as +12.
            try
            {
                string sql = @"  
              SELECT c.supcust_no,   
         a.sup_name,
         b.item_no,
           d.item_subno,
            d.item_name,
        d.item_size,
         sum(case c.trans_no when 'SO' then b.real_qty else 0 end) as real_qty,   
         sum(case c.trans_no when 'RI' then b.real_qty else 0 end)*-1 as return_qty,  
         sum(case c.trans_no when 'RI' then -isnull(b.send_qty,0) when 'SO' then isnull(b.send_qty,0) else 0 end) as send_qty,   
         sum(case c.trans_no when 'SO' then isnull(b.send_qty * valid_price,0) when 'RI' then - isnull(b.send_qty * valid_price,0) else 0 end ) as send_amt, 
         sum(case c.trans_no when 'SO' then b.real_qty * valid_price else 0 end ) as real_amt,  
         sum(case c.trans_no when 'RI' then b.real_qty * valid_price else 0 end )*-1 as return_amt  ,
        sum(case when c.trans_no = 'SO' or (c.trans_no = 'CO' and left(c.voucher_no,2)='SO') then b.real_qty + isnull(b.send_qty,0) else (-1)*(b.real_qty + isnull(b.send_qty,0)) end) as sub_qty, 
        sum(case when c.trans_no = 'SO' or (c.trans_no = 'CO' and left(c.voucher_no,2)='SO') then b.real_qty * valid_price else (-1)*(b.real_qty * valid_price) end) as sub_amt, 
			sum(case when c.trans_no ='SO' then b.real_qty * b.valid_price / (1 + b.tax)
						when c.trans_no ='RI' then b.real_qty * b.valid_price / (1 + b.tax) * -1
						when c.trans_no ='CO' and left(c.voucher_no,2)='SO' then b.real_qty * b.valid_price / (1 + b.tax)
						when c.trans_no ='CO' and left(c.voucher_no,2)='RI' then b.real_qty * b.valid_price / (1 + b.tax) * -1
						else 0 end) as notax_amt,
        sum((case when c.trans_no ='SO' then b.real_qty * (b.valid_price-b.valid_price / (1 + b.tax))
						when c.trans_no ='RI' then b.real_qty * (b.valid_price- b.valid_price / (1 + b.tax)) * -1
						when c.trans_no ='CO' and left(c.voucher_no,2)='SO' then b.real_qty * (b.valid_price- b.valid_price / (1 + b.tax))
						when c.trans_no ='CO' and left(c.voucher_no,2)='RI' then b.real_qty * (b.valid_price- b.valid_price / (1 + b.tax)) * -1
						else 0 end)) as tax_amt,
        d.sale_price,
        sum((case c.trans_no when 'SO' then b.real_qty else -b.real_qty end) * d.sale_price) sale_amt
    FROM t_bd_supcust_info a,   
         t_wm_sheet_detail b,   
         t_wm_sheet_master c ,
			t_bd_item_info	d 
   WHERE ( b.sheet_no = c.sheet_no ) and  
         ( c.supcust_no = a.supcust_no ) and
			( b.item_no = d.item_no )	and  
         ( c.trans_no = 'SO' or c.trans_no = 'RI' or c.trans_no = 'CO' ) AND  
         ( c.approve_flag='1') and
         ( c.work_date between @beginDate and @endDate )  and
         ( c.supcust_no like @customerNo ) and  
         ( c.branch_no like @branchNo ) and
         ( b.item_no like @ItemNo) and 
		 ( d.item_clsno like @ItemClsNo)  and
		 ( c.trans_no like @TransNo)  and
         (a.region_no like @CustomerArea)";
                // The grant fragment again targets alias "d" and must precede the GROUP BY.
                sql += GetGrantSQL(null, "d", "d", model);
                // sale_price is in the grouping, so an item appears once per customer and price.
                sql+= @"
   group by c.supcust_no,
			a.sup_name,
            b.item_no,
            d.item_subno,
            d.item_name,
            d.item_size,
            d.sale_price
			";
                // This query needs @ItemNo and @ItemClsNo from GetParam in addition to the
                // summary's parameters.
                SqlParameter[] param = this.GetParam(model);
                // Rows are paged by customer number.
                dataModel.DefaultOrder = " supcust_no asc";
                return GCommonDal.GetPagingData(dataModel, sql, param);
            }
            catch (Exception error)
            {
                // Exceptions are passed on unchanged.
                throw error;
            }
        }
        /// <summary>
        /// 用于客户业务员销售汇总表
        /// </summary>
        public DataTable GetWsmCusSalerSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Groups sales by order_man and customer. send_qty and send_amt apply isnull after the
            // SUM instead of per row. SUM skips null rows, so send 4 plus null still gives 4, and
            // only an all-null group becomes 0. Unlike the other sales summaries, there is no
            // @ItemNo or @TransNo filter here.
            try
            {
                // The WHERE clause tests t_wm_sheet_master and t_bd_item_info columns, so detail
                // rows without a matching master or item are dropped even though those tables are
                // left-joined. As in the other two sales summaries, notax_amt and tax_amt both
                // count CO rows by voucher prefix. A null
                // order_man or a missing operator becomes '' so those rows group together.
                string sql = @"  
              SELECT isnull(t_wm_sheet_master.order_man,'') order_man,   
         isnull(t_sys_operator.oper_name,'') oper_name,
         t_wm_sheet_master.supcust_no,   
         t_bd_supcust_info.sup_name,   
         sum(case t_wm_sheet_master.trans_no when 'SO' then t_wm_sheet_detail.real_qty else 0 end) as real_qty,   
         sum(case t_wm_sheet_master.trans_no when 'RI' then t_wm_sheet_detail.real_qty else 0 end)*-1 as return_qty,  
         isnull(sum(case t_wm_sheet_master.trans_no when 'SO' then t_wm_sheet_detail.send_qty 
					when 'RI'then -t_wm_sheet_detail.send_qty   else 0 end) ,0)as send_qty, 
         isnull(sum(case t_wm_sheet_master.trans_no when 'SO' then t_wm_sheet_detail.send_qty  * valid_price
					when 'RI'then -t_wm_sheet_detail.send_qty * valid_price  else 0 end),0) as send_amt,  
         sum(case t_wm_sheet_master.trans_no when 'SO' then t_wm_sheet_detail.real_qty * valid_price else 0 end ) as real_amt,  
         sum(case t_wm_sheet_master.trans_no when 'RI' then t_wm_sheet_detail.real_qty * valid_price else 0 end )*-1 as return_amt  ,
        
		sum(case when t_wm_sheet_master.trans_no = 'SO' or (t_wm_sheet_master.trans_no = 'CO' and left(t_wm_sheet_master.voucher_no,2)='SO') then t_wm_sheet_detail.real_qty + isnull(t_wm_sheet_detail.send_qty,0) else (-1)*(t_wm_sheet_detail.real_qty + isnull(t_wm_sheet_detail.send_qty,0)) end) as sub_qty, 
        sum(case when t_wm_sheet_master.trans_no = 'SO' or (t_wm_sheet_master.trans_no = 'CO' and left(t_wm_sheet_master.voucher_no,2)='SO') then t_wm_sheet_detail.real_qty * valid_price else (-1)*(t_wm_sheet_detail.real_qty * valid_price) end) as sub_amt, 
			sum(case when t_wm_sheet_master.trans_no ='SO' then t_wm_sheet_detail.real_qty * t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax)
						when t_wm_sheet_master.trans_no ='RI' then t_wm_sheet_detail.real_qty * t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax) * -1
						when t_wm_sheet_master.trans_no ='CO' and left(t_wm_sheet_master.voucher_no,2)='SO' then t_wm_sheet_detail.real_qty * t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax)
						when t_wm_sheet_master.trans_no ='CO' and left(t_wm_sheet_master.voucher_no,2)='RI' then t_wm_sheet_detail.real_qty * t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax) * -1
						else 0 end) as notax_amt,
        sum((case when t_wm_sheet_master.trans_no ='SO' then t_wm_sheet_detail.real_qty * (t_wm_sheet_detail.valid_price-t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax))
						when t_wm_sheet_master.trans_no ='RI' then t_wm_sheet_detail.real_qty * (t_wm_sheet_detail.valid_price- t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax)) * -1
						when t_wm_sheet_master.trans_no ='CO' and left(t_wm_sheet_master.voucher_no,2)='SO' then t_wm_sheet_detail.real_qty * (t_wm_sheet_detail.valid_price- t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax))
						when t_wm_sheet_master.trans_no ='CO' and left(t_wm_sheet_master.voucher_no,2)='RI' then t_wm_sheet_detail.real_qty * (t_wm_sheet_detail.valid_price- t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax)) * -1
						else 0 end)) as tax_amt 
    FROM t_wm_sheet_detail left join t_wm_sheet_master on (t_wm_sheet_detail.sheet_no = t_wm_sheet_master.sheet_no)
         left join t_bd_supcust_info on (t_wm_sheet_master.supcust_no = t_bd_supcust_info.supcust_no)
         left join t_bd_item_info on (t_wm_sheet_detail.item_no = t_bd_item_info.item_no)
         left join t_bd_item_cls on (t_bd_item_info.item_clsno= t_bd_item_cls.item_clsno)
         left join t_sys_operator on (t_wm_sheet_master.order_man =t_sys_operator.oper_id)
   WHERE ( t_wm_sheet_master.trans_no = 'SO' or t_wm_sheet_master.trans_no = 'RI' or t_wm_sheet_master.trans_no = 'CO' ) AND  
         ( t_wm_sheet_master.approve_flag='1') and
         ( t_wm_sheet_master.work_date between @beginDate and @endDate )  and
         ( t_wm_sheet_master.branch_no like @branchNo )   and
         ( t_wm_sheet_master.supcust_no like @customerNo ) and
			( t_bd_item_info.item_no = t_wm_sheet_detail.item_no ) and
			( t_bd_item_info.item_clsno like @ItemClsNo) and
         (   t_bd_supcust_info.region_no like @CustomerArea      )";
                // Here the grant fragment is given the full item table name, because this query
                // uses no alias for t_bd_item_info.
                sql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // The grouping repeats the isnull expressions from the select list so that the
                // output columns stay valid under GROUP BY.
                sql += @"
   group by isnull(t_wm_sheet_master.order_man,''),isnull(t_sys_operator.oper_name,''),t_wm_sheet_master.supcust_no,   
         t_bd_supcust_info.sup_name";
                // GetParam must supply @ItemClsNo and @CustomerArea along with the date, branch
                // and customer parameters.
                SqlParameter[] param = this.GetParam(model);
                // Pages by salesman first and by customer within each salesman, using the
                // order_man output alias.
                dataModel.DefaultOrder = " order_man asc,supcust_no asc";
                return GCommonDal.GetPagingData(dataModel, sql, param);
            }
            catch (Exception error)
            {
                // Exceptions are passed on unchanged.
                throw error;
            }
        }
    }
}
