/*
 * Builds one SQL report of member-card sales totals and runs it with the filter values from the
 * query model. The inner UNION ALL has two branches. The first adds up retail sale-flow rows whose
 * payments were made with a member card. The second adds up wholesale sheets of type 'SO' and 'RI'
 * booked against member accounts. The outer query groups again by member type, branch and member
 * details, so a member active in both channels gets one summed row. The filters become
 * SqlParameters, and the text, parameters and paging model go to GCommonDal.GetPagingData, whose
 * DataTable is returned unchanged.
 */
using System;
using System.Data;
using EVMETOR.Renbenor.Common;
using System.Data.SqlClient;
using EVMETOR.Renbenor.DAL.Common;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    public partial class RptQueryDal
    {
        /// <summary>
        /// 查询会员出货量
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipSaleSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // In the retail branch, rows with sell_way 'C' add 0 to sale_money but still add
            // sale_qnty*cost_price to cost_amt, so they lower profit_amt. Subquery S keeps each
            // (flow_no, card_id) pair once, so a flow paid in two card lines still counts each
            // sale row once. The wholesale branch adds valid_price*real_qty as sales and
            // cost_price*(real_qty+send_qty) as cost, with NULLs treated as 0, and negates 'RI'.
            // For example, price 10, qty 3, send 1, cost 6 gives 30, 24 and 6, and the same 'RI'
            // line gives -30, -24 and -6.
            string sql = @"  
SELECT  a.type_id ,
        a.type_name ,
        a.branch_no ,
        a.branch_name ,
        sale_money = SUM(a.sale_money) ,
        cost_amt = SUM(cost_amt) ,
        profit_amt = SUM(profit_amt) ,
        a.card_id ,
        a.card_no ,
        a.vip_name ,
        a.birthday ,
        a.vip_add ,
        a.vip_tel ,
        a.mobile ,
        a.annex_property1 ,
        a.annex_property2 ,
        a.annex_property3 ,
        a.annex_property4 ,
        a.annex_property5 ,
        a.annex_property6 ,
        a.annex_property7 ,
        a.annex_property8 ,
        a.annex_property9 ,
        a.annex_property10
FROM    ( SELECT    t_rm_vip_type.type_id ,
                    t_rm_vip_type.type_name ,
                    t_rm_saleflow.branch_no AS branch_no ,
                    t_bd_branch_info.branch_name ,
                    SUM(( CASE t_rm_saleflow.sell_way
                            WHEN 'C' THEN 0
                            ELSE t_rm_saleflow.sale_money
                          END )) AS sale_money ,
                    SUM(t_rm_saleflow.sale_qnty * cost_price) AS cost_amt ,
                    profit_amt = SUM(( CASE t_rm_saleflow.sell_way
                                         WHEN 'C' THEN 0
                                         ELSE t_rm_saleflow.sale_money
                                       END )) - SUM(t_rm_saleflow.sale_qnty
                                                    * cost_price) ,
                    t_rm_vip_info.card_id ,
                    t_rm_vip_info.card_no ,
                    t_rm_vip_info.vip_name ,
                    t_rm_vip_info.birthday ,
                    t_rm_vip_info.vip_add ,
                    t_rm_vip_info.vip_tel ,
                    t_rm_vip_info.mobile ,
                    t_rm_vip_info.annex_property1 ,
                    t_rm_vip_info.annex_property2 ,
                    t_rm_vip_info.annex_property3 ,
                    t_rm_vip_info.annex_property4 ,
                    t_rm_vip_info.annex_property5 ,
                    t_rm_vip_info.annex_property6 ,
                    t_rm_vip_info.annex_property7 ,
                    t_rm_vip_info.annex_property8 ,
                    t_rm_vip_info.annex_property9 ,
                    t_rm_vip_info.annex_property10
          FROM      t_rm_saleflow ,
                    t_bd_branch_info ,
                    ( SELECT DISTINCT
                                flow_no ,
                                card_id
                      FROM      t_rm_payflow
                      WHERE     card_id IS NOT NULL
                                AND card_id <> ''
                                AND oper_date BETWEEN @beginDate AND @endDate
                                AND card_id LIKE @card_id
                                AND branch_no LIKE @branch_no
                    ) S ,
                    t_rm_vip_info ,
                    t_rm_vip_type
          WHERE     ( t_rm_saleflow.branch_no = t_bd_branch_info.branch_no )
                    AND ( t_rm_saleflow.card_id = t_rm_vip_info.card_id )
                    AND ( t_rm_saleflow.flow_no = S.flow_no )
                    AND ( t_rm_saleflow.card_id = S.card_id )
                    AND S.card_id = t_rm_vip_info.card_id
                    AND ( t_rm_vip_type.type_id = t_rm_vip_info.card_type )
                    AND ( t_rm_saleflow.oper_date BETWEEN @beginDate
                                                  AND     @endDate )
                    AND t_rm_saleflow.card_id LIKE @card_id
                    AND t_rm_saleflow.branch_no LIKE @branch_no
                    AND t_rm_saleflow.oper_id LIKE @oper_id
          GROUP BY  t_rm_vip_type.type_id ,
                    t_rm_vip_type.type_name ,
                    t_rm_saleflow.branch_no ,
                    t_bd_branch_info.branch_name ,
                    t_rm_vip_info.card_id ,
                    t_rm_vip_info.card_no ,
                    t_rm_vip_info.vip_name ,
                    t_rm_vip_info.birthday ,
                    t_rm_vip_info.vip_add ,
                    t_rm_vip_info.vip_tel ,
                    t_rm_vip_info.mobile ,
                    t_rm_vip_info.annex_property1 ,
                    t_rm_vip_info.annex_property2 ,
                    t_rm_vip_info.annex_property3 ,
                    t_rm_vip_info.annex_property4 ,
                    t_rm_vip_info.annex_property5 ,
                    t_rm_vip_info.annex_property6 ,
                    t_rm_vip_info.annex_property7 ,
                    t_rm_vip_info.annex_property8 ,
                    t_rm_vip_info.annex_property9 ,
                    t_rm_vip_info.annex_property10
          UNION ALL
          SELECT    t_rm_vip_type.type_id ,
                    t_rm_vip_type.type_name ,
                    t_rm_vip_acclist.branch_no ,
                    branch_name = ( SELECT  branch_name
                                    FROM    t_bd_branch_info
                                    WHERE   branch_no = t_rm_vip_acclist.branch_no
                                  ) ,
                    sale_money = SUM(CASE WHEN t_wm_sheet_master.trans_no = 'SO'
                                          THEN ISNULL(t_wm_sheet_detail.valid_price,
                                                      0)
                                               * ISNULL(t_wm_sheet_detail.real_qty,
                                                        0)
                                          WHEN t_wm_sheet_master.trans_no = 'RI'
                                          THEN ( ISNULL(t_wm_sheet_detail.valid_price,
                                                        0)
                                                 * ISNULL(t_wm_sheet_detail.real_qty,
                                                          0) * -1 )
                                          ELSE 0
                                     END) ,
                    cost_amt = SUM(CASE WHEN t_wm_sheet_master.trans_no = 'SO'
                                        THEN ISNULL(t_wm_sheet_detail.cost_price,
                                                    0)
                                             * ( ISNULL(t_wm_sheet_detail.real_qty,
                                                        0)
                                                 + ISNULL(t_wm_sheet_detail.send_qty,
                                                          0) )
                                        WHEN t_wm_sheet_master.trans_no = 'RI'
                                        THEN ( ISNULL(t_wm_sheet_detail.cost_price,
                                                      0)
                                               * ( ISNULL(t_wm_sheet_detail.real_qty,
                                                          0)
                                                   + ISNULL(t_wm_sheet_detail.send_qty,
                                                            0) ) * -1 )
                                        ELSE 0
                                   END) ,
                    profit_amt = SUM(CASE WHEN t_wm_sheet_master.trans_no = 'SO'
                                          THEN ISNULL(t_wm_sheet_detail.valid_price,
                                                      0)
                                               * ISNULL(t_wm_sheet_detail.real_qty,
                                                        0)
                                          WHEN t_wm_sheet_master.trans_no = 'RI'
                                          THEN ( ISNULL(t_wm_sheet_detail.valid_price,
                                                        0)
                                                 * ISNULL(t_wm_sheet_detail.real_qty,
                                                          0) * -1 )
                                          ELSE 0
                                     END)
                    - SUM(CASE WHEN t_wm_sheet_master.trans_no = 'SO'
                               THEN ISNULL(t_wm_sheet_detail.cost_price, 0)
                                    * ( ISNULL(t_wm_sheet_detail.real_qty, 0)
                                        + ISNULL(t_wm_sheet_detail.send_qty, 0) )
                               WHEN t_wm_sheet_master.trans_no = 'RI'
                               THEN ( ISNULL(t_wm_sheet_detail.cost_price, 0)
                                      * ( ISNULL(t_wm_sheet_detail.real_qty, 0)
                                          + ISNULL(t_wm_sheet_detail.send_qty,
                                                   0) ) * -1 )
                               ELSE 0
                          END) ,
                    t_rm_vip_info.card_id ,
                    t_rm_vip_info.card_no ,
                    t_rm_vip_info.vip_name ,
                    t_rm_vip_info.birthday ,
                    t_rm_vip_info.vip_add ,
                    t_rm_vip_info.vip_tel ,
                    t_rm_vip_info.mobile ,
                    t_rm_vip_info.annex_property1 ,
                    t_rm_vip_info.annex_property2 ,
                    t_rm_vip_info.annex_property3 ,
                    t_rm_vip_info.annex_property4 ,
                    t_rm_vip_info.annex_property5 ,
                    t_rm_vip_info.annex_property6 ,
                    t_rm_vip_info.annex_property7 ,
                    t_rm_vip_info.annex_property8 ,
                    t_rm_vip_info.annex_property9 ,
                    t_rm_vip_info.annex_property10
          FROM      t_rm_vip_acclist ,
                    t_wm_sheet_detail ,
                    t_rm_vip_info ,
                    t_wm_sheet_master ,
                    t_rm_vip_type
          WHERE     t_rm_vip_acclist.flow_no = t_wm_sheet_detail.sheet_no
                    AND t_wm_sheet_master.sheet_no = t_wm_sheet_detail.sheet_no
                    AND t_wm_sheet_master.sheet_no = t_rm_vip_acclist.flow_no
                    AND ( t_wm_sheet_master.trans_no = 'SO'
                          OR t_wm_sheet_master.trans_no = 'RI'
                        )
                    AND t_rm_vip_acclist.card_id = t_rm_vip_info.card_id
                    AND ( t_rm_vip_type.type_id = t_rm_vip_info.card_type )
                    AND ( t_rm_vip_acclist.ope_date BETWEEN @beginDate
                                                    AND     @endDate )
                    AND t_rm_vip_acclist.card_id LIKE @card_id
                    AND t_rm_vip_acclist.branch_no LIKE @branch_no
                    AND t_rm_vip_acclist.oper_id LIKE @oper_id
                    AND t_rm_vip_acclist.flow_id = ( SELECT TOP 1
                                                            a.flow_id
                                                     FROM   t_rm_vip_acclist a
                                                     WHERE  a.flow_no = t_rm_vip_acclist.flow_no
                                                            AND a.ope_date BETWEEN @beginDate AND @endDate
                                                            AND a.card_id LIKE @card_id
                                                     ORDER BY a.flow_id
                                                   )
                    AND ( t_rm_vip_acclist.oper_type = '0'
                          OR t_rm_vip_acclist.oper_type = 'F'
                        )
          GROUP BY  t_rm_vip_type.type_id ,
                    t_rm_vip_type.type_name ,
                    t_rm_vip_acclist.branch_no ,
                    t_rm_vip_info.card_id ,
                    t_rm_vip_info.card_no ,
                    t_rm_vip_info.vip_name ,
                    t_rm_vip_info.birthday ,
                    t_rm_vip_info.vip_add ,
                    t_rm_vip_info.vip_tel ,
                    t_rm_vip_info.mobile ,
                    t_rm_vip_info.annex_property1 ,
                    t_rm_vip_info.annex_property2 ,
                    t_rm_vip_info.annex_property3 ,
                    t_rm_vip_info.annex_property4 ,
                    t_rm_vip_info.annex_property5 ,
                    t_rm_vip_info.annex_property6 ,
                    t_rm_vip_info.annex_property7 ,
                    t_rm_vip_info.annex_property8 ,
                    t_rm_vip_info.annex_property9 ,
                    t_rm_vip_info.annex_property10 ,
                    t_wm_sheet_detail.valid_price ,
                    t_wm_sheet_detail.real_qty          
        ) a
GROUP BY a.type_id ,
        a.type_name ,
        a.branch_no ,
        a.branch_name ,
        a.card_id ,
        a.card_no ,
        a.vip_name ,
        a.birthday ,
        a.vip_add ,
        a.vip_tel ,
        a.mobile ,
        a.annex_property1 ,
        a.annex_property2 ,
        a.annex_property3 ,
        a.annex_property4 ,
        a.annex_property5 ,
        a.annex_property6 ,
        a.annex_property7 ,
        a.annex_property8 ,
        a.annex_property9 ,
        a.annex_property10
			                ";

            // Each parameter name appears several times in the SQL, and one SqlParameter serves
            // every occurrence. Both dates go through Convert.ToDateTime and are then sent as
            // "yyyy-MM-dd HH:mm:ss" strings, so input that cannot be parsed fails here before any
            // query runs. BETWEEN keeps both end points. Card and operator are wrapped as %value%
            // substring patterns, and the branch is a prefix pattern (value%). An empty or null
            // value gives a pattern that matches any non-null column, but a row whose filtered
            // column is NULL never passes LIKE and is left out.
            SqlParameter[] para = new SqlParameter[]
                        {
                            new SqlParameter("@beginDate", Convert.ToDateTime(model.BeginDate).ToString("yyyy-MM-dd HH:mm:ss")),
                            new SqlParameter("@endDate", Convert.ToDateTime(model.EndDate).ToString("yyyy-MM-dd HH:mm:ss")),
                            new SqlParameter("@card_id", string.Format("%{0}%", model.CardID)),                           
                            new SqlParameter("@branch_no", model.BranchNo+"%"),
                            new SqlParameter("@oper_id", string.Format("%{0}%", model.OperID)),
                        };


            // Holds the table returned by the data call. It is assigned only inside the try block,
            // and the catch always throws, so the return line is reached only after a successful
            // call. That is why the compiler accepts it as definitely assigned.
            DataTable dt;
            // The three filters are applied in more than one place. Payflow, saleflow and the
            // account list each get their own date, card and branch (or operator) checks. The TOP
            // 1 subquery that picks one account row per flow_no uses only the date and card
            // filters. That subquery takes the row with the smallest flow_id in range, so a sheet
            // with several account entries joins once. Only oper_type '0' or 'F' rows qualify, and
            // if the chosen row has another type the sheet adds nothing.
            try
            {
                // The full report text, the parameter array and the caller's paging model are
                // handed over together, so the sorting and slicing depend on dataModel and on
                // GCommonDal. The outer GROUP BY is needed because the wholesale branch also
                // groups by valid_price and real_qty. That splits one member into several inner
                // rows, for example lines at price 10 and price 12. The outer sums merge those
                // rows and the retail row for the same type, branch and member fields.
                dt = GCommonDal.GetPagingData(dataModel, sql, para);
            }
            catch (Exception ex)
            {
                // Any error from building the query or running it, including SQL errors and
                // parameter problems, leaves the method here. The caller receives the exception
                // instead of a partial or empty table.
                throw ex;
            }
            // The branch_name column in the wholesale branch comes from a correlated subquery on
            // t_bd_branch_info. It gives NULL when no branch matches, and that NULL takes part in
            // the outer grouping like any other value. The retail branch uses an inner join
            // instead, so sale rows whose branch is missing from t_bd_branch_info do not appear at
            // all.
            return dt;
        }
    }
}
