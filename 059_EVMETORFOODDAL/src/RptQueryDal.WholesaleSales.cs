/*
 * Builds the SQL Server queries behind three wholesale sales reports over approved sheets: a
 * per-item summary, a per-category summary and a per-line detail listing. Each method writes a
 * SELECT joining the sheet master, sheet detail, item and customer tables, with the same set of
 * date, branch, customer, item, category, transaction and area filters. It then appends the
 * GetGrantSQL fragment to the WHERE clause and, for the summaries, closes the text with a GROUP
 * BY. The parameters from GetParam(model) go with the text, and the method sets the default sort
 * on the paging model. GCommonDal.GetPagingData then runs it and returns the result as a
 * DataTable.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.DAL.Common;

namespace EVMETOR.FOOD.DAL
{
    public partial class RptQueryDal
    {
        /// <summary>
        /// Returns one row per item, carrying its category, name, sub number, size, price and sale
        /// tax, with sales, returns, sends and net totals over the filtered sheets. Trace: an 'SO'
        /// line with real_qty 10 and send_qty 2 plus an 'RI' line with real_qty 3 give real_qty 10,
        /// return_qty -3, send_qty 2 and sub_qty 9, because 'RI' rows fall into the ELSE branch of
        /// sub_qty and are negated. 'CO' rows reach only sub_qty, sub_amt, notax_amt and tax_amt,
        /// and never the real, return or send columns.
        /// </summary>
        public DataTable GetWsmSaleSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // The tables are inner-joined in the WHERE clause, so a sheet whose supcust_no has no
            // row in t_bd_supcust_info drops out whatever the filters are, and so does a line
            // whose item has no item row. A 'CO' row whose voucher_no starts with neither 'SO' nor
            // 'RI' is subtracted in sub_qty and sub_amt but adds zero to notax_amt and tax_amt.
            try
            {
                // The CASE branches carry the sign rules. real_qty and real_amt count only 'SO'
                // rows. return_qty and return_amt sum 'RI' rows and then multiply by -1. send_qty
                // and send_amt treat a null send_qty as zero, adding it for 'SO' and subtracting
                // it for 'RI'. sub_qty, sub_amt, notax_amt and tax_amt count 'CO' rows with the
                // sign from the first two characters of voucher_no. Tax is split out of the
                // tax-inclusive price: with valid_price 11.3 and tax 0.13, one unit gives notax 10
                // and tax 1.3. A tax of -1 would divide by zero.
                string strSQL = @"  
                  SELECT t_bd_item_info.item_clsno,
		 (select item_clsname from t_bd_item_cls where item_clsno = t_bd_item_info.item_clsno) as item_clsname,
         t_wm_sheet_detail.item_no,   
         t_bd_item_info.item_name,   
         t_bd_item_info.item_subno,
         t_bd_item_info.item_size,   
         t_bd_item_info.price,
         t_bd_item_info.sale_tax,
         sum(case t_wm_sheet_master.trans_no when 'SO' then t_wm_sheet_detail.real_qty else 0 end) as real_qty,   
         sum(case t_wm_sheet_master.trans_no when 'RI' then t_wm_sheet_detail.real_qty else 0 end)*-1 as return_qty,  
         sum(case t_wm_sheet_master.trans_no when 'RI' then -isnull(t_wm_sheet_detail.send_qty,0) when 'SO' then isnull(t_wm_sheet_detail.send_qty,0) else 0 end) as send_qty,   
         sum(case t_wm_sheet_master.trans_no when 'SO' then isnull(t_wm_sheet_detail.send_qty * valid_price,0) when 'RI' then - isnull(t_wm_sheet_detail.send_qty * valid_price,0) else 0 end ) as send_amt, 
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
    FROM t_bd_item_info,   
         t_wm_sheet_detail,   
         t_wm_sheet_master,
		 t_bd_supcust_info 
   WHERE ( t_wm_sheet_detail.sheet_no = t_wm_sheet_master.sheet_no ) and  
		 ( t_wm_sheet_master.supcust_no = t_bd_supcust_info.supcust_no ) and 
         ( t_bd_item_info.item_no = t_wm_sheet_detail.item_no ) and   
         ( t_wm_sheet_master.trans_no = 'SO' or t_wm_sheet_master.trans_no = 'RI' or t_wm_sheet_master.trans_no = 'CO' ) AND  
         ( t_wm_sheet_master.approve_flag='1') and
         ( t_wm_sheet_master.work_date between @beginDate and @endDate )  and
         ( t_wm_sheet_master.branch_no like @branchNo ) and  
         ( t_wm_sheet_master.supcust_no like @customerNo ) and  
         t_wm_sheet_detail.item_no like @itemNo and
         t_bd_item_info.item_clsno like @ItemClsNo and
         (t_wm_sheet_master.trans_no like @transNo) and
         (t_bd_supcust_info.region_no like @CustomerArea)";

                // The fragment is appended right after the last WHERE condition and before the
                // GROUP BY, so whatever GetGrantSQL returns has to read as a continuation of the
                // WHERE clause.
                strSQL += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);

                // Every non-aggregated SELECT column is listed here. item_clsname needs no entry
                // because its correlated subquery depends only on item_clsno. A column added to
                // the SELECT must also be added here, and any column whose value differs between
                // rows of the same item would split that item over several rows.
                strSQL += @"
   group by t_bd_item_info.item_clsno,
         t_wm_sheet_detail.item_no,
         t_bd_item_info.item_name,
         t_bd_item_info.item_subno,
         t_bd_item_info.price,
         t_bd_item_info.sale_tax,
         t_bd_item_info.item_size
			";

                // The text names @beginDate, @endDate, @branchNo, @customerNo, @itemNo,
                // @ItemClsNo, @transNo and @CustomerArea, so renaming a placeholder here means
                // renaming it in the array as well. trans_no LIKE @transNo can only narrow the
                // fixed 'SO', 'RI' and 'CO' list, never widen it.
                SqlParameter[] parm = GetParam(model);

                // The sort keys are output column names, so renaming item_clsno or item_no in the
                // SELECT requires changing this string.
                dataModel.DefaultOrder = " item_clsno asc,item_no asc";

                return GCommonDal.GetPagingData(dataModel, strSQL, parm);
            }
            catch (Exception o_Exp)
            {
                throw o_Exp;
            }
        }

        /// <summary>
        /// Returns one row per item category with the same measures as GetWsmSaleSummary, so a
        /// category's figures equal the sum of its items' figures under the same filters. The sign
        /// rules, tax split and 'CO' handling are repeated word for word, and a change to one
        /// measure there needs the same change here to keep the two reports in step.
        /// </summary>
        public DataTable GetWsmSaleClsSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Only item_clsno and its name appear beside the sums. Adding an item column would
                // force it into the GROUP BY, which would split each category into per-item rows.
                string strSQL = @"  
                SELECT t_bd_item_info.item_clsno,
		 (select item_clsname from t_bd_item_cls where item_clsno = t_bd_item_info.item_clsno) as item_clsname,
         sum(case t_wm_sheet_master.trans_no when 'SO' then t_wm_sheet_detail.real_qty else 0 end) as real_qty,   
         sum(case t_wm_sheet_master.trans_no when 'RI' then t_wm_sheet_detail.real_qty else 0 end)*-1 as return_qty,  
         sum(case t_wm_sheet_master.trans_no when 'RI' then -isnull(t_wm_sheet_detail.send_qty,0) when 'SO' then isnull(t_wm_sheet_detail.send_qty,0) else 0 end) as send_qty,   
         sum(case t_wm_sheet_master.trans_no when 'SO' then isnull(t_wm_sheet_detail.send_qty * valid_price,0) when 'RI' then - isnull(t_wm_sheet_detail.send_qty * valid_price,0) else 0 end ) as send_amt, 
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
    FROM t_bd_item_info,   
         t_wm_sheet_detail,   
         t_wm_sheet_master,
		 t_bd_supcust_info 
   WHERE ( t_wm_sheet_detail.sheet_no = t_wm_sheet_master.sheet_no ) and  
		 ( t_wm_sheet_master.supcust_no = t_bd_supcust_info.supcust_no ) and 
         ( t_bd_item_info.item_no = t_wm_sheet_detail.item_no ) and   
         ( t_wm_sheet_master.trans_no = 'SO' or t_wm_sheet_master.trans_no = 'RI' or t_wm_sheet_master.trans_no = 'CO' ) AND  
         ( t_wm_sheet_master.approve_flag='1') and
         ( t_wm_sheet_master.work_date between @beginDate and @endDate )  and
         ( t_wm_sheet_master.branch_no like @branchNo ) and  
         ( t_wm_sheet_master.supcust_no like @customerNo ) and  
         t_wm_sheet_detail.item_no like @itemNo and
         t_bd_item_info.item_clsno like @ItemClsNo and
         (t_wm_sheet_master.trans_no like @transNo) and
         (t_bd_supcust_info.region_no like @CustomerArea)";

                // As in the item summary, the fragment has to continue the WHERE clause because
                // the GROUP BY text follows it.
                strSQL += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);

                // Grouping by item_clsno alone folds every item of a category into one row.
                strSQL += @"
   group by t_bd_item_info.item_clsno
			";

                SqlParameter[] parm = GetParam(model);

                // item_no is not selected here, so only item_clsno is available as a sort key.
                dataModel.DefaultOrder = " item_clsno asc";

                return GCommonDal.GetPagingData(dataModel, strSQL, parm);
            }
            catch (Exception o_Exp)
            {
                throw o_Exp;
            }
        }

        /// <summary>
        /// Returns one unaggregated row per detail line of approved 'SO' and 'RI' sheets. 'CO'
        /// sheets are left out, unlike in the summaries, so these rows need not add up to the
        /// summary sub_qty and sub_amt. 'RI' lines are negated: real_qty 3 shows as -3 and sub_qty
        /// as -(3 + send_qty). sup_name is null unless the customer row has supcust_flag 'C'.
        /// pay_name is null when no payment row with pay_flag '0' or '2' matches pay_way.
        /// </summary>
        public DataTable GetWsmSaleDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // price takes a cost_price from t_da_jxc_daysum for the same branch and item,
                // matching the last eight characters of oper_date against a key cut from the
                // trimmed sheet_no. For a sheet_no ending in AABBCC0001, the first two characters
                // of its last ten, eight and six characters give "AA-BB-CC". With no match it
                // falls back to the item's price. cost_amt multiplies that price by the signed
                // real_qty, so 3 returned units at cost 5 give -15. real_amt uses the stored
                // detail sub_amt, while sub_amt is recomputed as real_qty times valid_price.
                string strSQL = @"  
                 SELECT t_wm_sheet_master.sheet_no,   
         t_wm_sheet_master.trans_no,   
         t_wm_sheet_master.branch_no,   
         t_wm_sheet_master.supcust_no,   
         (case when t_wm_sheet_master.approve_flag = '1' then '已审核' else '未审核' end) approve_flag,
         t_wm_sheet_master.oper_date,   
         t_wm_sheet_detail.item_no,   
         t_bd_item_info.item_subno,   
         t_bd_item_info.item_name,   
         t_bd_item_info.item_clsno,   
         t_wm_sheet_detail.order_qty,   
         t_wm_sheet_detail.orgi_price,   
         (case t_wm_sheet_master.trans_no when 'RI' then -1 else 1 end)* t_wm_sheet_detail.real_qty as real_qty,   
         t_wm_sheet_detail.valid_price,   
         (case t_wm_sheet_master.trans_no when 'RI' then -1 else 1 end)* t_wm_sheet_detail.sub_amt as real_amt,  
         (case t_wm_sheet_master.trans_no when 'RI' then -1 else 1 end)* isnull(t_wm_sheet_detail.send_qty,0) as send_qty,   
         (case t_wm_sheet_master.trans_no when 'RI' then -1 else 1 end)* isnull(t_wm_sheet_detail.send_qty * valid_price,0) as send_amt,  
         (case t_wm_sheet_master.trans_no when 'SO' then t_wm_sheet_detail.real_qty + isnull(t_wm_sheet_detail.send_qty,0) else (-1)*(t_wm_sheet_detail.real_qty + isnull(t_wm_sheet_detail.send_qty,0)) end) as sub_qty, 
        (case t_wm_sheet_master.trans_no when 'SO' then t_wm_sheet_detail.real_qty * valid_price else (-1)*(t_wm_sheet_detail.real_qty * valid_price) end) as sub_amt, 
			t_bd_item_info.unit_no,	
			t_bd_item_info.item_size,	
			t_bd_item_info.sale_price ,   
			t_bd_item_info.item_subname,
			(select sup_name from t_bd_supcust_info where supcust_no = t_wm_sheet_master.supcust_no and supcust_flag = 'C') as sup_name,
			(select item_clsname from t_bd_item_cls where item_clsno = t_bd_item_info.item_clsno) as item_clsname,
          t_wm_sheet_master.pay_way,
          pay_name=(select top 1 pay_name from t_bd_payment_info where pay_way =t_wm_sheet_master.pay_way and ( t_bd_payment_info.pay_flag = '2'  OR  
          t_bd_payment_info.pay_flag = '0' )    ),
			price = isnull((select top 1 cost_price from t_da_jxc_daysum where (right(oper_date,8) = left(right( ltrim(rtrim(t_wm_sheet_master.sheet_no)),10 ),2) + '-' +left(right( ltrim(rtrim(t_wm_sheet_master.sheet_no)),8 ),2) + '-' +left(right( ltrim(rtrim(t_wm_sheet_master.sheet_no)),6 ),2)) and branch_no = t_wm_sheet_master.branch_no and item_no  = t_wm_sheet_detail.item_no),t_bd_item_info.price      ),
            cost_amt = isnull((select top 1 cost_price from t_da_jxc_daysum where (right(oper_date,8) = left(right( ltrim(rtrim(t_wm_sheet_master.sheet_no)),10 ),2) + '-' +left(right( ltrim(rtrim(t_wm_sheet_master.sheet_no)),8 ),2) + '-' +left(right( ltrim(rtrim(t_wm_sheet_master.sheet_no)),6 ),2)) and branch_no = t_wm_sheet_master.branch_no and item_no  = t_wm_sheet_detail.item_no),t_bd_item_info.price      ) *
                       ((case t_wm_sheet_master.trans_no when 'RI' then -1 else 1 end)* t_wm_sheet_detail.real_qty) 
    FROM  t_wm_sheet_master,   
			 t_wm_sheet_detail,   
			 t_bd_item_info,
            t_bd_supcust_info  
   WHERE ( t_wm_sheet_master.sheet_no = t_wm_sheet_detail.sheet_no ) and 
         ( t_wm_sheet_master.supcust_no = t_bd_supcust_info.supcust_no ) and 
         ( t_wm_sheet_detail.item_no = t_bd_item_info.item_no ) and
         ( t_wm_sheet_master.trans_no = 'SO' or t_wm_sheet_master.trans_no = 'RI' ) AND  
         ( t_wm_sheet_master.approve_flag='1') and
         ( t_wm_sheet_master.work_date between @beginDate and @endDate )  and
         ( t_wm_sheet_master.branch_no like @branchNo ) and  
         ( t_wm_sheet_master.supcust_no like @customerNo ) and  
         ( t_wm_sheet_detail.item_no like @itemNo ) and
         ( t_bd_item_info.item_clsno like @ItemClsNo ) and
         ( t_wm_sheet_master.trans_no like @transNo ) and
         (t_bd_supcust_info.region_no like @CustomerArea)
			
			";

                // With no GROUP BY, the fragment ends both the WHERE clause and the query text.
                strSQL += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);

                SqlParameter[] parm = GetParam(model);

                // Sorting by sheet, then customer, then item keeps each sheet's lines together.
                // item_no has no direction, so SQL sorts it ascending.
                dataModel.DefaultOrder = " sheet_no asc,supcust_no asc,item_no";

                return GCommonDal.GetPagingData(dataModel, strSQL, parm);
            }
            catch (Exception o_Exp)
            {
                throw o_Exp;
            }
        }
    }
}
