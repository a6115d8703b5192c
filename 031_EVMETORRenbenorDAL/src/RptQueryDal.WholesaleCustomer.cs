/*
 * Runs read-only report queries over wholesale sheet, customer, item and receivable-flow tables
 * and returns each result through GCommonDal.GetPagingData. Each method builds a SQL text, binds
 * its filter values either inline or from GetParam(model), and hands the text, parameters and
 * paging model to the helper. Most methods also append the text from GetGrantSQL between the last
 * WHERE condition and the GROUP BY, and set dataModel.OrderStr before the call. Filters use LIKE
 * patterns, so how wide a match is depends on the values put in the parameters. In the sales
 * reports, 'SO' rows add to the totals and 'RI' rows subtract from them.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL.Common;

namespace EVMETOR.Renbenor.DAL
{
    public partial class RptQueryDal
    {
        /// <summary>
        /// 加盟商应收异动表
        /// </summary>
        public DataTable GetFimAoBranch(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            StringBuilder strSql = new StringBuilder();
            // Each detail line of an approved 'FB' charge sheet becomes one row, joined to the
            // receivable flow whose voucher_no equals that sheet_no. A flow's should, already and
            // sheet amounts therefore repeat on every detail line of its sheet. notpaid is
            // should_amt minus already_amt, so 100 and 30 give 70; a null on either side becomes
            // 0. sup_name and charge_name are scalar subqueries, so each may find at most one row.
            strSql.Append(@"  SELECT t_fm_recpay_flow.supcust_no,   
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
            // Both dates pass through Convert.ToDateTime and are sent as yyyy-MM-dd HH:mm:ss
            // strings, and BETWEEN includes both ends. An end date with no time part therefore
            // stops at 00:00:00 of that day. BranchNo "01" becomes the prefix pattern "01%", while
            // a null or empty BranchNo becomes "%", which matches any non-null branch_no.
            SqlParameter[] para = {
                                      new SqlParameter("@beginDate", Convert.ToDateTime(model.BeginDate).ToString("yyyy-MM-dd HH:mm:ss")),
                                      new SqlParameter("@endDate", Convert.ToDateTime(model.EndDate).ToString("yyyy-MM-dd HH:mm:ss")),
                                                                                new SqlParameter("@branch_no",string.Format("{0}%",model.BranchNo))
                                  };
            // OrderStr is not assigned here, so the helper gets whatever ordering dataModel
            // already holds.
            return GCommonDal.GetPagingData(dataModel, strSql.ToString(), para);

        }
        /// <summary>
        /// 客户销售统计
        /// </summary>
        public DataTable GetWsmCusSaleSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Rows come from approved sheets of type SO, RI or CO inside the work_date range,
            // inner-joined to customer and item, then narrowed by the customer, branch, region and
            // type LIKE patterns.
            try
            {
                // Example for one customer with an 'SO' line (real_qty 10) and an 'RI' line
                // (real_qty 2), both at price 5, tax 0.13 and send_qty null (counted as 0). It
                // gives real_qty 10, return_qty -2, real_amt 50, return_amt -10, sub_qty 8 and
                // sub_amt 40. Prices count as tax-inclusive, so notax_amt = 50/1.13 - 10/1.13 ≈
                // 35.40 and tax_amt ≈ 4.60. 'CO' rows count toward notax_amt and tax_amt only when
                // voucher_no starts with SO or RI, taking that sign; in sub_qty and sub_amt every
                // non-'SO' row is subtracted.
                string strSql = @"  
              SELECT c.supcust_no,   
         a.sup_name,
         sum(case c.trans_no when 'SO' then b.real_qty else 0 end) as real_qty,   
         sum(case c.trans_no when 'RI' then b.real_qty else 0 end)*-1 as return_qty,  
         sum(case c.trans_no when 'RI' then -isnull(b.send_qty,0) when 'SO' then isnull(b.send_qty,0) else 0 end) as send_qty,   
         sum(case c.trans_no when 'SO' then isnull(b.send_qty * valid_price,0) when 'RI' then - isnull(b.send_qty * valid_price,0) else 0 end ) as send_amt, 
         sum(case c.trans_no when 'SO' then b.real_qty * valid_price else 0 end ) as real_amt,  
         sum(case c.trans_no when 'RI' then b.real_qty * valid_price else 0 end )*-1 as return_amt  ,
        sum(case c.trans_no when 'SO' then b.real_qty + isnull(b.send_qty,0) else (-1)*(b.real_qty + isnull(b.send_qty,0)) end) as sub_qty, 
        sum(case c.trans_no when 'SO' then b.real_qty * valid_price else (-1)*(b.real_qty * valid_price) end) as sub_amt, 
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
                // GetGrantSQL gets the item alias d for both table arguments, and its text is
                // spliced straight after the last WHERE condition, so it has to read as a
                // continuation of that clause.
                strSql += GetGrantSQL(null, "d", "d", model);
                strSql += @"
   group by c.supcust_no,
			a.sup_name
			";
                // Every placeholder in the text (@beginDate, @endDate, @customerNo, @branchNo,
                // @CustomerArea, @TransNo) must exist in the array GetParam returns, or SQL Server
                // rejects the command.
                SqlParameter[] para = GetParam(model);
                // Set before the paging call; the name must be an output column of this select.
                dataModel.OrderStr = " supcust_no asc";

                return GCommonDal.GetPagingData(dataModel, strSql, para);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 客户商品统计
        /// </summary>
        public DataTable GetWsmCusItemSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Same base filters as the customer report, plus item code and item class patterns,
            // with totals split per customer and item.
            try
            {
                // Carries the same signed totals as the customer report, plus item code,
                // sub-number, name, size and sale_price. sale_amt prices the movement at
                // d.sale_price rather than valid_price: 'SO' lines add real_qty and every other
                // type, 'CO' included, subtracts it. For example, 10 sold and 2 returned at
                // sale_price 6 give 48.
                string strSql = @"  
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
        sum(case c.trans_no when 'SO' then b.real_qty + isnull(b.send_qty,0) else (-1)*(b.real_qty + isnull(b.send_qty,0)) end) as sub_qty, 
        sum(case c.trans_no when 'SO' then b.real_qty * valid_price else (-1)*(b.real_qty * valid_price) end) as sub_amt, 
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
                strSql += GetGrantSQL(null, "d", "d", model);
                // Every plain column in the select is listed here; adding one to the select
                // without a matching entry makes the query fail.
                strSql += @"
   group by c.supcust_no,
			a.sup_name,
            b.item_no,
            d.item_subno,
            d.item_name,
            d.item_size,
            d.sale_price
			";
                SqlParameter[] para = GetParam(model);
                // Rows are ordered by customer code within the page request.
                dataModel.OrderStr = " supcust_no asc";

                return GCommonDal.GetPagingData(dataModel, strSql, para);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 客户营业统计
        /// </summary>
        public DataTable GetWsmCusSalerSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // The tables are left-joined, but the WHERE tests on master, item class and customer
            // region are never true when those joined values are null. Detail lines lacking a
            // master, an item or a region therefore never reach the totals.
            try
            {
                // Groups by order_man and customer. A missing order_man or operator name becomes
                // '' through isnull, so all such sheets share one group, and the GROUP BY repeats
                // those exact isnull expressions. send_qty and send_amt wrap the whole sum in
                // isnull, so a group whose send quantities are all null shows 0.
                string strSql = @"  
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
        
		sum(case t_wm_sheet_master.trans_no when 'SO' then t_wm_sheet_detail.real_qty + isnull(t_wm_sheet_detail.send_qty,0) else (-1)*(t_wm_sheet_detail.real_qty + isnull(t_wm_sheet_detail.send_qty,0)) end) as sub_qty, 
        sum(case t_wm_sheet_master.trans_no when 'SO' then t_wm_sheet_detail.real_qty * valid_price else (-1)*(t_wm_sheet_detail.real_qty * valid_price) end) as sub_amt, 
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
         ( t_wm_sheet_master.trans_no like @TransNo)  and
			( t_bd_item_info.item_clsno like @ItemClsNo) and
         ( t_wm_sheet_detail.item_no like @itemNo) and
         (   t_bd_supcust_info.region_no like @CustomerArea      )";
                // This query uses no aliases, so GetGrantSQL gets the full table name for both
                // arguments.
                strSql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                strSql += @"
   group by isnull(t_wm_sheet_master.order_man,''),isnull(t_sys_operator.oper_name,''),t_wm_sheet_master.supcust_no,   
         t_bd_supcust_info.sup_name";
                SqlParameter[] para = GetParam(model);
                // Ordered by order_man first, then by customer within each order_man.
                dataModel.OrderStr = " order_man asc,supcust_no asc";

                return GCommonDal.GetPagingData(dataModel, strSql, para);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 客户品牌统计
        /// </summary>
        public DataTable GetWsmCusPpSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Totals are grouped per item brand across all matching customers. Brand names
                // come from t_bd_base_code rows with type_no 'PP', matched on code_id, so an item
                // whose brand has no such row is left out. Only 'SO' and 'RI' sheets pass the
                // WHERE, so the 'CO' branches in tax_amt never match and every total is 'SO' minus
                // 'RI'. This report has no customer-region filter.
                string strSql = @"  SELECT  t_bd_item_info.item_brand,   
         item_brandname = t_bd_item_brand.item_brandname,
	 sum(case t_wm_sheet_master.trans_no when 'SO' then t_wm_sheet_detail.real_qty else 0 end) as real_qty,   
         sum(case t_wm_sheet_master.trans_no when 'RI' then t_wm_sheet_detail.real_qty else 0 end)*-1 as return_qty,  
         isnull(sum(case t_wm_sheet_master.trans_no when 'SO' then t_wm_sheet_detail.send_qty 
					when 'RI'then -t_wm_sheet_detail.send_qty   else 0 end) ,0)as send_qty, 
         isnull(sum(case t_wm_sheet_master.trans_no when 'SO' then t_wm_sheet_detail.send_qty  * valid_price
					when 'RI'then -t_wm_sheet_detail.send_qty * valid_price  else 0 end),0) as send_amt,  
         sum(case t_wm_sheet_master.trans_no when 'SO' then t_wm_sheet_detail.real_qty * valid_price else 0 end ) as real_amt,  
         sum(case t_wm_sheet_master.trans_no when 'RI' then t_wm_sheet_detail.real_qty * valid_price else 0 end )*-1 as return_amt  ,
        
		sum(case t_wm_sheet_master.trans_no when 'SO' then t_wm_sheet_detail.real_qty + isnull(t_wm_sheet_detail.send_qty,0) else (-1)*(t_wm_sheet_detail.real_qty + isnull(t_wm_sheet_detail.send_qty,0)) end) as sub_qty, 
        sum(case t_wm_sheet_master.trans_no when 'SO' then t_wm_sheet_detail.real_qty * valid_price else (-1)*(t_wm_sheet_detail.real_qty * valid_price) end) as sub_amt, 
			sum(case when t_wm_sheet_master.trans_no ='SO' then t_wm_sheet_detail.real_qty * t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax)
						when t_wm_sheet_master.trans_no ='RI' then t_wm_sheet_detail.real_qty * t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax) * -1
						else 0 end) as notax_amt,
        sum((case when t_wm_sheet_master.trans_no ='SO' then t_wm_sheet_detail.real_qty * (t_wm_sheet_detail.valid_price-t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax))
						when t_wm_sheet_master.trans_no ='RI' then t_wm_sheet_detail.real_qty * (t_wm_sheet_detail.valid_price- t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax)) * -1
						when t_wm_sheet_master.trans_no ='CO' and left(t_wm_sheet_master.voucher_no,2)='SO' then t_wm_sheet_detail.real_qty * (t_wm_sheet_detail.valid_price- t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax))
						when t_wm_sheet_master.trans_no ='CO' and left(t_wm_sheet_master.voucher_no,2)='RI' then t_wm_sheet_detail.real_qty * (t_wm_sheet_detail.valid_price- t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax)) * -1
						else 0 end)) as tax_amt 
    FROM t_wm_sheet_detail,   
         t_wm_sheet_master,   
         t_bd_item_info,   
         ( SELECT    code_id AS item_brandno ,
                    code_name AS item_brandname
          FROM      dbo.t_bd_base_code
          WHERE     type_no = 'PP'
        ) AS t_bd_item_brand
   WHERE ( t_wm_sheet_master.trans_no in ('SO','RI') ) and
            ( t_wm_sheet_master.sheet_no=t_wm_sheet_detail.sheet_no) and
	        ( t_wm_sheet_detail.item_no = t_bd_item_info.item_no ) and  
         ( t_bd_item_info.item_brand = t_bd_item_brand.item_brandno ) and
			( t_bd_item_info.item_brand like @brandNo) and   
         ( ( t_wm_sheet_master.work_date between @beginDate and @endDate ) and
			  ( t_wm_sheet_master.branch_no like @branchNo) and
			  ( t_bd_item_info.item_clsno like @ItemClsNo )) and
			(t_wm_sheet_master.supcust_no like @customerNo) and
            (t_wm_sheet_master.trans_no like @transNo)
				";
                strSql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // GROUP BY is appended with no leading whitespace, so the text GetGrantSQL returns
                // has to end in a space or line break.
                strSql += @"GROUP BY t_bd_item_info.item_brand,t_bd_item_brand.item_brandname";
                // This text uses @brandNo and @transNo along with the shared names, so GetParam's
                // array must carry those as well.
                SqlParameter[] para = GetParam(model);
                // Ordered by brand code.
                dataModel.OrderStr = " item_brand asc";

                return GCommonDal.GetPagingData(dataModel, strSql, para);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 客户单据统计
        /// </summary>
        public DataTable GetWsmCusSheetSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // A null approve_flag is compared as '0' against @approveFlag, and the output shows
            // one of two fixed labels: the first when the flag is '1', the second otherwise.
            // branch_name, oper_name and confirm_name are looked up from grouped columns, which is
            // why they may stay out of the GROUP BY. top 1 keeps pay_name to a single row when
            // several payment rows with pay_flag '2' or '0' share the pay_way.
            try
            {
                // Produces one row per sheet: all master columns are grouped, and send_amt is
                // summed over the sheet's detail lines at valid_price. A null send_qty counts as
                // 0, and the sum is negated for 'RI'. For example, an 'RI' sheet with lines
                // sending 3 and 4 at price 2 gives -14, and its sheet_amt is shown negated too.
                // The date range applies to oper_date, type 'SS' is excluded, and no grant text is
                // appended.
                string strSql = @"  SELECT t_wm_sheet_master.sheet_no,   
         t_wm_sheet_master.trans_no,   
         t_wm_sheet_master.db_no,   
         t_wm_sheet_master.branch_no,
			(select branch_name from t_bd_branch_info where t_wm_sheet_master.branch_no =  t_bd_branch_info.branch_no) as branch_name,
         t_wm_sheet_master.voucher_no,   
         t_wm_sheet_master.supcust_no,   
         t_bd_supcust_info.sup_name,
         t_wm_sheet_master.coin_no,   
         t_wm_sheet_master.pay_date,   
         t_wm_sheet_master.oper_date,   
         t_wm_sheet_master.work_date,   
         t_wm_sheet_master.order_man,   
         t_wm_sheet_master.oper_id,
			(select oper_name from t_sys_operator where  t_wm_sheet_master.oper_id =  t_sys_operator.oper_id) as oper_name,  
         t_wm_sheet_master.confirm_man, 
			(select oper_name from t_sys_operator where  t_wm_sheet_master.confirm_man =  t_sys_operator.oper_id) as confirm_name,    
         t_wm_sheet_master.acct_flag,   
         sheet_amt = (case trans_no when 'RI' then -t_wm_sheet_master.sheet_amt else t_wm_sheet_master.sheet_amt end),   
         t_wm_sheet_master.pay_way,
         pay_name=(select top 1 pay_name from t_bd_payment_info where pay_way =t_wm_sheet_master.pay_way and ( t_bd_payment_info.pay_flag = '2'  OR  
         t_bd_payment_info.pay_flag = '0' )    ),
         (case when t_wm_sheet_master.approve_flag = '1' then '已审核' else '未审核' end) approve_flag,
         sum(case trans_no when 'RI' then isnull(t_wm_sheet_detail.send_qty,0) * t_wm_sheet_detail.valid_price * -1 else isnull(t_wm_sheet_detail.send_qty,0) * t_wm_sheet_detail.valid_price end) as send_amt
    FROM t_wm_sheet_master  ,t_bd_supcust_info,t_wm_sheet_detail
   WHERE (oper_date between @BeginDate and @EndDate) AND  
         ( t_wm_sheet_master.branch_no like @BranchNo )and
         (isnull(approve_flag,'0') like @approveFlag) and
         (t_wm_sheet_master.supcust_no=t_bd_supcust_info.supcust_no) and
         (t_wm_sheet_master.supcust_no like @CustomerNo) and 
         (t_wm_sheet_detail.sheet_no=t_wm_sheet_master.sheet_no) and
         (   t_bd_supcust_info.region_no like @CustomerArea      ) and
         ( t_wm_sheet_master.trans_no like @transNo ) and
         ( t_wm_sheet_master.trans_no <> 'SS')
  group by  t_wm_sheet_master.sheet_no,   
         t_wm_sheet_master.trans_no,   
         t_wm_sheet_master.db_no,   
         t_wm_sheet_master.branch_no,
		 t_wm_sheet_master.voucher_no,   
         t_wm_sheet_master.supcust_no,   
         t_bd_supcust_info.sup_name,
         t_wm_sheet_master.coin_no,   
         t_wm_sheet_master.pay_date,   
         t_wm_sheet_master.oper_date,   
         t_wm_sheet_master.work_date,   
         t_wm_sheet_master.order_man,   
         t_wm_sheet_master.oper_id,
         t_wm_sheet_master.approve_flag,
         t_wm_sheet_master.acct_flag,   
         t_wm_sheet_master.sheet_amt,   
         t_wm_sheet_master.pay_way,
         t_wm_sheet_master.confirm_man
     
			";

                // The text uses @BeginDate, @EndDate, @BranchNo, @approveFlag, @CustomerNo,
                // @CustomerArea and @transNo, which all have to be in GetParam's array.
                SqlParameter[] para = GetParam(model);
                // Ordered by sheet number.
                dataModel.OrderStr = " sheet_no asc";

                return GCommonDal.GetPagingData(dataModel, strSql, para);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
