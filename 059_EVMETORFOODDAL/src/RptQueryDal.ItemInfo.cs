/*
 * Builds SQL text and parameters for item reports and passes each query to
 * GCommonDal.GetPagingData, which returns the DataTable. The first three methods read item master
 * data: item details with per-branch prices, item barcodes, and lines of price-change sheets. All
 * three append the GetGrantSQL fragment to their WHERE clause, and the first two also append the
 * caller's ConditionEx text. The last three sum daily summary rows into gross-profit figures per
 * branch and item, per branch and class, or per branch and brand, scoped by the operator's item
 * grants and branch area inside the SQL itself. Parameters come from GetParam, except in
 * GetItemInfo, which builds its own array.
 */
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace EVMETOR.FOOD.DAL
{
    public partial class RptQueryDal
    {
        /// <summary>
        /// 查询商品修改底价统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetItemInfo(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // The query is assembled fragment by fragment, and each fragment ends with a comma
                // or a space so the next one joins without fusing two tokens.
                StringBuilder sbSQL = new StringBuilder();
                // Code columns are trimmed on both sides, so callers get item, class and brand
                // numbers without padding, while the name columns are returned as stored.
                sbSQL.Append("select Rtrim(Ltrim(item_no))as item_no,item_subno,item_name,item_subname,");
                sbSQL.Append("Rtrim(Ltrim(item_clsno))as item_clsno,dbo.fn_get_cls_name(item_clsno) as item_clsname,");
                sbSQL.Append("Rtrim(Ltrim(item_brand))as item_brand,dbo.fn_get_brand_name(item_brand) as brand_name,");
                // Stored codes '0' to '3' become display labels; any other value, or NULL, yields
                // NULL because the CASE has no ELSE branch.
                sbSQL.Append("unit_no,item_size,product_area,combine_sta=case combine_sta when '0' then '普通商品' when '1' then '捆绑商品' when '2' then '制单拆分' when '3' then '制单组合' end,");
                // Every price column is looked up per item through fn_get_branch_price with the
                // same @priceBranchNo, which is BranchNo or an empty string when BranchNo is null;
                // only the price-kind literal changes from one column to the next.
                sbSQL.Append("dbo.fn_get_branch_price(item_no,'price',@priceBranchNo) as price,");
                sbSQL.Append("dbo.fn_get_branch_price(item_no,'base_price',@priceBranchNo) as base_price,");
                sbSQL.Append("dbo.fn_get_branch_price(item_no,'sale_price',@priceBranchNo) as sale_price,");
                sbSQL.Append("dbo.fn_get_branch_price(item_no,'vip_price',@priceBranchNo) as vip_price,");
                sbSQL.Append("dbo.fn_get_branch_price(item_no,'scheme_price',@priceBranchNo) as scheme_price,");
                sbSQL.Append("dbo.fn_get_branch_price(item_no,'vip_price2',@priceBranchNo) as vip_price2,");
                sbSQL.Append("dbo.fn_get_branch_price(item_no,'vip_price3',@priceBranchNo) as vip_price3,");
                sbSQL.Append("dbo.fn_get_branch_price(item_no,'vip_price4',@priceBranchNo) as vip_price4,");
                sbSQL.Append("dbo.fn_get_branch_price(item_no,'vip_price5',@priceBranchNo) as vip_price5,");
                sbSQL.Append("dbo.fn_get_branch_price(item_no,'base_price1',@priceBranchNo) as base_price1,");
                sbSQL.Append("dbo.fn_get_branch_price(item_no,'base_price2',@priceBranchNo) as base_price2,");
                sbSQL.Append("dbo.fn_get_branch_price(item_no,'base_price3',@priceBranchNo) as base_price3,");
                sbSQL.Append("dbo.fn_get_branch_price(item_no,'base_price4',@priceBranchNo) as base_price4,");
                sbSQL.Append("dbo.fn_get_branch_price(item_no,'base_price5',@priceBranchNo) as base_price5,");
                sbSQL.Append("dbo.fn_get_branch_price(item_no,'base_price6',@priceBranchNo) as base_price6,");
                sbSQL.Append("dbo.fn_get_branch_price(item_no,'base_price7',@priceBranchNo) as base_price7,");
                sbSQL.Append("dbo.fn_get_branch_price(item_no,'base_price8',@priceBranchNo) as base_price8,");

                // The margin rate is (sale_price - price) / sale_price, guarded by the CASE so a
                // zero sale_price gives 0 instead of a division error; e.g. sale_price 10 and
                // price 8 give 0.2. Each price is fetched again here rather than reused from the
                // columns above, because a SELECT alias can't be referenced in the same SELECT
                // list.
                sbSQL.Append("CASE WHEN dbo.fn_get_branch_price(item_no,'sale_price',@priceBranchNo)=0 THEN 0 ELSE (dbo.fn_get_branch_price(item_no,'sale_price',@priceBranchNo)-dbo.fn_get_branch_price(item_no,'price',@priceBranchNo))/dbo.fn_get_branch_price(item_no,'sale_price',@priceBranchNo) END AS mao_rate,");


                // When GPAR2.IsReplaceSupcustName is set, the main_supcust column carries the
                // literal '***' instead of the supplier name, so the supplier number itself is not
                // returned in this column either.
                sbSQL.AppendFormat("sale_min_price,en_dis,change_price,{0} as main_supcust,", GPAR2.IsReplaceSupcustName ? "'***'" : "dbo.fn_get_sup_name(main_supcust,'S')");
                // item_stock is inverted for display: a stored '1' becomes '0', and every other
                // value, NULL included, becomes '1'.
                sbSQL.Append("purchase_tax,sale_tax,purchase_spec,shipment_spec,valid_days,item_supcust,item_stock = (case when item_stock ='1' then '0' else '1' end ),vip_ralvibex_flag,vip_ralvibex_num,abc,item_rem,build_date,modify_date,memo ");
                sbSQL.Append(" from t_bd_item_info ");
                // IsDefault picks substring matching; otherwise item number, name and item_rem
                // must equal ItemNo exactly.
                if (model.IsDefault)
                {
                    // @itemNo is ItemNo wrapped in percent signs, so ItemNo "123" matches any
                    // number, name or item_rem containing "123"; a null ItemNo gives "%%", which
                    // matches every non-null value.
                    sbSQL.Append(" where (item_no like @itemNo or item_name like @itemNo or item_rem like @itemNo ) ");
                }
                else
                {
                    sbSQL.Append(" where (item_no=@itemNoExact or item_name=@itemNoExact or item_rem=@itemNoExact )");
                }

                // With SheetAmt set, only items built in a window ending today are kept; e.g.
                // SheetAmt 7 runs from the start of the day seven days back to the end of today,
                // and a converted value of 0 keeps only items built today.
                if (model.SheetAmt != null)
                {
                    // The dates are inlined as text rather than passed as parameters; the upper
                    // bound ends at .997 because SQL Server datetime would round .999 up into the
                    // next day.
                    sbSQL.AppendFormat(" and build_date between '{0}' and '{1}' ",
                        DateTime.Now.AddDays(-model.SheetAmt.TryDou(0.0)).ToString("yyyy-MM-dd 00:00:00"),
                        DateTime.Now.ToString("yyyy-MM-dd 23:59:59.997"));
                }

                if (model.IsNoEliminate)
                {
                    // Items whose sale_flag is anything other than '0' or '1', NULL included, are
                    // excluded.
                    sbSQL.Append(" and sale_flag in ('0','1') ");
                }

                if (!string.IsNullOrEmpty(model.ConditionEx))
                {
                    // ConditionEx is appended verbatim after the WHERE group, so it has to begin
                    // with a connective such as "and" to keep the statement valid.
                    sbSQL.Append(model.ConditionEx);
                }
                // The fragment from GetGrantSQL goes last, still inside the same WHERE clause,
                // after every filter above.
                sbSQL.Append(GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model));
                // Both item parameters are always sent even though only the one matching the
                // IsDefault branch appears in the text; the unused one is passed but never
                // referenced.
                SqlParameter[] param ={
                                       new SqlParameter("@itemNo",string.Format("%{0}%",model.ItemNo)),
                                       new SqlParameter("@itemNoExact",model.ItemNo ?? string.Empty),
                                       new SqlParameter("@priceBranchNo",model.BranchNo ?? string.Empty)
                                   };

                // The text has no ORDER BY of its own; the ordering is handed over through
                // dataModel.DefaultOrder before the paging call.
                dataModel.DefaultOrder = " item_no asc ";
                DataTable dt = GCommonDal.GetPagingData(dataModel, sbSQL.ToString(), param);

                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 商品条码修改统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetItemBarcode(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                StringBuilder sbSQL = new StringBuilder();
                // Only four columns are returned: the trimmed item number, sub-number, name and
                // one barcode.
                sbSQL.Append("select  Rtrim(Ltrim(t_bd_item_info.item_no))as item_no,t_bd_item_info.item_subno,t_bd_item_info.item_name,B.item_barcode ");
                // The inner join drops items that have no barcode row and returns one row per
                // barcode for an item that has several.
                sbSQL.Append(" from t_bd_item_info  inner join t_bd_item_barcode B on t_bd_item_info.item_no=B.item_no ");
                // Same choice as GetItemInfo: substring match on number, name or item_rem, or
                // exact match when IsDefault is false; columns are qualified because both joined
                // tables carry item_no.
                if (model.IsDefault)
                {
                    sbSQL.Append(" where (t_bd_item_info.item_no like @itemNo or t_bd_item_info.item_name like @itemNo or t_bd_item_info.item_rem like @itemNo) ");
                }
                else
                {
                    sbSQL.Append(" where (t_bd_item_info.item_no=@itemNoExact or t_bd_item_info.item_name=@itemNoExact or t_bd_item_info.item_rem=@itemNoExact )");
                }

                if (!string.IsNullOrEmpty(model.ConditionEx))
                {
                    // ConditionEx is appended verbatim after the WHERE group and must open with a
                    // connective such as "and".
                    sbSQL.Append(model.ConditionEx);
                }
                sbSQL.Append(GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model));
                // The @itemNo used in default mode must come from GetParam, since this method adds
                // only @itemNoExact.
                SqlParameter[] param = GetParam(model);
                if (!model.IsDefault)
                {
                    // A null result from GetParam is replaced by an empty array so the list can
                    // still be built and @itemNoExact added.
                    List<SqlParameter> paramList = new List<SqlParameter>(param ?? new SqlParameter[0]);
                    paramList.Add(new SqlParameter("@itemNoExact", model.ItemNo ?? string.Empty));
                    param = paramList.ToArray();
                }

                // Ordering is passed through dataModel rather than written into the text.
                dataModel.DefaultOrder = " item_no asc ";
                DataTable dt = GCommonDal.GetPagingData(dataModel, sbSQL.ToString(), param);
               
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 查询商品调价统计
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetItemPrice(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                StringBuilder sbSQL = new StringBuilder();
                // money1 is stock_qty times the price change; e.g. 10 in stock with the price
                // raised from 5 to 6 gives 10, and a price cut gives a negative value.
                sbSQL.Append("select C.sheet_no,C.valid_date,Rtrim(Ltrim(t_bd_item_info.item_no))as item_no,t_bd_item_info.item_subno,t_bd_item_info.item_name,A.stock_qty as num1,stock_qty  *  (  new_price  -   old_price )  as money1,");
                sbSQL.Append("A.old_price,A.new_price,");
                // The numbered old/new price pairs of the detail row are renamed to price-kind
                // names (base, sale, scheme, vip); the remaining vip and base pairs keep their
                // stored names.
                sbSQL.Append("A.old_price2 as old_base_price,A.new_price2 as new_base_price,");
                sbSQL.Append("A.old_price3 as old_sale_price,A.new_price3 as new_sale_price,");
                sbSQL.Append("A.old_price4 as old_scheme_price,A.new_price4 as new_sheme_price,");
                sbSQL.Append("A.old_vip1 as old_vip_price,A.new_vip1 as new_vip_price,");


                sbSQL.Append("A.old_vip2,A.new_vip2,A.old_vip3,A.new_vip3,");
                sbSQL.Append("A.old_vip4,A.new_vip4,A.old_vip5,A.new_vip5,");
                sbSQL.Append("A.old_base1,A.new_base1,A.old_base2,A.new_base2,");
                sbSQL.Append("A.old_base3,A.new_base3,A.old_base4,A.new_base4,");
                sbSQL.Append("A.old_base5,A.new_base5,A.old_base6,A.new_base6,");
                sbSQL.Append("A.old_base7,A.new_base7,A.old_base8,A.new_base8,");



                sbSQL.Append("Rtrim(Ltrim(t_bd_item_info.item_clsno))as item_clsno,dbo.fn_get_cls_name(t_bd_item_info.item_clsno) as item_clsname,");
                sbSQL.Append("Rtrim(Ltrim(t_bd_item_info.item_brand))as item_brand,dbo.fn_get_brand_name(t_bd_item_info.item_brand) as brand_name,");
                // Unlike GetItemInfo, the raw main_supcust number is still returned, and only the
                // name column becomes '***' when GPAR2.IsReplaceSupcustName is set.
                sbSQL.AppendFormat("t_bd_item_info.main_supcust,{0} as supcust_name,", GPAR2.IsReplaceSupcustName ? "'***'" : "dbo.fn_get_sup_name(t_bd_item_info.main_supcust,'S')");
                // Operator and confirmer codes are each returned alongside the name looked up by
                // fn_get_oper_name.
                sbSQL.Append("C.oper_id,dbo.fn_get_oper_name(C.oper_id) as oper_name,");
                sbSQL.Append("C.confirm_man,dbo.fn_get_oper_name(C.confirm_man) as confirm_name ");
                // Detail lines are joined to their sheet header only where trans_no is 'PX', and
                // to the item master, so lines for unknown items or other transaction types are
                // dropped.
                sbSQL.Append(" from t_pc_price_flow_detail A inner join t_pc_price_flow_master C on A.sheet_no=C.sheet_no and trans_no='PX' inner join t_bd_item_info on A.item_no=t_bd_item_info.item_no ");
                // A sheet counts when any of its t_pc_branch_data rows matches @branchNo; item
                // number, class and brand use LIKE, so the patterns passed decide whether matching
                // is exact or partial. This method has no IsDefault switch and no ConditionEx.
                sbSQL.Append(" where A.sheet_no in (select sheet_no from t_pc_branch_data where branch_no like @branchNo) and t_bd_item_info.item_no like @itemNo and t_bd_item_info.item_clsno like @ItemClsNo and t_bd_item_info.item_brand like @brandNo ");
                sbSQL.Append(GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model));
                // GetParam is the only source of @branchNo, @itemNo, @ItemClsNo and @brandNo named
                // in the text above.
                SqlParameter[] param = GetParam(model);

                // Rows come ordered by sheet, then by item within each sheet.
                dataModel.DefaultOrder = " sheet_no,item_no asc ";
                DataTable dt = GCommonDal.GetPagingData(dataModel, sbSQL.ToString(), param);

                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// MIVOTOR 毛利统计报表--按单品统计毛利率查询
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorGrossProfitItem(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // A daily summary row counts only for items granted to @operId in
            // t_sys_oper_data_grant and for branches in the operator's scope: branches whose
            // branch_clsno is a group_id of a matching operator with area_manager '1', or every
            // branch when the area_manager from the TOP 1 lookup is '0'. Branch trade_type must be
            // '2' to '8'. The area filter keeps a branch whose class (NULL read as '') matches
            // @branchArea, or a blank-class branch of trade_type '5' whose first three characters
            // of branch_no are the number of a branch in that area.
            try
            {
                // Rows are grouped per branch and item over @beginDate to @endDate. Cost is each
                // day's quantity times that day's cost_price, summed. total_qty adds so_qty,
                // pos_qty, pos_ret_qty and pos_send_qty, but total_amt adds only so_amt, pos_amt
                // and pos_ret_amt, so pos_send_qty carries cost without amount. Each rate is
                // profit over amount, with 0 when the amount sums to 0; e.g. amount 100 and cost
                // 80 give profit 20 and rate 0.2. pos_ret_qty is reported as the sum of absolute
                // values, while pos_qty adds it as stored. Items with NULL item_subno or
                // main_supcust fail their LIKE tests, whereas a NULL brand is compared as ''.
                string strSQL = string.Format(@"
SELECT t_da_jxc_daysum.branch_no, 
         t_bd_branch_info.branch_name,  
         t_da_jxc_daysum.item_no,   
         t_bd_item_info.item_subno,   
         t_bd_item_info.item_name,   
         t_bd_item_info.item_size,
         t_bd_item_info.unit_no,
         sum(t_da_jxc_daysum.so_qty) as so_qty,
         sum(t_da_jxc_daysum.so_amt) as so_amt,
			sum(cost_price * so_qty) as so_cost_amt,
         sum(pos_qty + pos_ret_qty + pos_send_qty) as pos_qty,
         sum(pos_amt + pos_ret_amt ) as pos_amt,
			sum((pos_qty + pos_ret_qty + pos_send_qty) * t_da_jxc_daysum.cost_price) as pos_cost_amt,
         sum(t_da_jxc_daysum.so_qty + pos_qty + pos_ret_qty + pos_send_qty) as total_qty,
         sum(t_da_jxc_daysum.so_amt + pos_amt + pos_ret_amt ) as total_amt,
         sum((so_qty + pos_qty + pos_ret_qty + pos_send_qty) * t_da_jxc_daysum.cost_price) as avg_cost_amt,   
			sum(t_da_jxc_daysum.so_amt + pos_amt + pos_ret_amt ) - (sum((so_qty + pos_qty + pos_ret_qty + pos_send_qty) * t_da_jxc_daysum.cost_price)) as avg_profit_amt,
CASE sum(t_da_jxc_daysum.so_amt + pos_amt + pos_ret_amt ) WHEN 0 THEN 0 ELSE	(sum(t_da_jxc_daysum.so_amt + pos_amt + pos_ret_amt ) - (sum((so_qty + pos_qty + pos_ret_qty + pos_send_qty) * t_da_jxc_daysum.cost_price)))/sum(t_da_jxc_daysum.so_amt + pos_amt + pos_ret_amt ) END as profit_rate,
		sum(t_da_jxc_daysum.so_amt)-sum(cost_price * so_qty) AS so_profit,
		CASE sum(t_da_jxc_daysum.so_amt) WHEN 0 THEN 0 ELSE (sum(t_da_jxc_daysum.so_amt)-sum(cost_price * so_qty))/ sum(t_da_jxc_daysum.so_amt) END AS so_profit_rate,
		sum(pos_amt + pos_ret_amt )-sum((pos_qty + pos_ret_qty + pos_send_qty) * t_da_jxc_daysum.cost_price) AS pos_profit,
		CASE sum(pos_amt + pos_ret_amt ) WHEN 0 THEN 0 ELSE (sum(pos_amt + pos_ret_amt )-sum((pos_qty + pos_ret_qty + pos_send_qty) * t_da_jxc_daysum.cost_price))/sum(pos_amt + pos_ret_amt ) END AS pos_profit_rate,
			 			t_bd_item_info.main_supcust,
         " +
        (GPAR2.IsReplaceSupcustName ? "sup_name = '***'," :
                                        "sup_name=(select top 1 sup_name from t_bd_supcust_info where supcust_no=t_bd_item_info.main_supcust and supcust_flag = 'S'),") +
@"
			t_bd_item_info.item_stock,
			t_bd_item_info.sale_tax,
			t_bd_item_info.pro_code1,
			t_bd_item_info.pro_code2,
			t_bd_item_info.pro_code3,
			t_bd_item_info.pro_code4,
			t_bd_item_info.pro_code5,
			t_bd_item_info.pro_code6,
			sum(t_da_jxc_daysum.pos_qty)          as pos_sell_qty, 
			sum(abs(t_da_jxc_daysum.pos_ret_qty)) as pos_ret_qty, 
			sum(t_da_jxc_daysum.pos_send_qty)     as pos_send_qty,
			t_bd_item_info.item_brand,
			(select item_brandname from t_bd_item_brand where item_brandno = t_bd_item_info.item_brand) as item_brand_name,
			t_bd_item_info.item_clsno
    FROM t_da_jxc_daysum,
		   t_bd_item_info,
         t_bd_branch_info
WHERE t_da_jxc_daysum.item_no in (select item_no from t_sys_oper_data_grant where oper_id LIKE @operId ) and
( t_da_jxc_daysum.item_no = t_bd_item_info.item_no) and
      ( t_da_jxc_daysum.oper_date between @beginDate and @endDate )  and 
		( t_da_jxc_daysum.branch_no like @branchNo) and 
      ( t_da_jxc_daysum.item_no like @itemNo ) and
      ( t_bd_item_info.item_clsno like @ItemClsNo ) and
      ( t_bd_item_info.item_subno like '%' ) and
		( t_bd_item_info.main_supcust like @supcustNo ) and
      ( t_da_jxc_daysum.branch_no = t_bd_branch_info.branch_no ) and
t_da_jxc_daysum.branch_no  in 
(select branch_no from t_bd_branch_info where branch_clsno IN (select group_id from t_sys_operator where oper_id LIKE @operId and area_manager = '1')
union  select branch_no from t_bd_branch_info  where (select TOP 1 area_manager from t_sys_operator where oper_id LIKE @operId) = '0') and

      ( t_bd_branch_info.trade_type in ('3','4','5','6','7','8','2')) and
		( isnull(t_bd_item_info.item_brand,'') like @brandNo) and
      (('0'='0') or ('0'='1' and so_qty + pos_qty + pos_ret_qty + pos_send_qty<>0 )) and
      (t_da_jxc_daysum.branch_no in(select branch_no from t_bd_branch_info where isnull  (branch_clsno,'') like @branchArea)
         or ((select isnull(ltrim(rtrim(branch_clsno)),'') from t_bd_branch_info where t_bd_branch_info.branch_no=t_da_jxc_daysum.branch_no)=''
              and exists (select 1 from t_bd_branch_info where trade_type='5' and t_bd_branch_info.branch_no=t_da_jxc_daysum.branch_no) 
              and left(t_da_jxc_daysum.branch_no,3) in(select branch_no from t_bd_branch_info where isnull(branch_clsno,'') like @branchArea
             )
            )
         )
GROUP BY t_da_jxc_daysum.branch_no,
         t_bd_branch_info.branch_name,
			t_da_jxc_daysum.item_no,
			t_bd_item_info.item_subno,
			t_bd_item_info.item_name, 
         t_bd_item_info.item_size,
         t_bd_item_info.unit_no,
			t_bd_item_info.main_supcust,
			t_bd_item_info.item_stock,
         t_bd_item_info.sale_tax,
			t_bd_item_info.pro_code1,
			t_bd_item_info.pro_code2,
			t_bd_item_info.pro_code3,
			t_bd_item_info.pro_code4,
			t_bd_item_info.pro_code5,
			t_bd_item_info.pro_code6,
			t_bd_item_info.item_brand,
			t_bd_item_info.item_clsno
");

                // GetParam must supply @operId, @beginDate, @endDate, @branchNo, @itemNo,
                // @ItemClsNo, @supcustNo, @brandNo and @branchArea; no DefaultOrder is set here,
                // so dataModel is passed as the caller left it.
                SqlParameter[] param = GetParam(model);
                return GCommonDal.GetPagingData(dataModel, strSQL,param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// MIVOTOR 毛利统计报表--按类别统计毛利率查询
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorGrossProfitCls(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Uses the same item-grant, operator branch scope, trade-type and @branchArea rules as
            // the per-item query, but filters only on branch and class, with no item, supplier or
            // brand filter.
            try
            {
                // Rows are grouped per branch and item class. The extra join to t_bd_item_cls
                // drops items whose class number has no class row. sale_amt covers so_amt, pos_amt
                // and pos_ret_amt, while cost also counts pos_send_qty; the overall, pos and so
                // rates each divide profit by their own amount and return 0 on a zero amount, e.g.
                // pos amount 50 with pos cost 40 gives pos_profit 10 and pos_profit_rate 0.2.
                string strSQL = string.Format(@"
SELECT t_da_jxc_daysum.branch_no,
         t_bd_branch_info.branch_name,   
         t_bd_item_info.item_clsno,
			t_bd_item_cls.item_clsname,
         sum(t_da_jxc_daysum.so_amt + pos_amt + pos_ret_amt ) as sale_amt,
         sum((so_qty + pos_qty + pos_ret_qty + pos_send_qty) * t_da_jxc_daysum.cost_price) as avg_costamt,   
sum(t_da_jxc_daysum.so_amt + pos_amt + pos_ret_amt ) - (sum((so_qty + pos_qty + pos_ret_qty + pos_send_qty) * t_da_jxc_daysum.cost_price)) as avg_profitamt,
	CASE sum(t_da_jxc_daysum.so_amt + pos_amt + pos_ret_amt ) WHEN 0 THEN 0 ELSE	(sum(t_da_jxc_daysum.so_amt + pos_amt + pos_ret_amt ) - (sum((so_qty + pos_qty + pos_ret_qty + pos_send_qty) * t_da_jxc_daysum.cost_price)))/sum(t_da_jxc_daysum.so_amt + pos_amt + pos_ret_amt ) END as profit_rate,
			sum(pos_amt + pos_ret_amt ) as pos_amt,
			sum((pos_qty + pos_ret_qty + pos_send_qty) * t_da_jxc_daysum.cost_price) as pos_cost_amt,
			sum(pos_amt + pos_ret_amt ) - sum((pos_qty + pos_ret_qty + pos_send_qty) * t_da_jxc_daysum.cost_price) as pos_profit,
		CASE sum(pos_amt + pos_ret_amt ) WHEN 0 THEN 0 ELSE (sum(pos_amt + pos_ret_amt )-sum((pos_qty + pos_ret_qty + pos_send_qty) * t_da_jxc_daysum.cost_price))/sum(pos_amt + pos_ret_amt ) END AS pos_profit_rate,
			sum(t_da_jxc_daysum.so_amt) as so_amt,
			sum(cost_price * so_qty) as so_cost_amt,
			sum(t_da_jxc_daysum.so_amt) - sum(t_da_jxc_daysum.so_qty * t_da_jxc_daysum.cost_price ) as so_profit,
			CASE sum(t_da_jxc_daysum.so_amt) WHEN 0 THEN 0 ELSE (sum(t_da_jxc_daysum.so_amt)-sum(cost_price * so_qty))/ sum(t_da_jxc_daysum.so_amt) END AS so_profit_rate
    FROM t_da_jxc_daysum,
		   t_bd_item_info,
			t_bd_item_cls,
         t_bd_branch_info
WHERE t_da_jxc_daysum.item_no in (select item_no from t_sys_oper_data_grant where oper_id LIKE @operId ) and
(t_da_jxc_daysum.item_no = t_bd_item_info.item_no) and 
      ( t_da_jxc_daysum.oper_date  between @beginDate and @endDate )  and 
		( t_da_jxc_daysum.branch_no like @branchNo) and 
      ( t_bd_item_info.item_clsno like @ItemClsNo ) and 
        
		( t_bd_item_cls.item_clsno = t_bd_item_info.item_clsno ) and 
      ( t_da_jxc_daysum.branch_no = t_bd_branch_info.branch_no ) and 
t_da_jxc_daysum.branch_no  in 
(select branch_no from t_bd_branch_info where branch_clsno IN (select group_id from t_sys_operator where oper_id LIKE @operId and area_manager = '1')
union  select branch_no from t_bd_branch_info  where (select TOP 1 area_manager from t_sys_operator where oper_id LIKE @operId) = '0') and



      ( t_bd_branch_info.trade_type in ('3','4','5','6','7','8','2'))  and
      (('0'='0') or ('0'='1' and so_qty + pos_qty + pos_ret_qty + pos_send_qty<>0 )) and
      (t_da_jxc_daysum.branch_no in(select branch_no from t_bd_branch_info where isnull  (branch_clsno,'') like @branchArea)
         or ((select isnull(ltrim(rtrim(branch_clsno)),'') from t_bd_branch_info where t_bd_branch_info.branch_no=t_da_jxc_daysum.branch_no)=''
              and exists (select 1 from t_bd_branch_info where trade_type='5' and t_bd_branch_info.branch_no=t_da_jxc_daysum.branch_no) 
              and left(t_da_jxc_daysum.branch_no,3) in(select branch_no from t_bd_branch_info where isnull(branch_clsno,'') like @branchArea
             )
            )
         )
group by t_da_jxc_daysum.branch_no,   
         t_bd_branch_info.branch_name,
         t_bd_item_info.item_clsno,
			t_bd_item_cls.item_clsname
");

                // GetParam must supply @operId, @beginDate, @endDate, @branchNo, @ItemClsNo and
                // @branchArea.
                SqlParameter[] param = GetParam(model);
                return GCommonDal.GetPagingData(dataModel, strSQL, param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// MIVOTOR 毛利统计报表--按品牌统计毛利率查询
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetMivotorGrossProfitBrand(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // Uses the same item-grant, operator branch scope, trade-type and @branchArea rules as
            // the per-item query, filtering on branch and brand only.
            try
            {
                // Rows are grouped per branch and brand, with code_name looked up from
                // t_bd_item_brand for each brand. Brand is matched with a plain LIKE, so items
                // with a NULL item_brand drop out here, unlike the per-item query, which compares
                // a NULL brand as ''. The amounts, costs and zero-guarded rates follow the same
                // formulas as the per-class query.
                string strSQL = string.Format(@"
SELECT t_da_jxc_daysum.branch_no,
         t_bd_branch_info.branch_name,   
         t_bd_item_info.item_brand,
			(select item_brandname from t_bd_item_brand where item_brandno = t_bd_item_info.item_brand) as code_name,
         sum(t_da_jxc_daysum.so_amt + pos_amt + pos_ret_amt ) as sale_amt,
         sum((so_qty + pos_qty + pos_ret_qty + pos_send_qty) * t_da_jxc_daysum.cost_price) as avg_costamt,   
         sum(t_da_jxc_daysum.so_amt + pos_amt + pos_ret_amt ) - (sum((so_qty + pos_qty + pos_ret_qty + pos_send_qty) * t_da_jxc_daysum.cost_price)) as avg_profitamt,
         	CASE sum(t_da_jxc_daysum.so_amt + pos_amt + pos_ret_amt ) WHEN 0 THEN 0 ELSE	(sum(t_da_jxc_daysum.so_amt + pos_amt + pos_ret_amt ) - (sum((so_qty + pos_qty + pos_ret_qty + pos_send_qty) * t_da_jxc_daysum.cost_price)))/sum(t_da_jxc_daysum.so_amt + pos_amt + pos_ret_amt ) END as profit_rate,

			sum(pos_amt + pos_ret_amt ) as pos_amt,
			sum((pos_qty + pos_ret_qty + pos_send_qty) * t_da_jxc_daysum.cost_price) as pos_cost_amt,
			sum(pos_amt + pos_ret_amt ) - sum((pos_qty + pos_ret_qty + pos_send_qty) * t_da_jxc_daysum.cost_price) as pos_profit,
					CASE sum(pos_amt + pos_ret_amt ) WHEN 0 THEN 0 ELSE (sum(pos_amt + pos_ret_amt )-sum((pos_qty + pos_ret_qty + pos_send_qty) * t_da_jxc_daysum.cost_price))/sum(pos_amt + pos_ret_amt ) END AS pos_profit_rate,

			sum(t_da_jxc_daysum.so_amt) as so_amt,
			sum(cost_price * so_qty) as so_cost_amt,
			sum(t_da_jxc_daysum.so_amt) - sum(t_da_jxc_daysum.so_qty * t_da_jxc_daysum.cost_price ) as so_profit,
						CASE sum(t_da_jxc_daysum.so_amt) WHEN 0 THEN 0 ELSE (sum(t_da_jxc_daysum.so_amt)-sum(cost_price * so_qty))/ sum(t_da_jxc_daysum.so_amt) END AS so_profit_rate

    FROM t_da_jxc_daysum,
		   t_bd_item_info,
         t_bd_branch_info
WHERE t_da_jxc_daysum.item_no in (select item_no from t_sys_oper_data_grant where oper_id LIKE @operId ) and
(t_da_jxc_daysum.item_no = t_bd_item_info.item_no) and 
      ( t_da_jxc_daysum.oper_date  between @beginDate and @endDate )  and 
		( t_da_jxc_daysum.branch_no like @branchNo) and 
      ( t_bd_item_info.item_brand like @brandNo ) and 
      ( t_da_jxc_daysum.branch_no = t_bd_branch_info.branch_no ) and
t_da_jxc_daysum.branch_no  in 
(select branch_no from t_bd_branch_info where branch_clsno IN (select group_id from t_sys_operator where oper_id LIKE @operId and area_manager = '1')
union  select branch_no from t_bd_branch_info  where (select TOP 1 area_manager from t_sys_operator where oper_id LIKE @operId) = '0') and





      ( t_bd_branch_info.trade_type in ('3','4','5','6','7','8','2')) and
      (('0'='0') or ('0'='1' and so_qty + pos_qty + pos_ret_qty + pos_send_qty<>0 )) and
      (t_da_jxc_daysum.branch_no in(select branch_no from t_bd_branch_info where isnull  (branch_clsno,'') like @branchArea)
         or ((select isnull(ltrim(rtrim(branch_clsno)),'') from t_bd_branch_info where t_bd_branch_info.branch_no=t_da_jxc_daysum.branch_no)=''
              and exists (select 1 from t_bd_branch_info where trade_type='5' and t_bd_branch_info.branch_no=t_da_jxc_daysum.branch_no) 
              and left(t_da_jxc_daysum.branch_no,3) in(select branch_no from t_bd_branch_info where isnull(branch_clsno,'') like @branchArea
             )
            )
         )
group by t_da_jxc_daysum.branch_no,   
         t_bd_branch_info.branch_name,
         t_bd_item_info.item_brand
");                      
             
                // GetParam must supply @operId, @beginDate, @endDate, @branchNo, @brandNo and
                // @branchArea; as in the other profit queries, no DefaultOrder is set.
                SqlParameter[] param = GetParam(model);
                return GCommonDal.GetPagingData(dataModel, strSQL, param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
