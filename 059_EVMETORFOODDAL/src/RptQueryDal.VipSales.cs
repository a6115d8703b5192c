/*
 * Builds and runs a member-sales summary report that totals sale amount, cost and profit per
 * member card, card type and branch over a date range. Figures come from three sources stacked
 * with UNION ALL: front-till sale flow, wholesale sheets and member sheets. An outer GROUP BY
 * folds the partial rows from each source into one row per member, type and branch. Date, card,
 * branch and operator filters go in as SQL parameters, and the finished query text is handed with
 * the caller's paging model to GCommonDal.GetPagingData.
 */
using System;
using System.Linq;
using System.Data;
using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using System.Data.SqlClient;
using EVMETOR.FOOD.Common;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 报表查询Dal
    /// </summary>
    public partial class RptQueryDal
    {
 

        /// <summary>
        /// 会员销售统计查询-销售统计
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public DataTable GetVipSaleSumary(SheetQueryParamsEntity model,PagingDataModel dataModel)
        {
            string strSql = @"  
                          select 
			                    a.type_id,
       	                    a.type_name,
       	                    a.branch_no  ,
			                    a.branch_name,
			                    sale_money = sum(a.sale_money),
                    cost_amt = sum(cost_amt),
                    profit_amt = sum(profit_amt),
       	                    a.card_id,
			                    a.vip_name,
			                    a.birthday,
			                    a.vip_add,
			                    a.vip_tel,
        	                    a.mobile	,
			                    a.annex_property1,
			                    a.annex_property2,
			                    a.annex_property3,
			                    a.annex_property4,
			                    a.annex_property5,
			                    a.annex_property6,
			                    a.annex_property7,
			                    a.annex_property8,
			                    a.annex_property9,
			                    a.annex_property10
                    from 
                    ( 
                    SELECT 	t_rm_vip_type.type_id,
        	                    t_rm_vip_type.type_name,
                             t_rm_saleflow.branch_no as branch_no,
                             t_bd_branch_info.branch_name,   
                             sum((case t_rm_saleflow.sell_way when 'C' then 0 else t_rm_saleflow.sale_money end ) )as sale_money,  
                    sum(t_rm_saleflow.sale_qnty* cost_price )as cost_amt,
                    profit_amt = sum((case t_rm_saleflow.sell_way when 'C' then 0 else t_rm_saleflow.sale_money end ) )
                                 - sum(t_rm_saleflow.sale_qnty* cost_price ),  
        	                    t_rm_vip_info.card_id,
			                    t_rm_vip_info.vip_name,
			                    t_rm_vip_info.birthday,
			                    t_rm_vip_info.vip_add,
			                    t_rm_vip_info.vip_tel,
                             t_rm_vip_info.mobile	,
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
                     FROM 	t_rm_saleflow,   
       	                    t_bd_branch_info,
        	                    (select distinct flow_no,card_id from t_rm_payflow where card_id is not null or card_id <>'' and  t_rm_payflow.oper_date BETWEEN @beginDate and @endDate) S,
			                    t_rm_vip_info,
                             t_rm_vip_type ,
			                    t_rm_vip_acclist
                    WHERE  	( t_rm_saleflow.branch_no  = t_bd_branch_info.branch_no ) and  
			                    ( t_rm_vip_acclist.flow_no = t_rm_saleflow.flow_no )and 
		                       ( t_rm_vip_acclist.card_id = t_rm_saleflow.card_id ) and	  
			                    ( t_rm_vip_acclist.card_id = t_rm_vip_info.card_id ) and	
			                    ( t_rm_vip_acclist.flow_no = S.flow_no )and 
		                       ( t_rm_vip_acclist.card_id = S.card_id ) and	 
        	                    S.card_id = t_rm_vip_info.card_id and 
                             S.flow_no = t_rm_saleflow.flow_no and
                             (t_rm_vip_type.type_id=t_rm_vip_info.card_type) and
	 			                    ( t_rm_saleflow.oper_date BETWEEN @beginDate and @endDate) AND  
                             t_rm_saleflow.card_id like @card_id and         
                             t_rm_saleflow.branch_no like @branch_no and
                             t_rm_saleflow.oper_id like @oper_id  	and 
				t_rm_vip_acclist.flow_id = (select top 1 a.flow_id from t_rm_vip_acclist a where a.flow_no = t_rm_vip_acclist.flow_no order by a.flow_id)  and  
			( t_rm_vip_acclist.oper_type = '0' or t_rm_vip_acclist.oper_type = 'F' )  	
                    group by t_rm_vip_type.type_id,
        	                    t_rm_vip_type.type_name,
                             t_rm_saleflow.branch_no ,
                             t_bd_branch_info.branch_name,
                             t_rm_vip_info.card_id,
			                    t_rm_vip_info.vip_name,
			                    t_rm_vip_info.birthday,
			                    t_rm_vip_info.vip_add,
			                    t_rm_vip_info.vip_tel,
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


                    select 	t_rm_vip_type.type_id,
       	                    t_rm_vip_type.type_name,
       	                    t_rm_vip_acclist.branch_no  ,
			                    branch_name = (select branch_name from t_bd_branch_info where branch_no = t_rm_vip_acclist.branch_no),
			                    sale_money= sum(case when t_wm_sheet_master.trans_no = 'SO' then isnull(t_wm_sheet_detail.valid_price,0) * isnull(t_wm_sheet_detail.real_qty,0)
				                    when t_wm_sheet_master.trans_no = 'RI' then (isnull(t_wm_sheet_detail.valid_price,0) * isnull(t_wm_sheet_detail.real_qty,0) * -1 )else 0 end ) , 

			                    cost_amt= sum(case when t_wm_sheet_master.trans_no = 'SO' then isnull(t_wm_sheet_detail.cost_price,0) * (isnull(t_wm_sheet_detail.real_qty,0)+isnull(t_wm_sheet_detail.send_qty,0))
				                    when t_wm_sheet_master.trans_no = 'RI' then (isnull(t_wm_sheet_detail.cost_price,0) * (isnull(t_wm_sheet_detail.real_qty,0)+isnull(t_wm_sheet_detail.send_qty,0)) * -1 )else 0 end ) , 

                             profit_amt = sum(case when t_wm_sheet_master.trans_no = 'SO' then isnull(t_wm_sheet_detail.valid_price,0) * isnull(t_wm_sheet_detail.real_qty,0)
				                    when t_wm_sheet_master.trans_no = 'RI' then (isnull(t_wm_sheet_detail.valid_price,0) * isnull(t_wm_sheet_detail.real_qty,0) * -1 )else 0 end )
                                         - sum(case when t_wm_sheet_master.trans_no = 'SO' then isnull(t_wm_sheet_detail.cost_price,0) * (isnull(t_wm_sheet_detail.real_qty,0)+isnull(t_wm_sheet_detail.send_qty,0))
				                    when t_wm_sheet_master.trans_no = 'RI' then (isnull(t_wm_sheet_detail.cost_price,0) * (isnull(t_wm_sheet_detail.real_qty,0)+isnull(t_wm_sheet_detail.send_qty,0)) * -1 )else 0 end ),
       	                    t_rm_vip_info.card_id,
			                    t_rm_vip_info.vip_name,
			                    t_rm_vip_info.birthday,
			                    t_rm_vip_info.vip_add,
			                    t_rm_vip_info.vip_tel,
       	                    t_rm_vip_info.mobile	,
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
                    From  	t_rm_vip_acclist ,
			                    t_wm_sheet_detail ,
			                    t_rm_vip_info ,
			                    t_wm_sheet_master ,
			                    t_rm_vip_type
                    where 	t_rm_vip_acclist.flow_no = t_wm_sheet_detail.sheet_no and 
			                    t_wm_sheet_master.sheet_no = t_wm_sheet_detail.sheet_no and
			                    t_wm_sheet_master.sheet_no = t_rm_vip_acclist.flow_no and
			                    (t_wm_sheet_master.trans_no = 'SO' or t_wm_sheet_master.trans_no = 'RI') AND
			                    t_rm_vip_acclist.card_id = t_rm_vip_info.card_id    and 
        	                    (t_rm_vip_type.type_id=t_rm_vip_info.card_type) and 
	 			                    ( t_rm_vip_acclist.ope_date BETWEEN @beginDate and @endDate) AND  
                             t_rm_vip_acclist.card_id like @card_id and         
                             t_rm_vip_acclist.branch_no like @branch_no and
                             t_rm_vip_acclist.oper_id like @oper_id	and
			                    t_rm_vip_acclist.flow_id = (select top 1 a.flow_id from t_rm_vip_acclist a where a.flow_no = t_rm_vip_acclist.flow_no order by a.flow_id) and
	  		                    ( t_rm_vip_acclist.oper_type = '0' or t_rm_vip_acclist.oper_type = 'F' )  
                    group by t_rm_vip_type.type_id,
       	                    t_rm_vip_type.type_name,
       	                    t_rm_vip_acclist.branch_no  ,
       	                    t_rm_vip_info.card_id,
			                    t_rm_vip_info.vip_name,
			                    t_rm_vip_info.birthday,
			                    t_rm_vip_info.vip_add,
			                    t_rm_vip_info.vip_tel,
        	                    t_rm_vip_info.mobile	,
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
			                    t_wm_sheet_detail.valid_price,
			                    t_wm_sheet_detail.real_qty


                    union all

                    select 	t_rm_vip_type.type_id,
       	                    t_rm_vip_type.type_name,
       	                    t_rm_vip_acclist.branch_no  ,
			                    branch_name = (select branch_name from t_bd_branch_info where branch_no = t_rm_vip_acclist.branch_no),
			                    sale_money = sum(( case when t_vip_sheet_master.db_no = '-' then isnull(t_vip_sheet_detail.valid_price,0) * isnull(t_vip_sheet_detail.real_qty,0)
				                    when t_vip_sheet_master.db_no = '+' then isnull(t_vip_sheet_detail.valid_price,0) * isnull(t_vip_sheet_detail.real_qty,0)* -1   end )),

                    cost_amt = sum(( case when t_vip_sheet_master.db_no = '-' then isnull(t_vip_sheet_detail.cost_price,0) * (isnull(t_vip_sheet_detail.real_qty,0)+isnull(t_vip_sheet_detail.send_qty,0))
				                    when t_vip_sheet_master.db_no = '+' then isnull(t_vip_sheet_detail.cost_price,0) * (isnull(t_vip_sheet_detail.real_qty,0)+isnull(t_vip_sheet_detail.send_qty,0))* -1   end )),

                    profit_amt = sum(( case when t_vip_sheet_master.db_no = '-' then isnull(t_vip_sheet_detail.valid_price,0) * isnull(t_vip_sheet_detail.real_qty,0)
				                    when t_vip_sheet_master.db_no = '+' then isnull(t_vip_sheet_detail.valid_price,0) * isnull(t_vip_sheet_detail.real_qty,0)* -1   end ))
                                - sum(( case when t_vip_sheet_master.db_no = '-' then isnull(t_vip_sheet_detail.cost_price,0) * (isnull(t_vip_sheet_detail.real_qty,0)+isnull(t_vip_sheet_detail.send_qty,0))
				                    when t_vip_sheet_master.db_no = '+' then isnull(t_vip_sheet_detail.cost_price,0) * (isnull(t_vip_sheet_detail.real_qty,0)+isnull(t_vip_sheet_detail.send_qty,0))* -1   end )),

       	                    t_rm_vip_info.card_id,
			                    t_rm_vip_info.vip_name,
			                    t_rm_vip_info.birthday,
			                    t_rm_vip_info.vip_add,
			                    t_rm_vip_info.vip_tel,
       	                    t_rm_vip_info.mobile	,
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
                    From  	t_rm_vip_acclist ,
			                    t_vip_sheet_detail , 
			                    t_rm_vip_info ,
			                    t_vip_sheet_master,
			                    t_rm_vip_type
                    where 	t_rm_vip_acclist.flow_no = t_vip_sheet_detail.sheet_no and 
			                    t_vip_sheet_master.sheet_no = t_vip_sheet_detail.sheet_no and 
			                    t_rm_vip_acclist.flow_no = t_vip_sheet_master.sheet_no and
			                    t_rm_vip_acclist.card_id = t_rm_vip_info.card_id and
			                    (t_rm_vip_type.type_id=t_rm_vip_info.card_type) and
	 			                    ( t_rm_vip_acclist.ope_date BETWEEN @beginDate and @endDate) AND  
                             t_rm_vip_acclist.card_id like @card_id and         
                             t_rm_vip_acclist.branch_no like @branch_no and
                             t_rm_vip_acclist.oper_id like @oper_id   and
			                    t_rm_vip_acclist.flow_id = (select top 1 a.flow_id from t_rm_vip_acclist a where a.flow_no = t_rm_vip_acclist.flow_no order by a.flow_id) and  
			                    ( t_rm_vip_acclist.oper_type = '0' or t_rm_vip_acclist.oper_type = 'F' )  
                    group by 
			                    t_rm_vip_type.type_id,
       	                    t_rm_vip_type.type_name,
       	                    t_rm_vip_acclist.branch_no  ,
       	                    t_rm_vip_info.card_id,
			                    t_rm_vip_info.vip_name,
			                    t_rm_vip_info.birthday,
			                    t_rm_vip_info.vip_add,
			                    t_rm_vip_info.vip_tel,
        	                    t_rm_vip_info.mobile	,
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
			                    t_vip_sheet_detail.valid_price,
			                    t_vip_sheet_detail.real_qty ,
			                    t_vip_sheet_master.db_no
                    )a

                    group by 
			                    a.type_id,
       	                    a.type_name,
       	                    a.branch_no  ,
			                    a.branch_name,
       	                    a.card_id,
			                    a.vip_name,
			                    a.birthday,
			                    a.vip_add,
			                    a.vip_tel,
       	                    a.mobile	,
			                    a.annex_property1,
			                    a.annex_property2,
			                    a.annex_property3,
			                    a.annex_property4,
			                    a.annex_property5,
			                    a.annex_property6,
			                    a.annex_property7,
			                    a.annex_property8,
			                    a.annex_property9,
			                    a.annex_property10
			                ";
            // Both dates are parsed and sent as "yyyy-MM-dd HH:mm:ss" strings, and each branch's
            // BETWEEN includes both ends. For example, an end date of 2020-01-31 00:00:00 leaves
            // out sales made later that day. Card, branch and operator values are wrapped as
            // %value% for LIKE, so they match anywhere in the column: "01" matches branch "101" as
            // well as "01". An empty or null value becomes "%%", which matches every non-null
            // column value. Rows whose column is NULL are still dropped. The same five parameters
            // serve all three UNION branches.
            SqlParameter[] sqlParams = new SqlParameter[]{
                new SqlParameter("@beginDate", Convert.ToDateTime(model.BeginDate).ToString("yyyy-MM-dd HH:mm:ss")),
                new SqlParameter("@endDate",Convert.ToDateTime(model.EndDate).ToString("yyyy-MM-dd HH:mm:ss")),
                new SqlParameter("@card_id",string.Format("%{0}%",model.CardID)),
                new SqlParameter("@branch_no",string.Format("%{0}%",model.BranchNo)),
                new SqlParameter("@oper_id",string.Format("%{0}%",model.OperID))
            };

            // dt is only assigned inside the try. Because the catch always rethrows, the compiler
            // accepts the later return and the method never returns without a result.
            DataTable dt;

            //执行sql
            try
            {
                // The query text has no ORDER BY and no paging clause of its own. The paging
                // settings in dataModel travel with the full union query and its parameters into
                // GCommonDal.GetPagingData, and whatever table that call builds is what this
                // method returns.
                dt = GCommonDal.GetPagingData(dataModel, strSql, sqlParams);
            }
            catch (Exception ex)
            {
                // Any failure from building or running the query goes back to the caller, so no
                // partial or empty table is returned in place of an error.
                throw ex;
            }

            // The table's columns follow the outer SELECT: type_id, type_name, branch_no,
            // branch_name, then the three money totals sale_money, cost_amt and profit_amt, then
            // card_id, the member's name, birthday, address, phone and mobile, and finally
            // annex_property1 to annex_property10. A member with no qualifying activity in the
            // date range has no row at all, not a row of zeros.
            return dt;
        }
    }
}
