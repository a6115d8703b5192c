/*
 * Builds the SQL for a set of paged stock reports: stock outside its min/max targets, negative
 * stock, and stocktake results by item, detail line, difference, class, top-level class and brand.
 * Each method starts from a fixed SELECT whose WHERE clause ends in LIKE filters on branch, item,
 * class or brand. It appends the fragment returned by GetGrantSQL for the t_bd_item_info table,
 * then, in the grouped reports, a GROUP BY. It binds the filter values from SheetQueryParamsEntity
 * as SqlParameters and hands the text, the parameters and the caller's PagingDataModel to
 * GCommonDal.GetPagingData, whose DataTable is returned unchanged.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    public partial class RptQueryDal
    {
        /// <summary>
        /// Lists branch and item pairs whose stock lies below the target minimum or above the
        /// target maximum, with class and main supplier names looked up per row.
        /// </summary>
        public DataTable GetStmStockAlarm(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // The four tables are inner-joined through the WHERE clause, so an item needs both a
            // stock row and a target row for the same branch. A comparison against a NULL quantity
            // is unknown and drops the row. The isnull wrappers therefore only change the output
            // when the other side still qualifies. For example, a NULL min_qty with stock 60 above
            // a max of 50 still passes and shows min_qty 0. c_bal is max minus stock: max 50 and
            // stock 8 give 42, while stock 60 gives -10.
            const string commSql = @" 
                      SELECT t_bd_item_info.item_no,   
                             t_bd_item_info.item_subno,   
                             t_bd_item_info.item_name,   
                             t_bd_item_info.unit_no,   
                             t_bd_item_info.item_size,   
                             item_clsno = rtrim(t_bd_item_info.item_clsno),
                             item_clsname=(select top 1 item_clsname from t_bd_item_cls where item_clsno=t_bd_item_info.item_clsno),
                             t_bd_item_info.main_supcust,
                             sup_name=(select top 1 sup_name from t_bd_supcust_info where supcust_no=t_bd_item_info.main_supcust) ,
                             t_im_branch_stock.branch_no,   
                             t_bd_branch_info.branch_name,   
                             stock_qty = isnull(t_im_branch_stock.stock_qty,0),   
                             min_qty = isnull(t_im_stock_target.min_qty,0),   
                             max_qty = isnull(t_im_stock_target.max_qty,0),
                             c_bal = (isnull(t_im_stock_target.max_qty,0) - isnull(t_im_branch_stock.stock_qty,0))   
                        FROM t_bd_item_info,   
                             t_im_branch_stock,   
                             t_im_stock_target,   
                             t_bd_branch_info  
                       WHERE ( t_im_stock_target.item_no = t_bd_item_info.item_no ) and  
                             ( t_bd_item_info.item_no = t_im_branch_stock.item_no ) and  
                             ( t_im_branch_stock.branch_no = t_bd_branch_info.branch_no ) and  
                             ( t_im_stock_target.branch_no = t_im_branch_stock.branch_no ) and  
                             ( t_im_stock_target.min_qty > t_im_branch_stock.stock_qty  or  
                              t_im_branch_stock.stock_qty > t_im_stock_target.max_qty ) and  
                             ( t_im_branch_stock.branch_no like @branchNo)  and
		                      t_im_branch_stock.item_no like @itemNo and
                             t_bd_item_info.item_clsno like @ItemClsNo 


                ";
            // The SQL text ends at the last LIKE filter, so the grant fragment is spliced directly
            // after it. Whatever GetGrantSQL returns has to read as a valid continuation of that
            // WHERE clause.
            string newSql = commSql;
            newSql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
            // Each filter is a LIKE, so an exact code matches only itself and a value containing %
            // widens the match. The names here must match the placeholders in the SQL text.
            SqlParameter[] parms = {
                                     new SqlParameter("@branchNo", model.BranchNo)
                                     ,new SqlParameter("@itemNo", model.ItemNo)
                                     ,new SqlParameter("@ItemClsNo", model.ItemClsNo)
                                 };
            // There is no ORDER BY in the SQL. The sort is handed to the paging helper through
            // dataModel instead, and these column names must exist in the result set.
            dataModel.DefaultOrder = " branch_no asc,item_clsno asc,item_no asc";
            return GCommonDal.GetPagingData(dataModel, newSql, parms);
        }

        /// <summary>
        /// Lists every branch and item with stock below zero, adding cost, retail and tax-adjusted
        /// amounts plus quantities converted to purchase and shipment packs.
        /// </summary>
        public DataTable GetStmStockMinus(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // The WHERE tests on t_bd_item_cls.item_flag and t_bd_item_info.item_clsno reject the
            // NULL rows a left join would add, so those two joins act as inner joins. Only the
            // branch join stays optional, and branch_name can come back NULL. cost_amt removes
            // purchase tax: stock -10, avg_cost 11.3 and tax 0.13 give stock_amt -113 and cost_amt
            // -100. purchase_qty divides by the pack size: stock -24 with purchase_spec 12 gives
            // -2. A spec of 0 or NULL fails the > 0 test and the raw quantity is returned. For
            // class code 010203, the grandfather and father columns are 01 and 0102.
            const string commSql = @" 
                        SELECT DISTINCT 
			                    t_im_branch_stock.branch_no branch_no,
			                    t_bd_branch_info.branch_name branch_name,   
			                    t_bd_item_info.item_clsno as item_clsno,
                             t_bd_item_cls.item_clsname item_clsname,   
                             t_bd_item_info.item_no item_no,   
                             t_bd_item_info.item_subno item_subno,   
                             t_bd_item_info.item_name item_name,   
                             t_im_branch_stock.stock_qty as stock_qty,	
			                    t_im_branch_stock.avg_cost as cost_price,	
                             t_im_branch_stock.stock_qty * t_im_branch_stock.avg_cost as stock_amt,
                             t_bd_item_info.sale_price as sale_price,
                             t_im_branch_stock.stock_qty * t_bd_item_info.sale_price as stock_sale,
                             t_bd_item_info.unit_no as unit_no,   
                             t_bd_item_info.item_size as item_size,   
			                    t_bd_item_info.item_subname as item_subname,   
			                    t_bd_item_info.purchase_tax,
			                    t_bd_item_info.purchase_spec,
			                    t_bd_item_info.shipment_spec,
			                    substring(t_bd_item_info.item_clsno, 1, 2) as item_clsno_grandfather,
			                    substring(t_bd_item_info.item_clsno, 1, 4) as item_clsno_father,
			                    avg_price = (case when t_im_branch_stock.stock_qty = 0 then 0 else t_im_branch_stock.avg_cost end),
			                    cost_amt = (t_im_branch_stock.stock_qty * t_im_branch_stock.avg_cost / (1 +  purchase_tax )),
			                    cost_diff = ((t_bd_item_info.sale_price-t_im_branch_stock.avg_cost)*t_im_branch_stock.stock_qty),
			                    purchase_qty = (case when t_bd_item_info.purchase_spec > 0 then t_im_branch_stock.stock_qty / t_bd_item_info.purchase_spec else t_im_branch_stock.stock_qty end),
			                    shipment_qty = (case when t_bd_item_info.shipment_spec > 0 then t_im_branch_stock.stock_qty / t_bd_item_info.shipment_spec else t_im_branch_stock.stock_qty end)
                        FROM t_im_branch_stock left join t_bd_item_info on ( t_im_branch_stock.item_no = t_bd_item_info.item_no ) 
			                 left join t_bd_branch_info on ( t_im_branch_stock.branch_no = t_bd_branch_info.branch_no ) 
                             left join t_bd_item_cls on ( t_bd_item_info.item_clsno =t_bd_item_cls.item_clsno)
                       WHERE ( t_bd_item_cls.item_flag = '0' ) and
                             ( t_im_branch_stock.branch_no like @branchNo ) and  
                             t_im_branch_stock.item_no like @itemNo and
                             t_bd_item_info.item_clsno like @ItemClsNo and
			                 t_im_branch_stock.stock_qty<0  ";
            // Same assembly as the alarm report: grant fragment after the filters, then the three
            // LIKE parameters. The default order again refers to output column aliases.
            string newSql = commSql;
            newSql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
            SqlParameter[] parms = {
                                     new SqlParameter("@branchNo", model.BranchNo)
                                     ,new SqlParameter("@itemNo", model.ItemNo)
                                     ,new SqlParameter("@ItemClsNo", model.ItemClsNo)
                                 };
            // The order columns must match the aliases branch_no, item_clsno and item_no, which
            // the SELECT list sets explicitly.
            dataModel.DefaultOrder = " branch_no asc,item_clsno asc,item_no asc";
            return GCommonDal.GetPagingData(dataModel, newSql, parms);
        }
       
        /// <summary>
        /// Reports one row per stocktake sheet and item from the per-item summary rows, with
        /// amounts at purchase and sale price for counted and difference quantities.
        /// </summary>
        public DataTable GetStmPDItemSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {

            // The stocktake header is joined to its summary rows by sheet_no, and oper_date on the
            // header limits the sheets. BETWEEN includes both ends, so an end value at midnight
            // leaves out records later that day. Unqualified names such as check_qty, in_price,
            // balance_qty and purchase_tax only resolve while exactly one joined table has that
            // column. sale_price is qualified for that reason. tax_amt is the tax inside a
            // tax-inclusive amount: qty 10 at 11.3 with tax 0.13 is 113, of which 13 is tax.
            const string commSql = @" 
                          SELECT    
                             t_im_check_init.sheet_no,   
                             t_im_check_init.approve_flag,   
                             t_im_check_sum.branch_no,   
                             t_bd_branch_info.branch_name as branch_name,   
                             t_im_check_sum.item_no,   
                             t_bd_item_info.item_subno as item_subno,   
                             t_bd_item_info.item_name as item_name,
                             t_bd_item_info.unit_no as  item_unit_no,   
                             t_im_check_sum.stock_qty,   
                             t_im_check_sum.check_qty,   
                             t_im_check_sum.balance_qty,   
                             t_im_check_sum.process_status,   
                             t_im_check_sum.sale_price,   
                             t_im_check_sum.in_price  ,
			                    t_bd_item_info.purchase_tax as purchase_tax,
			                    t_bd_item_info.item_clsno,
		                     sheet_in_amt =  check_qty  *  in_price ,
		                     sheet_amt =  check_qty  *  t_im_check_sum.sale_price,
		                     plus_amt = (t_im_check_sum.sale_price-in_price)*check_qty,
		                     bal_in_amt =  balance_qty  *  in_price,
		                     bal_sale_amt =  balance_qty  *  t_im_check_sum.sale_price ,
		                     tax_amt =   check_qty  *  in_price *  purchase_tax /  ( 1 +   purchase_tax )
                        FROM t_im_check_init,   
                             t_im_check_sum,
                             t_bd_item_info,
                             t_bd_branch_info  
                       WHERE ( t_im_check_init.sheet_no = t_im_check_sum.sheet_no ) and
                             ( t_im_check_sum.item_no = t_bd_item_info.item_no ) and  
                             ( t_im_check_sum.branch_no = t_bd_branch_info.branch_no ) and  
                             ( t_im_check_init.oper_date between @beginDate and @endDate ) and
                             ( t_im_check_init.sheet_no like @checkno ) and  
                             ( t_im_check_sum.branch_no like @branchNo ) and  
                             t_im_check_sum.item_no like @itemNo and
                             t_bd_item_info.item_clsno like @ItemClsNo

                ";
            string newSql = commSql;
            newSql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
            // Each date is parsed with Convert.ToDateTime and sent as a formatted string that SQL
            // Server converts when comparing with oper_date. An unparsable date throws
            // FormatException before any query runs. The @checkno filter on the sheet number takes
            // its value from model.SupcustNo.
            SqlParameter[] parms = {
                                     new SqlParameter("@beginDate", Convert.ToDateTime(model.BeginDate).ToString("yyyy-MM-dd HH:mm:ss"))
                                     ,new SqlParameter("@endDate", Convert.ToDateTime(model.EndDate).ToString("yyyy-MM-dd HH:mm:ss"))
                                     ,new SqlParameter("@branchNo", model.BranchNo)
                                     ,new SqlParameter("@itemNo", model.ItemNo)
                                     , new SqlParameter("@ItemClsNo", model.ItemClsNo)
                                     , new SqlParameter("@checkno", model.SupcustNo),  
                                 };

            // No DefaultOrder is set here, so the paging helper works with whatever ordering state
            // dataModel already carries.
            return GCommonDal.GetPagingData(dataModel, newSql, parms);
        }
        /// <summary>
        /// Totals stocktake quantities and amounts per sheet, branch and item class, using the same
        /// date, sheet, branch, item and class filters as the item summary.
        /// </summary>
        public DataTable GetStmPDClsSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // The class name comes from a correlated subquery keyed only on the grouped
            // item_clsno, which is why it is allowed outside the GROUP BY. It must return at most
            // one row per class or the query fails. check_notax_amt uses qty*price*tax/(1+tax),
            // the tax portion of the counted amount. plus_amt sums sale minus purchase value of
            // the counted quantity.
            const string commSql = @" 
                            SELECT    
                                 t_im_check_init.sheet_no,
			                        t_im_check_sum.branch_no,
                                 t_bd_branch_info.branch_name,
                                 t_bd_item_info.item_clsno as item_clsno,   
                                 item_clsname = (select item_clsname from t_bd_item_cls where t_bd_item_cls.item_clsno = t_bd_item_info.item_clsno),
                                 sum(t_im_check_sum.stock_qty) as stock_qty,   
                                 sum(t_im_check_sum.check_qty) as check_qty,   
                                 sum(t_im_check_sum.balance_qty) as balance_qty,   
                                 sum(t_im_check_sum.in_price * t_im_check_sum.check_qty) as check_amt,  
                                 sum(t_im_check_sum.sale_price * t_im_check_sum.check_qty) as check_sale_amt,  
                                 sum(t_im_check_sum.in_price * t_im_check_sum.check_qty * t_bd_item_info.purchase_tax/ ( 1 +  t_bd_item_info.purchase_tax)) as check_notax_amt,  
                                 sum(t_im_check_sum.in_price * t_im_check_sum.balance_qty) as balance_amt,
                                 sum(t_im_check_sum.sale_price * t_im_check_sum.balance_qty) as balance_sale_amt,
		                         plus_amt = sum(t_im_check_sum.sale_price * t_im_check_sum.check_qty-t_im_check_sum.in_price * t_im_check_sum.check_qty) 
                            FROM t_im_check_init,   
                                 t_im_check_sum,
                                 t_bd_item_info,
                                 t_bd_branch_info
                           WHERE ( t_im_check_init.sheet_no = t_im_check_sum.sheet_no ) and
                                 ( t_im_check_sum.item_no = t_bd_item_info.item_no ) and
                                 ( t_im_check_sum.branch_no = t_bd_branch_info.branch_no ) and 
                                 ( t_im_check_init.oper_date between @beginDate and @endDate ) and
                                 ( t_im_check_init.sheet_no like @checkno ) and  
                                 ( t_im_check_sum.branch_no like @branchNo ) and  
                                 t_im_check_sum.item_no like @itemNo and
                                 t_bd_item_info.item_clsno like @ItemClsNo";
            string newSql = commSql;
            newSql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
            // GROUP BY is appended only after the grant fragment, because that fragment belongs to
            // the WHERE clause. Reversing the two appends would put filter text after GROUP BY and
            // break the statement.
            newSql += @"
                           group by t_im_check_init.sheet_no,
                                 t_im_check_sum.branch_no,
                                 t_bd_branch_info.branch_name,   
                                 t_bd_item_info.item_clsno

                ";

            // The parameters match the item summary one for one. The sheet filter again comes from
            // SupcustNo, and dates pass through the same parse and format step.
            SqlParameter[] parms = {
									new SqlParameter("@beginDate", Convert.ToDateTime(model.BeginDate).ToString("yyyy-MM-dd HH:mm:ss"))
									,new SqlParameter("@endDate", Convert.ToDateTime(model.EndDate).ToString("yyyy-MM-dd HH:mm:ss"))
									,new SqlParameter("@branchNo", model.BranchNo)
									,new SqlParameter("@itemNo", model.ItemNo)
                                    , new SqlParameter("@ItemClsNo", model.ItemClsNo)
									, new SqlParameter("@checkno", model.SupcustNo),
                               };

            // As in the other stocktake reports, no default order is set before paging.
            return GCommonDal.GetPagingData(dataModel, newSql, parms);
        }
        /// <summary>
        /// Returns one row per stocktake detail line, so one item on a sheet can appear several
        /// times if several count sheets of the same branch recorded it.
        /// </summary>
        public DataTable GetStmPDItemDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // The chain links the header to the summary, then to check masters via check_no, then
            // to their detail lines. A summary row is kept only when branch and item match the
            // master and detail. check_qty here is the detail line's real_qty, while stock_qty,
            // pricemoney and salemoney come from the summary row and repeat on each detail line of
            // that item. sheet_no is the detail sheet and check_no is the stocktake header.
            const string commSql = @" 
                             SELECT    
                                     t_im_check_init.sheet_no as check_no,   
                                     t_im_check_init.approve_flag,   
                                     t_im_check_sum.branch_no,   
                                     t_bd_branch_info.branch_name as branch_name,   
                                     t_im_check_sum.item_no,   
                                     t_bd_item_info.item_subno as item_subno,   
                                     t_bd_item_info.item_name as item_name, 
                                     t_bd_item_info.unit_no as  item_unit_no,  
                                     t_im_check_sum.stock_qty,   
                                     t_im_check_detail.real_qty as check_qty,   
                                     t_im_check_sum.process_status,   
                                     t_im_check_sum.sale_price,   
                                     t_im_check_sum.in_price,
			                            t_im_check_detail.sheet_no as sheet_no,
			                            t_bd_item_info.item_clsno,
			                            t_im_check_sum.in_price * t_im_check_sum.balance_qty as pricemoney,
			                            t_im_check_sum.sale_price * t_im_check_sum.balance_qty as salemoney,
		                            sheet_amt = t_im_check_detail.real_qty * t_im_check_sum.sale_price
                                FROM t_im_check_init,   
                                     t_im_check_sum,
                                     t_bd_item_info,
                                     t_bd_branch_info,
			                            t_im_check_master,
			                            t_im_check_detail
                               WHERE ( t_im_check_init.sheet_no = t_im_check_sum.sheet_no ) and
                                     ( t_im_check_sum.item_no = t_bd_item_info.item_no ) and  
                                     ( t_im_check_sum.branch_no = t_bd_branch_info.branch_no ) and  
			                            ( t_im_check_init.sheet_no = t_im_check_master.check_no ) and
			                            ( t_im_check_master.sheet_no = t_im_check_detail.sheet_no) and
			                            ( t_im_check_sum.branch_no = t_im_check_master.branch_no ) and
			                            ( t_im_check_sum.item_no = t_im_check_detail.item_no) and
			                            ( t_im_check_init.oper_date between @beginDate and @endDate ) and
			                             ( t_im_check_init.sheet_no like @checkno ) and  
			                             ( t_im_check_sum.branch_no like @branchNo ) and  
			                             t_im_check_sum.item_no like @itemNo and
			                             t_bd_item_info.item_clsno like @ItemClsNo

                ";
            // Same assembly as the item summary: grant fragment after the filters, six parameters,
            // no GROUP BY and no default order.
            string newSql = commSql;
            newSql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
            SqlParameter[] parms = {
									new SqlParameter("@beginDate", Convert.ToDateTime(model.BeginDate).ToString("yyyy-MM-dd HH:mm:ss"))
									,new SqlParameter("@endDate", Convert.ToDateTime(model.EndDate).ToString("yyyy-MM-dd HH:mm:ss"))
									,new SqlParameter("@branchNo", model.BranchNo)
									,new SqlParameter("@itemNo", model.ItemNo)
                                    , new SqlParameter("@ItemClsNo", model.ItemClsNo)
									, new SqlParameter("@checkno", model.SupcustNo),
                               };

            return GCommonDal.GetPagingData(dataModel, newSql, parms);
        }
        /// <summary>
        /// Lists stocktake items whose counted quantity differs from book stock (balance_qty not
        /// zero), with a reason text, main supplier and difference values.
        /// </summary>
        public DataTable GetStmPDItemDiff(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Built as a non-const string because the sup_name column is chosen at run time. When
            // GPAR2.IsReplaceSupcustName is true every row shows the literal ***. Otherwise the
            // name is looked up among supplier rows with supcust_flag S. memo is translated
            // through t_bd_base_code entries of type PD, comparing trimmed codes on both sides.
            // branch_name comes from a subquery rather than a join, so a summary row without a
            // matching branch still appears with a NULL name.
            string commSql = @" 
                               SELECT    
                                     t_im_check_init.sheet_no,   
                                     t_im_check_init.approve_flag,   
                                     t_im_check_sum.branch_no,
                                     branch_name = (select branch_name from t_bd_branch_info where t_bd_branch_info.branch_no = t_im_check_sum.branch_no),
                                     t_im_check_sum.item_no,   
                                     t_bd_item_info.item_subno as item_subno,   
                                     t_bd_item_info.item_name as item_name, 
                                     t_bd_item_info.unit_no as  item_unit_no,  
                                     t_im_check_sum.stock_qty,   
                                     t_im_check_sum.check_qty,   
                                     t_im_check_sum.balance_qty,   
                                     t_im_check_sum.process_status,   
                                     t_im_check_sum.sale_price,   
                                     t_im_check_sum.in_price,
			                             (select code_name FROM t_bd_base_code Where type_no='PD' and Rtrim(Ltrim(code_id))=Rtrim(Ltrim(t_im_check_sum.memo)))as memo  ,
			                            t_bd_item_info.purchase_tax,
			                            t_bd_item_info.main_supcust,
			                            " + (GPAR2.IsReplaceSupcustName ? "sup_name='***'," : "sup_name = (select sup_name from t_bd_supcust_info where supcust_flag='S' and t_bd_supcust_info.supcust_no = t_bd_item_info.main_supcust),") + @"
			                            t_bd_item_info.item_clsno,
		                             bal_in_amt = t_im_check_sum.in_price * t_im_check_sum.balance_qty,
		                             bal_sale_amt = t_im_check_sum.sale_price*t_im_check_sum.balance_qty
                                FROM t_im_check_init,   
                                     t_im_check_sum,
                                     t_bd_item_info  
                               WHERE ( t_im_check_init.sheet_no = t_im_check_sum.sheet_no ) and
                                     ( t_im_check_sum.item_no = t_bd_item_info.item_no ) and  
			                            ( t_im_check_init.oper_date between @beginDate and @endDate ) and
			                             ( t_im_check_init.sheet_no like @checkno ) and  
			                             ( t_im_check_sum.branch_no like @branchNo ) and  
			                             t_im_check_sum.item_no like @itemNo and
			                             t_bd_item_info.item_clsno like @ItemClsNo and
	                                     t_im_check_sum.balance_qty<>0 


                ";
            // The grant fragment follows the balance_qty filter, the last condition in the WHERE
            // text. The parameters are the same six used by the other stocktake reports.
            string newSql = commSql;
            newSql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
            SqlParameter[] parms = {
									new SqlParameter("@beginDate", Convert.ToDateTime(model.BeginDate).ToString("yyyy-MM-dd HH:mm:ss"))
									,new SqlParameter("@endDate", Convert.ToDateTime(model.EndDate).ToString("yyyy-MM-dd HH:mm:ss"))
									,new SqlParameter("@branchNo", model.BranchNo)
									,new SqlParameter("@itemNo", model.ItemNo)
                                    , new SqlParameter("@ItemClsNo", model.ItemClsNo)
									, new SqlParameter("@checkno", model.SupcustNo),
                               };

            return GCommonDal.GetPagingData(dataModel, newSql, parms);
        }

        /// <summary>
        /// Totals stocktake results per branch and top-level class, taken as the first two
        /// characters of each item's class code, across all sheets in the date range.
        /// </summary>
        public DataTable GetStmPDBigClsSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Classes 0102 and 0105 both fall into group 01, and the name is looked up for that
            // two-character code. Unlike the class summary, sheet_no is neither selected nor
            // grouped, so several sheets for one branch add together. The filters still apply to
            // the full class code through @ItemClsNo.
            const string commSql = @" 
                            SELECT    
			                        t_im_check_sum.branch_no,
                                 t_bd_branch_info.branch_name,
                                 substring(t_bd_item_info.item_clsno,1,2) as item_clsno,   
                                 item_clsname = (select item_clsname from t_bd_item_cls where t_bd_item_cls.item_clsno =substring(t_bd_item_info.item_clsno,1,2)),
                                 sum(t_im_check_sum.stock_qty) as stock_qty,   
                                 sum(t_im_check_sum.check_qty) as check_qty,   
                                 sum(t_im_check_sum.balance_qty) as balance_qty,   
                                 sum(t_im_check_sum.in_price * t_im_check_sum.check_qty) as check_amt,  
                                 sum(t_im_check_sum.sale_price * t_im_check_sum.check_qty) as check_sale_amt,  
                                 sum(t_im_check_sum.in_price * t_im_check_sum.check_qty * t_bd_item_info.purchase_tax/ ( 1 +  t_bd_item_info.purchase_tax)) as check_notax_amt,  
                                 sum(t_im_check_sum.in_price * t_im_check_sum.balance_qty) as balance_amt,
                                 sum(t_im_check_sum.sale_price * t_im_check_sum.balance_qty) as balance_sale_amt,
		                         plus_amt = sum(t_im_check_sum.sale_price * t_im_check_sum.check_qty-t_im_check_sum.in_price * t_im_check_sum.check_qty) 
                            FROM t_im_check_init,   
                                 t_im_check_sum,
                                 t_bd_item_info,
                                 t_bd_branch_info
                           WHERE ( t_im_check_init.sheet_no = t_im_check_sum.sheet_no ) and
                                 ( t_im_check_sum.item_no = t_bd_item_info.item_no ) and
                                 ( t_im_check_sum.branch_no = t_bd_branch_info.branch_no ) and 
                                 ( t_im_check_init.oper_date between @beginDate and @endDate ) and
                                 ( t_im_check_init.sheet_no like @checkno ) and  
                                 ( t_im_check_sum.branch_no like @branchNo ) and  
                                 t_im_check_sum.item_no like @itemNo and
                                 t_bd_item_info.item_clsno like @ItemClsNo";
            string newSql = commSql;
            newSql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
            // The GROUP BY repeats the substring expression exactly as selected. SQL Server
            // requires that match for the item_clsno column and its name subquery to be valid in a
            // grouped query.
            newSql += @"
                           group by t_im_check_sum.branch_no,
                                 t_bd_branch_info.branch_name,   
                                 substring(t_bd_item_info.item_clsno,1,2)

                ";

            SqlParameter[] parms = {
									new SqlParameter("@beginDate", Convert.ToDateTime(model.BeginDate).ToString("yyyy-MM-dd HH:mm:ss"))
									,new SqlParameter("@endDate", Convert.ToDateTime(model.EndDate).ToString("yyyy-MM-dd HH:mm:ss"))
									,new SqlParameter("@branchNo", model.BranchNo)
									,new SqlParameter("@itemNo", model.ItemNo)
                                    , new SqlParameter("@ItemClsNo", model.ItemClsNo)
									, new SqlParameter("@checkno", model.SupcustNo),
                               };

            return GCommonDal.GetPagingData(dataModel, newSql, parms);
        }

        /// <summary>
        /// Totals stocktake results per branch and brand, filtering on brand instead of item class.
        /// </summary>
        public DataTable GetStmPDPpSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // The brand table is inner-joined, so items whose item_brand has no matching row in
            // t_bd_item_brand are left out of the totals. Here plus_amt is the difference of two
            // sums rather than the sum of differences used by the class reports.
            const string commSql = @" 
                              SELECT    
			                        t_im_check_sum.branch_no,
                                 t_bd_branch_info.branch_name,
                                 t_bd_item_info.item_brand as item_brand,
                                 t_bd_item_brand.item_brandname as item_brandname, 
                                 sum(t_im_check_sum.stock_qty) as stock_qty,   
                                 sum(t_im_check_sum.check_qty) as check_qty,   
                                 sum(t_im_check_sum.balance_qty) as balance_qty,   
                                 sum(t_im_check_sum.in_price * t_im_check_sum.check_qty) as check_amt,  
                                 sum(t_im_check_sum.sale_price * t_im_check_sum.check_qty) as check_sale_amt,  
                                 sum(t_im_check_sum.in_price * t_im_check_sum.check_qty * t_bd_item_info.purchase_tax/ ( 1 +  t_bd_item_info.purchase_tax)) as check_notax_amt,  
                                 sum(t_im_check_sum.in_price * t_im_check_sum.balance_qty) as balance_amt,
                                 sum(t_im_check_sum.sale_price * t_im_check_sum.balance_qty) as balance_sale_amt,
		                         plus_amt = sum(t_im_check_sum.sale_price * t_im_check_sum.check_qty) - sum(t_im_check_sum.in_price * t_im_check_sum.check_qty)
                            FROM t_im_check_init,   
                                 t_im_check_sum,
                                 t_bd_item_info,
                                 t_bd_branch_info,
                                 t_bd_item_brand
                           WHERE (t_bd_item_brand.item_brandno= t_bd_item_info.item_brand)and
                                 ( t_im_check_init.sheet_no = t_im_check_sum.sheet_no ) and
                                 ( t_im_check_sum.item_no = t_bd_item_info.item_no ) and
                                 ( t_im_check_sum.branch_no = t_bd_branch_info.branch_no ) and  
                                ( t_im_check_init.oper_date between @beginDate and @endDate ) and
			                         ( t_im_check_init.sheet_no like @checkno ) and  
			                         ( t_im_check_sum.branch_no like @branchNo ) and  
			                         t_im_check_sum.item_no like @itemNo and
			                         t_bd_item_info.item_brand like @itembrand";
            string newSql = commSql;
            newSql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
            // item_brandname is grouped as well as item_brand because it is selected as a plain
            // column.
            newSql += @"
                           group by 
                                 t_im_check_sum.branch_no,
                                 t_bd_branch_info.branch_name,   
                                 t_bd_item_info.item_brand,
                                 t_bd_item_brand.item_brandname

                ";

            // @itembrand takes model.BrandNo and replaces the class filter used by the other
            // reports. The sheet filter still reads SupcustNo.
            SqlParameter[] parms = {
									new SqlParameter("@beginDate", Convert.ToDateTime(model.BeginDate).ToString("yyyy-MM-dd HH:mm:ss"))
									,new SqlParameter("@endDate", Convert.ToDateTime(model.EndDate).ToString("yyyy-MM-dd HH:mm:ss"))
									,new SqlParameter("@branchNo", model.BranchNo)
									,new SqlParameter("@itemNo", model.ItemNo)
                                    , new SqlParameter("@itembrand", model.BrandNo)
									, new SqlParameter("@checkno", model.SupcustNo),
                               };

            // The grouped brand rows are paged and returned unchanged, with no default order set.
            return GCommonDal.GetPagingData(dataModel, newSql, parms);
        }
    }
}
