/*
 * Builds the SQL Server queries behind the item lookup list and the store inventory and
 * stock-movement reports, binding each filter from a SheetQueryParamsEntity as a SqlParameter.
 * Each report method follows the same path: compose the select text, append what GetGrantSQL
 * returns for t_bd_item_info, set dataModel.DefaultOrder, and pass dataModel, SQL and parameters
 * to GCommonDal.GetPagingData. The stock reports read current quantities from t_im_branch_stock,
 * while GetStmIOSumary and GetStmIODetail read movements from t_im_flow within a date range.
 * GetItemList skips GetGrantSQL, and GetStmItemSumary can bypass paging through DBHelper.GetData
 * when dataModel.GeAllData is set.
 */
using System;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Linq;
using System.Data;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.FOOD.Model;
using System.Data.SqlClient;
using System.Windows.Forms;
using EVMETOR.FOOD.DAL.Common;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;
namespace EVMETOR.FOOD.DAL
{
    public partial class RptQueryDal
    {
        /// <summary>
        /// 根据货号模糊查询商品列表，不设置查询条件带出全部
        /// </summary>
        /// <param name="model">查询条件实体类</param>
        /// <param name="dataModel">分页参数实体类</param>
        /// <returns>商品列表数据集</returns>
        public DataTable GetItemList(SheetQueryParamsEntity model,PagingDataModel dataModel)
        {
            DataTable dt = null;
            // The item code filter is a contains match: ItemNo is wrapped in % on both sides, so
            // "123" becomes "%123%" and also matches "A1234". A null or empty ItemNo concatenates
            // to "%%", which matches every row whose item_no is not null.
            string sql = "select item_no,item_name,item_subno,item_subname,main_supcust,price,base_price,item_clsno," +
                "item_brand,unit_no from t_bd_item_info where item_no like @item_no ";
            //定义一个参数化变量，防止产生SQL注入
            SqlParameter[] para = new SqlParameter[] { new SqlParameter("@item_no","%"+model.ItemNo+"%") };
            // Assigned on the caller's dataModel just before the paging call, overwriting any
            // order already there; the value names a column of the select list.
            dataModel.DefaultOrder = " item_no asc";
            // The SQL text and its parameter array travel together, so the @item_no name in the
            // query must match the parameter name exactly.
            dt = GCommonDal.GetPagingData(dataModel, sql, para);
            return dt;
        }

        /// <summary>
        /// 门店库存汇总表（按商品汇总）
        /// </summary>
        /// <param name="model">查询参数</param>
        /// <param name="dataModel">分页参数</param>
        /// <returns>返回结果集</returns>
        public DataTable GetStmItemSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Rows are branch stock records that pass the inner joins, which drop items with
            // sale_flag '2', items whose class has item_flag other than '0', and stock without a
            // branch record. When GPAR2.IsReplaceSupcustName is set, sup_name is the literal
            // '***'; otherwise it is the first supplier name flagged 'S' for the item's
            // main_supcust. Both variants end in the comma that the next column needs.
            try
            {
                // purchase_qty divides stock by the spec of the packing unit with code_order 1
                // when that spec is positive: 24 units with unit_spec 6 give 4, and with no such
                // unit the result stays 24 and purchase_spec shows 1. avg_price is 0 for zero
                // stock, and otherwise uses the branch purchase price when avg_cost is null or 0.
                // cost_amt removes purchase_tax: 24 * 5 / 1.13 ≈ 106.19. Branch sale_price and
                // price override the item master unless they are null or 0. With a branch
                // sale_price of 0, an item sale_price of 8 and an avg_cost of 5, stock_diff = (8 -
                // 5) * 24 = 72.
                string sql =
                             @"  
                  SELECT DISTINCT 
			                t_im_branch_stock.branch_no as branch_no,
                         t_bd_branch_info.branch_name as branch_name,
			                t_bd_item_info.item_clsno as item_clsno,
                         t_bd_item_cls.item_clsname as item_clsname,   
                         t_bd_item_info.item_no as item_no,   
                         t_bd_item_info.item_subno as item_subno,   
                         t_bd_item_info.item_name as item_name,   
                         t_im_branch_stock.stock_qty as stock_qty,
                        purchase_qty = (case when isnull(unit_spec, 0)>0 then stock_qty/unit_spec else stock_qty end),
		                 t_im_branch_stock.avg_cost as cost_price,
		                 avg_price =(case when stock_qty = 0 then 0  when isnull(t_im_branch_stock.avg_cost,0)=0 then (t_pc_branch_price.price*stock_qty)/stock_qty else (t_im_branch_stock.avg_cost*stock_qty)/stock_qty end),
                         t_im_branch_stock.stock_qty * t_im_branch_stock.avg_cost as stock_amt,
		                 cost_amt = ( t_im_branch_stock.stock_qty * t_im_branch_stock.avg_cost / ( 1 +  purchase_tax )),
		                 stock_diff = ( (case when isnull(t_pc_branch_price.sale_price,0) =0 then  t_bd_item_info.sale_price  else t_pc_branch_price.sale_price end) - t_im_branch_stock.avg_cost)*t_im_branch_stock.stock_qty,
                         sale_price =(case when isnull(t_pc_branch_price.sale_price,0) =0 then  t_bd_item_info.sale_price  else t_pc_branch_price.sale_price end),
                         stock_sale = (case when isnull(t_pc_branch_price.sale_price,0) =0 then  t_bd_item_info.sale_price  else t_pc_branch_price.sale_price end) * isnull(t_im_branch_stock.stock_qty,0)  ,
                         price = (case when isnull(t_pc_branch_price.price,0) =0 then  t_bd_item_info.price  else t_pc_branch_price.price end),
                         t_bd_item_info.unit_no as unit_no,   
                         t_bd_item_info.item_size as item_size,   
			                t_bd_item_info.item_subname as item_subname,   
			                t_bd_item_info.purchase_tax,
			                (case when isnull(unit_spec, 0)>0 then unit_spec else 1 end) AS purchase_spec,
                         t_bd_item_info.main_supcust,
                         " + (GPAR2.IsReplaceSupcustName?"sup_name = '***'," : "sup_name=(select top 1 sup_name from t_bd_supcust_info where supcust_no=t_bd_item_info.main_supcust and supcust_flag = 'S'),") + 
                        @"
                         t_bd_item_info.item_brand as item_brand,
                         t_bd_item_brand.item_brandname as brand_name,
			                t_bd_branch_info.branch_clsno,
			                t_bd_place_item_info.place_no,
			                t_bd_place_info.place_name
                    FROM t_im_branch_stock inner join t_bd_item_info on t_bd_item_info.item_no = t_im_branch_stock.item_no and t_bd_item_info.sale_flag<>'2'
                                           left join t_pc_branch_price on t_pc_branch_price.item_no = t_im_branch_stock.item_no and t_pc_branch_price.branch_no = t_im_branch_stock.branch_no 
                                           inner join t_bd_item_cls on t_bd_item_cls.item_clsno = t_bd_item_info.item_clsno and t_bd_item_cls.item_flag = '0'
                                           inner join t_bd_branch_info on t_bd_branch_info.branch_no = t_im_branch_stock.branch_no
                                           left join t_bd_item_brand on t_bd_item_brand.item_brandno = t_bd_item_info.item_brand 
			                               left join t_bd_place_item_info on t_bd_place_item_info.item_no = t_im_branch_stock.item_no and t_bd_place_item_info.branch_no = t_im_branch_stock.branch_no
         			                       left join t_bd_place_info on t_bd_place_info.place_no = t_bd_place_item_info.place_no
                                           left join t_bd_item_element on t_bd_item_element.item_no = t_im_branch_stock.item_no and t_bd_item_element.branch_no = t_im_branch_stock.branch_no
                                           left join (SELECT item_no, unit_spec FROM t_bd_item_much_unit WHERE code_order = 1) t_bd_item_much_unit ON t_bd_item_info.item_no = t_bd_item_much_unit.item_no
                   WHERE ( t_im_branch_stock.branch_no like @branchNo ) and  
                         (t_im_branch_stock.item_no like @itemNo or t_bd_item_element.comb_item_no like @itemNo or
                        exists (select item_no from t_bd_item_barcode where t_bd_item_barcode.item_no = t_bd_item_info.item_no and t_bd_item_barcode.item_barcode like @itemNo)) and
                         t_bd_item_info.item_clsno like @ItemClsNo and
                        t_bd_item_info.item_subno like @operId and
			               t_bd_item_info.main_supcust like @supcustNo and
                        (t_bd_item_info.item_brand like @brandNo or t_bd_item_brand.item_brandname like @brandNo)
			                ";
                // The GetGrantSQL text goes straight after the last WHERE condition, with
                // t_bd_item_info passed for both table arguments, so it becomes part of the WHERE
                // clause and has to be valid SQL in that position.
                sql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // The test is <> 0, not > 0, so negative stock quantities still appear when
                // ValidStock is set.
                if (model.ValidStock)
                {
                    sql += " AND (t_im_branch_stock.stock_qty<>0)";
                }
                // Each pattern is bound as given, with no wildcards added, so the caller supplies
                // them. item_subno is compared with model.OperID through @operId. @itemNo is one
                // parameter reused for the item code, the comb_item_no and the barcode conditions,
                // so a barcode search still returns the item's row.
                SqlParameter[] para = new SqlParameter[] { 
                                                    new SqlParameter("@branchNo", model.BranchNo),
                                                    new SqlParameter("@itemNo", model.ItemNo),
                                                    new SqlParameter("@ItemClsNo", model.ItemClsNo),
                                                    new SqlParameter("@operId", model.OperID),
                                                    new SqlParameter("@supcustNo", model.SupcustNo),
                                                    new SqlParameter("@brandNo", model.BrandNo)
            };
                // The sort keys are output aliases of the select list: branch, then class, then
                // item.
                dataModel.DefaultOrder = " branch_no asc,item_clsno asc,item_no asc";
                // The full-data branch passes only the SQL and parameters, so the DefaultOrder set
                // above does not reach DBHelper.GetData. With no ORDER BY in the text, row order
                // is left to the server. The paged branch receives dataModel together with that
                // order.
                if (dataModel.GeAllData)
                {
                    return DBHelper.GetData(sql, para);
                }
                else
                {
                    return GCommonDal.GetPagingData(dataModel, sql, para);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 门店库存汇总表(按类别汇总）
        /// </summary>
        /// <param name="model">查询参数</param>
        /// <param name="dataModel">分页参数</param>
        /// <returns>返回结果集</returns>
        public DataTable GetStmClsSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Sums stock for each branch and item class. The tables are left-joined, but the
                // WHERE tests on sale_flag and item_flag reject rows whose item or class is
                // missing, because a null fails both comparisons. Unlike the per-item report,
                // stock_sale and stock_diff always use the item master sale_price. Example: two
                // items in one class with stock 10 and 4, sale_price 3 and 5, and avg_cost 2 and 4
                // give stock_sale 30 + 20 = 50 and stock_diff 10 * 1 + 4 * 1 = 14. notax_amt
                // divides each stock row by 1 + purchase_tax before summing.
                string sql =
                                 @"  SELECT DISTINCT t_im_branch_stock.branch_no,
                         t_bd_branch_info.branch_name as branch_name,
			             t_bd_item_info.item_clsno as item_clsno,
			             t_bd_item_cls.item_clsname as item_clsname,   
                         sum(t_im_branch_stock.stock_qty) as stock_qty,	
                         sum(t_im_branch_stock.stock_qty * t_im_branch_stock.avg_cost) as stock_amt,
                         sum(t_im_branch_stock.stock_qty * t_im_branch_stock.avg_cost / (1+t_bd_item_info.purchase_tax)) as notax_amt,
                         sum(t_im_branch_stock.stock_qty * t_bd_item_info.sale_price) as stock_sale,
			             sum(t_im_branch_stock.stock_qty*(t_bd_item_info.sale_price - t_im_branch_stock.avg_cost)) as stock_diff,
			                t_bd_branch_info.branch_clsno
                    FROM t_im_branch_stock left join t_bd_item_info on (t_im_branch_stock.item_no = t_bd_item_info.item_no)
                         left join t_bd_item_cls on ( t_bd_item_info.item_clsno =t_bd_item_cls.item_clsno )
                         left join t_bd_branch_info on ( t_im_branch_stock.branch_no = t_bd_branch_info.branch_no )
                         left join t_bd_item_brand on ( t_bd_item_info.item_brand = t_bd_item_brand.item_brandno )
                   WHERE ( t_bd_item_info.sale_flag<>'2')  and
                         ( t_bd_item_cls.item_flag = '0' ) and 
                         ( t_im_branch_stock.branch_no like @branchNo ) and  
                         t_bd_item_info.item_clsno like @ItemClsNo";
                // Appended between the WHERE conditions and GROUP BY, so it filters single stock
                // rows before they are summed.
                sql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // The grouping list repeats every non-aggregated select column; a column added to
                // the select list has to be added here too.
                sql +=
                                 @"
                group BY t_im_branch_stock.branch_no,
                         t_bd_branch_info.branch_name,
			                t_bd_item_info.item_clsno,
			                t_bd_item_cls.item_clsname,
			                t_bd_branch_info.branch_clsno";
                // Only the branch and class patterns are bound, so the item, supplier and brand
                // fields of model are not used by this method's own SQL.
                SqlParameter[] para = new SqlParameter[] { 
                                                    new SqlParameter("@branchNo", model.BranchNo),                                                   
                                                    new SqlParameter("@ItemClsNo", model.ItemClsNo)
            };
                // Orders by the grouping keys, branch then class code.
                dataModel.DefaultOrder = " branch_no asc,item_clsno asc";
                return GCommonDal.GetPagingData(dataModel, sql, para);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 门店进销存汇总表(按商品汇总）
        /// </summary>
        /// <param name="model">查询参数</param>
        /// <param name="dataModel">分页参数</param>
        /// <returns>返回结果集</returns>
        public DataTable GetStmIOSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Flow rows need a matching item record, because the LIKE tests on t_bd_item_info
            // columns fail on the nulls that a missing left-join row brings. Their trans_no must
            // match @transno and must not be one of the five codes in the NOT IN list. Those five
            // codes therefore stay out even with a match-all pattern.
            try
            {
                // Totals t_im_flow movements whose oper_date lies between @begindate and @enddate,
                // both ends included. db_no and sheet_name are grouping columns, so each row
                // covers one direction for one item and one transaction type; a '+' row has
                // out_qty, out_amt and out_price of 0. The average prices divide the summed amount
                // by the summed quantity, and give 0 when that quantity is 0. Inbound lines of 10
                // at 3 and 5 at 6 give in_amt 60, in_qty 15 and in_price 4.
                string sql =
                                 @" 
                     SELECT t_im_flow.branch_no as branch_no,
                             t_bd_branch_info.branch_name as branch_name,
                             t_im_flow.item_no as item_no,   
                             t_bd_item_info.item_subno as item_subno,   
                             t_bd_item_info.item_name as item_name,   
                             t_sys_sheet_no.sheet_name as trans_name,   
                             t_im_flow.db_no as db_no,
                             t_bd_item_info.item_clsno,   
                             sum(case when db_no = '+' then t_im_flow.real_qty else 0 end) as in_qty,
		                     sum(case when db_no = '-' then t_im_flow.real_qty else 0 end) as out_qty, 
                             sum(case when db_no = '+' then t_im_flow.real_qty * t_im_flow.price else 0 end) as in_amt,
		                     sum(case when db_no = '-' then t_im_flow.real_qty * t_im_flow.price else 0 end) as out_amt,
		                     (case when sum(case when db_no = '+' then t_im_flow.real_qty else 0 end) = 0 then 0 else sum(case when db_no = '+' then t_im_flow.real_qty * t_im_flow.price else 0 end)/sum(case when db_no = '+' then t_im_flow.real_qty else 0 end) end) as in_price,
		                     (case when sum(case when db_no = '-' then t_im_flow.real_qty else 0 end) = 0 then 0 else sum(case when db_no = '-' then t_im_flow.real_qty * t_im_flow.price else 0 end)/sum(case when db_no = '-' then t_im_flow.real_qty else 0 end) end) as out_price,
                             t_bd_item_info.item_brand as item_brand,
                             t_bd_item_brand.item_brandname as brand_name,
                             t_bd_item_info.item_size as item_size,
			                    t_bd_branch_info.branch_clsno
                        FROM t_im_flow left join t_bd_item_info on ( t_im_flow.item_no = t_bd_item_info.item_no )  
                             left join t_sys_sheet_no on ( t_im_flow.trans_no = t_sys_sheet_no.sheet_id )
                             left join t_bd_item_brand on ( t_bd_item_info.item_brand = t_bd_item_brand.item_brandno )
                             left join t_bd_branch_info on ( t_im_flow.branch_no = t_bd_branch_info.branch_no ) 
                       WHERE ( t_im_flow.oper_date between @begindate and @enddate ) and
                             ( t_im_flow.branch_no like @branchNo ) and  
                             (t_im_flow.item_no like @itemNo or exists (select item_brandno from t_bd_item_brand where t_bd_item_brand.item_brandno = t_bd_item_info.item_no and t_bd_item_brand.item_brandname like @itemNo)) and
                             t_bd_item_info.item_clsno like @ItemClsNo and
                             t_bd_item_info.main_supcust like @supcustNo and
                             t_bd_item_info.item_subno like @itemsubno and
			                    (t_im_flow.trans_no like @transno and t_im_flow.trans_no not in ('PO','SS','PC','AP','DY'))and
                             t_bd_item_info.item_brand like @brandNo";
                // Appended before GROUP BY, so it filters single flow rows, not the totals.
                sql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // Grouping includes every non-aggregated select column, among them db_no and
                // t_sys_sheet_no.sheet_name, which is why one item can yield several rows.
                sql +=
                                 @"
	                    Group by t_im_flow.branch_no,
                                t_bd_branch_info.branch_name,
			                    t_im_flow.item_no, 
			                    t_bd_item_info.item_subno, 
			                    t_bd_item_info.item_name, 
			                    t_sys_sheet_no.sheet_name, 
			                    t_im_flow.db_no,
 			                    t_bd_item_info.item_clsno,
                                t_bd_item_info.item_brand ,
                                t_bd_item_brand.item_brandname,
                                t_bd_item_info.item_size,
			                    t_bd_branch_info.branch_clsno

                ";
                // @itemsubno is bound to model.OperID and compared with item_subno, and @brandNo
                // is tested against the item's brand code. BeginDate and EndDate are bound
                // unchanged as the inclusive oper_date range.
                SqlParameter[] para = new SqlParameter[] { 
                                                    new SqlParameter("@begindate", model.BeginDate),
                                                    new SqlParameter("@enddate", model.EndDate),
                                                    new SqlParameter("@branchNo", model.BranchNo),
                                                    new SqlParameter("@itemNo", model.ItemNo),
                                                    new SqlParameter("@ItemClsNo", model.ItemClsNo),
                                                    new SqlParameter("@supcustNo", model.SupcustNo),
                                                    new SqlParameter("@itemsubno", model.OperID),
                                                    new SqlParameter("@transno",model.TransNo),
                                                    new SqlParameter("@brandNo", model.BrandNo)
            };
                // Sorts by branch, then item; transaction type and direction are not sort keys.
                dataModel.DefaultOrder = " branch_no asc,item_no asc";
                return GCommonDal.GetPagingData(dataModel, sql, para);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 门店收发存汇总表
        /// </summary>
        /// <param name="model">查询参数</param>
        /// <param name="dataModel">分页参数</param>
        /// <returns>返回结果集</returns>
        public DataTable GetStmIODetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // When no branch record matches, branch_name becomes the fixed label for the code
            // 'ALL', or otherwise the branch_clsname of the t_bd_branch_area row whose
            // branch_clsno equals the flow's branch_no. in_cost_amt is cost_price times the
            // inbound quantity when that product is positive, and 0 when it is zero, negative or
            // null.
            try
            {
                // Lists each flow row in the date range without grouping, so in_price and
                // out_price come down to the row's own price on its side and 0 on the other. The
                // tax columns treat price as tax-inclusive: 10 units at 11.3 with purchase_tax
                // 0.13 give in_tax_amt 10 * 11.3 / 1.13 = 100 and purchase_tax_amt 13. out_tax_amt
                // applies sale_tax the same way to outbound rows. differ_amt is the inbound margin
                // at the flow's sale_price: a sale_price of 15 gives 150 - 113 = 37.
                string sql =
                                 @" SELECT t_im_flow.branch_no as branch_no,
                        (case when t_bd_branch_info.branch_name is null then 
                         case when t_im_flow.branch_no='ALL' then '所有门店' else (select branch_clsname from dbo.t_bd_branch_area where branch_clsno=t_im_flow.branch_no) end   
                        else t_bd_branch_info.branch_name end)as branch_name,
                                 t_im_flow.trans_no  as trans_no,
                                 t_im_flow.item_no as item_no,   
                                 t_bd_item_info.item_subno as item_subno,   
                                 t_bd_item_info.item_name as item_name,   
                                 t_im_flow.oper_date as oper_date,   
                                 t_sys_sheet_no.sheet_name as trans_name,   
                                 t_im_flow.db_no as db_no,   
                                 t_im_flow.voucher_no as sheet_no,   
                                 (case when db_no = '+' then t_im_flow.real_qty else 0 end) as in_qty,
		                         (case when db_no = '-' then t_im_flow.real_qty else 0 end) as out_qty, 
                                 (case when db_no = '+' then t_im_flow.real_qty * t_im_flow.price else 0 end) as in_amt,
		                         (case when db_no = '-' then t_im_flow.real_qty * t_im_flow.price else 0 end) as out_amt,
		                         (case when (case when db_no = '+' then t_im_flow.real_qty else 0 end) = 0 then 0 else (case when db_no = '+' then t_im_flow.real_qty * t_im_flow.price else 0 end)/(case when db_no = '+' then t_im_flow.real_qty else 0 end) end) as in_price,
		                         (case when (case when db_no = '-' then t_im_flow.real_qty else 0 end) = 0 then 0 else (case when db_no = '-' then t_im_flow.real_qty * t_im_flow.price else 0 end)/(case when db_no = '-' then t_im_flow.real_qty else 0 end) end) as out_price,
		                         (case when cost_price*(case when db_no = '+' then t_im_flow.real_qty else 0 end) > 0 then cost_price*(case when db_no = '+' then t_im_flow.real_qty else 0 end) else 0 end) as in_cost_amt,
		                         (cost_price*(case when db_no = '-' then t_im_flow.real_qty else 0 end)) as out_cost_amt,
		                         (CASE when db_no = '+' then t_im_flow.real_qty * t_im_flow.price /(1+purchase_tax) else 0 end) AS in_tax_amt,
		                         (CASE when db_no = '+' then t_im_flow.real_qty * t_im_flow.price *purchase_tax/(1+purchase_tax) else 0 end) as purchase_tax_amt,
		                         (CASE when db_no = '-' then t_im_flow.real_qty * t_im_flow.price *sale_tax/(1+sale_tax) else 0 end) as out_tax_amt,
		                         (case when db_no = '+' then t_im_flow.real_qty * t_im_flow.sale_price else 0 end) as in_amt_sale_prc,
		                         (case when db_no = '+' then t_im_flow.sale_price * t_im_flow.real_qty - t_im_flow.real_qty * t_im_flow.price else 0 end) as differ_amt,
                                 t_im_flow.sale_price,   
                                 t_im_flow.real_qty * t_im_flow.price as sub_amount,
                                 t_bd_item_info.item_clsno,
                                 t_bd_item_info.purchase_tax,
                                 t_bd_item_info.sale_tax,
			                    t_im_flow.cost_price,
                                 t_bd_item_info.item_brand as item_brand,
                                 t_bd_item_brand.item_brandname as brand_name, 
                                 t_bd_item_info.item_size as item_size,
			                    t_bd_branch_info.branch_clsno
                            FROM t_im_flow left join t_bd_item_info on ( t_im_flow.item_no = t_bd_item_info.item_no )
                                 left join t_sys_sheet_no on ( t_im_flow.trans_no = t_sys_sheet_no.sheet_id )
                                 left join t_bd_branch_info on ( t_im_flow.branch_no = t_bd_branch_info.branch_no ) 
                                 left join t_bd_item_brand on ( t_bd_item_info.item_brand = t_bd_item_brand.item_brandno )
                           WHERE ( t_im_flow.oper_date between @begindate and @enddate ) and
                                 ( t_im_flow.branch_no like @branchNo ) and  
                                 (t_im_flow.item_no like @itemNo or exists(select item_brandno from t_bd_item_brand where t_bd_item_brand.item_brandno = t_bd_item_info.item_brand and t_bd_item_brand.item_brandno like @itemNo)) and
                                 t_bd_item_info.item_clsno like @ItemClsNo and
                                 t_bd_item_info.main_supcust like @supcustNo and
                                 t_bd_item_info.item_subno like @itemsubno and
			                    (t_im_flow.trans_no like @transno and t_im_flow.trans_no not in ('PO','SS','PC','AP','DY')) and
                                 t_bd_item_info.item_brand like @brandNo ";
                // This query has no GROUP BY, so the appended text ends the statement.
                sql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // @itemNo matches the item code, or, through the EXISTS subquery, the item's own
                // brand code. @itemsubno carries model.OperID.
                SqlParameter[] para = new SqlParameter[] { 
                                                    new SqlParameter("@begindate", model.BeginDate),
                                                    new SqlParameter("@enddate", model.EndDate),
                                                    new SqlParameter("@branchNo", model.BranchNo),
                                                    new SqlParameter("@itemNo", model.ItemNo),
                                                    new SqlParameter("@ItemClsNo", model.ItemClsNo),
                                                    new SqlParameter("@supcustNo", model.SupcustNo),
                                                    new SqlParameter("@itemsubno", model.OperID),
                                                    new SqlParameter("@transno",model.TransNo),
                                                    new SqlParameter("@brandNo", model.BrandNo)
            };
                // Orders by branch and item only; oper_date is not a sort key.
                dataModel.DefaultOrder = " branch_no asc,item_no asc";
                return GCommonDal.GetPagingData(dataModel, sql, para);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 门店库存汇总表（展开到大类别）
        /// </summary>
        /// <param name="model">查询参数</param>
        /// <param name="dataModel">分页参数</param>
        /// <returns>返回结果集</returns>
        public DataTable GetStmBigClsSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Rolls stock up to the first two characters of the item class code: class '0103'
                // counts under '01', and the class name comes from the t_bd_item_cls row whose
                // code is that two-character prefix. Items whose prefix has no class row, or whose
                // prefix class has an item_flag other than '0', drop out through the WHERE test.
                // @ItemClsNo is matched against the full item_clsno, so the pattern '01%' selects
                // every subclass under prefix '01'.
                string sql =
                                 @" 
                  SELECT DISTINCT 
			                t_im_branch_stock.branch_no,
                         t_bd_branch_info.branch_name as branch_name,
			                substring(t_bd_item_info.item_clsno,1,2) as item_clsno,
			                t_bd_item_cls.item_clsname as item_clsname,   
                         sum(t_im_branch_stock.stock_qty) as stock_qty,	
                         sum(t_im_branch_stock.stock_qty * t_im_branch_stock.avg_cost) as stock_amt,
                         sum(t_im_branch_stock.stock_qty * t_im_branch_stock.avg_cost / (1+t_bd_item_info.purchase_tax)) as notax_amt,
                         sum(t_im_branch_stock.stock_qty * t_bd_item_info.sale_price) as stock_sale,
			             sum(t_im_branch_stock.stock_qty*(t_bd_item_info.sale_price - t_im_branch_stock.avg_cost)) as stock_diff,
			                t_bd_branch_info.branch_clsno
                    FROM t_im_branch_stock left join t_bd_item_info on ( t_im_branch_stock.item_no = t_bd_item_info.item_no ) 
                         left join t_bd_item_cls on ( substring(t_bd_item_info.item_clsno,1,2) =t_bd_item_cls.item_clsno )
			             left join t_bd_branch_info on ( t_im_branch_stock.branch_no = t_bd_branch_info.branch_no ) 
                         left join t_bd_item_brand on ( t_bd_item_info.item_brand = t_bd_item_brand.item_brandno )
                   WHERE  (t_bd_item_info.sale_flag<>'2') and
                         ( t_bd_item_cls.item_flag = '0' ) and 
                         ( t_im_branch_stock.branch_no like @branchNo ) and  
                         t_bd_item_info.item_clsno like @ItemClsNo";
               
                // Appended ahead of GROUP BY, so it filters single stock rows before the prefix
                // totals are built.
                sql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // Grouping on the prefix expression itself matches the select list, so all
                // subclasses that share a prefix within one branch merge into one row.
                sql +=
                                 @"
                group BY t_im_branch_stock.branch_no,
                         t_bd_branch_info.branch_name,
			                substring(t_bd_item_info.item_clsno,1,2),
			                t_bd_item_cls.item_clsname,
			                t_bd_branch_info.branch_clsno ";
                SqlParameter[] para = new SqlParameter[] { 
                                                    new SqlParameter("@branchNo", model.BranchNo),                                                   
                                                     new SqlParameter("@ItemClsNo", model.ItemClsNo)
            };
                // item_clsno here is the two-character alias, so rows sort by prefix.
                dataModel.DefaultOrder = " branch_no asc,item_clsno asc";
                return GCommonDal.GetPagingData(dataModel, sql, para);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 门店库存汇总表（按品牌汇总）
        /// </summary>
        /// <param name="model">查询参数</param>
        /// <param name="dataModel">分页参数</param>
        /// <returns>返回结果集</returns>
        public DataTable GetStmPpSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Totals stock for each branch and brand, pricing at the item master sale_price as
                // the class report does. The inner joins drop stock rows whose item or branch
                // record is missing. The left join keeps items whose brand code has no
                // t_bd_item_brand row, and those show a null item_brandname. An item with a null
                // item_brand fails the LIKE test and is left out.
                string sql =
                                 @" 
                  SELECT DISTINCT 
			                t_im_branch_stock.branch_no,
                         t_bd_branch_info.branch_name as branch_name,
			             t_bd_item_info.item_brand as item_brand,
						 t_bd_item_brand.item_brandname as item_brandname,   
                         sum(t_im_branch_stock.stock_qty) as stock_qty,	
                         sum(t_im_branch_stock.stock_qty * t_im_branch_stock.avg_cost) as stock_amt,
                         sum(t_im_branch_stock.stock_qty * t_im_branch_stock.avg_cost / (1+t_bd_item_info.purchase_tax)) as notax_amt,
                         sum(t_im_branch_stock.stock_qty * t_bd_item_info.sale_price) as stock_sale,
			             sum(t_im_branch_stock.stock_qty*(t_bd_item_info.sale_price - t_im_branch_stock.avg_cost)) as stock_diff,
			                t_bd_branch_info.branch_clsno
                    FROM t_im_branch_stock inner join t_bd_item_info on (t_im_branch_stock.item_no = t_bd_item_info.item_no)
                         inner join t_bd_branch_info on ( t_im_branch_stock.branch_no = t_bd_branch_info.branch_no ) 
			             left join t_bd_item_brand on ( t_bd_item_info.item_brand = t_bd_item_brand.item_brandno )
                   WHERE (t_bd_item_info.sale_flag<>'2')	and
			             ( t_im_branch_stock.branch_no like @branchNo ) and  
                         t_bd_item_info.item_brand like @ItemBrand ";
                // Appended before GROUP BY, filtering single stock rows before the brand totals.
                sql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // The grouping list mirrors the non-aggregated select columns, brand code and
                // brand name among them.
                sql +=
                                 @"
                group BY t_im_branch_stock.branch_no,
                         t_bd_branch_info.branch_name,
			                t_bd_item_info.item_brand,
						t_bd_item_brand.item_brandname,
			                t_bd_branch_info.branch_clsno

                ";
                // @ItemBrand receives model.BrandNo, the field the other reports bind as @brandNo.
                // No class or item filter is bound here.
                SqlParameter[] para = new SqlParameter[] { 
                                                    new SqlParameter("@branchNo", model.BranchNo),                                                 
                                                     new SqlParameter("@ItemBrand", model.BrandNo)
            };
                // item_brand is the brand code, so rows sort by code, not by brand name.
                dataModel.DefaultOrder = " branch_no asc,item_brand asc";
                return GCommonDal.GetPagingData(dataModel, sql, para);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 门店库存汇总表（按包装明细）
        /// </summary>
        /// <param name="model">查询参数</param>
        /// <param name="dataModel">分页参数</param>
        /// <returns>返回结果集</returns>
        public DataTable GetStmItemSumaryE(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Class is left-joined, but the item_flag test rejects items that have no class row.
            // @itemNo matches the item code or a comb_item_no of the same branch, not a barcode as
            // in GetStmItemSumary. No supplier parameter is bound, so main_supcust is not
            // filtered.
            try
            {
                // Returns, for each branch and item, the raw stock quantity with the item master
                // sale_price, without cost or branch price columns. When
                // GPAR2.IsReplaceSupcustName is set, sup_name is the literal '***'; otherwise a
                // subquery reads it from the supplier record flagged 'S'. Neither variant ends in
                // a comma, because sup_name is the last column before FROM.
                string sql =
                                 @" 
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
                         t_bd_item_brand.item_brandname as brand_name,
                         t_bd_item_info.main_supcust as main_supcust,
                         " + (GPAR2.IsReplaceSupcustName?"sup_name='***'" : "sup_name=(select sup_name from t_bd_supcust_info where supcust_no = t_bd_item_info.main_supcust and supcust_flag = 'S')") + 
                        @"
                    FROM t_im_branch_stock inner join t_bd_item_info on ( t_im_branch_stock.item_no = t_bd_item_info.item_no ) 
                         left join t_bd_item_cls on (t_bd_item_info.item_clsno =t_bd_item_cls.item_clsno)
                         left join t_bd_branch_info on (t_im_branch_stock.branch_no = t_bd_branch_info.branch_no)
                         left join t_bd_item_brand on (t_bd_item_info.item_brand = t_bd_item_brand.item_brandno  )
                         left join t_bd_item_element on t_bd_item_element.item_no = t_im_branch_stock.item_no and t_bd_item_element.branch_no = t_im_branch_stock.branch_no
                   WHERE ( t_bd_item_info.sale_flag<>'2' ) and
                         ( t_bd_item_cls.item_flag = '0' ) and
                         ( t_im_branch_stock.branch_no like @branchNo ) and  
                         (t_im_branch_stock.item_no like @itemNo or t_bd_item_element.comb_item_no like @itemNo )and
                         t_bd_item_info.item_clsno like @ItemClsNo and
                         t_bd_item_info.item_subno like @itemsubno and
                         t_bd_item_info.item_brand like @brandNo


                ";
                // This query has no GROUP BY, so the appended text extends the WHERE clause and
                // the ValidStock condition follows it.
                sql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // Uses the same <> 0 test as the per-item report, so negative quantities remain.
                if (model.ValidStock)
                {
                    sql += " AND (t_im_branch_stock.stock_qty<>0)";
                }
                // @itemsubno carries model.OperID and is compared with item_subno.
                SqlParameter[] para = new SqlParameter[] { 
                                                    new SqlParameter("@branchNo", model.BranchNo),
                                                    new SqlParameter("@itemNo", model.ItemNo),
                                                    new SqlParameter("@ItemClsNo", model.ItemClsNo),
                                                    new SqlParameter("@itemsubno", model.OperID),
                                                    new SqlParameter("@brandNo", model.BrandNo)
            };
                // Sorts by branch, class and item, as the per-item stock report does.
                dataModel.DefaultOrder = " branch_no asc,item_clsno asc,item_no asc";
                return GCommonDal.GetPagingData(dataModel, sql, para);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
   


}
