/*
 * Builds and runs a report of sales per branch, item and member card over a date range, combining
 * register sales with sales recorded on member-account sheets. One SQL string is assembled from
 * three literal pieces, with a GetGrantSQL fragment appended after each of the two inner WHERE
 * clauses. The filters from the query model are bound as date and LIKE parameters. The text, the
 * parameters and the paging model then go to GCommonDal.GetPagingData, whose DataTable is
 * returned. The inner query joins the two sale sources with UNION ALL, and the outer query sums
 * them again so each grouped combination appears once.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL.Common;

namespace EVMETOR.Renbenor.DAL
{
    public partial class RptQueryDal
    {
        /// <summary>
        /// Returns the report page for the filters in model; dataModel carries the paging settings
        /// and also receives the sort order before the query runs, so the caller's object is
        /// changed by this call. Each row holds branch, item, class, the six pro_code columns,
        /// brand name, card and member details, member type name, and the summed quantity and money
        /// for that combination.
        /// </summary>
        public DataTable GetVipItemSaleSumary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            // The outer SELECT sums sale_qnty and sale_money over derived table a, so a register
            // total and a sheet total for the same branch, item and card merge into one row. For
            // example, 2 units for 20 from the register plus a net 1 unit for 10 from sheets gives
            // 3 and 30. UNION ALL takes column names from its first branch, which is why the
            // second branch's sale_qty alias is still read here as a.sale_qnty. In the first
            // branch, sales with sell_way 'C' add their quantity but contribute 0 to sale_money.
            String sql = @"  
                        SELECT  a.branch_no ,
        a.branch_name ,
        a.item_no ,
        a.item_name ,
        a.item_clsno ,
        sale_qnty = SUM(a.sale_qnty) ,
        sale_money = SUM(a.sale_money) ,
        a.pro_code1 ,
        a.pro_code2 ,
        a.pro_code3 ,
        a.pro_code4 ,
        a.pro_code5 ,
        a.pro_code6 ,
        a.code_name ,
        a.card_id ,
        a.card_no ,
        a.vip_name ,
        a.birthday ,
        a.vip_add ,
        a.vip_tel ,
        a.card_type ,
        a.mobile ,
        a.vip_email ,
        a.annex_property1 ,
        a.annex_property2 ,
        a.annex_property3 ,
        a.annex_property4 ,
        a.annex_property5 ,
        a.annex_property6 ,
        a.annex_property7 ,
        a.annex_property8 ,
        a.annex_property9 ,
        a.annex_property10 ,
        a.type_name
FROM    ( SELECT    t_rm_saleflow.branch_no AS branch_no ,
                    t_bd_branch_info.branch_name ,
                    t_rm_saleflow.item_no ,
                    t_bd_item_info.item_name ,
                    t_bd_item_info.item_clsno ,
                    SUM(t_rm_saleflow.sale_qnty) AS sale_qnty ,
                    SUM(CASE t_rm_saleflow.sell_way
                          WHEN 'C' THEN 0
                          ELSE t_rm_saleflow.sale_money
                        END) AS sale_money ,
                    t_bd_item_info.pro_code1 ,
                    t_bd_item_info.pro_code2 ,
                    t_bd_item_info.pro_code3 ,
                    t_bd_item_info.pro_code4 ,
                    t_bd_item_info.pro_code5 ,
                    t_bd_item_info.pro_code6 ,
                    code_name = t_bd_item_brand.item_brandname ,
                    S.card_id ,
                    t_rm_vip_info.card_no ,
                    t_rm_vip_info.vip_name ,
                    t_rm_vip_info.birthday ,
                    t_rm_vip_info.vip_add ,
                    t_rm_vip_info.vip_tel ,
                    t_rm_vip_info.card_type ,
                    t_rm_vip_info.mobile ,
                    t_rm_vip_info.vip_email ,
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
                    type_name = ( SELECT TOP 1
                                            type_name
                                  FROM      t_rm_vip_type
                                  WHERE     type_id = t_rm_vip_info.card_type
                                )
          FROM      t_rm_saleflow ,
                    t_bd_item_info
                    LEFT JOIN ( SELECT  code_id AS item_brandno ,
                                        code_name AS item_brandname
                                FROM    dbo.t_bd_base_code
                                WHERE   type_no = 'PP'
                              ) AS t_bd_item_brand ON t_bd_item_info.item_brand = t_bd_item_brand.item_brandno ,
                    t_bd_branch_info ,
                    ( SELECT DISTINCT
                                flow_no ,
                                card_id
                      FROM      t_rm_payflow
                      WHERE     card_id IS NOT NULL
                                AND card_id <> ''
                                AND oper_date BETWEEN @beginDate AND @endDate
                                AND branch_no LIKE @branch_no
                                AND card_id LIKE @card_id
                    ) S
                    LEFT JOIN t_rm_vip_info ON S.card_id = t_rm_vip_info.card_id
          WHERE     ( t_rm_saleflow.item_no = t_bd_item_info.item_no )
                    AND ( t_rm_saleflow.flow_no = S.flow_no )
                    AND ( t_rm_saleflow.card_id = S.card_id )
                    AND ( t_rm_saleflow.card_id = t_rm_vip_info.card_id )
                    AND ( t_rm_saleflow.branch_no = t_bd_branch_info.branch_no )
                    AND ( t_rm_saleflow.oper_date BETWEEN @beginDate
                                                  AND     @endDate )
                    AND t_rm_saleflow.card_id LIKE @card_id
                    AND t_rm_saleflow.branch_no LIKE @branch_no
                    AND t_bd_item_info.item_clsno LIKE @item_clsno
                    AND t_rm_saleflow.oper_id LIKE @oper_id
                    AND ( t_bd_item_info.item_brand LIKE @item_brand )
                    AND ( t_bd_item_info.main_supcust LIKE @main_supcust )
                    AND t_rm_saleflow.item_no LIKE @item_no
";
            // The returned text is inserted directly after the last WHERE condition of the
            // register branch and before its GROUP BY, so whatever GetGrantSQL yields must read as
            // further conditions at that point. The same call is repeated for the sheet branch, so
            // both halves of the union are limited in the same way.
            sql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
            // Derived table S takes DISTINCT flow_no and card_id pairs from t_rm_payflow, so a
            // sale line is matched once even when its flow has several payment rows for the same
            // card. Rows with a null or empty card_id are excluded there. Although t_rm_vip_info
            // is left-joined, the WHERE test comparing t_rm_saleflow.card_id with
            // t_rm_vip_info.card_id keeps only sales whose card has a member record. The second
            // branch below takes sheet sales: 'SO' lines count positive and 'RI' lines negative.
            // For example, real_qty 3 at valid_price 10 gives 30, and an RI of 1 gives -10. Other
            // trans_no values are filtered out before the CASE.
            sql += @"
          GROUP BY  t_rm_saleflow.branch_no ,
                    t_bd_branch_info.branch_name ,
                    t_rm_saleflow.item_no ,
                    t_bd_item_info.item_name ,
                    t_bd_item_info.item_clsno ,
                    t_bd_item_info.pro_code1 ,
                    t_bd_item_info.pro_code2 ,
                    t_bd_item_info.pro_code3 ,
                    t_bd_item_info.pro_code4 ,
                    t_bd_item_info.pro_code5 ,
                    t_bd_item_info.pro_code6 ,
                    t_bd_item_brand.item_brandname ,
                    S.card_id ,
                    t_rm_vip_info.card_no ,
                    t_rm_vip_info.vip_name ,
                    t_rm_vip_info.birthday ,
                    t_rm_vip_info.vip_add ,
                    t_rm_vip_info.vip_tel ,
                    t_rm_vip_info.card_type ,
                    t_rm_vip_info.mobile ,
                    t_rm_vip_info.vip_email ,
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
          SELECT    t_rm_vip_acclist.branch_no AS branch_no ,
                    branch_name = ( SELECT  branch_name
                                    FROM    t_bd_branch_info
                                    WHERE   branch_no = t_rm_vip_acclist.branch_no
                                  ) ,
                    t_wm_sheet_detail.item_no ,
                    t_bd_item_info.item_name ,
                    t_bd_item_info.item_clsno ,
                    sale_qty = SUM(CASE WHEN t_wm_sheet_master.trans_no = 'SO'
                                        THEN ISNULL(t_wm_sheet_detail.real_qty,
                                                    0)
                                        WHEN t_wm_sheet_master.trans_no = 'RI'
                                        THEN ( ISNULL(t_wm_sheet_detail.real_qty,
                                                      0) * -1 )
                                        ELSE 0
                                   END) ,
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
                    t_bd_item_info.pro_code1 ,
                    t_bd_item_info.pro_code2 ,
                    t_bd_item_info.pro_code3 ,
                    t_bd_item_info.pro_code4 ,
                    t_bd_item_info.pro_code5 ,
                    t_bd_item_info.pro_code6 ,
                    code_name = t_bd_item_brand.item_brandname ,
                    t_rm_vip_acclist.card_id ,
                    t_rm_vip_info.card_no ,
                    t_rm_vip_info.vip_name ,
                    t_rm_vip_info.birthday ,
                    t_rm_vip_info.vip_add ,
                    t_rm_vip_info.vip_tel ,
                    t_rm_vip_info.card_type ,
                    t_rm_vip_info.mobile ,
                    t_rm_vip_info.vip_email ,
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
                    type_name = ( SELECT TOP 1
                                            type_name
                                  FROM      t_rm_vip_type
                                  WHERE     type_id = t_rm_vip_info.card_type
                                )
          FROM      t_rm_vip_acclist ,
                    t_wm_sheet_detail ,
                    t_wm_sheet_master ,
                    t_bd_item_info
                    LEFT JOIN ( SELECT  code_id AS item_brandno ,
                                        code_name AS item_brandname
                                FROM    dbo.t_bd_base_code
                                WHERE   type_no = 'PP'
                              ) AS t_bd_item_brand ON t_bd_item_info.item_brand = t_bd_item_brand.item_brandno ,
                    t_rm_vip_info
          WHERE     t_rm_vip_acclist.flow_no = t_wm_sheet_detail.sheet_no
                    AND t_wm_sheet_master.sheet_no = t_wm_sheet_detail.sheet_no
                    AND t_wm_sheet_master.sheet_no = t_rm_vip_acclist.flow_no
                    AND ( t_wm_sheet_master.trans_no = 'SO'
                          OR t_wm_sheet_master.trans_no = 'RI'
                        )
                    AND t_bd_item_info.item_no = t_wm_sheet_detail.item_no
                    AND t_rm_vip_info.card_id = t_rm_vip_acclist.card_id
                    AND ( t_rm_vip_acclist.ope_date BETWEEN @beginDate
                                                    AND     @endDate )
                    AND t_rm_vip_acclist.card_id LIKE @card_id
                    AND t_rm_vip_acclist.branch_no LIKE @branch_no
                    AND t_bd_item_info.item_clsno LIKE @item_clsno
                    AND t_rm_vip_acclist.oper_id LIKE @oper_id
                    AND ( t_bd_item_info.item_brand LIKE @item_brand )
                    AND ( t_bd_item_info.main_supcust LIKE @main_supcust )
                    AND t_wm_sheet_detail.item_no LIKE @item_no
                    AND t_rm_vip_acclist.flow_id = ( SELECT TOP 1
                                                            a.flow_id
                                                     FROM   t_rm_vip_acclist a
                                                     WHERE  a.flow_no = t_rm_vip_acclist.flow_no
                                                     ORDER BY a.flow_id
                                                   )
                    AND ( t_rm_vip_acclist.oper_type = '0'
                          OR t_rm_vip_acclist.oper_type = 'F'
                        )
";
            // In the sheet branch, the flow_id test keeps only the account row with the smallest
            // flow_id for each flow_no, so a sheet with several account entries is not counted
            // once per entry. Only oper_type '0' or 'F' rows qualify, and the date filter uses
            // ope_date from the account list rather than a sale date.
            sql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);
            // The sheet branch's GROUP BY leaves out branch_name and type_name because both come
            // from correlated subqueries on the grouped branch_no and card_type. The outer GROUP
            // BY then includes every non-summed column of a. Any difference in member details,
            // including a NULL versus a value, therefore produces a separate row for the same item
            // and card. type_name comes back NULL when no t_rm_vip_type row has the card's
            // type_id.
            sql += @"
          GROUP BY  t_rm_vip_acclist.branch_no ,
                    t_wm_sheet_detail.item_no ,
                    t_bd_item_info.item_name ,
                    t_bd_item_info.item_clsno ,
                    t_bd_item_info.pro_code1 ,
                    t_bd_item_info.pro_code2 ,
                    t_bd_item_info.pro_code3 ,
                    t_bd_item_info.pro_code4 ,
                    t_bd_item_info.pro_code5 ,
                    t_bd_item_info.pro_code6 ,
                    t_bd_item_brand.item_brandname ,
                    t_rm_vip_acclist.card_id ,
                    t_rm_vip_info.card_no ,
                    t_rm_vip_info.vip_name ,
                    t_rm_vip_info.birthday ,
                    t_rm_vip_info.vip_add ,
                    t_rm_vip_info.vip_tel ,
                    t_rm_vip_info.card_type ,
                    t_rm_vip_info.mobile ,
                    t_rm_vip_info.vip_email ,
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
        ) a
GROUP BY a.branch_no ,
        a.branch_name ,
        a.item_no ,
        a.item_name ,
        a.item_clsno ,
        a.pro_code1 ,
        a.pro_code2 ,
        a.pro_code3 ,
        a.pro_code4 ,
        a.pro_code5 ,
        a.pro_code6 ,
        a.code_name ,
        a.card_id ,
        a.card_no ,
        a.vip_name ,
        a.birthday ,
        a.vip_add ,
        a.vip_tel ,
        a.card_type ,
        a.mobile ,
        a.vip_email ,
        a.annex_property1 ,
        a.annex_property2 ,
        a.annex_property3 ,
        a.annex_property4 ,
        a.annex_property5 ,
        a.annex_property6 ,
        a.annex_property7 ,
        a.annex_property8 ,
        a.annex_property9 ,
        a.annex_property10 ,
        a.type_name   			                ";
            
           
            // The dates are parsed with Convert.ToDateTime and passed as formatted strings, and
            // BETWEEN includes both ends. An end of 2020-01-31 00:00:00 would therefore leave out
            // later times that day. Only @branch_no is a prefix match: BranchNo "01" matches "01"
            // and "0102" but not "101". Every other filter is a contains match wrapped in % signs.
            // Because LIKE on a NULL column is never true, items whose item_brand, item_clsno or
            // main_supcust is NULL, and sales with a NULL oper_id, are dropped whatever the filter
            // value.
            SqlParameter[] parameters ={ 
                                        new SqlParameter("@beginDate",Convert.ToDateTime(model.BeginDate).ToString("yyyy-MM-dd HH:mm:ss")),
                                        new SqlParameter("@endDate",Convert.ToDateTime(model.EndDate).ToString("yyyy-MM-dd HH:mm:ss")),
                                        new SqlParameter("@card_id",String.Format("%{0}%",model.CardID)),
                                        new SqlParameter("@branch_no",model.BranchNo+"%"),
                                        new SqlParameter("@oper_id",String.Format("%{0}%",model.OperID)),
                                        new SqlParameter("@item_clsno",String.Format("%{0}%",model.ItemClsNo)),
                                        new SqlParameter("@item_no",String.Format("%{0}%",model.ItemNo)),
                                        new SqlParameter("@item_brand",String.Format("%{0}%",model.BrandNo)),
                                        new SqlParameter("@main_supcust",String.Format("%{0}%",model.SupcustNo))
                                       };
            // The DataTable stays null only if GetPagingData itself returns null, because any
            // exception leaves the method before the return.
            DataTable dt = null;
            try
            {
                // The sort names columns of the outer result (branch_no, card_id, item_no), which
                // exist in both halves of the union only through the aliases chosen in the first
                // branch.
                dataModel.OrderStr = " branch_no ,card_id ,item_no asc ";
                // The paging helper receives the complete statement with its trailing GROUP BY,
                // together with the same parameter array for every placeholder. Each placeholder
                // appears in both union branches, so one binding per name serves both.
                dt = GCommonDal.GetPagingData(dataModel, sql, parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // The table holds the rows the paging helper returned for the requested page, in the
            // order set above.
            return dt;
        }
    }
}
