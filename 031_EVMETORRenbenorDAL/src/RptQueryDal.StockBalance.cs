/*
 * Builds the SQL behind the stock balance reports and the stock count reports, and returns each
 * result as one page of a DataTable. Every method follows the same path. It assembles a SELECT
 * whose branch, item, class and brand filters are LIKE patterns taken from the
 * SheetQueryParamsEntity. It appends the fragment returned by GetGrantSQL into the WHERE clause,
 * binds the patterns as SqlParameters, and hands the text to GCommonDal.GetPagingData together
 * with the caller's PagingDataModel. The stock balance methods also write a fixed sort order into
 * dataModel.OrderStr before that call. The two count summaries leave OrderStr as the caller set
 * it.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using System.Data.Entity;
using EVMETOR.Renbenor.DAL.Common;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 报表查询模块
    /// </summary>
    public partial class RptQueryDal
    {


        #region  4.5库存余额表

        #region 4.5.1库存余额表
        /// <summary>
        /// 01库存余额表(按类别)
        /// </summary>
        public DataTable GetStmClsSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Exceptions from building or running the query are rethrown to the caller. Nothing is
            // logged or swallowed here.
            try
            {
                // Sums stock per branch and item class. Each money column is rounded after
                // summing. For example, one row with qty 10, avg_cost 11, sale_price 15 and
                // purchase_tax 0.1 gives stock_amt 110, notax_amt 110/1.1 = 100, stock_sale 150
                // and stock_diff 10*(15-11) = 40. len(branch_no)>3 drops branch codes of three
                // characters or fewer. For example, '01' is excluded and '0101' is kept. Because
                // item_flag = '0' is tested in WHERE, stock rows with no matching class row give
                // NULL there and are filtered out, so the class join acts like an inner join.
                string sqlStr = @" select * from (SELECT DISTINCT t_im_branch_stock.branch_no,
                         t_bd_branch_info.branch_name as branch_name,
			             t_bd_item_info.item_clsno as item_clsno,
			             t_bd_item_cls.item_clsname as item_clsname,   
                         sum(t_im_branch_stock.stock_qty) as stock_qty,	
                         round(sum(t_im_branch_stock.stock_qty * t_im_branch_stock.avg_cost),2) as stock_amt,
                         round(sum(t_im_branch_stock.stock_qty * t_im_branch_stock.avg_cost / (1+t_bd_item_info.purchase_tax)),2) as notax_amt,
                         round(sum(t_im_branch_stock.stock_qty * t_bd_item_info.sale_price),2) as stock_sale,
			             round(sum(t_im_branch_stock.stock_qty*(t_bd_item_info.sale_price - t_im_branch_stock.avg_cost)),2) as stock_diff,
			             t_bd_branch_info.branch_clsno

                    FROM t_im_branch_stock left join t_bd_item_info on (t_im_branch_stock.item_no = t_bd_item_info.item_no)
                         left join t_bd_item_cls on ( t_bd_item_info.item_clsno =t_bd_item_cls.item_clsno )
                         left join t_bd_branch_info on ( t_im_branch_stock.branch_no = t_bd_branch_info.branch_no )
                         --left join t_bd_base_code ON t_bd_base_code.code_id = t_bd_item_info.item_brand and t_bd_base_code.type_no='PP'
                         --left join t_bd_item_brand on ( t_bd_item_info.item_brand = t_bd_item_brand.item_brandno )
                   WHERE len(t_im_branch_stock.branch_no)>3 and (t_im_branch_stock.branch_no like @subbranchNo) and
                         --( t_bd_item_info.sale_flag<>'2')  and
                         ( t_bd_item_cls.item_flag = '0' ) and 
                         ( t_im_branch_stock.branch_no like @branchNo ) and  
                         t_bd_item_info.item_clsno like @ItemClsNo";

                // Whatever text GetGrantSQL returns lands inside the inner query's WHERE clause.
                // It sits after the class filter and before the GROUP BY that follows, so it has
                // to read as a continuation of that WHERE clause.
                sqlStr += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info",model);

                // Closes the grouped query and wraps it as derived table tt. The outer SELECT *
                // then exposes the aliased columns by their plain names, which is what the order
                // string below refers to.
                sqlStr += @"
                group BY t_im_branch_stock.branch_no,+
                         t_bd_branch_info.branch_name,
			             t_bd_item_info.item_clsno,
			             t_bd_item_cls.item_clsname,
			             t_bd_branch_info.branch_clsno) tt ";


                // The patterns are bound exactly as given, so callers supply their own wildcards.
                // @subbranchNo is always the logged-in branch code plus '%'. For example,
                // GVar.BranchNo '01' gives '01%', which matches '0101' and '0102'. That limits
                // results to that branch's sub-branches, on top of the user's own @branchNo
                // pattern.
                SqlParameter[] parameters ={
                                           new SqlParameter("@subbranchNo",GVar.BranchNo + "%"),
                                           new SqlParameter("@branchNo",model.BranchNo),
                                           new SqlParameter("@ItemClsNo",model.ItemClsNo)
                                        };
                // The SQL carries no ORDER BY. The sort is passed to the paging helper through
                // dataModel, and it must be set before the call.
                dataModel.OrderStr = " branch_no asc,item_clsno asc";
                // The finished SQL text and the parameter array go to the shared paging routine.
                // The DataTable it returns is passed straight back to the caller.
                return GCommonDal.GetPagingData(dataModel, sqlStr, parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 02库存余额表(按大类)
        /// </summary>
        public DataTable GetStmBigClsSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Same report as the per-class version, but rolled up to the first two characters of
            // the class code.
            try
            {
                // substring(item_clsno,1,2) is used both as the output class code and in the join
                // to t_bd_item_cls. For example, items in classes '0103' and '0107' both join to
                // class '01' and fall into one group with that class's name. The @ItemClsNo
                // pattern still tests the full item class code, not the two-character prefix. The
                // item_flag = '0' test in WHERE removes items whose two-character prefix has no
                // class row.
                string sqlStr = @" 
                  select * from (SELECT DISTINCT 
			             t_im_branch_stock.branch_no,
                         t_bd_branch_info.branch_name as branch_name,
			             substring(t_bd_item_info.item_clsno,1,2) as item_clsno,
			             t_bd_item_cls.item_clsname as item_clsname,   
                         sum(t_im_branch_stock.stock_qty) as stock_qty,	
                         round(sum(t_im_branch_stock.stock_qty * t_im_branch_stock.avg_cost),2) as stock_amt,
                         round(sum(t_im_branch_stock.stock_qty * t_im_branch_stock.avg_cost / (1+t_bd_item_info.purchase_tax)),2) as notax_amt,
                         round(sum(t_im_branch_stock.stock_qty * t_bd_item_info.sale_price),2) as stock_sale,
			             round(sum(t_im_branch_stock.stock_qty*(t_bd_item_info.sale_price - t_im_branch_stock.avg_cost)),2) as stock_diff,
			             t_bd_branch_info.branch_clsno
                    FROM t_im_branch_stock left join t_bd_item_info on ( t_im_branch_stock.item_no = t_bd_item_info.item_no ) 
                         left join t_bd_item_cls on ( substring(t_bd_item_info.item_clsno,1,2) =t_bd_item_cls.item_clsno )
			             left join t_bd_branch_info on ( t_im_branch_stock.branch_no = t_bd_branch_info.branch_no ) 
                         --left join t_bd_item_brand on ( t_bd_item_info.item_brand = t_bd_item_brand.item_brandno )
                   WHERE len(t_im_branch_stock.branch_no)>3 and ( t_im_branch_stock.branch_no like @subbranchNo) and
                         --( t_bd_item_info.sale_flag<>'2') and
                         ( t_bd_item_cls.item_flag = '0' ) and 
                         ( t_im_branch_stock.branch_no like @branchNo ) and  
                         ( t_bd_item_info.item_clsno like @ItemClsNo)";
                // The permission fragment is inserted before GROUP BY, so it filters stock rows
                // before they are summed.
                sqlStr += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // The GROUP BY repeats the substring expression rather than its alias, because SQL
                // Server does not allow a SELECT alias in GROUP BY.
                sqlStr += @"
                group BY t_im_branch_stock.branch_no,
                         t_bd_branch_info.branch_name,
			             substring(t_bd_item_info.item_clsno,1,2),
			             t_bd_item_cls.item_clsname,
			             t_bd_branch_info.branch_clsno) tt ";



                // @subbranchNo again comes from the logged-in branch, not from the query model.
                // The user-entered branch and class patterns only narrow the result further.
                SqlParameter[] parameters ={
                                          new SqlParameter("@subbranchNo",GVar.BranchNo + "%"),
                                           new SqlParameter("@branchNo",model.BranchNo),
                                            new SqlParameter("@ItemClsNo",model.ItemClsNo)
                                        };
                // The sort refers to the derived table's item_clsno column, which here holds the
                // two-character prefix.
                dataModel.OrderStr = " branch_no asc,item_clsno asc";
                // The paging routine receives the derived-table SQL with the sort set on
                // dataModel.
                return GCommonDal.GetPagingData(dataModel, sqlStr, parameters);
            }
            catch (Exception ex)
            {
                // Any error is passed on to the caller unchanged in type.
                throw ex;
            }
        }



        /// <summary>
        /// 03库存余额表(按品牌)
        /// </summary>
        public DataTable GetStmPpSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Groups stock value by branch and brand, using the same money formulas as the class
            // reports.
            try
            {
                // Unlike the class reports, the item and branch joins here are inner joins, so
                // stock rows without an item or branch record are left out. No class or item_flag
                // test is applied. The base-code join keeps type_no='PP' in its ON clause, so a
                // brand code with no 'PP' entry still appears, with a NULL item_brandname, instead
                // of being dropped. The brand filter uses LIKE on item_brand, and items whose
                // brand is NULL never match it.
                string sqlStr = @" 
                 select * from ( SELECT DISTINCT 
			             t_im_branch_stock.branch_no,
                         t_bd_branch_info.branch_name as branch_name,
			             t_bd_item_info.item_brand as item_brand,
						 t_bd_base_code.code_name as item_brandname,   
                         sum(t_im_branch_stock.stock_qty) as stock_qty,	
                         round(sum(t_im_branch_stock.stock_qty * t_im_branch_stock.avg_cost),2) as stock_amt,
                         round(sum(t_im_branch_stock.stock_qty * t_im_branch_stock.avg_cost / (1+t_bd_item_info.purchase_tax)),2) as notax_amt,
                         round(sum(t_im_branch_stock.stock_qty * t_bd_item_info.sale_price),2) as stock_sale,
			             round(sum(t_im_branch_stock.stock_qty*(t_bd_item_info.sale_price - t_im_branch_stock.avg_cost)),2) as stock_diff,
			             t_bd_branch_info.branch_clsno

                    FROM t_im_branch_stock inner join t_bd_item_info on (t_im_branch_stock.item_no = t_bd_item_info.item_no)
                         inner join t_bd_branch_info on ( t_im_branch_stock.branch_no = t_bd_branch_info.branch_no ) 
			             left join t_bd_base_code ON t_bd_base_code.code_id = t_bd_item_info.item_brand and t_bd_base_code.type_no='PP'
                         --left join t_bd_item_brand on ( t_bd_item_info.item_brand = t_bd_item_brand.item_brandno )
                   WHERE len(t_im_branch_stock.branch_no)>3 and ( t_im_branch_stock.branch_no like @subbranchNo) and
                         --( t_bd_item_info.sale_flag<>'2')	and
			             ( t_im_branch_stock.branch_no like @branchNo ) and  
                         ( t_bd_item_info.item_brand like @ItemBrand )";
                // The permission fragment goes after the brand filter and before GROUP BY.
                sqlStr += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // code_name is grouped along with item_brand, so each brand yields one row per
                // branch as long as the code has a single 'PP' name.
                sqlStr += @"
                group BY t_im_branch_stock.branch_no,
                         t_bd_branch_info.branch_name,
			             t_bd_item_info.item_brand,
						 t_bd_base_code.code_name,
			             t_bd_branch_info.branch_clsno) tt";

                // The brand pattern comes from model.BrandNo. There is no class parameter in this
                // report.
                SqlParameter[] parameters ={
                                            new SqlParameter("@subbranchNo",GVar.BranchNo + "%"),
                                           new SqlParameter("@branchNo",model.BranchNo),
                                            new SqlParameter("@ItemBrand",model.BrandNo)
                                        };
                // Sorted by branch and then brand code, both columns of derived table tt.
                dataModel.OrderStr = " branch_no asc,item_brand asc";
                // The paging routine runs the brand query with the order set above.
                return GCommonDal.GetPagingData(dataModel, sqlStr, parameters);
            }
            catch (Exception ex)
            {
                // Any error is rethrown to the caller.
                throw ex;
            }
        }



        /// <summary>
        /// 04库存余额表(按商品明细)
        /// </summary>
        public DataTable GetStmItemSumaryE(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Lists stock per branch and item with its descriptive fields. The rows are not
            // aggregated.
            try
            {
                // The query is not wrapped in a derived table, and it has no sub-branch or
                // branch-length filter, so only @branchNo limits branches. The sup_name subquery
                // must return at most one row for each main supplier with flag 'S', or SQL Server
                // raises an error for the whole query. Because item_flag = '0' is tested in WHERE,
                // the left join to classes keeps only items whose class row exists with that flag.
                string sqlStr = @" 
                    SELECT DISTINCT 
			             t_im_branch_stock.branch_no as branch_no,
                         t_bd_branch_info.branch_name as branch_name,
			             t_bd_item_info.item_clsno as item_clsno,
                         t_bd_item_cls.item_clsname as item_clsname,   
                         t_bd_item_info.item_no as item_no,   
                         t_bd_item_info.item_subno as item_subno,   
                         t_bd_item_info.item_name as item_name,   
                         t_im_branch_stock.stock_qty as stock_qty,	
                         t_bd_item_info.sale_price as sale_price,
                         t_bd_item_info.unit_no as unit_no,   
                         t_bd_item_info.item_size as item_size,   
			             t_bd_item_info.item_subname as item_subname,   
                         t_bd_item_info.item_brand as item_brand,
                         t_bd_base_code.code_name as brand_name,
			             t_bd_item_info.main_supcust as main_supcust,
			             sup_name=(select sup_name from t_bd_supcust_info where supcust_no = t_bd_item_info.main_supcust and supcust_flag = 'S')
                    FROM t_im_branch_stock inner join t_bd_item_info on ( t_im_branch_stock.item_no = t_bd_item_info.item_no ) 
                         left join t_bd_item_cls on (t_bd_item_info.item_clsno =t_bd_item_cls.item_clsno)
                         left join t_bd_branch_info on (t_im_branch_stock.branch_no = t_bd_branch_info.branch_no)
                         LEFT JOIN dbo.t_bd_base_code ON t_bd_item_info.item_brand=dbo.t_bd_base_code.code_id AND t_bd_base_code.type_no='PP'
                         --left join t_bd_item_brand on (t_bd_item_info.item_brand = t_bd_item_brand.item_brandno  )
                   WHERE 
                         ( t_bd_item_cls.item_flag = '0' ) and
                         ( t_im_branch_stock.branch_no like @branchNo ) and  
                         t_im_branch_stock.item_no like @itemNo and
                         t_bd_item_info.item_clsno like @ItemClsNo and
                         t_bd_item_info.item_subno like @itemsubno and
                         t_bd_item_info.item_brand like @brandNo
                ";

                // The permission fragment is appended first, and the optional zero-stock clause
                // follows it. Both become conditions of the same WHERE.
                sqlStr += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                if (model.ValidStock)//是否屏蔽零库存
                {
                    // Excludes rows whose stock_qty is exactly 0. Negative stock is still listed.
                    sqlStr += " AND (t_im_branch_stock.stock_qty<>0)";
                }
                // The item_subno pattern takes its value from model.OperID. The other four
                // patterns map to the like-named model fields.
                SqlParameter[] parameters ={
                                           new SqlParameter("@branchNo",model.BranchNo),
                                           new SqlParameter("@itemNo", model.ItemNo),
                                           new SqlParameter("@ItemClsNo", model.ItemClsNo),
                                           new SqlParameter("@itemsubno", model.OperID),
                                           new SqlParameter("@brandNo", model.BrandNo)
                                        };
                // The sort names branch_no, item_clsno and item_no, which are the column aliases
                // produced by the SELECT.
                dataModel.OrderStr = " branch_no asc,item_clsno asc,item_no asc";
                // Runs the detail query through the shared paging routine.
                return GCommonDal.GetPagingData(dataModel, sqlStr, parameters);
            }
            catch (Exception ex)
            {
                // Any error is rethrown to the caller.
                throw ex;
            }
        }


        /// <summary>
        /// 库存警戒提醒
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public DataTable GetStmStockAlarm(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Finds items whose branch stock is outside the min/max range set for that same item
            // and branch.
            try
            {
                // The comma joins act as inner joins, so an item appears only when it has a stock
                // row, a target row for the same branch, and a branch record. The range test keeps
                // a row when stock < min_qty or stock > max_qty. A NULL on either side makes that
                // comparison unknown, and the row drops out. c_bal is max_qty minus stock. For
                // example, max 50 and stock 5 give 45, while stock 80 gives -30. Class name and
                // supplier name come from TOP 1 subqueries, so duplicate rows in those tables do
                // not raise errors.
                string sqlStr = @" 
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
                             ( t_im_stock_target.min_qty > t_im_branch_stock.stock_qty or t_im_branch_stock.stock_qty > t_im_stock_target.max_qty ) and  
                             ( t_im_branch_stock.branch_no like @branchNo)  and
                             ( t_im_branch_stock.branch_no like @subbranchNo) and 
		                     ( t_im_branch_stock.item_no like @itemNo ) and
                             ( t_bd_item_info.item_clsno like @ItemClsNo )";

                // The permission fragment is appended at the end of the WHERE clause, because this
                // query has no GROUP BY.
                sqlStr += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);

                // Both the user's branch pattern and the logged-in branch prefix must match each
                // row.
                SqlParameter[] parameters ={
                                          new SqlParameter("@branchNo",model.BranchNo),
                                           new SqlParameter("@subbranchNo",GVar.BranchNo+"%"),
                                            new SqlParameter("@itemNo", model.ItemNo),
                                           new SqlParameter("@ItemClsNo",model.ItemClsNo)
                                        };
                // The sort uses item_clsno, the rtrimmed alias defined in the SELECT.
                dataModel.OrderStr = " branch_no asc,item_clsno asc,item_no asc";
                // Runs the alarm query through the shared paging routine.
                return GCommonDal.GetPagingData(dataModel, sqlStr, parameters);
            }
            catch (Exception ex)
            {
                // Any error is rethrown to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// 库存负数报表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public DataTable GetStmStockMinus(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Lists every branch item whose stock quantity is below zero, together with cost, sale
            // value and pack-size conversions.
            try
            {
                // None of the amounts here are rounded. For example, qty -4, avg_cost 11,
                // sale_price 15 and tax 0.1 give stock_amt -44, cost_amt -44/1.1 = -40 and
                // cost_diff (15-11)*-4 = -16. shipment_qty divides stock by shipment_spec when
                // that spec is above zero. For example, -12 with spec 6 gives -2, and with spec 0
                // it gives -12. The grandfather and father columns are the first 2 and 4
                // characters of the class code. For example, '010203' gives '01' and '0102'. Since
                // stock_qty<0 is required, avg_price always takes the avg_cost branch of its CASE.
                string sqlStr = @" 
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
			                 purchase_qty = (case when t_bd_item_info.purchase_tax > 0 then t_im_branch_stock.stock_qty / t_bd_item_info.purchase_spec else t_im_branch_stock.stock_qty end),
			                 shipment_qty = (case when t_bd_item_info.shipment_spec > 0 then t_im_branch_stock.stock_qty / t_bd_item_info.shipment_spec else t_im_branch_stock.stock_qty end)
                        FROM t_im_branch_stock left join t_bd_item_info on ( t_im_branch_stock.item_no = t_bd_item_info.item_no ) 
			                 left join t_bd_branch_info on ( t_im_branch_stock.branch_no = t_bd_branch_info.branch_no ) 
                             left join t_bd_item_cls on ( t_bd_item_info.item_clsno =t_bd_item_cls.item_clsno)
                       WHERE ( t_bd_item_cls.item_flag = '0' ) and 
                             ( t_im_branch_stock.branch_no like @subbranchNo) and
                             ( t_im_branch_stock.branch_no like @branchNo ) and  
                             t_im_branch_stock.item_no like @itemNo and
                             t_bd_item_info.item_clsno like @ItemClsNo and
			                 t_im_branch_stock.stock_qty<0  ";

                // Permission conditions are added after the negative-stock test, inside the same
                // WHERE.
                sqlStr += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);


                // Combines the logged-in branch prefix with the user's branch, item and class
                // patterns.
                SqlParameter[] parameters ={
                                           new SqlParameter("@subbranchNo",GVar.BranchNo+"%"),
                                           new SqlParameter("@branchNo",model.BranchNo),
                                           new SqlParameter("@itemNo", model.ItemNo),
                                           new SqlParameter("@ItemClsNo", model.ItemClsNo)
                                        };
                // The sort is applied by the paging helper through dataModel.
                dataModel.OrderStr = " branch_no asc,item_clsno asc,item_no asc";
                // Runs the negative-stock query through the shared paging routine.
                return GCommonDal.GetPagingData(dataModel, sqlStr, parameters);
            }
            catch (Exception ex)
            {
                // Any error is rethrown to the caller.
                throw ex;
            }
        }
        #endregion

        #endregion



        #region 4.7 盘点报表

        #region 4.7.1 盘点汇总表(商品)
        /// <summary>
        /// 盘点汇总表(商品)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmPDItemSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Lists each counted item line from stock count sheets in the date range, with its
            // book, counted and difference quantities and their values.
            try
            {
                // The count header and count lines are joined on sheet_no, and date filtering is
                // done on the header's oper_date. For example, check_qty 8, in_price 5, sale_price
                // 7 and purchase_tax 0.1 give sheet_in_amt 40, sheet_amt 56, plus_amt (7-5)*8 = 16
                // and tax_amt 40*0.1/1.1 ≈ 3.64. The bal_ columns apply the same prices to
                // balance_qty. All joins are inner joins, so lines whose item or branch record is
                // missing are left out.
                string sqlStr = @"SELECT t_im_check_init.sheet_no,   
                                      t_im_check_init.approve_flag,   
                                      t_im_check_sum.branch_no,   
                                      t_bd_branch_info.branch_name as branch_name,   
                                      t_im_check_sum.item_no,   
                                      t_bd_item_info.item_subno as item_subno,   
                                      t_bd_item_info.item_name as item_name,   
                                      t_im_check_sum.stock_qty,   
                                      t_im_check_sum.check_qty,   
                                      t_im_check_sum.balance_qty,   
                                      t_im_check_sum.process_status,   
                                      t_im_check_sum.sale_price,   
                                      t_im_check_sum.in_price  ,
			                          t_bd_item_info.purchase_tax as purchase_tax,
			                          t_bd_item_info.item_clsno,
		                              sheet_in_amt =  check_qty * in_price ,
		                              sheet_amt =  check_qty * t_im_check_sum.sale_price,
		                              plus_amt = (t_im_check_sum.sale_price-in_price)*check_qty,
		                              bal_in_amt =  balance_qty * in_price,
		                              bal_sale_amt =  balance_qty  *  t_im_check_sum.sale_price ,
		                              tax_amt = check_qty  *  in_price *  purchase_tax /( 1 +   purchase_tax )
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
                                      (t_im_check_sum.branch_no like @subbranchNo) and
                                      t_im_check_sum.item_no like @itemNo and
                                      t_bd_item_info.item_clsno like @ItemClsNo ";

                // The permission fragment is appended to the end of the WHERE, because there is no
                // GROUP BY here.
                sqlStr += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);


                // The dates are converted with Convert.ToDateTime and sent as formatted strings.
                // BETWEEN is inclusive at both ends, so an end value at 00:00:00 leaves out later
                // times on that day. The sheet-number pattern comes from model.SupcustNo. Unlike
                // the stock reports, @subbranchNo comes from model.SubbranchNo and not from the
                // logged-in branch.
                SqlParameter[] parameters ={
                                           new SqlParameter("@beginDate",Convert.ToDateTime(model.BeginDate).ToString("yyyy-MM-dd HH:mm:ss")),
                                           new SqlParameter("@endDate",Convert.ToDateTime(model.EndDate).ToString("yyyy-MM-dd HH:mm:ss")),
                                           new SqlParameter("@branchNo", model.BranchNo),
                                           new SqlParameter("@itemNo", model.ItemNo),
                                           new SqlParameter("@ItemClsNo", model.ItemClsNo),
                                           new SqlParameter("@checkno", model.SupcustNo),
                                           new SqlParameter("@subbranchNo", model.SubbranchNo)
                                        };

                // No order string is set here, so the page order depends on whatever OrderStr the
                // caller left on dataModel.
                return GCommonDal.GetPagingData(dataModel, sqlStr, parameters);
            }
            catch (Exception ex)
            {
                // Any error is rethrown to the caller.
                throw ex;
            }
        }
        #endregion

        #region 4.7.3 盘点汇总表(类别)
        /// <summary>
        /// 盘点汇总表(类别)
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmPDClsSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Totals count results per count sheet, branch and item class over the date range.
            try
            {
                // The same per-line values as the item summary are summed per group. For example,
                // two lines in one class with check_qty 8 and 2 at in_price 5 give check_amt 50.
                // plus_amt sums (sale_price - in_price) * check_qty across the group.
                // check_notax_amt evaluates in_price*check_qty*tax/(1+tax), so 50 with tax 0.1
                // gives about 4.55. The class name subquery is correlated on item_clsno, which is
                // allowed because that column is in the GROUP BY.
                string sqlStr = @"SELECT t_im_check_init.sheet_no,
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
                                      (t_im_check_sum.branch_no like @subbranchNo) and
                                      ( t_im_check_init.oper_date between @beginDate and @endDate ) and
                                      ( t_im_check_init.sheet_no like @checkno ) and  
                                      ( t_im_check_sum.branch_no like @branchNo ) and  
                                      t_im_check_sum.item_no like @itemNo and
                                      t_bd_item_info.item_clsno like @ItemClsNo";


                // The permission fragment must go before GROUP BY, so that it filters the count
                // lines before they are summed.
                sqlStr += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);


                // Grouping includes sheet_no, so the same class counted on two sheets yields two
                // rows rather than one combined total.
                sqlStr += @"
                           group by t_im_check_init.sheet_no,
                                 t_im_check_sum.branch_no,
                                 t_bd_branch_info.branch_name,   
                                 t_bd_item_info.item_clsno ";

                // The parameters are bound the same way as in the item summary: date strings,
                // sheet pattern from model.SupcustNo, and sub-branch from model.SubbranchNo.
                SqlParameter[] parameters ={
                                           new SqlParameter("@beginDate",Convert.ToDateTime(model.BeginDate).ToString("yyyy-MM-dd HH:mm:ss")),
                                           new SqlParameter("@endDate",Convert.ToDateTime(model.EndDate).ToString("yyyy-MM-dd HH:mm:ss")),
                                           new SqlParameter("@branchNo", model.BranchNo),
                                           new SqlParameter("@itemNo", model.ItemNo),
                                           new SqlParameter("@ItemClsNo", model.ItemClsNo),
                                           new SqlParameter("@checkno", model.SupcustNo),
                                           new SqlParameter("@subbranchNo", model.SubbranchNo)
                                        };

                // The grouped query is passed to the paging routine without being wrapped in a
                // derived table, and with no sort set here.
                return GCommonDal.GetPagingData(dataModel, sqlStr, parameters);
            }
            catch (Exception ex)
            {
                // Any error is rethrown to the caller.
                throw ex;
            }
        }
        #endregion

        #endregion
    }
}
