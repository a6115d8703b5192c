/*
 * Builds and runs a paged report of per-member, per-item sales totals for one period, for each
 * branch. The SQL is one outer GROUP BY over a derived table "a". That table is the UNION ALL of
 * three branches, each pre-aggregated: point-of-sale flow lines, SO/RI warehouse sheets, and
 * member sheets signed by db_no. Each branch gets the same shared date and LIKE parameters, and
 * the same GetGrantSQL text is spliced into it just before its GROUP BY. The finished statement
 * goes to GCommonDal.GetPagingData with a default order of branch, card and item.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.FOOD.DAL.Common;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 报表查询层
    /// </summary>
    public partial class RptQueryDal
    {
        #region Vip商品销售统计表

        /// <summary>
        /// 商品销售汇总统计表 数据
        /// </summary>
        public DataTable GetVipItemSaleSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // The first union branch reads till sales: t_rm_saleflow lines joined to item, branch,
            // brand, the member ledger (t_rm_vip_acclist) and derived table S. S holds distinct
            // flow_no/card_id pairs from t_rm_payflow, so a flow counts only if it also appears in
            // the pay flow. The left join from S to t_rm_vip_info acts as an inner join here,
            // because the WHERE also requires t_rm_vip_acclist.card_id = t_rm_vip_info.card_id.
            // Lines with sell_way 'C' still add their sale_qnty but contribute 0 to sale_money.
            // The flow_id subquery keeps only the ledger row with the lowest flow_id per flow_no,
            // so a flow with several ledger rows is not summed several times.
            string strSql = @"  
                          select  a.branch_no  ,
                             a.branch_name,   
                             a.item_no,   
                             a.item_name,
                             a.item_clsno,
                             sale_qnty = sum( a.sale_qnty )  ,
                             sale_money = sum (  a.sale_money  ) ,   
                              a.pro_code1,
                             a.pro_code2,
                             a.pro_code3,
                             a.pro_code4,
                             a.pro_code5,
                             a.pro_code6,
                             a.code_name  ,
			                    a.card_id,
			                    a.vip_name,
			                    a.birthday,
			                    a.vip_add,
			                    a.vip_tel,
                             a.card_type as type_id,
                             a.mobile,
			                    a.annex_property1,
			                    a.annex_property2,
			                    a.annex_property3,
			                    a.annex_property4,
			                    a.annex_property5,
			                    a.annex_property6,
			                    a.annex_property7,
			                    a.annex_property8,
			                    a.annex_property9,
			                    a.annex_property10,
			                    a.type_name  
                     
                    from 
                    ( 
                    SELECT 	t_rm_saleflow.branch_no as branch_no,
                             t_bd_branch_info.branch_name,   
                             t_rm_saleflow.item_no,   
                             t_bd_item_info.item_name,
                             t_bd_item_info.item_clsno,
                             sum( t_rm_saleflow.sale_qnty )as sale_qnty ,
                             sum (case t_rm_saleflow.sell_way when 'C' then 0 else t_rm_saleflow.sale_money end )as sale_money,   
                             t_bd_item_info.pro_code1,
                             t_bd_item_info.pro_code2,
                             t_bd_item_info.pro_code3,
                             t_bd_item_info.pro_code4,
                             t_bd_item_info.pro_code5,
                             t_bd_item_info.pro_code6,
                             code_name = t_bd_item_brand.item_brandname,
			                    S.card_id,
			                    t_rm_vip_info.vip_name,
			                    t_rm_vip_info.birthday,
			                    t_rm_vip_info.vip_add,
			                    t_rm_vip_info.vip_tel,
                             t_rm_vip_info.card_type,
                             t_rm_vip_info.mobile,
			                    t_rm_vip_info.annex_property1,
			                    t_rm_vip_info.annex_property2,
			                    t_rm_vip_info.annex_property3,
			                    t_rm_vip_info.annex_property4,
			                    t_rm_vip_info.annex_property5,
			                    t_rm_vip_info.annex_property6,
			                    t_rm_vip_info.annex_property7,
			                    t_rm_vip_info.annex_property8,
			                    t_rm_vip_info.annex_property9,
			                    t_rm_vip_info.annex_property10,
		                       type_name =(select top 1 type_name from t_rm_vip_type where type_id=t_rm_vip_info.card_type)
                     
                     FROM 	t_rm_saleflow,   
                             t_bd_item_info,
                             t_bd_branch_info,
                             t_bd_item_brand,
			                    t_rm_vip_acclist ,
			                    (select distinct flow_no,card_id from t_rm_payflow where card_id is not null or card_id <>'' and  t_rm_payflow.oper_date BETWEEN @beginDate and @endDate) S left join
			                    t_rm_vip_info on  s.card_id = t_rm_vip_info.card_id
                       WHERE ( t_rm_saleflow.item_no = t_bd_item_info.item_no ) and
			                    ( t_rm_vip_acclist.flow_no = t_rm_saleflow.flow_no )and 
		                       ( t_rm_vip_acclist.card_id = t_rm_saleflow.card_id ) and	 
			                    ( t_rm_vip_acclist.flow_no = S.flow_no )and 
		                       ( t_rm_vip_acclist.card_id = S.card_id ) and
			                    ( t_rm_vip_acclist.card_id = t_rm_vip_info.card_id ) and 
                             ( t_bd_item_brand.item_brandno = t_bd_item_info.item_brand) and
                             ( t_rm_saleflow.branch_no = t_bd_branch_info.branch_no ) and  
        	                    ( t_rm_saleflow.oper_date BETWEEN @beginDate and @endDate) AND  
                             t_rm_saleflow.card_id like @card_id and         
                             t_rm_saleflow.branch_no like @branch_no and
                             t_bd_item_info.item_clsno like @item_clsno and 
                             t_rm_saleflow.oper_id like @oper_id and
			                    t_rm_saleflow.item_no like @item_no and
                             t_rm_saleflow.flow_no = s.flow_no and
			                    
				t_rm_vip_acclist.flow_id = (select top 1 a.flow_id from t_rm_vip_acclist a where a.flow_no = t_rm_vip_acclist.flow_no order by a.flow_id)  and  
			( t_rm_vip_acclist.oper_type = '0' or t_rm_vip_acclist.oper_type = 'F' )  ";
            // The permission text from GetGrantSQL is appended straight after the last WHERE
            // condition of the till branch and before its GROUP BY. Whatever it returns must
            // therefore fit inside that WHERE clause. The same call, with the same arguments, is
            // repeated for the other two branches so all three are filtered alike.
            strSql += this.GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
            // The GROUP BY must list every non-aggregated column of the till branch. It has no
            // type_name because that column is a scalar subquery on card_type, which is already
            // grouped. Adding a selected column without adding it here would make SQL Server
            // reject the whole statement.
            strSql += @"
                    group by t_rm_saleflow.branch_no ,
                             t_bd_branch_info.branch_name,   
                             t_rm_saleflow.item_no,   
                             t_bd_item_info.item_name,
                             t_bd_item_info.item_clsno,
                              t_bd_item_info.pro_code1,
                             t_bd_item_info.pro_code2,
                             t_bd_item_info.pro_code3,
                             t_bd_item_info.pro_code4,
                             t_bd_item_info.pro_code5,
                             t_bd_item_info.pro_code6,
                             t_bd_item_brand.item_brandname,
			                    S.card_id,
			                    t_rm_vip_info.vip_name,
			                    t_rm_vip_info.birthday,
			                    t_rm_vip_info.vip_add,
			                    t_rm_vip_info.vip_tel,
                             t_rm_vip_info.card_type,
                             t_rm_vip_info.mobile,
			                    t_rm_vip_info.annex_property1,
			                    t_rm_vip_info.annex_property2,
			                    t_rm_vip_info.annex_property3,
			                    t_rm_vip_info.annex_property4,
			                    t_rm_vip_info.annex_property5,
			                    t_rm_vip_info.annex_property6,
			                    t_rm_vip_info.annex_property7,
			                    t_rm_vip_info.annex_property8,
			                    t_rm_vip_info.annex_property9,
			                    t_rm_vip_info.annex_property10


                    union all

                    select 	t_rm_vip_acclist.branch_no as branch_no,
			                    branch_name = (select branch_name from t_bd_branch_info where branch_no = t_rm_vip_acclist.branch_no),
			                    t_wm_sheet_detail.item_no,   
        	                    t_bd_item_info.item_name,
			                    t_bd_item_info.item_clsno,
		                    sale_qty = sum(case when t_wm_sheet_master.trans_no = 'SO' then isnull(t_wm_sheet_detail.real_qty,0)
					                      when t_wm_sheet_master.trans_no = 'RI' then (isnull(t_wm_sheet_detail.real_qty,0) * -1 )else 0 end ),
                             sale_money= sum(case when t_wm_sheet_master.trans_no = 'SO' then isnull(t_wm_sheet_detail.valid_price,0) * isnull(t_wm_sheet_detail.real_qty,0)
					                    when t_wm_sheet_master.trans_no = 'RI' then (isnull(t_wm_sheet_detail.valid_price,0) * isnull(t_wm_sheet_detail.real_qty,0) * -1 )else 0 end ) , 
			                    t_bd_item_info.pro_code1,
			                    t_bd_item_info.pro_code2,
			                    t_bd_item_info.pro_code3,
			                    t_bd_item_info.pro_code4,
			                    t_bd_item_info.pro_code5,
			                    t_bd_item_info.pro_code6,
			                    code_name = t_bd_item_brand.item_brandname,
			                    t_rm_vip_acclist.card_id,
			                    t_rm_vip_info.vip_name,
			                    t_rm_vip_info.birthday,
			                    t_rm_vip_info.vip_add,
			                    t_rm_vip_info.vip_tel,
			                    t_rm_vip_info.card_type,
			                    t_rm_vip_info.mobile,
			                    t_rm_vip_info.annex_property1,
			                    t_rm_vip_info.annex_property2,
			                    t_rm_vip_info.annex_property3,
			                    t_rm_vip_info.annex_property4,
			                    t_rm_vip_info.annex_property5,
			                    t_rm_vip_info.annex_property6,
			                    t_rm_vip_info.annex_property7,
			                    t_rm_vip_info.annex_property8,
			                    t_rm_vip_info.annex_property9,
			                    t_rm_vip_info.annex_property10,
			                    type_name =(select top 1 type_name from t_rm_vip_type where type_id=t_rm_vip_info.card_type)
                    From  	t_rm_vip_acclist ,
			                    t_wm_sheet_detail ,
			                    t_wm_sheet_master ,
			                    t_bd_item_brand ,
			                    t_bd_item_info ,
			                    t_rm_vip_info  
	                    where t_rm_vip_acclist.flow_no = t_wm_sheet_detail.sheet_no and 
			                    t_wm_sheet_master.sheet_no = t_wm_sheet_detail.sheet_no and
			                    t_wm_sheet_master.sheet_no = t_rm_vip_acclist.flow_no and
			                    (t_wm_sheet_master.trans_no = 'SO' or t_wm_sheet_master.trans_no = 'RI') AND
			                    ( t_bd_item_brand.item_brandno = t_bd_item_info.item_brand) and
			                    t_bd_item_info.item_no = t_wm_sheet_detail.item_no  and 
			                    t_rm_vip_info.card_id = t_rm_vip_acclist.card_id and  
			                    ( t_rm_vip_acclist.ope_date BETWEEN @beginDate and @endDate) AND  
                             t_rm_vip_acclist.card_id like @card_id and         
                             t_rm_vip_acclist.branch_no like @branch_no and
                             t_bd_item_info.item_clsno like @item_clsno and 
                             t_rm_vip_acclist.oper_id like @oper_id and
			                    t_wm_sheet_detail.item_no like @item_no and   
			                    t_rm_vip_acclist.flow_id = (select top 1 a.flow_id from t_rm_vip_acclist a where a.flow_no = t_rm_vip_acclist.flow_no order by a.flow_id)  and  ( t_rm_vip_acclist.oper_type = '0' or t_rm_vip_acclist.oper_type = 'F' ) ";
            // The permission filter is applied again, this time closing the WHERE clause of the
            // SO/RI sheet branch. It must stay before the GROUP BY text that follows.
            strSql += this.GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
            // The second branch, closed by this GROUP BY, reads
            // t_wm_sheet_master/t_wm_sheet_detail sheets linked to the ledger by flow_no =
            // sheet_no. It filters on ope_date rather than oper_date. 'SO' sheets add and 'RI'
            // sheets subtract. For example, SO real_qty 2 at valid_price 10 and RI real_qty 1 at
            // 10 give sale_qty 1 and sale_money 10. Missing qty or price count as 0 through
            // isnull. branch_name is not grouped because it is a correlated lookup on the grouped
            // t_rm_vip_acclist.branch_no. The column is aliased sale_qty, but UNION ALL takes its
            // column names from the first branch, so it still lands in sale_qnty.
            strSql += @"
                    group by t_rm_vip_acclist.branch_no ,
			                    t_wm_sheet_detail.item_no,   
        	                    t_bd_item_info.item_name,
			                    t_bd_item_info.item_clsno,
			                    t_bd_item_info.pro_code1,
			                    t_bd_item_info.pro_code2,
			                    t_bd_item_info.pro_code3,
			                    t_bd_item_info.pro_code4,
			                    t_bd_item_info.pro_code5,
			                    t_bd_item_info.pro_code6,
                             t_bd_item_brand.item_brandname,
			                    t_rm_vip_acclist.card_id,
			                    t_rm_vip_info.vip_name,
			                    t_rm_vip_info.birthday,
			                    t_rm_vip_info.vip_add,
			                    t_rm_vip_info.vip_tel,
			                    t_rm_vip_info.card_type,
			                    t_rm_vip_info.mobile,
			                    t_rm_vip_info.annex_property1,
			                    t_rm_vip_info.annex_property2,
			                    t_rm_vip_info.annex_property3,
			                    t_rm_vip_info.annex_property4,
			                    t_rm_vip_info.annex_property5,
			                    t_rm_vip_info.annex_property6,
			                    t_rm_vip_info.annex_property7,
			                    t_rm_vip_info.annex_property8,
			                    t_rm_vip_info.annex_property9,
			                    t_rm_vip_info.annex_property10 
                    union all


                    select 	t_rm_vip_acclist.branch_no as branch_no,
			                    branch_name = (select branch_name from t_bd_branch_info where branch_no = t_rm_vip_acclist.branch_no),
			                    t_vip_sheet_detail.item_no,   
        	                    t_bd_item_info.item_name,
			                    t_bd_item_info.item_clsno, 
			                    sale_qnty = sum( (case when t_vip_sheet_master.db_no = '-' then t_vip_sheet_detail.real_qty
					                    when t_vip_sheet_master.db_no = '+' then (t_vip_sheet_detail.real_qty * -1) else 0 end)),
			                    sale_money =  sum(( case when t_vip_sheet_master.db_no = '-' then isnull(t_vip_sheet_detail.valid_price,0) * isnull(t_vip_sheet_detail.real_qty,0)
					                    when t_vip_sheet_master.db_no = '+' then isnull(t_vip_sheet_detail.valid_price,0) * isnull(t_vip_sheet_detail.real_qty,0)* -1   end )),
			                    t_bd_item_info.pro_code1,
			                    t_bd_item_info.pro_code2,
			                    t_bd_item_info.pro_code3,
			                    t_bd_item_info.pro_code4,
			                    t_bd_item_info.pro_code5,
			                    t_bd_item_info.pro_code6,
			                    code_name = t_bd_item_brand.item_brandname,
			                    t_rm_vip_acclist.card_id,
			                    t_rm_vip_info.vip_name,
			                    t_rm_vip_info.birthday,
			                    t_rm_vip_info.vip_add,
			                    t_rm_vip_info.vip_tel,
			                    t_rm_vip_info.card_type,
			                    t_rm_vip_info.mobile,
			                    t_rm_vip_info.annex_property1,
			                    t_rm_vip_info.annex_property2,
			                    t_rm_vip_info.annex_property3,
			                    t_rm_vip_info.annex_property4,
			                    t_rm_vip_info.annex_property5,
			                    t_rm_vip_info.annex_property6,
			                    t_rm_vip_info.annex_property7,
			                    t_rm_vip_info.annex_property8,
			                    t_rm_vip_info.annex_property9,
			                    t_rm_vip_info.annex_property10,
			                    type_name =(select top 1 type_name from t_rm_vip_type where type_id=t_rm_vip_info.card_type)

                    From  	t_rm_vip_acclist ,
			                    t_bd_item_info ,
			                    t_vip_sheet_detail , 
			                    t_rm_vip_info ,
			                    t_vip_sheet_master,
			                    t_rm_vip_type ,
			                    t_bd_item_brand
                    where 	t_rm_vip_acclist.flow_no = t_vip_sheet_detail.sheet_no and 
			                    t_vip_sheet_master.sheet_no = t_vip_sheet_detail.sheet_no and 
			                    t_rm_vip_acclist.flow_no = t_vip_sheet_master.sheet_no and
			                    ( t_bd_item_brand.item_brandno = t_bd_item_info.item_brand) and
			                    t_bd_item_info.item_no = t_vip_sheet_detail.item_no  and 
			                    t_rm_vip_acclist.card_id = t_rm_vip_info.card_id and
			                    (t_rm_vip_type.type_id=t_rm_vip_info.card_type) and
			                    ( t_rm_vip_acclist.ope_date BETWEEN @beginDate and @endDate) AND  
                             t_rm_vip_acclist.card_id like @card_id and         
                             t_rm_vip_acclist.branch_no like @branch_no and
                             t_bd_item_info.item_clsno like @item_clsno and 
                             t_rm_vip_acclist.oper_id like @oper_id and
			                    t_vip_sheet_detail.item_no like @item_no and   
			                    t_rm_vip_acclist.flow_id = (select top 1 a.flow_id from t_rm_vip_acclist a where a.flow_no = t_rm_vip_acclist.flow_no order by a.flow_id)  and  
			                    ( t_rm_vip_acclist.oper_type = '0' or t_rm_vip_acclist.oper_type = 'F' )  ";
            // The permission filter is applied a third time, for the member-sheet branch. All
            // three GetGrantSQL calls use identical arguments, so changing the rule for one branch
            // means changing all three.
            strSql += this.GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
            // The third branch, closed by this GROUP BY, reads
            // t_vip_sheet_master/t_vip_sheet_detail. A db_no of '-' counts as a sale and '+'
            // counts as a return. For example, '-' with qty 3 at price 5 gives +3 and +15, while
            // '+' with qty 1 at price 5 gives -1 and -5. Quantity falls to 0 for any other db_no.
            // Money has no ELSE, so such rows yield NULL, which SUM ignores. Because t_rm_vip_type
            // is inner-joined, only members whose card_type matches a type row appear here. The
            // outer query then re-sums all three branches. For example, till 30, SO 20 and RI -10
            // for the same member, item and branch become one row with sale_money 40, provided
            // branch_name, type_name and the other descriptive columns also match.
            strSql += @"
                    group by 
			                    t_rm_vip_acclist.branch_no ,
			                    t_vip_sheet_detail.item_no,   
        	                    t_bd_item_info.item_name,
			                    t_bd_item_info.item_clsno,
			                    t_bd_item_info.pro_code1,
        	                    t_bd_item_info.pro_code2,
        	                    t_bd_item_info.pro_code3,
        	                    t_bd_item_info.pro_code4,
        	                    t_bd_item_info.pro_code5,
        	                    t_bd_item_info.pro_code6,
                             t_bd_item_brand.item_brandname,
			                    t_rm_vip_acclist.card_id,
			                    t_rm_vip_info.vip_name,
			                    t_rm_vip_info.birthday,
			                    t_rm_vip_info.vip_add,
			                    t_rm_vip_info.vip_tel,
        	                    t_rm_vip_info.card_type,
        	                    t_rm_vip_info.mobile,
			                    t_rm_vip_info.annex_property1,
			                    t_rm_vip_info.annex_property2,
			                    t_rm_vip_info.annex_property3,
			                    t_rm_vip_info.annex_property4,
			                    t_rm_vip_info.annex_property5,
			                    t_rm_vip_info.annex_property6,
			                    t_rm_vip_info.annex_property7,
			                    t_rm_vip_info.annex_property8,
			                    t_rm_vip_info.annex_property9,
			                    t_rm_vip_info.annex_property10 
                    ) a
                    group by 
 			                    a.branch_no  ,
                             a.branch_name,   
                             a.item_no,   
                             a.item_name,
                             a.item_clsno,
                             a.pro_code1,
                             a.pro_code2,
                             a.pro_code3,
                             a.pro_code4,
                             a.pro_code5,
                             a.pro_code6,
                             a.code_name  ,
			                    a.card_id,
			                    a.vip_name,
			                    a.birthday,
			                    a.vip_add,
			                    a.vip_tel,
                             a.card_type,
                             a.mobile,
			                    a.annex_property1,
			                    a.annex_property2,
			                    a.annex_property3,
			                    a.annex_property4,
			                    a.annex_property5,
			                    a.annex_property6,
			                    a.annex_property7,
			                    a.annex_property8,
			                    a.annex_property9,
			                    a.annex_property10,
			                    a.type_name  
			                ";

            // All three branches reuse the same named parameters. Both dates are sent as
            // "yyyy-MM-dd HH:mm:ss" strings and compared with BETWEEN, which includes both ends.
            // An end date of midnight therefore includes only that exact instant of the last day.
            // Each filter is wrapped as "%value%", so it matches anywhere in the column. An empty
            // or null value becomes "%%", which matches every non-null value. Rows whose filtered
            // column is NULL are still excluded, because LIKE never matches NULL.
            SqlParameter[] sqlParams = new SqlParameter[] { 
                new SqlParameter("@beginDate",Convert.ToDateTime(model.BeginDate).ToString("yyyy-MM-dd HH:mm:ss")), 
                new SqlParameter("@endDate", Convert.ToDateTime(model.EndDate).ToString("yyyy-MM-dd HH:mm:ss")),
                new SqlParameter("@card_id",string.Format("%{0}%",model.CardID)),
                new SqlParameter("@branch_no",string.Format("%{0}%",model.BranchNo)),
                new SqlParameter("@oper_id",string.Format("%{0}%",model.OperID)),
                new SqlParameter("@item_clsno",string.Format("%{0}%",model.ItemClsNo)),
                new SqlParameter("@item_no",string.Format("%{0}%",model.ItemNo))
            };

            // The try block covers only the paging call. Parameter building above it, including
            // Convert.ToDateTime on the model dates, runs outside it.
            DataTable dataTable;
            try
            {
                // The default order names output columns of the outer select (branch_no, card_id,
                // item_no). This ordering is set on the paging model before the query runs, so it
                // is in place when GetPagingData receives the model. Renaming those aliases in the
                // SQL would have to be matched here.
                dataModel.DefaultOrder = " branch_no ,card_id ,item_no asc ";
                // GetPagingData receives the paging model, the full statement text and the shared
                // parameter array. Its result becomes the returned table, so whatever page
                // selection it performs defines the rows the caller gets.
                dataTable = GCommonDal.GetPagingData(dataModel, strSql, sqlParams);
            }
            catch (Exception ex)
            {
                // A failure in the query or paging call is rethrown to the caller. No partial or
                // empty table is returned in that case.
                throw ex;
            }

            // The table holds one row per combination of branch, item and member card, plus the
            // descriptive columns they were grouped with. card_type is exposed as type_id.
            return dataTable;
        }

        #endregion
    }
}
