/*
 * Builds the SQL behind a set of item movement reports and returns one page of each result as a
 * DataTable. The reports cover stocktake items that were never counted, counted items missing from
 * the stocktake snapshot, an item summary and a line-level detail of approved purchase sheets, and
 * a detail and a summary of approved DO/DI sheets between branches. Each method writes its SELECT
 * text and appends the output of GetGrantSQL to the WHERE conditions. It then binds the filter
 * values as SqlParameters and passes text, parameters and the caller's PagingDataModel to
 * GCommonDal.GetPagingData, whose table it returns. The methods share no state and can be called
 * in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EVMETOR.FOOD.Model;
using System.Data.SqlClient;
using System.Data;
using EVMETOR.FOOD.DAL.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;

namespace EVMETOR.FOOD.DAL
{
    public partial class RptQueryDal
    {
        /// <summary>
        /// 查询
        /// </summary>
        public DataTable GetStmPDItemSeep(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Any exception from building the text or from the paging call is caught and thrown
            // again to the caller, so no partial result is returned.
            try
            {
                // Lists items that are in the stocktake snapshot (t_im_check_renbenor) but were not
                // counted on any check sheet whose check_no points back to that snapshot sheet for
                // the same branch. These are the stocktake items that were never counted.
                string sqlWhere = @" 
                                SELECT t_im_check_renbenor.sheet_no,   
                                         t_im_check_renbenor.branch_no,
                                         t_bd_branch_info.branch_name,   
                                         t_im_check_renbenor.item_no,  
			                                t_bd_item_info.item_name, 
                                         t_bd_item_info.unit_no as  item_unit_no,
                                         t_im_check_renbenor.stock_qty,   
                                         t_im_check_renbenor.cost_price  ,
                                         dbo.fn_get_branch_price(t_im_check_renbenor.item_no,'price',@branchNo) as price,
                                         dbo.fn_get_branch_price(t_im_check_renbenor.item_no,'sale_price',@branchNo) as sale_price,
                                         t_bd_item_info.item_size,
                                         t_bd_item_info.item_subno,
			                                t_bd_item_info.item_clsno
                                    FROM t_im_check_renbenor , t_bd_item_info,t_bd_branch_info
                                   WHERE t_bd_item_info.item_no=t_im_check_renbenor.item_no and
                                         t_im_check_renbenor.branch_no = t_bd_branch_info.branch_no and
			                                t_im_check_renbenor.sheet_no like @checkno and t_im_check_renbenor.branch_no like @branchNo and 
                                         t_im_check_renbenor.item_no not in
			                                ( select t_im_check_detail.item_no from t_im_check_detail 
			                                where t_im_check_detail.sheet_no in 
				                                (select t_im_check_master.sheet_no from t_im_check_master 
				                                 where t_im_check_master.check_no=t_im_check_renbenor.sheet_no and 
						                                t_im_check_master.branch_no=t_im_check_renbenor.branch_no )
			                                ) and 
                                         t_im_check_renbenor.item_no like @itemNo and
                                         t_bd_item_info.item_clsno like @ItemClsNo

                ";
                // The grant text is concatenated straight after the last LIKE condition, with no
                // connector added here, so it continues the WHERE clause and narrows rows by
                // t_bd_item_info.
                sqlWhere += this.GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);

                // @checkno is filled from model.SupcustNo, which carries the stocktake sheet
                // pattern here. Every value is bound unchanged, so any % wildcard must already be
                // in it; a value without one makes its LIKE an exact match. @branchNo is also
                // passed to fn_get_branch_price, so prices are looked up with the same value used
                // as the branch pattern.
                SqlParameter[] parm = { new SqlParameter("@branchNo", model.BranchNo),
                                        new SqlParameter("@itemNo", model.ItemNo),
                                        new SqlParameter("@ItemClsNo", model.ItemClsNo),
                                        new SqlParameter("@checkno", model.SupcustNo)
                };

                // The paging helper receives the whole SELECT and the caller's paging model; this
                // method adds no ORDER BY or default order of its own.
                return GCommonDal.GetPagingData(dataModel, sqlWhere, parm);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        public DataTable GetStmPDItemMore(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Failures are rethrown unchanged, as in the method above.
            try
            {
                // The converse of GetStmPDItemSeep: rows of t_im_check_sum whose item does not
                // appear in t_im_check_renbenor for the same sheet_no and branch_no, so the report
                // lists items that were counted but had no snapshot line. Each row keeps the
                // stock, counted and balance quantities and the process status from
                // t_im_check_sum.
                string sqlWhere = @" 
                                    SELECT t_im_check_sum.flow_id,   
                                             t_im_check_sum.sheet_no,   
                                             t_im_check_sum.branch_no,
                                             t_bd_branch_info.branch_name,   
                                             t_im_check_sum.item_no,
			                                    t_bd_item_info.item_name,
                                             t_bd_item_info.unit_no as  item_unit_no,
		                                     t_bd_item_info.item_subno, 
		                                     t_bd_item_info.item_size, 
                                             t_im_check_sum.in_price,   
                                             t_im_check_sum.sale_price,   
                                             t_im_check_sum.stock_qty,   
                                             t_im_check_sum.check_qty,   
                                             t_im_check_sum.balance_qty,   
                                             t_im_check_sum.process_status,   
                                             t_im_check_sum.memo,
			                                    t_bd_item_info.item_clsno   
                                        FROM t_im_check_sum ,t_bd_item_info,t_bd_branch_info 
                                       WHERE t_bd_item_info.item_no=t_im_check_sum.item_no and
                                             t_im_check_sum.branch_no =  t_bd_branch_info.branch_no and
			                                    t_im_check_sum.item_no not in 
				                                    ( select t_im_check_renbenor.item_no from t_im_check_renbenor 
					                                    where t_im_check_renbenor.sheet_no =t_im_check_sum.sheet_no and 
						                                    t_im_check_renbenor.branch_no=t_im_check_sum.branch_no
				                                    ) and 
                                             t_im_check_sum.sheet_no like @checkno and t_im_check_sum.branch_no like @branchNo and
                                             t_im_check_sum.item_no like @itemNo and
                                             t_bd_item_info.item_clsno like @ItemClsNo

                ";
                // As above, the grant text is glued directly onto the final condition and filters
                // through t_bd_item_info.
                sqlWhere += this.GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                
                // The same four patterns are bound unchanged, with the sheet pattern again taken
                // from SupcustNo.
                SqlParameter[] parm = { new SqlParameter("@branchNo", model.BranchNo),
                                        new SqlParameter("@itemNo", model.ItemNo),
                                        new SqlParameter("@ItemClsNo", model.ItemClsNo),
                                        new SqlParameter("@checkno", model.SupcustNo)
                };

                return GCommonDal.GetPagingData(dataModel, sqlWhere, parm);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取商品进销汇总
        /// </summary>
        public DataTable GetStmPmItemSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // The inner query sums approved PI, RO and GI lines per item, tax rate and main
                // supplier, so one item with two tax rates gives two rows. RO quantities and
                // amounts are negated, and GI lines add only to tax_amt and plus_amt. Tax is taken
                // out of a tax-inclusive amount: price 11.3, quantity 10 and tax 0.13 give 113 *
                // 0.13 / 1.13 = 13. The outer query nets the columns: PI 10, RO 3 and a free
                // send_qty of 2 on PI give sub_qty 10 - 3 + 2 = 9. sale_amt is sub_amt plus the
                // sale-price margin plus_amt.
                string sqlWhere = @"
                SELECT *, pi_qty + ro_qty + give_qty as sub_qty, pi_amt + ro_amt as sub_amt, pi_amt + ro_amt + plus_amt as sale_amt FROM (
                  SELECT t_pm_sheet_detail.item_no,   
                         t_bd_item_info.item_name,   
                         t_bd_item_info.item_subno,
                         t_bd_item_info.item_clsno,
                         item_clsname=(select top 1 item_clsname from t_bd_item_cls where item_clsno=t_bd_item_info.item_clsno),
                         t_bd_item_info.main_supcust,
                         " + (GPAR2.IsReplaceSupcustName ? "supcust_name = '***'," : "supcust_name=(select top 1 sup_name from t_bd_supcust_info where supcust_no=t_bd_item_info.main_supcust and supcust_flag = 'S'),") + @"
                         t_pm_sheet_detail.tax,
                         sum(case t_pm_sheet_master.trans_no when 'PI' then t_pm_sheet_detail.real_qty else 0 end) as pi_qty,   
                         sum(case t_pm_sheet_master.trans_no when 'PI' then t_pm_sheet_detail.send_qty when 'RO' then - t_pm_sheet_detail.send_qty else 0 end) as give_qty,   
                         sum(case t_pm_sheet_master.trans_no when 'RO' then t_pm_sheet_detail.real_qty else 0 end)*-1 as ro_qty,   
                         sum(case t_pm_sheet_master.trans_no when 'PI' then t_pm_sheet_detail.real_qty * valid_price else 0 end ) as pi_amt,  
                         sum(case t_pm_sheet_master.trans_no when 'RO' then t_pm_sheet_detail.real_qty * valid_price else 0 end )*-1 as ro_amt  ,
                         sum(case when t_pm_sheet_master.trans_no = 'PI' then t_pm_sheet_detail.valid_price * t_pm_sheet_detail.real_qty * t_pm_sheet_detail.tax / (1 + t_pm_sheet_detail.tax)
                                  when t_pm_sheet_master.trans_no = 'GI' then t_pm_sheet_detail.valid_price * t_pm_sheet_detail.real_qty * t_pm_sheet_detail.tax / (1 + t_pm_sheet_detail.tax)
                                  when t_pm_sheet_master.trans_no = 'RO' then t_pm_sheet_detail.valid_price * t_pm_sheet_detail.real_qty * t_pm_sheet_detail.tax / (1 + t_pm_sheet_detail.tax) * -1
                                  else 0 end) as tax_amt,
                         sum(case when t_pm_sheet_master.trans_no = 'PI' then t_pm_sheet_detail.real_qty * (t_pm_sheet_detail.sale_price - t_pm_sheet_detail.valid_price)
                                  when t_pm_sheet_master.trans_no = 'GI' then t_pm_sheet_detail.real_qty * (t_pm_sheet_detail.sale_price - t_pm_sheet_detail.valid_price) 
                                  when t_pm_sheet_master.trans_no = 'RO' then t_pm_sheet_detail.real_qty * (t_pm_sheet_detail.sale_price - t_pm_sheet_detail.valid_price) * -1
	                              else 0 end) as plus_amt,
                         t_bd_item_info.unit_no,
                         t_bd_item_info.item_size,
                         item_brand = t_bd_item_info.item_brand,
                         item_brandname = (select item_brandname from t_bd_item_brand where item_brandno = t_bd_item_info.item_brand)
                    FROM t_bd_item_info,   
 			             t_pm_sheet_master,
 			             t_pm_sheet_detail
                   WHERE ( t_pm_sheet_detail.sheet_no = t_pm_sheet_master.sheet_no ) and  
                         ( t_bd_item_info.item_no = t_pm_sheet_detail.item_no ) and 
                         ( t_pm_sheet_master.trans_no = 'PI' or t_pm_sheet_master.trans_no = 'RO' or t_pm_sheet_master.trans_no = 'GI' ) AND  
                         ( t_pm_sheet_master.approve_flag='1') and
                         ( t_pm_sheet_master.work_date between @beginDate and @endDate )  and
                         ( t_pm_sheet_master.branch_no like @branchNo ) and
                         t_pm_sheet_detail.item_no like @itemNo and
                         t_bd_item_info.item_clsno like @ItemClsNo and
                         t_bd_item_info.item_brand like @brandNo and
                         t_pm_sheet_master.supcust_no like @supcustNo
                         " + this.GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model) + @"
                GROUP BY t_pm_sheet_detail.item_no,
                         t_bd_item_info.item_subno,
                         t_bd_item_info.item_name,
       	                 t_bd_item_info.item_clsno,
                         t_bd_item_info.unit_no,
			             t_bd_item_info.item_size,
                         t_pm_sheet_detail.tax,
                         t_bd_item_info.main_supcust,
                         t_bd_item_info.item_brand
                ) T";

                // The dates are parsed and sent as text in a fixed pattern; a null string becomes
                // DateTime.MinValue and an unparseable one throws, which the catch rethrows.
                // BETWEEN is inclusive, so an end date without a time stops at the start of that
                // day.
                SqlParameter[] parm = { new SqlParameter("@beginDate", Convert.ToDateTime(model.BeginDate).ToString("yyyy-MM-dd HH:mm:ss")),
                                        new SqlParameter("@endDate", Convert.ToDateTime(model.EndDate).ToString("yyyy-MM-dd HH:mm:ss")),
                                        new SqlParameter("@branchNo", model.BranchNo),
                                        new SqlParameter("@itemNo", model.ItemNo),
                                        new SqlParameter("@ItemClsNo", model.ItemClsNo),
                                        new SqlParameter("@supcustNo", model.SupcustNo),
                                        new SqlParameter("@brandNo", model.BrandNo)
                };
                // The default order is placed on the paging model before the call, so the helper
                // gets it together with the SQL.
                dataModel.DefaultOrder = "item_clsno asc,item_no asc";

                // The text handed over already wraps the grouped query as derived table T.
                return GCommonDal.GetPagingData(dataModel, sqlWhere, parm);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        ///　获取商品进销详细
        /// </summary>
        public DataTable GetStmPmItemDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Failures are rethrown as in the methods above.
            try
            {
                // One row per branch, sheet, item, price, memo, product_date and ph for approved
                // PI and RO sheets. PI lines add to real_qty, give_qty and sub_amt and RO lines
                // subtract. The inner join to t_bd_supcust_info keeps only sheets whose supplier
                // is in that table. The trans_no filter is appended only when model.TransNo is
                // non-empty; with GPAR2.IsReplaceSupcustName the supplier name column reads '***'.
                string sqlWhere = @"
                  SELECT t_pm_sheet_detail.item_no,
                         t_pm_sheet_master.trans_no,
                         t_bd_branch_info.branch_name,   
                         t_bd_item_info.item_name,   
                         t_bd_item_info.item_subno,
                         t_bd_item_info.unit_no,
                         t_bd_item_info.item_size,
                         item_brand = t_bd_item_info.item_brand,
                         item_brandname = (select item_brandname from t_bd_item_brand where item_brandno = t_bd_item_info.item_brand),
                         t_pm_sheet_detail.valid_price,
                         t_bd_item_info.item_clsno,
                         item_clsname = (select item_clsname from t_bd_item_cls where t_bd_item_cls.item_clsno = t_bd_item_info.item_clsno),
                         t_pm_sheet_master.sheet_no,
                         t_pm_sheet_master.oper_date,
                         t_pm_sheet_master.supcust_no,
                         sum(case t_pm_sheet_master.trans_no when 'PI' then t_pm_sheet_detail.real_qty else -t_pm_sheet_detail.real_qty end) as real_qty,
                         sum(case t_pm_sheet_master.trans_no when 'PI' then t_pm_sheet_detail.send_qty else -t_pm_sheet_detail.send_qty end) as give_qty,
                         sum(case t_pm_sheet_master.trans_no when 'PI' then t_pm_sheet_detail.real_qty * t_pm_sheet_detail.valid_price else -t_pm_sheet_detail.real_qty * t_pm_sheet_detail.valid_price end) as sub_amt,
                         " + (GPAR2.IsReplaceSupcustName ? "sup_name = '***'," : "t_bd_supcust_info.sup_name,") + @"
                         t_pm_sheet_master.branch_no,
                         t_pm_sheet_detail.memo,
                         t_pm_sheet_master.memo as memo1,
                         t_pm_sheet_detail.product_date,
                         t_pm_sheet_detail.ph
                    FROM t_bd_branch_info,
                         t_bd_item_info right join   
                         t_pm_sheet_detail on t_bd_item_info.item_no = t_pm_sheet_detail.item_no,   
                         t_pm_sheet_master,
                         t_bd_supcust_info
                   WHERE ( t_pm_sheet_detail.sheet_no = t_pm_sheet_master.sheet_no ) and  
                         ( t_pm_sheet_master.supcust_no = t_bd_supcust_info.supcust_no) and
                         ( t_pm_sheet_master.branch_no = t_bd_branch_info.branch_no) and
                         ( t_pm_sheet_master.approve_flag='1') and
                         ( t_pm_sheet_master.trans_no in ('PI','RO')) and
                         ( t_pm_sheet_master.work_date between @beginDate and @endDate )  and
                         ( t_pm_sheet_master.branch_no like @branchNo ) and  
                         t_pm_sheet_detail.item_no like @itemNo and
                         t_bd_item_info.item_clsno like @ItemClsNo and
                         t_bd_item_info.item_brand like @brandNo and
                         t_pm_sheet_master.trans_no like '%' and 
                         t_pm_sheet_master.supcust_no like @supcustNo
                         " + this.GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model) + @"
                         " + (string.IsNullOrEmpty(model.TransNo) ? string.Empty : " and t_pm_sheet_master.trans_no = @transNo") + @"
                GROUP BY t_bd_branch_info.branch_name,
                         t_pm_sheet_master.trans_no,
                         t_pm_sheet_master.sheet_no,
                         t_pm_sheet_master.oper_date,
                         t_pm_sheet_master.supcust_no,
                         t_pm_sheet_detail.item_no,
                         t_bd_item_info.item_name,
                         t_bd_item_info.item_subno,
                         t_bd_item_info.item_clsno,
                         t_bd_item_info.item_brand,
                         t_bd_item_info.unit_no,
                         t_bd_item_info.item_size,
                         t_bd_item_info.item_brand,
                         t_pm_sheet_detail.valid_price,
                         t_bd_supcust_info.sup_name,
                         t_pm_sheet_master.branch_no,
                         t_pm_sheet_detail.memo,
                         t_pm_sheet_master.memo,
                         t_pm_sheet_detail.product_date,
                         t_pm_sheet_detail.ph
                ";

                // @transNo is always in the array, but the statement names it only when the
                // TransNo clause was appended above. The other patterns are bound unchanged, and
                // the dates are converted as in GetStmPmItemSummary.
                SqlParameter[] parm = { new SqlParameter("@beginDate", Convert.ToDateTime(model.BeginDate).ToString("yyyy-MM-dd HH:mm:ss")),
                                        new SqlParameter("@endDate", Convert.ToDateTime(model.EndDate).ToString("yyyy-MM-dd HH:mm:ss")),
                                        new SqlParameter("@branchNo", model.BranchNo),
                                        new SqlParameter("@itemNo", model.ItemNo),
                                        new SqlParameter("@ItemClsNo", model.ItemClsNo),
                                        new SqlParameter("@supcustNo", model.SupcustNo),
                                        new SqlParameter("@brandNo", model.BrandNo),
                                        new SqlParameter("@transNo", model.TransNo)
                };

                return GCommonDal.GetPagingData(dataModel, sqlWhere, parm);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 查询
        /// </summary>
        public DataTable GetReplenishTraceDetailList(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // This method and GetItemHZ have no try/catch, so errors reach the caller directly.
            StringBuilder sb = new StringBuilder();
            // One row per approved DO or DI sheet line, with quantity and amount split into do_*
            // and di_* columns; the column for the other direction is 0. branch_no is the sending
            // branch and d_branch_no the receiving one. The pro_code1 to pro_code6 columns are
            // replaced by code_name from t_bd_base_code for types S1 to S6. isnull on item_brand
            // lets items with no brand match the '%' pattern.
            sb.Append(@"  SELECT t_im_sheet_detail.flow_id,   
         t_im_sheet_detail.sheet_no,  ---单号  
          rtrim(t_bd_item_info.item_no) as item_no,  --款号 
          t_bd_item_info.item_subno as item_subno,  --自编码  
         t_im_sheet_detail.order_qty, 
	    case t_im_sheet_master.trans_no when 'DO' then t_im_sheet_detail.real_qty else 0 end as do_qty,  ---调出数量 
         case t_im_sheet_master.trans_no when 'DI' then t_im_sheet_detail.real_qty else 0 end as di_qty,  ---调入数量   
         case t_im_sheet_master.trans_no when 'DO' then t_im_sheet_detail.real_qty*t_im_sheet_detail.valid_price else 0 end as do_amt, ---调出金额  
         case t_im_sheet_master.trans_no when 'DI' then t_im_sheet_detail.real_qty*t_im_sheet_detail.valid_price else 0 end as di_amt,     ---调入金额  
         t_im_sheet_detail.real_qty,   
         t_im_sheet_detail.large_qty,   
         t_im_sheet_detail.orgi_price,   
         t_im_sheet_detail.valid_price, ---实价  
         t_im_sheet_detail.sub_amt,   
         t_im_sheet_detail.tax,   ---税率 
          branch_no,--调出仓库
         branch_name= dbo.fn_get_branch_name(branch_no),
         d_branch_no, --调入仓库  
         d_branch_name= dbo.fn_get_branch_name( d_branch_no ),
         t_im_sheet_master.voucher_no,   
         t_im_sheet_master.oper_date,  --操作日期 
         t_im_sheet_master.work_date,   
         t_im_sheet_master.oper_id, ---操作员
         oper_name= dbo.fn_get_oper_name(t_im_sheet_master.oper_id), ---操作员名称
         t_bd_item_info.item_name,   --品名
         t_bd_item_info.item_clsno,--类别
         item_clsname=dbo.fn_get_cls_name(t_bd_item_info.item_clsno),
         t_bd_item_info.unit_no, --单位  
         t_bd_item_info.item_size,---规格
		 t_bd_item_info.item_brand,--品牌编码
	     item_brandname= dbo.fn_get_brand_name(t_bd_item_info.item_brand),
 (select code_name from dbo.t_bd_base_code where type_no = 'S1' 
                and code_id=t_bd_item_info.pro_code1) as pro_code1,
                (select code_name from dbo.t_bd_base_code where type_no = 'S2'
                 and code_id=t_bd_item_info.pro_code2) as pro_code2,  
                (select code_name from dbo.t_bd_base_code where type_no = 'S3' 
                and code_id=t_bd_item_info.pro_code3) as pro_code3,  
                (select code_name from dbo.t_bd_base_code where type_no = 'S4'
                 and code_id=t_bd_item_info.pro_code4) as pro_code4,  
                (select code_name from dbo.t_bd_base_code where type_no = 'S5'
                 and code_id=t_bd_item_info.pro_code5) as pro_code5,  
                (select code_name from dbo.t_bd_base_code where type_no = 'S6' 
                and code_id=t_bd_item_info.pro_code6) as pro_code6   
     FROM t_im_sheet_detail,   
         t_im_sheet_master,   
         t_bd_item_info 
     WHERE ( t_im_sheet_detail.sheet_no = t_im_sheet_master.sheet_no )   
        and ( t_im_sheet_detail.item_no = t_bd_item_info.item_no )    
        and ( t_im_sheet_master.trans_no = 'DO' or  t_im_sheet_master.trans_no = 'DI') 
        AND ( t_im_sheet_master.approve_flag = '1' ) 
        AND ( t_im_sheet_master.work_date between  @begionDate and @endDate ) 
        and ( t_im_sheet_master.branch_no like @branch_no )
        and ( t_im_sheet_master.d_branch_no like @d_branch_no )   
        and (t_bd_item_info.item_no like @item_no )
        and (t_bd_item_info.item_clsno like  @item_clsno )
        and isnull(t_bd_item_info.item_brand,'') like @item_brand ");
            // The code below fills these parameters by position, so their order must stay as
            // listed: item, class, branch, begin, end, destination branch, brand.
            SqlParameter[] parm = {
                new SqlParameter("@item_no",SqlDbType.VarChar,30),
                new SqlParameter("@item_clsno",SqlDbType.VarChar,8),
                new SqlParameter("@branch_no",SqlDbType.VarChar,10),
                new SqlParameter("@begionDate",SqlDbType.DateTime),
                new SqlParameter("@endDate",SqlDbType.DateTime),
                new SqlParameter("@d_branch_no",SqlDbType.VarChar,6),
                new SqlParameter("@item_brand",SqlDbType.VarChar,6)
            };
            // Each code is turned into a prefix match by appending '%': item "A1" gives "A1%", and
            // an empty or null value gives "%", which matches any non-null code.
            parm[0].Value = string.IsNullOrEmpty(model.ItemNo) ? "%" : model.ItemNo + "%";
            parm[1].Value = string.IsNullOrEmpty(model.ItemClsNo) ? "%" : model.ItemClsNo + "%";
            parm[2].Value = string.IsNullOrEmpty(model.BranchNo) ? "%" : model.BranchNo + "%";
            // A missing begin date is sent as DBNull; BETWEEN with a NULL bound is never true, so
            // the query then returns no rows.
            if (!string.IsNullOrEmpty(model.BeginDate))
            {
                DateTime BeginDate;
                // A begin value that does not parse is also sent as DBNull rather than throwing,
                // with the same empty result.
                if (DateTime.TryParse(model.BeginDate, out BeginDate))
                {
                    parm[3].Value = BeginDate;
                }
                else
                {
                    parm[3].Value = DBNull.Value;
                }
            }
            else
            {
                parm[3].Value = DBNull.Value;
            }
            if (!string.IsNullOrEmpty(model.EndDate))
            {
                DateTime EndDate;
                // A parsed end value has its time replaced by 23:59:59.997, the last instant SQL
                // Server datetime stores for a day, so BETWEEN covers the whole end day whatever
                // time was given.
                if (DateTime.TryParse(model.EndDate, out EndDate))
                {
                    // 结束日期取当天时间的最后一秒
                    EndDate = DateTime.Parse(EndDate.ToString("yyyy-MM-dd") + " 23:59:59.997");
                    parm[4].Value = EndDate;
                }
                else
                {
                    // An end value that does not parse is sent as DBNull, which again leaves no
                    // rows.
                    parm[4].Value = DBNull.Value;
                }
            }
            else
            {
                parm[4].Value = DBNull.Value;
            }

            // The destination branch and brand codes follow the same prefix rule as the other
            // codes.
            parm[5].Value = string.IsNullOrEmpty(model.D_branchNo) ? "%" : model.D_branchNo + "%";
            parm[6].Value = string.IsNullOrEmpty(model.BrandNo) ? "%" : model.BrandNo + "%";

            // The fixed parameters are copied into a list because one more may be added below.
            List<SqlParameter> parmList = new List<SqlParameter>(parm);
            // When DataGrantBranch is set, only sheets that leave from or arrive at that branch
            // are kept; its parameter is added only together with the clause that names it.
            if (!string.IsNullOrEmpty(model.DataGrantBranch))
            {
                sb.Append(" AND (t_im_sheet_master.branch_no = @dataGrantBranch OR t_im_sheet_master.d_branch_no=@dataGrantBranch) ");
                parmList.Add(new SqlParameter("@dataGrantBranch", model.DataGrantBranch));
            }
            // The grant text for t_bd_item_info is appended last, after any branch clause.
            sb.Append(GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model));

            // No default order is set here, so ordering is left to the caller's paging model or
            // the helper.
            return GCommonDal.GetPagingData(dataModel, sb.ToString(), parmList.ToArray());
        }

        /// <summary>
        /// 查询
        /// </summary>
        public DataTable GetItemHZ(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            StringBuilder sb = new StringBuilder();
            // Sums approved DO and DI lines per sending branch, receiving branch and item
            // attributes. Because branch_no and d_branch_no are grouped, max() in the select just
            // returns the group's value. mo_* and mi_* hold the out and in quantities and amounts.
            // tax_amt counts DI tax positive and DO tax negative. mo_sale_price, mi_sale_price and
            // valid_price add unit prices across lines instead of averaging them, so two lines at
            // 5 give 10. cost_price is avg_cost from t_im_branch_stock for the sending branch, or
            // 0 when that value is null.
            sb.Append(@"  SELECT max( m.branch_no) branch_no,
         branch_name=dbo.fn_get_branch_name(max( m.branch_no)),
	     max( m.d_branch_no) d_branch_no,
         d_branch_name=dbo.fn_get_branch_name(max(m.d_branch_no )),
         rtrim(i.item_no) as item_no,   
         i.item_subno as item_subno,   
         i.item_name as item_name, 
		i.sale_price as sale_price, 
		i.item_size as item_size,
		i.item_brand as item_brand,
            i.unit_no as unit_no,
		item_brandname = (select item_brandname from t_bd_item_brand where item_brandno = i.item_brand),
         i.pro_code1 as pro_code1,
         i.pro_code2 as pro_code2,
         i.pro_code3 as pro_code3,
         i.pro_code4 as pro_code4,
         i.pro_code5 as pro_code5,
         i.pro_code6 as pro_code6, 
         mo_qty = sum(case m.trans_no when 'DO' then d.real_qty else 0 end) ,   
         sum(case m.trans_no when 'DI' then d.real_qty else 0 end) as mi_qty,   
         sum(case m.trans_no when 'DO' then d.real_qty*d.valid_price else 0 end) as mo_amt,   
         sum(case m.trans_no when 'DI' then d.real_qty*d.valid_price else 0 end) as mi_amt,   
		sum(case m.trans_no when 'DO' then d.sale_price else 0 end) as mo_sale_price,   
         sum(case m.trans_no when 'DI' then d.sale_price else 0 end) as mi_sale_price, 
		sum(case m.trans_no when 'DO' then d.real_qty*d.sale_price else 0 end) as mo_sale_amt,   
         sum(case m.trans_no when 'DI' then d.real_qty*d.sale_price else 0 end) as mi_sale_amt,  
		sum(case m.trans_no 
					when 'DI' then d.real_qty * d.valid_price * d.tax / (1 + d.tax)
					when 'DO' then - d.real_qty * d.valid_price * d.tax / (1 + d.tax)
					else 0 end)  as tax_amt,
		i.item_clsno,
            (select item_clsname from t_bd_item_cls where item_clsno = i.item_clsno) as item_clsname,
            valid_price = sum(isnull(d.valid_price,0)),
		cost_price = (select isnull(avg_cost,0) from t_im_branch_stock where branch_no = m.branch_no and item_no = i.item_no)
    FROM t_bd_item_info i,   
         t_im_sheet_master m,
		t_im_sheet_detail d
   WHERE ( m.trans_no = 'DO' or  m.trans_no = 'DI') AND
    ( m.approve_flag = '1' ) AND
    ( m.sheet_no = d.sheet_no ) AND
    ( d.item_no = i.item_no ) and  
    ( m.work_date between @begionDate and @endDate ) and
    ( m.branch_no like @branch_no ) and  
    ( m.d_branch_no like @d_branch_no ) and  
    i.item_no like @item_no and
    i.item_clsno like @item_clsno and
    i.item_brand like @item_brand  ");
            // The DataGrantBranch clause is appended before GROUP BY so it filters lines; its
            // parameter is added later under the same condition.
            if (!string.IsNullOrEmpty(model.DataGrantBranch))
            {
                sb.Append(" AND (m.branch_no = @dataGrantBranch OR m.d_branch_no=@dataGrantBranch) ");
            }
            // Grant text is built for alias i because this query names t_bd_item_info by that
            // alias.
            sb.Append(this.GetGrantSQL(null, "i", "i", model));
            // GROUP BY starts right after the grant text, so that text has to end as a WHERE
            // condition.
            sb.Append(@"   Group by m.branch_no,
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
            i.unit_no  
      ");
            // Patterns get a trailing '%' through string.Format, which turns a null value into
            // just "%". The dates are passed as the caller's strings and left to SQL Server to
            // convert, with none of the end-of-day widening used in GetReplenishTraceDetailList.
            SqlParameter[] parm = { new SqlParameter("@item_no", string.Format("{0}%", model.ItemNo)),
                                        new SqlParameter("@item_clsno", string.Format("{0}%", model.ItemClsNo)),
                                        new SqlParameter("@branch_no", string.Format("{0}%", model.BranchNo)),
                                        new SqlParameter("@begionDate", model.BeginDate),
                                        new SqlParameter("@endDate", model.EndDate),
                                        new SqlParameter("@d_branch_no", string.Format("{0}%", model.D_branchNo)),
                                         new SqlParameter("@item_brand", string.Format("{0}%", model.BrandNo))
            };

            // The list allows the optional @dataGrantBranch parameter to be appended.
            List<SqlParameter> parmList = new List<SqlParameter>(parm);
            // Same condition as the clause above, so the parameter and its reference in the SQL
            // are present together.
            if (!string.IsNullOrEmpty(model.DataGrantBranch))
            {
                parmList.Add(new SqlParameter("@dataGrantBranch", model.DataGrantBranch));
            }

            // Each row returned is one branch pair and item of the grouped result, paged by the
            // caller's paging model.
            return GCommonDal.GetPagingData(dataModel, sb.ToString(), parmList.ToArray());
        }
    }
}
