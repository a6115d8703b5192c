/*
 * Builds and runs the stocktake report queries and a batch stock balance query against SQL Server,
 * each returning one page of rows as a DataTable. Every method follows the same path: it writes a
 * fixed SELECT with parameter placeholders, appends the text returned by GetGrantSQL to the WHERE
 * clause, adds a GROUP BY where the report aggregates, binds values from SheetQueryParamsEntity,
 * and passes the SQL, parameters and PagingDataModel to GCommonDal.GetPagingData. The methods
 * share no state and can be called in any order. Most filters use LIKE with the caller's value as
 * the pattern, so the caller decides where wildcards go.
 */
using System;
using System.Data;
using EVMETOR.Renbenor.DAL.Common;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model;
using System.Data.SqlClient;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 盘点报表接口访问
    /// </summary>
    public partial class RptQueryDal
    {
        /// <summary>
        /// 盘点
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmPDItemDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // The try block covers both building the date parameters and running the query, so a
            // bad date string and a database error surface the same way.
            try
            {
                // The query returns one row per detail line, joined back to its summary row by
                // sheet, branch and item. An item counted on several detail sheets under the same
                // check therefore appears several times, each time with the same summary values.
                // sheet_amt multiplies the counted detail quantity by the summary sale price, for
                // example real_qty 3 at sale_price 2.5 gives 7.5. pricemoney and salemoney use
                // balance_qty from the summary row instead.
                string strSql = @"SELECT t_im_check_init.sheet_no as check_no,   
                                      t_im_check_init.approve_flag,   
                                      t_im_check_sum.branch_no,   
                                      t_bd_branch_info.branch_name as branch_name,   
                                      t_im_check_sum.item_no,   
                                      t_bd_item_info.item_subno as item_subno,   
                                      t_bd_item_info.item_name as item_name,   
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
                                FROM  t_im_check_init,   
                                      t_im_check_sum,
                                      t_bd_item_info,
                                      t_bd_branch_info,
			                          t_im_check_master,
			                          t_im_check_detail
                               WHERE  ( t_im_check_init.sheet_no = t_im_check_sum.sheet_no ) and
                                      ( t_im_check_sum.item_no = t_bd_item_info.item_no ) and  
                                      ( t_im_check_sum.branch_no = t_bd_branch_info.branch_no ) and  
			                          ( t_im_check_init.sheet_no = t_im_check_master.check_no ) and
			                          ( t_im_check_master.sheet_no = t_im_check_detail.sheet_no) and
			                          ( t_im_check_sum.branch_no = t_im_check_master.branch_no ) and
			                          ( t_im_check_sum.item_no = t_im_check_detail.item_no) and
			                          ( t_im_check_init.oper_date between @beginDate and @endDate ) and
			                          ( t_im_check_init.sheet_no like @checkno ) and  
			                          ( t_im_check_sum.branch_no like @branchNo ) and  
                                      (t_im_check_sum.branch_no like @subbranchNo) and
			                           t_im_check_sum.item_no like @itemNo and
			                           t_bd_item_info.item_clsno like @ItemClsNo

                ";

                // The grant text is placed straight after the last LIKE condition, so it must
                // either be empty or continue the WHERE clause with its own leading connector.
                strSql = strSql + GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // The dates are formatted as text and converted by SQL Server for the inclusive
                // BETWEEN. An end value with no time part formats as 00:00:00, so rows stamped
                // later that day fall outside the range. The check sheet pattern comes from
                // SupcustNo. Both branch patterns filter the same column, so a row must match
                // both: "01%" with "0102" keeps only branch 0102.
                SqlParameter[] parm = new SqlParameter[]{
					new SqlParameter("@beginDate", Convert.ToDateTime(model.BeginDate).ToString("yyyy-MM-dd HH:mm:ss")),
					new SqlParameter("@endDate", Convert.ToDateTime(model.EndDate).ToString("yyyy-MM-dd HH:mm:ss")),
					new SqlParameter("@branchNo", model.BranchNo),					
					new SqlParameter("@itemNo", model.ItemNo),
                    new SqlParameter("@ItemClsNo", model.ItemClsNo),
					new SqlParameter("@checkno", model.SupcustNo),
                    new SqlParameter("@subbranchNo", model.SubbranchNo)					
				};

                // The full unpaged SQL and its parameters go to the shared helper, together with
                // dataModel, which carries the paging request.
                return GCommonDal.GetPagingData(dataModel, strSql, parm);
            }
            catch (Exception ex)
            {
                // Any failure reaches the caller; nothing is logged or swallowed here.
                throw ex;
            }


        }

        /// <summary>
        /// 盘点
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmPDItemDiff(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Shares the date, branch, item and class filters with GetStmPDItemDetail, but reads
            // only the summary rows.
            try
            {
                // Returns one row per summary line whose balance_qty is non-zero, so items with no
                // difference are dropped. Branch name, memo text and supplier name come from
                // scalar subqueries rather than joins, so a missing lookup row yields NULL instead
                // of removing the line. The memo is matched to a 'PD' base code after trimming
                // spaces on both sides. The supplier must carry supcust_flag 'S'. bal_in_amt for
                // in_price 4 and balance_qty -2 is -8.
                string strSql = @"SELECT t_im_check_init.sheet_no,   
                                      t_im_check_init.approve_flag,   
                                      t_im_check_sum.branch_no,
                                      branch_name = (select branch_name from t_bd_branch_info where t_bd_branch_info.branch_no = t_im_check_sum.branch_no),
                                      t_im_check_sum.item_no,   
                                      t_bd_item_info.item_subno as item_subno,   
                                      t_bd_item_info.item_name as item_name,   
                                      t_im_check_sum.stock_qty,   
                                      t_im_check_sum.check_qty,   
                                      t_im_check_sum.balance_qty,   
                                      t_im_check_sum.process_status,   
                                      t_im_check_sum.sale_price,   
                                      t_im_check_sum.in_price,
			                          (select code_name FROM t_bd_base_code Where type_no='PD' and Rtrim(Ltrim(code_id))=Rtrim(Ltrim(t_im_check_sum.memo)))as memo  ,
			                          t_bd_item_info.purchase_tax,
			                          t_bd_item_info.main_supcust,
                                      sup_name = (select sup_name from t_bd_supcust_info where supcust_flag='S' and t_bd_supcust_info.supcust_no = t_bd_item_info.main_supcust),
			                          t_bd_item_info.item_clsno,
		                              bal_in_amt = t_im_check_sum.in_price * t_im_check_sum.balance_qty,
		                              bal_sale_amt = t_im_check_sum.sale_price*t_im_check_sum.balance_qty
                               FROM   t_im_check_init,   
                                      t_im_check_sum,
                                      t_bd_item_info  
                               WHERE  ( t_im_check_init.sheet_no = t_im_check_sum.sheet_no ) and
                                      ( t_im_check_sum.item_no = t_bd_item_info.item_no ) and  
			                          ( t_im_check_init.oper_date between @beginDate and @endDate ) and
			                          ( t_im_check_init.sheet_no like @checkno ) and  
			                          ( t_im_check_sum.branch_no like @branchNo ) and  
                                      (t_im_check_sum.branch_no like @subbranchNo) and
			                           t_im_check_sum.item_no like @itemNo and
			                           t_bd_item_info.item_clsno like @ItemClsNo and
	                                   t_im_check_sum.balance_qty<>0 ";


                // The text is appended after the balance_qty<>0 condition. Because there is no
                // GROUP BY, it is the last part of the statement.
                strSql = strSql + GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // These are the same seven bindings as in GetStmPDItemDetail, with the check sheet
                // pattern again taken from SupcustNo.
                SqlParameter[] parm = new SqlParameter[]{
					new SqlParameter("@beginDate", Convert.ToDateTime(model.BeginDate).ToString("yyyy-MM-dd HH:mm:ss")),
					new SqlParameter("@endDate", Convert.ToDateTime(model.EndDate).ToString("yyyy-MM-dd HH:mm:ss")),
					new SqlParameter("@branchNo", model.BranchNo),					
					new SqlParameter("@itemNo", model.ItemNo),
                    new SqlParameter("@ItemClsNo", model.ItemClsNo),
					new SqlParameter("@checkno", model.SupcustNo),
                    new SqlParameter("@subbranchNo", model.SubbranchNo)					
				};

                // The sorting and page size in dataModel apply to the non-zero difference rows
                // only.
                return GCommonDal.GetPagingData(dataModel, strSql, parm);
            }
            catch (Exception ex)
            {
                // Errors are passed on to the caller unchanged in type.
                throw ex;
            }


        }

        /// <summary>
        /// 盘点
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmPDBigClsSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Totals the summary rows per branch and top-level item class, which is taken as the
            // first two characters of the class code.
            try
            {
                // substring(item_clsno,1,2) turns '010203' into '01', and the class name is looked
                // up for that two-character code. check_notax_amt works out
                // in_price*check_qty*tax/(1+tax) per row: 10 × 3 × 0.13 / 1.13 ≈ 3.45. plus_amt
                // sums sale minus cost value of the counted quantity per row, so 5 × 3 − 4 × 3
                // adds 3.
                string strSql = @"SELECT t_im_check_sum.branch_no,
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
                                      (t_im_check_sum.branch_no like @subbranchNo) and
                                      t_im_check_sum.item_no like @itemNo and
                                      t_bd_item_info.item_clsno like @ItemClsNo";


                // The grant text must be appended before the GROUP BY below, because it is filter
                // text that belongs inside the WHERE clause.
                strSql = strSql + GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // The grouping keys match the non-aggregated select columns exactly. Adding a
                // plain column to the SELECT requires adding it here too, or SQL Server rejects
                // the query.
                strSql = strSql + @" group by t_im_check_sum.branch_no,
                                t_bd_branch_info.branch_name,   
                                substring(t_bd_item_info.item_clsno,1,2)";
                // These are the same bindings as the detail reports. Only the first two characters
                // of the class code define the group, but the @ItemClsNo pattern is matched
                // against the full code.
                SqlParameter[] parm = new SqlParameter[]{
					new SqlParameter("@beginDate", Convert.ToDateTime(model.BeginDate).ToString("yyyy-MM-dd HH:mm:ss")),
					new SqlParameter("@endDate", Convert.ToDateTime(model.EndDate).ToString("yyyy-MM-dd HH:mm:ss")),
					new SqlParameter("@branchNo", model.BranchNo),					
					new SqlParameter("@itemNo", model.ItemNo),
                    new SqlParameter("@ItemClsNo", model.ItemClsNo),
					new SqlParameter("@checkno", model.SupcustNo),
                    new SqlParameter("@subbranchNo", model.SubbranchNo)					
				};

                // Paging is applied to the grouped rows, one per branch and class prefix.
                return GCommonDal.GetPagingData(dataModel, strSql, parm);
            }
            catch (Exception ex)
            {
                // Errors are passed on to the caller.
                throw ex;
            }


        }

        /// <summary>
        /// 盘点
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmPDPpSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Totals the summary rows per branch and item brand, with the brand name read from the
            // 'PP' base codes.
            try
            {
                // The base code table is inner-joined, so items whose brand has no 'PP' code row
                // are left out of every total. Item class is not filtered here; the brand pattern
                // takes its place. plus_amt here subtracts the summed cost value from the summed
                // sale value, computed after grouping rather than row by row.
                string strSql = @"SELECT t_im_check_sum.branch_no,
                                      t_bd_branch_info.branch_name,
                                      t_bd_item_info.item_brand as item_brand,
                                      t_bd_base_code.code_name as item_brandname, 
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
                                      t_bd_base_code
                                WHERE (t_bd_base_code.code_id= t_bd_item_info.item_brand and t_bd_base_code.type_no='PP')and
                                      (t_im_check_init.sheet_no = t_im_check_sum.sheet_no ) and
                                      (t_im_check_sum.item_no = t_bd_item_info.item_no ) and
                                      (t_im_check_sum.branch_no = t_bd_branch_info.branch_no ) and  
                                      (t_im_check_init.oper_date between @beginDate and @endDate ) and
			                          (t_im_check_init.sheet_no like @checkno ) and  
			                          (t_im_check_sum.branch_no like @branchNo ) and  
                                      (t_im_check_sum.branch_no like @subbranchNo) and
			                           t_im_check_sum.item_no like @itemNo and
			                           t_bd_item_info.item_brand like @itembrand";


                // The grant text is appended right after the brand condition and before the GROUP
                // BY, so it stays inside the WHERE clause.
                strSql = strSql + GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // code_name is grouped along with the brand because it is selected without an
                // aggregate.
                strSql = strSql + @" group by t_im_check_sum.branch_no,
                                   t_bd_branch_info.branch_name,   
                                   t_bd_item_info.item_brand,
                                   t_bd_base_code.code_name";
                // @itembrand is bound from BrandNo, and ItemClsNo is not used by this query.
                SqlParameter[] parm = new SqlParameter[]{
					new SqlParameter("@beginDate", Convert.ToDateTime(model.BeginDate).ToString("yyyy-MM-dd HH:mm:ss")),
					new SqlParameter("@endDate", Convert.ToDateTime(model.EndDate).ToString("yyyy-MM-dd HH:mm:ss")),
					new SqlParameter("@branchNo", model.BranchNo),					
					new SqlParameter("@itemNo", model.ItemNo),
                    new SqlParameter("@itembrand", model.BrandNo),
					new SqlParameter("@checkno", model.SupcustNo),
                    new SqlParameter("@subbranchNo", model.SubbranchNo)					
				};

                // Each result row is one branch and brand pair.
                return GCommonDal.GetPagingData(dataModel, strSql, parm);
            }
            catch (Exception ex)
            {
                // Errors are passed on to the caller.
                throw ex;
            }


        }

        /// <summary>
        /// 漏盘商品表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmPDItemSeep(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Unlike the summary reports, this query has no date condition, so BeginDate and
            // EndDate have no effect.
            try
            {
                // Lists items that were in the pre-count snapshot (t_im_check_renbenor) for a sheet and
                // branch but appear in no detail row of any check master belonging to that check
                // sheet and branch. These are items that were never counted.
                string strSql = @" SELECT   t_im_check_renbenor.sheet_no,   
                                         t_im_check_renbenor.branch_no,
                                         t_bd_branch_info.branch_name,   
                                         t_im_check_renbenor.item_no,  
			                             t_bd_item_info.item_name, 
                                         t_im_check_renbenor.stock_qty,   
                                         t_im_check_renbenor.cost_price  ,
                                         t_bd_item_info.item_size,
                                         t_bd_item_info.item_subno,
			                             t_bd_item_info.item_clsno
                                    FROM t_im_check_renbenor , t_bd_item_info,t_bd_branch_info
                                   WHERE t_bd_item_info.item_no=t_im_check_renbenor.item_no and
                                         t_im_check_renbenor.branch_no = t_bd_branch_info.branch_no and
			                             t_im_check_renbenor.sheet_no like @checkno and t_im_check_renbenor.branch_no like @branchNo and 
                                         (t_im_check_renbenor.branch_no like @subbranchNo) and
                                          t_im_check_renbenor.item_no not in
			                             ( select t_im_check_detail.item_no from t_im_check_detail 
			                               where t_im_check_detail.sheet_no in 
			                                             (select t_im_check_master.sheet_no from t_im_check_master 
			                                              where t_im_check_master.check_no=t_im_check_renbenor.sheet_no
                                                          and t_im_check_master.branch_no=t_im_check_renbenor.branch_no )) and 
                                         t_im_check_renbenor.item_no like @itemNo and
                                         t_bd_item_info.item_clsno like @ItemClsNo";


                // The grant text follows the last condition on @ItemClsNo.
                strSql = strSql + GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // Only five bindings are needed because the query contains no date placeholders.
                // Supplying unused date parameters is not required.
                SqlParameter[] parm = new SqlParameter[]{
					             new SqlParameter("@branchNo", model.BranchNo),					
					             new SqlParameter("@itemNo", model.ItemNo),
                                 new SqlParameter("@ItemClsNo", model.ItemClsNo),
					             new SqlParameter("@checkno", model.SupcustNo),
                                 new SqlParameter("@subbranchNo", model.SubbranchNo)					
				                  };

                // Paging is applied to the list of uncounted items.
                return GCommonDal.GetPagingData(dataModel, strSql, parm);
            }
            catch (Exception ex)
            {
                // Errors are passed on to the caller.
                throw ex;
            }


        }

        /// <summary>
        /// 多盘商品表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetStmPDItemMore(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Like GetStmPDItemSeep, this query has no date filter and works the other way round,
            // from summary rows toward the snapshot.
            try
            {
                // Lists items that have a check sum row but no row in t_im_check_renbenor for the same
                // sheet and branch. Such items were counted without being in the pre-count stock
                // snapshot.
                string strSql = @"  SELECT t_im_check_sum.flow_id,   
                                        t_im_check_sum.sheet_no,   
                                        t_im_check_sum.branch_no,
                                        t_bd_branch_info.branch_name,   
                                        t_im_check_sum.item_no,
			                            t_bd_item_info.item_name,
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
                                        t_im_check_sum.branch_no like @subbranchNo and
			                            t_im_check_sum.item_no not in 
			                                    ( select t_im_check_renbenor.item_no from t_im_check_renbenor 
			                                       where t_im_check_renbenor.sheet_no =t_im_check_sum.sheet_no and 
							                            t_im_check_renbenor.branch_no=t_im_check_sum.branch_no) and 
                                        t_im_check_sum.sheet_no like @checkno and t_im_check_sum.branch_no like @branchNo and
                                        t_im_check_sum.item_no like @itemNo and
                                        t_bd_item_info.item_clsno like @ItemClsNo";


                // The grant text follows the @ItemClsNo condition.
                strSql = strSql + GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // The bindings are the same five as in GetStmPDItemSeep, with the check sheet
                // pattern taken from SupcustNo.
                SqlParameter[] parm = new SqlParameter[]{
					            new SqlParameter("@branchNo", model.BranchNo),					
					            new SqlParameter("@itemNo", model.ItemNo),
                                new SqlParameter("@ItemClsNo", model.ItemClsNo),
					            new SqlParameter("@checkno", model.SupcustNo),
                                new SqlParameter("@subbranchNo", model.SubbranchNo)					
				};

                // Paging is applied to the extra counted items.
                return GCommonDal.GetPagingData(dataModel, strSql, parm);
            }
            catch (Exception ex)
            {
                // Errors are passed on to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// 采购批出结存
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetBacthStockSum(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Works out, per item, batch and brand at one branch, how much came in, went out and
            // remains. It unions four movement sources and then pivots them into columns.
            try
            {
                // The outer query turns each movement row into five columns by trans_no and sums
                // them per item and batch. settle_qty is PI − RO + DI − DO − sale: for example 100
                // − 5 + 20 − 10 − 30 = 75. The first source takes approved purchase and return
                // sheets posted to the branch. The batch number comes from the line memo, and
                // lines with an empty memo are skipped.
                string strSql = @"select item_no,item_name,item_size,unit_no,ph,
                            item_brandname,item_brandno,
                            sum(pi_qty) as pi_qty,
                            sum(ro_qty) as ro_qty,
                            sum(di_qty) as di_qty,
                            sum(do_qty) as do_qty,
                            sum(sale_qty) as sale_qty,
                            (sum(pi_qty) - sum(ro_qty) + sum(di_qty) - sum(do_qty) -sum(sale_qty)) as settle_qty
                            from
                            (
                            select i.item_no,i.item_name,i.item_size,i.unit_no,batch_flow.ph,batch_flow.item_brandname,batch_flow.item_brandno,
                            (case when batch_flow.trans_no='PI' then qty else 0 end) as pi_qty,
                            (case when batch_flow.trans_no='RO' then qty else 0 end) as ro_qty,
                            (case when batch_flow.trans_no='DI' then qty else 0 end) as di_qty,
                            (case when batch_flow.trans_no='DO' then qty else 0 end) as do_qty,
                            (case when batch_flow.trans_no='PT' then qty else 0 end) as sale_qty
                            from 
                            (
                            --采购批出
                            select b.item_no,sum(b.real_qty) as qty,a.trans_no,b.memo as ph,r.item_brandname,r.item_brandno  
                            from t_pm_sheet_master a,t_pm_sheet_detail b,t_bd_item_info i,t_bd_item_brand r 
                            where a.trans_no in('PI','RO') and
                                  a.approve_flag ='1' and
                                  a.sheet_no = b.sheet_no and
                                  b.item_no=i.item_no and i.item_brand=r.item_brandno and 
                                  a.branch_no =@branch_no and
                                  b.item_no LIKE @item_no and
                                  len(b.memo) > 0 and
                                  b.memo like @ph and 
                                  r.item_brandno like @brand_no ";

                // Each union branch gets its own copy of the grant text, with alias "i", and it
                // must come before that branch's GROUP BY. The same call is repeated for the other
                // three sources below.
                strSql += GetGrantSQL(null, "i", "t_bd_item_info", model);
                // The transfer-in source matches d_branch_no, the receiving branch, to @branch_no.
                // Each source yields a distinct trans_no, so UNION does not merge rows from
                // different sources.
                strSql += @"   group by b.item_no,a.trans_no,b.memo,r.item_brandname,r.item_brandno 
                            union 
                            --调入
                            select b.item_no,sum(b.real_qty) as qty,a.trans_no,b.memo as ph,r.item_brandname,r.item_brandno 
                            from t_im_sheet_master a,t_im_sheet_detail b,t_bd_item_info i,t_bd_item_brand r 
                            where a.trans_no = 'DI' and
                                  a.approve_flag ='1' and
                                  a.sheet_no = b.sheet_no and
                                  b.item_no=i.item_no and i.item_brand=r.item_brandno and 
                                  a.d_branch_no =@branch_no and
                                  b.item_no LIKE @item_no and
                                  len(b.memo) > 0 and
                                  b.memo like @ph and
                                  r.item_brandno like @brand_no ";
                // This is the grant text for the transfer-in branch.
                strSql += GetGrantSQL(null, "i", "t_bd_item_info", model);
                // The transfer-out source matches branch_no, the sending branch, so the same
                // parameter counts stock leaving the branch.
                strSql += @"   group by b.item_no,a.trans_no,b.memo,r.item_brandname,r.item_brandno 
                             union 
                            --调出
                            select b.item_no,sum(b.real_qty) as qty,a.trans_no,b.memo as ph,r.item_brandname,r.item_brandno 
                            from t_im_sheet_master a,t_im_sheet_detail b,t_bd_item_info i,t_bd_item_brand r 
                            where a.trans_no = 'DO' and
                                  a.approve_flag ='1' and
                                  a.sheet_no = b.sheet_no and
                                  b.item_no=i.item_no and i.item_brand=r.item_brandno and 
                                  a.branch_no =@branch_no and
                                  b.item_no LIKE @item_no and
                                  len(b.memo) > 0 and
                                  b.memo like @ph and 
                                  r.item_brandno like @brand_no  ";
                // This is the grant text for the transfer-out branch.
                strSql += GetGrantSQL(null, "i", "t_bd_item_info", model);
                // Sales use the constant code 'PT', and serials_no acts as the batch number, so
                // sales only line up with purchases when the serial number equals the sheet memo.
                // Empty serials are excluded.
                strSql += @"   group by b.item_no,a.trans_no,b.memo,r.item_brandname,r.item_brandno  
                            union    
                            --销售
                            select b.item_no,sum(b.sale_qnty) as qty,'PT',
                            b.serials_no as ph,r.item_brandname,r.item_brandno  
                            from t_rm_saleflow b,t_bd_item_info i,t_bd_item_brand r
                            where b.item_no=i.item_no and i.item_brand=r.item_brandno and 
                                  b.branch_no = @branch_no and
                                  b.item_no LIKE @item_no and
                                  len(b.serials_no) > 0 and
                                  b.serials_no like @ph and 
                                  r.item_brandno like @brand_no ";
                // This is the grant text for the sales branch, using the same alias "i".
                strSql += GetGrantSQL(null, "i", "t_bd_item_info", model);
                // The movement rows are joined back to the item table to get the descriptive
                // columns. The final grouping then collapses the per-trans rows into one line per
                // item, batch and brand.
                strSql += @"   group by b.branch_no,b.item_no,b.serials_no,r.item_brandname,r.item_brandno 
                            ) as batch_flow,t_bd_item_info i
                            where batch_flow.item_no = i.item_no
                            ) a
                            group by item_no,item_name,item_size,unit_no,ph,item_brandname,item_brandno
";
                // @branch_no is compared with = in every source, so it must be an exact branch
                // code, not a pattern. The other three values are LIKE patterns, and the batch
                // pattern is matched against both memo and serials_no.
                SqlParameter[] parm = new SqlParameter[]{
					            new SqlParameter("@branch_no", model.BranchNo),					
					            new SqlParameter("@item_no", model.ItemNo),
					            new SqlParameter("@ph", model.BatchNo),
					            new SqlParameter("@brand_no", model.BrandNo)
				};

                // Paging is applied to the final balance rows.
                return GCommonDal.GetPagingData(dataModel, strSql, parm);
            }
            catch (Exception ex)
            {
                // Errors are passed on to the caller.
                throw ex;
            }
        }
    }
}
