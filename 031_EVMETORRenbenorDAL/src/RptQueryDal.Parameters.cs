/*
 * Builds SQL parameter arrays and SELECT text for stock and inventory-flow report queries, all
 * driven by one SheetQueryParamsEntity filter model. GetParam turns the model into a fixed,
 * positional array of 35 parameters: empty text filters become the LIKE wildcard "%" and filled
 * ones become prefix patterns. Each report method writes a SELECT wrapped as a derived table named
 * tt and appends the data-grant clause from GetGrantSQL to its WHERE conditions. It then sets
 * dataModel.OrderStr and passes the text and parameters to GCommonDal.GetPagingData, or to
 * DBHelper.GetData when the item stock report is asked for all rows.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Common;

using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL.Common;
using EVMETOR.Renbenor.Common.Global;
namespace EVMETOR.Renbenor.DAL
{
    public partial class RptQueryDal
    {

        /// <summary>
        /// Returns the parameters in a fixed order, so any query using this array relies on the
        /// position and name of each entry; inserting or reordering an entry shifts every index
        /// used below.
        /// </summary>
        private SqlParameter[] GetParam( SheetQueryParamsEntity model)
        {
            // Declared sizes cap the string values sent. For example, @transNo holds 2 characters,
            // so a one-character TransNo plus the appended "%" fits exactly, and @approveFlag
            // holds a single character.
            SqlParameter[] paramsList = new SqlParameter[]  { new SqlParameter("@beginDate",SqlDbType.DateTime),
                                                              new SqlParameter("@endDate",SqlDbType.DateTime),
                                                              new SqlParameter("@itemNo",SqlDbType.VarChar,20),
                                                              new SqlParameter("@supcustNo",SqlDbType.VarChar,20),
                                                              new SqlParameter("@branchNo",SqlDbType.VarChar,20),
                                                              new SqlParameter("@ItemClsNo",SqlDbType.VarChar,20),
                                                              new SqlParameter("@brandNo",SqlDbType.VarChar,20),
                                                              new SqlParameter("@transNo",SqlDbType.VarChar,2),
                                                              new SqlParameter("@payType",SqlDbType.SmallInt),
                                                              new SqlParameter("@supcustFlag",SqlDbType.VarChar,1),
                                                              new SqlParameter("@customerArea",SqlDbType.VarChar,20),
                                                              new SqlParameter("@checkNo",SqlDbType.VarChar,20),
                                                              new SqlParameter("@barcode",SqlDbType.VarChar,20),
                                                              new SqlParameter("@days",SqlDbType.Int),
                                                              new SqlParameter("@countSum",SqlDbType.Int),
                                                              new SqlParameter("@operId",SqlDbType.VarChar,10),
                                                              new SqlParameter("@vipNo",SqlDbType.VarChar,20),
                                                              new SqlParameter("@vipType",SqlDbType.VarChar,2),
                                                              new SqlParameter("@customerNo",SqlDbType.VarChar,20),
                                                              new SqlParameter("@branchArea",SqlDbType.VarChar,20),
                                                              new SqlParameter("@approveFlag",SqlDbType.VarChar,1),
                                                              new SqlParameter("@cardid",SqlDbType.VarChar,20),
                                                              new SqlParameter("@saleman",SqlDbType.VarChar,20),
                                                              new SqlParameter("@flowno",SqlDbType.VarChar,30),
                                                              new SqlParameter("@posno",SqlDbType.VarChar,10),
                                                              new SqlParameter("@payway",SqlDbType.VarChar,10),
                                                              new SqlParameter("@item_subno",SqlDbType.VarChar,15),
                                                              new SqlParameter("@operIdEqaul",SqlDbType.VarChar,10),
                                                              new SqlParameter("@gBeginDate",SqlDbType.VarChar,10),
                                                              new SqlParameter("@gEndDate",SqlDbType.VarChar,10),
                                                              new SqlParameter("@lBeginDate",SqlDbType.VarChar,10),
                                                              new SqlParameter("@lEndDate",SqlDbType.VarChar,10),
                                                              new SqlParameter("@QueryselfVip",SqlDbType.VarChar,10),
                                                              new SqlParameter("@mobile",SqlDbType.VarChar,20),
                                                              new SqlParameter("@rate",SqlDbType.Decimal)
                                                            };
            #region
            // With no start date, a fixed early date string is used so a date range has no
            // practical lower bound; the string is left to be converted for the DateTime
            // parameter.
            if (model.BeginDate == null)
            {
                paramsList[0].Value = "1900-01-01";
            }
            else
            {
                paramsList[0].Value = model.BeginDate;
            }
            // With no end date, today's date is formatted without a time part, which as a DateTime
            // means midnight at the start of today.
            if (model.EndDate == null)
            {
                paramsList[1].Value = System.DateTime.Now.ToString("yyyy-MM-dd");
            }
            else
            {
                paramsList[1].Value = model.EndDate;
            }
            // Text filter rule used for most fields below: null or empty gives "%", which matches
            // any non-null column value in LIKE; otherwise the value becomes a prefix pattern, so
            // ItemNo "123" becomes "123%" and matches "12345" but not "0123".
            if (model.ItemNo == null || model.ItemNo == string.Empty)
            {
                paramsList[2].Value = "%";
            }
            else
            {
                paramsList[2].Value = model.ItemNo + "%";
            }
            if (model.SupcustNo == null || model.SupcustNo == string.Empty)
            {
                paramsList[3].Value = "%";
            }
            else
            {
                paramsList[3].Value = model.SupcustNo + "%";
            }
            if (model.BranchNo == null || model.BranchNo == string.Empty)
            {
                paramsList[4].Value = "%";
            }
            else
            {
                paramsList[4].Value = model.BranchNo + "%";
            }
            if (model.ItemClsNo == null || model.ItemClsNo == string.Empty)
            {
                paramsList[5].Value = "%";
            }
            else
            {
                paramsList[5].Value = model.ItemClsNo + "%";
            }
            if (model.BrandNo == null || model.BrandNo == string.Empty)
            {
                paramsList[6].Value = "%";
            }
            else
            {
                paramsList[6].Value = model.BrandNo + "%";
            }
            if (model.TransNo == null || model.TransNo == string.Empty)
            {
                paramsList[7].Value = "%";
            }
            else
            {
                paramsList[7].Value = model.TransNo + "%";
            }

            // Positions 10 to 12 follow the same empty-to-"%" and prefix rule; the index, not the
            // field name, ties each value to its parameter.
            if (model.CustomerArea == null || model.CustomerArea == string.Empty)
            {
                paramsList[10].Value = "%";
            }
            else
            {
                paramsList[10].Value = model.CustomerArea + "%";
            }

            if (model.CheckNo == null || model.CheckNo == string.Empty)
            {
                paramsList[11].Value = "%";
            }
            else
            {
                paramsList[11].Value = model.CheckNo + "%";
            }

            if (model.BarCode == null || model.BarCode == string.Empty)
            {
                paramsList[12].Value = "%";
            }
            else
            {
                paramsList[12].Value = model.BarCode + "%";
            }

            // OperID goes to @operId at position 15 with the same prefix rule.
            if (model.OperID == null || model.OperID == string.Empty)
            {
                paramsList[15].Value = "%";
            }
            else
            {
                paramsList[15].Value = model.OperID + "%";
            }

            if (model.VipNo == null || model.VipNo == string.Empty)
            {
                paramsList[16].Value = "%";
            }
            else
            {
                paramsList[16].Value = model.VipNo + "%";
            }

            if (model.VipType == null || model.VipType == string.Empty)
            {
                paramsList[17].Value = "%";
            }
            else
            {
                paramsList[17].Value = model.VipType + "%";
            }

            if (model.CustomerNo == null || model.CustomerNo == string.Empty)
            {
                paramsList[18].Value = "%";
            }
            else
            {
                paramsList[18].Value = model.CustomerNo + "%";
            }

            if (model.BranchArea == null || model.BranchArea == string.Empty)
            {
                paramsList[19].Value = "%";
            }
            else
            {
                paramsList[19].Value = model.BranchArea + "%";
            }
            // ApproveFlag is the exception among the flag-like fields: a filled value is sent
            // without a trailing "%", so in a LIKE it matches only that exact flag, while an empty
            // flag still gives "%".
            if (model.ApproveFlag == null || model.ApproveFlag == string.Empty)
            {
                paramsList[20].Value = "%";
            }
            else
            {
                paramsList[20].Value = model.ApproveFlag;
            }
            // Card, salesperson, flow number, POS number and pay way all become prefix patterns,
            // for example PosNo "01" becomes "01%".
            if (model.CardID == null || model.CardID == string.Empty)
            {
                paramsList[21].Value = "%";
            }
            else
            {
                paramsList[21].Value = model.CardID + "%";
            }
            if (model.SaleMan == null || model.SaleMan == string.Empty)
            {
                paramsList[22].Value = "%";
            }
            else
            {
                paramsList[22].Value = model.SaleMan + "%";
            }
            if (model.FlowNo == null || model.FlowNo == string.Empty)
            {
                paramsList[23].Value = "%";
            }
            else
            {
                paramsList[23].Value = model.FlowNo + "%";
            }
            if (model.PosNo == null || model.PosNo == string.Empty)
            {
                paramsList[24].Value = "%";
            }
            else
            {
                paramsList[24].Value = model.PosNo + "%";
            }
            if (model.PayWay == null || model.PayWay == string.Empty)
            {
                paramsList[25].Value = "%";
            }
            else
            {

                paramsList[25].Value = model.PayWay + "%";
            }
            // Item_subno goes to @item_subno at position 26, again as a prefix pattern.
            if (model.Item_subno == null || model.Item_subno == string.Empty)
            {
                paramsList[26].Value = "%";
            }
            else
            {
                paramsList[26].Value = model.Item_subno + "%";
            }
            // Unlike the LIKE filters, an empty OperIDEqual becomes an empty string rather than
            // "%", and a filled value is sent unchanged for an equality-style comparison.
            if (model.OperIDEqual == null || model.OperIDEqual == string.Empty)
            {
                paramsList[27].Value = "";
            }
            else
            {
                paramsList[27].Value = model.OperIDEqual;
            }

            // These four date strings are copied as given, with no wildcard or default, so the
            // model must already hold them in the text form the query expects.
            paramsList[28].Value = model.gBeginDate;
            paramsList[29].Value = model.gEndDate;
            paramsList[30].Value = model.lBeginDate;
            paramsList[31].Value = model.lEndDate;

            // QueryselfVip is copied unchanged, with no default applied here.
            paramsList[32].Value = model.QueryselfVip;

            // Mobile follows the prefix rule; "138" becomes "138%".
            if (model.Mobile == null || model.Mobile == string.Empty)
            {
                paramsList[33].Value = "%";
            }
            else
            {
                paramsList[33].Value = model.Mobile + "%";
            }

            // Rate is copied unchanged into the Decimal parameter.
            paramsList[34].Value = model.Rate;

            
            #endregion
            // The array is returned with the Value assignments above applied; positions not
            // assigned in this method keep whatever their constructor gave them.
            return paramsList;
        }

         /// <summary>
        /// 获取当前登录用户数据授权语句
        /// </summary>
        /// <param name="branchTable">表名</param>
        /// <param name="clsTable">表名</param>
        /// <param name="brandTable">表名</param>
        private string GetGrantSQL(string branchTable,string clsTable,string brandTable, SheetQueryParamsEntity model)
        {
            // Forwards the three table names and the model's four data-grant settings (branch,
            // grant type, item class, brand) to the shared builder; callers append the result
            // directly after their last WHERE condition, so any non-empty result has to continue
            // that condition.
            return GCommonDal.GetGrantSQL(branchTable, clsTable, brandTable, model.DataGrantBranch, model.DataGrantType, model.ItemClsDataGrant, model.ItemBrandDataGrant);
        }
        /// <summary>
        /// 商品信息列表
        /// </summary>
        /// <param name="model">参数</param>
        /// <param name="dataModel">参数</param>
        public DataTable GetItemList(SheetQueryParamsEntity model,PagingDataModel dataModel)
        {
                // The item list matches item_no anywhere in the code, not only as a prefix.
                string strSql = "select item_no,item_name,item_subno,item_subname,main_supcust,price,base_price,item_clsno,item_brand,unit_no from t_bd_item_info where item_no like @item_no ";

               // "%" + ItemNo + "%" turns "45" into "%45%"; a null ItemNo concatenates as empty
               // and gives "%%", which matches every non-null item_no.
               SqlParameter[] paramsList ={
                                              new SqlParameter("@item_no", "%"+ model.ItemNo + "%")
                                          };
                // The sort is put on dataModel, not in the SQL text, because the text is handed on
                // unordered.
                dataModel.OrderStr = " item_no asc";
                // The parameter array carries only @item_no, matching the one placeholder in
                // strSql.
                return GCommonDal.GetPagingData(dataModel, strSql, paramsList);
           
        }
        /// <summary>
        /// 供零单品台账报表
        /// </summary>
        /// <param name="model">参数</param>
        /// <param name="dataModel">参数</param>
        public DataTable GetStmItemSumary(SheetQueryParamsEntity model,PagingDataModel dataModel)
        {
            // Any exception from building or running the query reaches the caller through the
            // catch block below.
            try
            {
                #region
                // One row per branch stock record, joined to item, branch, optional branch price,
                // class, brand code and shelf place. The sale price falls back to the item's own
                // sale_price when the branch price is null or 0. cost_amt removes purchase tax:
                // qty 10 at avg_cost 11.3 with tax 0.13 gives 113/1.13 = 100. avg_price is 0 for
                // zero stock, otherwise avg_cost, or the branch price when avg_cost is 0 or null.
                // @itemNo matches either the item code or any of its barcodes, and branch codes of
                // 3 characters or fewer are excluded.
                string strSql = @"  
                 select * from ( SELECT DISTINCT 
			             t_im_branch_stock.branch_no as branch_no,
                         t_bd_branch_info.branch_name as branch_name,
			             t_bd_item_info.item_clsno as item_clsno,
                         t_bd_item_cls.item_clsname as item_clsname,   
                         t_bd_item_info.item_no as item_no,   
                         t_bd_item_info.item_subno as item_subno,   
                         t_bd_item_info.item_name as item_name,   
                         t_im_branch_stock.stock_qty as stock_qty,
		                 purchase_qty = (case when purchase_spec>0 then stock_qty/purchase_spec else stock_qty end),
		                 t_im_branch_stock.avg_cost as cost_price,
		                 avg_price =(case when stock_qty = 0 then 0  when isnull(t_im_branch_stock.avg_cost,0)=0 then (t_pc_branch_price.price*stock_qty)/stock_qty else (t_im_branch_stock.avg_cost*stock_qty)/stock_qty end),
                         t_im_branch_stock.stock_qty * t_im_branch_stock.avg_cost as stock_amt,
		                 cost_amt = round(( t_im_branch_stock.stock_qty * t_im_branch_stock.avg_cost / ( 1 +  purchase_tax )),2),
		                 stock_diff = ( (case when isnull(t_pc_branch_price.sale_price,0) =0 then  t_bd_item_info.sale_price  else t_pc_branch_price.sale_price end) - t_im_branch_stock.avg_cost)*t_im_branch_stock.stock_qty,
                         sale_price =(case when isnull(t_pc_branch_price.sale_price,0) =0 then  t_bd_item_info.sale_price  else t_pc_branch_price.sale_price end),
                         stock_sale = (case when isnull(t_pc_branch_price.sale_price,0) =0 then  t_bd_item_info.sale_price  else t_pc_branch_price.sale_price end) * isnull(t_im_branch_stock.stock_qty,0)  ,
                         price = dbo.fn_get_valid_price(t_bd_item_info.item_no,'',@price_branch),
                         t_bd_item_info.unit_no as unit_no,   
                         t_bd_item_info.item_size as item_size,   
			             t_bd_item_info.item_subname as item_subname,   
			             t_bd_item_info.purchase_tax,
			             t_im_branch_stock.stock_qty/(case t_bd_item_info.purchase_spec when 0 then 1 else t_bd_item_info.purchase_spec end) as purchase_spec,
                         t_bd_item_info.main_supcust,
                         sup_name=(select top 1 sup_name from t_bd_supcust_info where supcust_no=t_bd_item_info.main_supcust),
                         t_bd_item_info.item_brand as item_brand,
                         t_bd_base_code.code_name as brand_name,
			             t_bd_branch_info.branch_clsno,
			             t_bd_place_item_info.place_no,
			             t_bd_place_info.place_name
                    FROM t_im_branch_stock inner join t_bd_item_info on t_bd_item_info.item_no = t_im_branch_stock.item_no 
                                           left join t_pc_branch_price on t_pc_branch_price.item_no = t_im_branch_stock.item_no and t_pc_branch_price.branch_no = t_im_branch_stock.branch_no 
                                           left join t_bd_item_cls on t_bd_item_cls.item_clsno = t_bd_item_info.item_clsno and t_bd_item_cls.item_flag = '0'
                                           inner join t_bd_branch_info on t_bd_branch_info.branch_no = t_im_branch_stock.branch_no
                                           left join t_bd_base_code ON t_bd_base_code.code_id = t_bd_item_info.item_brand and t_bd_base_code.type_no='PP'
                                           --left join t_bd_item_brand on t_bd_item_brand.item_brandno = t_bd_item_info.item_brand 
									       left join t_bd_place_item_info on t_bd_place_item_info.item_no = t_im_branch_stock.item_no and t_bd_place_item_info.branch_no = t_im_branch_stock.branch_no
         					               left join t_bd_place_info on t_bd_place_info.place_no = t_bd_place_item_info.place_no
                   WHERE len(t_im_branch_stock.branch_no)>3 and ( t_im_branch_stock.branch_no like @stockNo ) and
                         (t_im_branch_stock.branch_no like @subbranchNo) and   
                         (t_im_branch_stock.item_no like @itemNo or
                         exists (select item_no from t_bd_item_barcode where t_bd_item_barcode.item_no = t_bd_item_info.item_no and t_bd_item_barcode.item_barcode like @itemNo)) and
                         t_bd_item_info.item_clsno like @ItemClsNo and
                         t_bd_item_info.item_subno like @operId and
			             t_bd_item_info.main_supcust like @supcustNo and
                         (t_bd_item_info.item_brand like @brandNo or t_bd_base_code.code_name like @brandNo)";
              
                // The grant clause is appended inside the inner query, after the brand filter, so
                // it restricts rows before the outer wrapper; a null branch table name is passed
                // because this report applies only the class and brand grants to t_bd_item_info.
                strSql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // The optional non-zero stock filter is also added inside the inner query, and
                // must come before the derived table is closed below.
                if (model.ValidStock)
                {
                    strSql +=" and (stock_qty<>0)";
                }
                // Closing the derived table as tt must be the last text added, so that the column
                // aliases can be referenced from outside the inner query.
                strSql += " ) tt ";
                #endregion
                // Only @stockNo and @subbranchNo get a "%" appended here; the item, class,
                // operator, supplier and brand values are sent as given, so any wildcard must
                // already be in the model, and a plain code matches exactly.
                SqlParameter[] paramsList ={
                                               new SqlParameter("@stockNo",model.BranchNo+'%'),
                                               new SqlParameter("@subbranchNo",GVar.BranchNo+"%") ,
                                               new SqlParameter("@itemNo",model.ItemNo),
                                               new SqlParameter("@ItemClsNo",model.ItemClsNo),
                                               new SqlParameter("@operId",model.OperID),
                                               new SqlParameter("@supcustNo",model.SupcustNo),
                                               new SqlParameter("@brandNo",model.BrandNo),
                                               new SqlParameter("@price_branch",GVar.BranchNo)
                                              };
                // Sort by branch, then class, then item.
                dataModel.OrderStr = " branch_no asc,item_clsno asc,item_no asc";

                // When all data is requested, the query runs unpaged and OrderStr is not passed
                // on, so with no ORDER BY in strSql the row order is not guaranteed.
                if (dataModel.GeAllData)
                {
                    return DBHelper.GetData(strSql, paramsList);
                }
                else
                    return GCommonDal.GetPagingData(dataModel, strSql, paramsList);

            }
            catch(Exception e)
            {
                throw e;
            }
           
        }
        /// <summary>
        /// 供零商品购进销存报表
        /// </summary>
        /// <param name="model">参数</param>
        /// <param name="dataModel">参数</param>
        public DataTable GetStmIOSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Any exception from the summary query is passed on to the caller by the catch block
            // below.
            try
            {
                // Groups stock flow rows by branch, item, sheet type and direction db_no. Since
                // db_no is a grouping column, each result row holds only '+' or only '-'
                // quantities, and the other side is 0. Prices are weighted averages: '+' rows of
                // 10 at 2 and 5 at 4 give in_qty 15, in_amt 40, in_price 2.67. A side with zero
                // quantity gets price 0, avoiding division by zero. The five listed transaction
                // codes are always excluded, even when @transno is "%".
                string strSql = @" 
                   select * from (  SELECT t_im_flow.branch_no as branch_no,
                             t_bd_branch_info.branch_name as branch_name,
                             t_im_flow.item_no as item_no,   
                             t_bd_item_info.item_subno as item_subno,   
                             t_bd_item_info.item_name as item_name,   
                             t_sys_sheet_no.sheet_name as trans_name,   
                             t_im_flow.db_no as db_no,
                             t_bd_item_info.item_clsno,   
                             sum(case when db_no = '+' then t_im_flow.real_qty else 0 end) as in_qty,
		                     sum(case when db_no = '-' then t_im_flow.real_qty else 0 end) as out_qty, 
                             round(sum(case when db_no = '+' then t_im_flow.real_qty * t_im_flow.price else 0 end),2) as in_amt,
		                     round(sum(case when db_no = '-' then t_im_flow.real_qty * t_im_flow.price else 0 end),2) as out_amt,
		                     round((case when sum(case when db_no = '+' then t_im_flow.real_qty else 0 end) = 0 then 0 else sum(case when db_no = '+' then t_im_flow.real_qty * t_im_flow.price else 0 end)/sum(case when db_no = '+' then t_im_flow.real_qty else 0 end) end),2) as in_price,
		                     round((case when sum(case when db_no = '-' then t_im_flow.real_qty else 0 end) = 0 then 0 else sum(case when db_no = '-' then t_im_flow.real_qty * t_im_flow.price else 0 end)/sum(case when db_no = '-' then t_im_flow.real_qty else 0 end) end),2) as out_price,
                             t_bd_item_info.item_brand as item_brand,
                             t_bd_base_code.code_name as brand_name,
                             t_bd_item_info.item_size as item_size,
			                 t_bd_branch_info.branch_clsno
                        FROM t_im_flow left join t_bd_item_info on ( t_im_flow.item_no = t_bd_item_info.item_no )  
                             left join t_sys_sheet_no on ( t_im_flow.trans_no = t_sys_sheet_no.sheet_id )
                             left join t_bd_base_code ON t_bd_base_code.code_id = t_bd_item_info.item_brand and t_bd_base_code.type_no='PP'
                             --left join t_bd_item_brand on ( t_bd_item_info.item_brand = t_bd_item_brand.item_brandno )
                             left join t_bd_branch_info on ( t_im_flow.branch_no = t_bd_branch_info.branch_no ) 
                       WHERE len(t_im_flow.branch_no)>3 and (t_im_flow.branch_no like @subbranchNo) and 
                             ( t_im_flow.oper_date between @begindate and @enddate ) and
                             ( t_im_flow.branch_no like @branchNo ) and  
                             (t_im_flow.item_no like @itemNo ) and
                             t_bd_item_info.item_clsno like @ItemClsNo and
                             t_bd_item_info.main_supcust like @supcustNo and
                             t_bd_item_info.item_subno like @itemsubno and
			                 (t_im_flow.trans_no like @transno and t_im_flow.trans_no not in ('PO','SS','PC','AP','DY'))and
                             t_bd_item_info.item_brand like @brandNo";
                // The grant clause has to be appended here, between the WHERE conditions and GROUP
                // BY, because GROUP BY must follow the complete WHERE.
                strSql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // Every non-aggregated column in the SELECT list appears in this GROUP BY, so a
                // new plain column added above must be added here too; the derived table tt is
                // closed at the end.
                strSql+=@"
	                    Group by t_im_flow.branch_no,
                                 t_bd_branch_info.branch_name,
				                 t_im_flow.item_no, 
				                 t_bd_item_info.item_subno, 
				                 t_bd_item_info.item_name, 
				                 t_sys_sheet_no.sheet_name, 
				                 t_im_flow.db_no,
 				                 t_bd_item_info.item_clsno,
                                 t_bd_item_info.item_brand ,
                                 t_bd_base_code.code_name,
                                 t_bd_item_info.item_size,
				                 t_bd_branch_info.branch_clsno)tt
                ";


                // @subbranchNo limits rows to branch codes starting with the login branch; the
                // other values are sent as given, and BETWEEN includes both the begin and the end
                // moment.
                SqlParameter[] paramsList ={
                                               new SqlParameter("@subbranchNo",GVar.BranchNo+"%") ,
                                               new SqlParameter("@begindate",model.BeginDate),
                                               new SqlParameter("@enddate",model.EndDate),
                                               new SqlParameter("@branchNo",model.BranchNo),
                                               new SqlParameter("@itemNo",model.ItemNo),
                                               new SqlParameter("@ItemClsNo",model.ItemClsNo),
                                               new SqlParameter("@supcustNo",model.SupcustNo),
                                               new SqlParameter("@itemsubno",model.OperID),
                                               new SqlParameter("@transno",model.TransNo),
                                               new SqlParameter("@brandNo",model.BrandNo)
                                           };
                // Sort by branch, then item.
                dataModel.OrderStr=" branch_no asc,item_no asc";
                // Unlike the stock report, this report is always fetched through the paging
                // helper.
                return GCommonDal.GetPagingData(dataModel, strSql, paramsList);

            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 供零商品购进销存报表-明细
        /// </summary>
        /// <param name="model">参数</param>
        /// <param name="dataModel">分页数据</param>
        public DataTable GetStmIODetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Any exception from the detail query is passed on to the caller by the catch block
            // below.
            try
            {
                #region
                // One row per stock flow record, with no grouping, so each row's '+' or '-' side
                // holds its own quantity and amount. in_tax_amt is the purchase amount without tax
                // and purchase_tax_amt is the tax part: qty 10 at price 11.3 with tax 0.13 gives
                // 100 and 13. out_tax_amt is the sale tax part of '-' rows. differ_amt is
                // (sale_price - price) * qty for '+' rows. in_cost_amt is clamped to 0 when not
                // positive, while out_cost_amt is not clamped.
                string strSql = @" select * from (SELECT t_im_flow.branch_no as branch_no,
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
                                 round((case when db_no = '+' then t_im_flow.real_qty * t_im_flow.price else 0 end),2) as in_amt,
		                         round((case when db_no = '-' then t_im_flow.real_qty * t_im_flow.price else 0 end),2) as out_amt,
		                         round((case when (case when db_no = '+' then t_im_flow.real_qty else 0 end) = 0 then 0 else (case when db_no = '+' then t_im_flow.real_qty * t_im_flow.price else 0 end)/(case when db_no = '+' then t_im_flow.real_qty else 0 end) end),2) as in_price,
		                         round((case when (case when db_no = '-' then t_im_flow.real_qty else 0 end) = 0 then 0 else (case when db_no = '-' then t_im_flow.real_qty * t_im_flow.price else 0 end)/(case when db_no = '-' then t_im_flow.real_qty else 0 end) end),2) as out_price,
		                         round((case when cost_price*(case when db_no = '+' then t_im_flow.real_qty else 0 end) > 0 then cost_price*(case when db_no = '+' then t_im_flow.real_qty else 0 end) else 0 end),2) as in_cost_amt,
		                         round((cost_price*(case when db_no = '-' then t_im_flow.real_qty else 0 end)),2) as out_cost_amt,
		                         round((CASE when db_no = '+' then t_im_flow.real_qty * t_im_flow.price /(1+purchase_tax) else 0 end),2) AS in_tax_amt,
		                         round((CASE when db_no = '+' then t_im_flow.real_qty * t_im_flow.price *purchase_tax/(1+purchase_tax) else 0 end),2) as purchase_tax_amt,
		                         round((CASE when db_no = '-' then t_im_flow.real_qty * t_im_flow.price *sale_tax/(1+sale_tax) else 0 end),2) as out_tax_amt,
		                         round((case when db_no = '+' then t_im_flow.real_qty * t_im_flow.sale_price else 0 end),2) as in_amt_sale_prc,
		                         round((case when db_no = '+' then t_im_flow.sale_price * t_im_flow.real_qty - t_im_flow.real_qty * t_im_flow.price else 0 end),2) as differ_amt,
                                 t_im_flow.sale_price,   
                                 t_im_flow.real_qty * t_im_flow.price as sub_amount,
                                 t_bd_item_info.item_clsno,
                                 t_bd_item_info.purchase_tax,
                                 t_bd_item_info.sale_tax,
			                     t_im_flow.cost_price,
                                 t_bd_item_info.item_brand as item_brand,
                                 t_bd_base_code.code_name as brand_name, 
                                 t_bd_item_info.item_size as item_size,
			                     t_bd_branch_info.branch_clsno
                            FROM t_im_flow left join t_bd_item_info on ( t_im_flow.item_no = t_bd_item_info.item_no )
                                 left join t_sys_sheet_no on ( t_im_flow.trans_no = t_sys_sheet_no.sheet_id )
                                 left join t_bd_branch_info on ( t_im_flow.branch_no = t_bd_branch_info.branch_no ) 
                                 left join t_bd_base_code ON t_bd_base_code.code_id = t_bd_item_info.item_brand and t_bd_base_code.type_no='PP'
                                 --left join t_bd_item_brand on ( t_bd_item_info.item_brand = t_bd_item_brand.item_brandno )
                           WHERE len(t_im_flow.branch_no)>3 and ( t_im_flow.oper_date between @begindate and @enddate ) and
                                 ( t_im_flow.branch_no like @branchNo ) and  
                                 (t_im_flow.item_no like @itemNo ) and
                                 t_bd_item_info.item_clsno like @ItemClsNo and
                                 t_bd_item_info.main_supcust like @supcustNo and
                                 t_bd_item_info.item_subno like @itemsubno and
			                     (t_im_flow.trans_no like @transno and t_im_flow.trans_no not in ('PO','SS','PC','AP','DY')) and
                                 t_bd_item_info.item_brand like @brandNo ";
                // As in the summary, the grant clause goes after the brand filter and inside the
                // derived table.
                strSql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
                // Closing the derived table as tt must remain the final text added.
                strSql += " ) tt ";
                #endregion
                // These nine parameters match the placeholders in the detail query one-for-one;
                // the values are sent as given, so wildcards must come from the model.
                SqlParameter[] paramsList ={
                                               new SqlParameter("@begindate",model.BeginDate),
                                               new SqlParameter("@enddate",model.EndDate),
                                               new SqlParameter("@branchNo",model.BranchNo),
                                               new SqlParameter("@itemNo",model.ItemNo),
                                               new SqlParameter("@ItemClsNo",model.ItemClsNo),
                                               new SqlParameter("@supcustNo",model.SupcustNo),
                                               new SqlParameter("@itemsubno",model.OperID),
                                               new SqlParameter("@transno",model.TransNo),
                                               new SqlParameter("@brandNo",model.BrandNo)
                                           };
                // Sort by branch, then item; rows within the same branch and item have no further
                // defined order.
                dataModel.OrderStr = " branch_no asc,item_no asc";
                // The detail rows are returned one page at a time through the shared paging
                // helper.
                return GCommonDal.GetPagingData(dataModel, strSql, paramsList);

            }
            catch (Exception e)
            {
                // The caught exception is thrown again, so the caller sees the same exception
                // object.
                throw e;
            }
        }
    }
}
