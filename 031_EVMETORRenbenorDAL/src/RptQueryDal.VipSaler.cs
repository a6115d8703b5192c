using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.Renbenor.DAL.Common;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    public partial class RptQueryDal
    {
        #region VIP报表查询

        public DataTable GetVipItemSaleDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
          #region 组装SQL
            // The first half covers till sales that carry a member card. It requires a match in
            // t_rm_vip_acclist on both flow_no and card_id, and a distinct (flow_no, card_id) pair
            // from t_rm_payflow. A sale with no points entry or no card payment in range is left
            // out. Rows with sell_way 'C' report sale_money as 0 but keep their quantity and cost.
            // cost_amt treats a null price or quantity as 0. A sale_man of '9999' gets a fixed
            // label. Any other sale_man gets the first salesperson with a matching sale_id whose
            // branch_no is one of three: the sale's branch, its first 3 characters when trade_type
            // is 5, or 'ALL'. The ralvibex_num subquery sums every points entry for the flow that
            // passes the same card, branch, operator and date filters. The outer join to
            // t_rm_vip_acclist can still repeat the line when a flow has several matching points
            // entries.
            string strSql = "   \r\nSELECT  t_rm_saleflow.flow_id ,\r\n        t_rm_saleflow.flow_no ,\r\n        t_rm_saleflow.branch_no AS branch_no ,\r\n        t_bd_branch_info.branch_name ,\r\n        t_rm_saleflow.item_no ,\r\n        t_bd_item_info.item_name ,\r\n        t_bd_item_info.item_clsno ,\r\n        t_rm_saleflow.source_price ,\r\n        t_rm_saleflow.sale_price ,\r\n        t_rm_saleflow.sale_qnty AS sale_qnty ,\r\n        t_rm_saleflow.cost_price ,\r\n        ISNULL(t_rm_saleflow.cost_price, 0) * ISNULL(t_rm_saleflow.sale_qnty,\r\n                                                     0) AS cost_amt ,\r\n        ( CASE t_rm_saleflow.sell_way\r\n            WHEN 'C' THEN 0\r\n            ELSE t_rm_saleflow.sale_money\r\n          END ) AS sale_money ,\r\n        t_rm_saleflow.sell_way ,\r\n        t_rm_saleflow.oper_id ,\r\n        t_rm_saleflow.sale_man ,\r\n        sale_name = ( CASE t_rm_saleflow.sale_man\r\n                        WHEN '9999' THEN '默认营业员'\r\n                        ELSE ( SELECT TOP 1\r\n                                        sale_name\r\n                               FROM     t_rm_saleman\r\n                               WHERE    ( ( branch_no = t_rm_saleflow.branch_no\r\n                                            AND t_bd_branch_info.trade_type <> 5\r\n                                          )\r\n                                          OR ( branch_no = LEFT(t_rm_saleflow.branch_no,\r\n                                                              3)\r\n                                               AND t_bd_branch_info.trade_type = 5\r\n                                             )\r\n                                          OR ( branch_no = 'ALL' )\r\n                                        )\r\n                                        AND sale_id = t_rm_saleflow.sale_man\r\n                             )\r\n                      END ) ,\r\n        t_rm_saleflow.oper_date ,\r\n        t_rm_saleflow.shift_no ,\r\n        t_bd_item_info.pro_code1 ,\r\n        t_bd_item_info.pro_code2 ,\r\n        t_bd_item_info.pro_code3 ,\r\n        t_bd_item_info.pro_code4 ,\r\n        t_bd_item_info.pro_code5 ,\r\n        t_bd_item_info.pro_code6 ,\r\n        code_name = t_bd_item_brand.item_brandname ,\r\n        S.card_id ,\r\n        t_rm_vip_info.card_no ,\r\n        t_rm_vip_info.vip_name ,\r\n        t_rm_vip_info.birthday ,\r\n        t_rm_vip_info.vip_add ,\r\n        t_rm_vip_info.vip_tel ,\r\n        t_rm_vip_info.mobile ,\r\n        t_rm_vip_info.vip_email ,\r\n        t_rm_vip_info.annex_property1 ,\r\n        t_rm_vip_info.annex_property2 ,\r\n        t_rm_vip_info.annex_property3 ,\r\n        t_rm_vip_info.annex_property4 ,\r\n        t_rm_vip_info.annex_property5 ,\r\n        t_rm_vip_info.annex_property6 ,\r\n        t_rm_vip_info.annex_property7 ,\r\n        t_rm_vip_info.annex_property8 ,\r\n        t_rm_vip_info.annex_property9 ,\r\n        t_rm_vip_info.annex_property10 ,\r\n        ralvibex_num = ( SELECT  ISNULL(SUM(t_rm_vip_acclist.ralvibex_num), 0)\r\n                    FROM    t_rm_vip_acclist\r\n                    WHERE   t_rm_vip_acclist.flow_no = t_rm_saleflow.flow_no\r\n                            AND branch_no LIKE @branch_no\r\n                            AND card_id LIKE @card_id\r\n                            AND oper_id LIKE @oper_id\r\n                            AND ope_date BETWEEN @beginDate AND @endDate\r\n                  )\r\nFROM    t_rm_saleflow ,\r\n        t_bd_branch_info ,\r\n        t_bd_item_info\r\n        LEFT JOIN ( SELECT  code_id AS item_brandno ,\r\n                            code_name AS item_brandname\r\n                    FROM    dbo.t_bd_base_code\r\n                    WHERE   type_no = 'PP'\r\n                  ) AS t_bd_item_brand ON t_bd_item_info.item_brand = t_bd_item_brand.item_brandno ,\r\n        t_rm_vip_acclist ,\r\n        ( SELECT DISTINCT\r\n                    flow_no ,\r\n                    card_id\r\n          FROM      t_rm_payflow\r\n          WHERE     card_id IS NOT NULL\r\n                    AND card_id <> ''\r\n                    AND card_id LIKE @card_id\r\n                    AND branch_no LIKE @branch_no\r\n                    AND oper_date BETWEEN @beginDate AND @endDate\r\n        ) S\r\n        LEFT JOIN t_rm_vip_info ON S.card_id = t_rm_vip_info.card_id\r\nWHERE   ( t_rm_saleflow.item_no = t_bd_item_info.item_no )\r\n        AND ( t_rm_saleflow.branch_no = t_bd_branch_info.branch_no )\r\n        AND ( t_rm_vip_acclist.flow_no = t_rm_saleflow.flow_no )\r\n        AND ( t_rm_vip_acclist.card_id = t_rm_saleflow.card_id )\r\n        AND ( t_rm_vip_acclist.flow_no = S.flow_no )\r\n        AND ( t_rm_vip_acclist.card_id = S.card_id )\r\n        AND ( t_rm_vip_info.card_id = t_rm_vip_acclist.card_id )\r\n        AND ( t_rm_saleflow.oper_date BETWEEN @beginDate\r\n                                      AND     @endDate )\r\n        AND t_rm_saleflow.card_id LIKE @card_id\r\n        AND t_rm_saleflow.branch_no LIKE @branch_no\r\n        AND t_bd_item_info.item_clsno LIKE @item_clsno\r\n        AND t_rm_saleflow.oper_id LIKE @oper_id\r\n        AND t_rm_saleflow.item_no LIKE @item_no\r\n        AND t_bd_item_info.item_brand LIKE @item_brand\r\n        AND t_rm_saleflow.sale_man LIKE @saleman\r\n        AND ( t_bd_item_info.main_supcust LIKE @main_supcust )\r\n        AND t_rm_saleflow.flow_no = S.flow_no\r\n";

            // The grant filter is appended straight after this half's WHERE clause, so it must
            // begin with AND, or be empty, to stay valid SQL.
            strSql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);

            // The second half of the UNION draws exchange or sale sheets tied to points flows, and
            // only those whose master trans_no is 'SO' or 'RI'. Quantity, cost and money are
            // positive for 'SO' and negated for 'RI', so a sheet of 3 units at 10.00 yields 30.00
            // as 'SO' and -30.00 as 'RI'. Any other trans_no would give 0, but the WHERE clause
            // excludes those rows anyway. Only the row with the smallest flow_id per flow_no is
            // kept, so a sheet with several points entries appears once instead of once per entry.
            // Only oper_type '0' or 'F' rows qualify. sell_way, sale_man and sale_name are blank
            // and shift_no is '0', because sheets carry none of these. The column list must keep
            // the same count and order as the first SELECT, because UNION matches columns by
            // position, not by name. UNION without ALL also drops rows that are identical across
            // both halves.
            strSql += "\r\nUNION\r\nSELECT  t_rm_vip_acclist.flow_id ,\r\n        t_rm_vip_acclist.flow_no ,\r\n        t_rm_vip_acclist.branch_no ,\r\n        branch_name = ( SELECT  branch_name\r\n                        FROM    t_bd_branch_info\r\n                        WHERE   branch_no = t_rm_vip_acclist.branch_no\r\n                      ) ,\r\n        t_wm_sheet_detail.item_no ,\r\n        t_bd_item_info.item_name ,\r\n        t_bd_item_info.item_clsno ,\r\n        t_wm_sheet_detail.orgi_price ,\r\n        t_wm_sheet_detail.sale_price ,\r\n        sale_qty = ( CASE WHEN t_wm_sheet_master.trans_no = 'SO'\r\n                          THEN ISNULL(t_wm_sheet_detail.real_qty, 0)\r\n                          WHEN t_wm_sheet_master.trans_no = 'RI'\r\n                          THEN ( ISNULL(t_wm_sheet_detail.real_qty, 0) * -1 )\r\n                          ELSE 0\r\n                     END ) ,\r\n        t_wm_sheet_detail.cost_price ,\r\n        cost_amt = ( CASE WHEN t_wm_sheet_master.trans_no = 'RI'\r\n                          THEN ( ISNULL(t_wm_sheet_detail.cost_price, 0)\r\n                                 * ISNULL(t_wm_sheet_detail.real_qty, 0) * -1 )\r\n                          WHEN t_wm_sheet_master.trans_no = 'SO'\r\n                          THEN ISNULL(t_wm_sheet_detail.cost_price, 0)\r\n                               * ISNULL(t_wm_sheet_detail.real_qty, 0)\r\n                          ELSE 0\r\n                     END ) ,\r\n        sale_money = ( CASE WHEN t_wm_sheet_master.trans_no = 'SO'\r\n                            THEN ISNULL(t_wm_sheet_detail.valid_price, 0)\r\n                                 * ISNULL(t_wm_sheet_detail.real_qty, 0)\r\n                            WHEN t_wm_sheet_master.trans_no = 'RI'\r\n                            THEN ( ISNULL(t_wm_sheet_detail.valid_price, 0)\r\n                                   * ISNULL(t_wm_sheet_detail.real_qty, 0)\r\n                                   * -1 )\r\n                            ELSE 0\r\n                       END ) ,\r\n        sell_way = '' ,\r\n        t_rm_vip_acclist.oper_id ,\r\n        sale_man = '' ,\r\n        sale_name = '' ,\r\n        t_rm_vip_acclist.ope_date ,\r\n        shift_no = '0' ,\r\n        t_bd_item_info.pro_code1 ,\r\n        t_bd_item_info.pro_code2 ,\r\n        t_bd_item_info.pro_code3 ,\r\n        t_bd_item_info.pro_code4 ,\r\n        t_bd_item_info.pro_code5 ,\r\n        t_bd_item_info.pro_code6 ,\r\n        code_name = t_bd_item_brand.item_brandname ,\r\n        t_rm_vip_acclist.card_id ,\r\n        t_rm_vip_info.card_no ,\r\n        t_rm_vip_info.vip_name ,\r\n        t_rm_vip_info.birthday ,\r\n        t_rm_vip_info.vip_add ,\r\n        t_rm_vip_info.vip_tel ,\r\n        t_rm_vip_info.mobile ,\r\n        t_rm_vip_info.vip_email ,\r\n        t_rm_vip_info.annex_property1 ,\r\n        t_rm_vip_info.annex_property2 ,\r\n        t_rm_vip_info.annex_property3 ,\r\n        t_rm_vip_info.annex_property4 ,\r\n        t_rm_vip_info.annex_property5 ,\r\n        t_rm_vip_info.annex_property6 ,\r\n        t_rm_vip_info.annex_property7 ,\r\n        t_rm_vip_info.annex_property8 ,\r\n        t_rm_vip_info.annex_property9 ,\r\n        t_rm_vip_info.annex_property10 ,\r\n        t_rm_vip_acclist.ralvibex_num\r\nFROM    t_rm_vip_acclist\r\n        LEFT JOIN t_rm_vip_info ON t_rm_vip_acclist.card_id = t_rm_vip_info.card_id ,\r\n        t_wm_sheet_detail ,\r\n        t_wm_sheet_master ,\r\n        t_bd_item_info\r\n        LEFT JOIN ( SELECT  code_id AS item_brandno ,\r\n                            code_name AS item_brandname\r\n                    FROM    dbo.t_bd_base_code\r\n                    WHERE   type_no = 'PP'\r\n                  ) AS t_bd_item_brand ON t_bd_item_info.item_brand = t_bd_item_brand.item_brandno\r\nWHERE   t_rm_vip_acclist.flow_no = t_wm_sheet_detail.sheet_no\r\n        AND t_wm_sheet_master.sheet_no = t_wm_sheet_detail.sheet_no\r\n        AND t_wm_sheet_master.sheet_no = t_rm_vip_acclist.flow_no\r\n        AND ( t_wm_sheet_master.trans_no = 'SO'\r\n              OR t_wm_sheet_master.trans_no = 'RI'\r\n            )\r\n        AND t_bd_item_info.item_no = t_wm_sheet_detail.item_no\r\n        AND ( t_rm_vip_acclist.ope_date BETWEEN @beginDate\r\n                                        AND     @endDate )\r\n        AND t_rm_vip_acclist.card_id LIKE @card_id\r\n        AND t_rm_vip_acclist.branch_no LIKE @branch_no\r\n        AND t_bd_item_info.item_clsno LIKE @item_clsno\r\n        AND t_bd_item_info.item_brand LIKE @item_brand\r\n        AND t_rm_vip_acclist.oper_id LIKE @oper_id\r\n        AND ( t_bd_item_info.main_supcust LIKE @main_supcust )\r\n        AND t_wm_sheet_detail.item_no LIKE @item_no\r\n        AND ( t_rm_vip_acclist.oper_type = '0'\r\n              OR t_rm_vip_acclist.oper_type = 'F'\r\n            )\r\n        AND t_rm_vip_acclist.flow_id = ( SELECT TOP 1\r\n                                                a.flow_id\r\n                                         FROM   t_rm_vip_acclist a\r\n                                         WHERE  a.flow_no = t_rm_vip_acclist.flow_no\r\n                                         ORDER BY a.flow_id\r\n                                       )\r\n";

            // The same grant filter is appended again so that the second half of the UNION is
            // limited as well. Removing either call would let that half return items outside the
            // operator's grant.
            strSql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);

            #endregion

            // All text filters use LIKE. Card, operator, item, salesperson and supplier match
            // anywhere in the value ("%x%"). Branch, class and brand match as prefixes ("x%"). An
            // empty or null filter becomes "%" or "%%", which matches every non-null value but
            // still drops rows whose column is NULL. Dates are sent as "yyyy-MM-dd HH:mm:ss" text,
            // and Convert.ToDateTime throws if BeginDate or EndDate cannot be parsed.
            SqlParameter[] parameters = new SqlParameter[]
			{
                new SqlParameter("@beginDate", Convert.ToDateTime(model.BeginDate).ToString("yyyy-MM-dd HH:mm:ss")),
				new SqlParameter("@endDate", Convert.ToDateTime(model.EndDate).ToString("yyyy-MM-dd HH:mm:ss")),
				new SqlParameter("@card_id",string.Format("%{0}%",model.CardID)),
				new SqlParameter("@branch_no",model.BranchNo+"%"),
				new SqlParameter("@oper_id",string.Format("%{0}%",model.OperID)),
				new SqlParameter("@item_clsno",string.Format("{0}%",model.ItemClsNo)),
				new SqlParameter("@item_no",string.Format("%{0}%",model.ItemNo)),
				new SqlParameter("@saleman",string.Format("%{0}%",model.SaleMan)),
				new SqlParameter("@item_brand",string.Format("{0}%",model.BrandNo)),
				new SqlParameter("@main_supcust",string.Format("%{0}%",model.SupcustNo)),
			};

            try
            {
                // The sort columns must exist in the UNION's result. The first SELECT names the
                // columns, so oper_date here also orders the second half's ope_date values.
                dataModel.OrderStr = "card_id asc,flow_no asc,oper_date asc ";
                return GCommonDal.GetPagingData(dataModel, strSql, parameters); ;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Totals of t_saleman_item_daysum are grouped by item, branch and salesperson. Sums use
        /// ISNULL so an all-null group reports 0.
        /// </summary>
        public DataTable GetVipSalerItemSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                System.Text.StringBuilder strSql = new System.Text.StringBuilder();
                strSql.Append("select A.item_no,(select item_name from t_bd_item_info T where A.item_no=T.item_no) as item_name,");
                strSql.Append("A.branch_no,dbo.fn_get_branch_name(A.branch_no) as branch_name,");
                // This subquery must return at most one row. If sale_id repeats in t_rm_saleman,
                // SQL Server raises an error at run time.
                strSql.Append("A.sale_id,(select sale_name from t_rm_saleman T where A.sale_id=T.sale_id) as sale_name,");
                strSql.Append("isnull(sum(A.real_qty),0) as real_qty,isnull(sum(A.real_amt),0) as real_amt,isnull(sum(A.sale_rate_amt),0) as sale_rate_amt from t_saleman_item_daysum A ");
                strSql.Append(" where A.sale_id like @saleman and A.oper_date between @beginDate and @endDate and A.branch_no like @branchNo ");
                strSql.Append(" group by A.item_no,A.branch_no,A.sale_id ");

                // GetParam must supply @saleman, @beginDate, @endDate and @branchNo, because the
                // SQL references all four.
                SqlParameter[] parameters = GetParam(model);

                // Paging needs a stable order column, and sale_id exists in this grouped result.
                dataModel.OrderStr = " sale_id asc ";

                return GCommonDal.GetPagingData(dataModel, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Brand totals come from day sums joined to the item table. A day sum whose item_no has no
        /// item row is dropped by the inner join.
        /// </summary>
        public DataTable GetVipSalerBrandSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                System.Text.StringBuilder strSql = new System.Text.StringBuilder();
                strSql.Append("select B.item_brand,dbo.fn_get_brand_name(B.item_brand) as brand_name,");
                strSql.Append("A.branch_no,dbo.fn_get_branch_name(A.branch_no) as branch_name,");
                strSql.Append("A.sale_id,(select sale_name from t_rm_saleman T where A.sale_id=T.sale_id) as sale_name,");
                strSql.Append("isnull(sum(A.real_qty),0) as real_qty,isnull(sum(A.real_amt),0) as real_amt,isnull(sum(A.brand_rate_amt),0) as brand_rate_amt ");
                strSql.Append(" from t_saleman_item_daysum A inner join t_bd_item_info B on A.item_no=B.item_no ");
                strSql.Append(" where A.sale_id like @saleman and A.oper_date between @beginDate and @endDate and A.branch_no like @branchNo ");
                strSql.Append(" group by B.item_brand,A.branch_no,A.sale_id ");

                SqlParameter[] parameters = GetParam(model);

                dataModel.OrderStr = " sale_id asc ";

                return GCommonDal.GetPagingData(dataModel, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Class totals work like the brand query, grouped by item_clsno and summing clss_rate_amt.
        /// </summary>
        public DataTable GetVipSalerClsSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
         {
            try
            {
                System.Text.StringBuilder strSql = new System.Text.StringBuilder();
                strSql.Append("select B.item_clsno,dbo.fn_get_cls_name(B.item_clsno) as item_clsname,");
                strSql.Append("A.branch_no,dbo.fn_get_branch_name(A.branch_no) as branch_name,");
                strSql.Append("A.sale_id,(select sale_name from t_rm_saleman T where A.sale_id=T.sale_id) as sale_name,");
                strSql.Append("isnull(sum(A.real_qty),0) as real_qty,isnull(sum(A.real_amt),0) as real_amt,isnull(sum(A.clss_rate_amt),0) as clss_rate_amt ");
                strSql.Append(" from t_saleman_item_daysum A inner join t_bd_item_info B on A.item_no=B.item_no ");
                strSql.Append(" where A.sale_id like @saleman and A.oper_date between @beginDate and @endDate and A.branch_no like @branchNo ");
                strSql.Append(" group by B.item_clsno,A.branch_no,A.sale_id ");

                SqlParameter[] parameters = GetParam(model);

                dataModel.OrderStr = " sale_id asc ";

                return GCommonDal.GetPagingData(dataModel, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// These totals are per branch and salesperson only. Item detail is summed away, and the
        /// rate column is return_rate_amt.
        /// </summary>
        public DataTable GetVipSalerSavSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
         {
            try
            {
                System.Text.StringBuilder strSql = new System.Text.StringBuilder();
                strSql.Append("select A.branch_no,dbo.fn_get_branch_name(A.branch_no) as branch_name,");
                strSql.Append("A.sale_id,(select sale_name from t_rm_saleman T where A.sale_id=T.sale_id) as sale_name,");
                strSql.Append("isnull(sum(A.real_qty),0) as real_qty,isnull(sum(A.real_amt),0) as real_amt,isnull(sum(A.return_rate_amt),0) as return_rate_amt ");
                strSql.Append(" from t_saleman_item_daysum A ");
                strSql.Append(" where A.sale_id like @saleman and A.oper_date between @beginDate and @endDate and A.branch_no like @branchNo ");
                strSql.Append(" group by A.branch_no,A.sale_id ");

                SqlParameter[] parameters = GetParam(model);

                dataModel.OrderStr = " sale_id asc ";

                return GCommonDal.GetPagingData(dataModel, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Duty totals aggregate day sums under the salesperson's duty and rate.
        /// </summary>
        public DataTable GetVipSalerDutySummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
         {
            try
            {
                System.Text.StringBuilder strSql = new System.Text.StringBuilder();
                // duty_rate_amt multiplies each day-sum amount by the salesperson's own
                // sale_duty_rate before summing. For example, amounts of 100 and 50 at rate 0.02
                // give 3. duty_name comes from base codes of type 'ZW'.
                strSql.Append("select A.sale_id,A.sale_name,(select T.code_name from t_bd_base_code T where T.type_no='ZW' and T.code_id=A.sale_duty) as duty_name,A.sale_duty_rate as return_duty_rate,");
                strSql.Append("isnull(sum(S.real_qty),0) as real_qty,isnull(sum(S.real_amt),0) as real_amt,isnull(sum(S.real_amt*A.sale_duty_rate),0) as duty_rate_amt,S.branch_no,dbo.fn_get_branch_name(S.branch_no) as branch_name ");
                // Each salesperson is joined to the detail rows where it appears as nibs_id. The
                // totals are then read from the day sums of the linked sale_id (up_sale_id), not
                // from the salesperson's own sales. A salesperson with no detail rows never
                // appears.
                strSql.Append(" from (select A.sale_id,A.sale_name,A.sale_duty,T.sale_id as up_sale_id,A.sale_duty_rate from t_rm_saleman A inner join t_rm_saleman_detail T on A.sale_id=T.nibs_id where A.sale_id like @saleman) A,");
                strSql.Append("t_saleman_item_daysum S ");
                // @saleman filters the derived table and the outer query alike, so both use the
                // same pattern.
                strSql.Append(" where S.sale_id=A.up_sale_id and S.branch_no like @branchNo and A.sale_id like @saleman and S.oper_date between @beginDate and @endDate ");
                // Grouping includes branch, so one salesperson gives one row per branch that
                // recorded linked sales.
                strSql.Append("group by A.sale_id,A.sale_name,A.sale_duty,A.sale_duty_rate,S.branch_no ");

                SqlParameter[] parameters = GetParam(model);

                dataModel.OrderStr = " sale_id asc ";

                return GCommonDal.GetPagingData(dataModel, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 积分查询
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipBonusPointsQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                #region SQL
                // The text goes through string.Format with no arguments. Any literal '{' or '}'
                // added to this SQL would have to be doubled, or formatting throws before the
                // query runs.
                var strSql = string.Format(
@"
SELECT  t_rm_vip_acclist.flow_id ,
        t_rm_vip_acclist.card_id ,
        t_rm_vip_acclist.card_no ,
        t_rm_vip_acclist.card_type ,
        t_rm_vip_type.type_name ,
        t_rm_vip_acclist.branch_no ,
        ( CASE WHEN t_bd_branch_info.branch_name IS NULL
               THEN CASE WHEN t_rm_vip_acclist.branch_no = 'ALL' THEN '所有门店'
                         ELSE ( SELECT  branch_clsname
                                FROM    dbo.t_bd_branch_area
                                WHERE   branch_clsno = t_rm_vip_acclist.branch_no
                              )
                    END
               ELSE t_bd_branch_info.branch_name
          END ) AS branch_name ,
        t_rm_vip_acclist.oper_type ,
        t_rm_vip_acclist.oper_id ,
        t_rm_vip_acclist.ope_date ,
        t_rm_vip_acclist.flow_no ,
        t_rm_vip_acclist.consum_amt ,
        t_rm_vip_acclist.ralvibex_num ,
        t_rm_vip_acclist.new_cardno ,
        t_rm_vip_acclist.oper_des ,
        t_rm_vip_acclist.memo ,
        t_rm_vip_acclist.com_flag ,
        t_rm_vip_info.vip_name
FROM    t_rm_vip_acclist
        LEFT JOIN t_bd_branch_info ON t_rm_vip_acclist.branch_no = t_bd_branch_info.branch_no
        LEFT JOIN t_rm_vip_type ON t_rm_vip_type.type_id = t_rm_vip_acclist.card_type
        LEFT JOIN t_rm_vip_info ON t_rm_vip_acclist.card_id = t_rm_vip_info.card_id
WHERE   ( t_rm_vip_acclist.ope_date BETWEEN @beginDate
                                    AND     @endDate )
--        AND ( t_bd_branch_info.branch_no IN (
--              SELECT    branch_no
--              FROM      t_bd_branch_info
--              WHERE     branch_clsno = ( SELECT group_id
--                                         FROM   t_sys_operator
--                                         WHERE  oper_id = @oper_id
--                                                AND area_manager = '1'
--                                       )
--              UNION
--              SELECT    branch_no
--              FROM      t_bd_branch_info
--              WHERE     ( SELECT    area_manager
--                          FROM      t_sys_operator
--                          WHERE     oper_id = @oper_id
--                        ) = '0' ) )
        AND ( t_rm_vip_acclist.card_id LIKE @card_id )
        AND ( t_rm_vip_acclist.oper_type = '2' )
        AND ( t_rm_vip_acclist.branch_no LIKE @branch_no )
", new object[0]);
                #endregion
                // The dates are passed as model values without reformatting, unlike the other
                // queries, so their type decides how SQL Server compares them with ope_date.
                SqlParameter[] parameters = new SqlParameter[]
			    {
				    new SqlParameter("@beginDate", model.BeginDate),
				    new SqlParameter("@endDate",   model.EndDate),
                    new SqlParameter("@card_id",   string.Format("%{0}%", model.CardID)),
                    new SqlParameter("@branch_no", model.BranchNo + "%"),
                    new SqlParameter("@oper_id", model.OperID)
			    };

                return GCommonDal.GetPagingData(dataModel, strSql, parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 积分换购查询
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dataModel"></param>
        /// <returns></returns>
        public DataTable GetVipIntegralExchangeQuery(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                #region SQL
                string strSql = string.Format(
@"
SELECT  t_rm_vip_good_flow.flow_no ,
        t_rm_vip_good_flow.branch_no ,
        ( CASE WHEN t_bd_branch_info.branch_name IS NULL
               THEN CASE WHEN t_rm_vip_good_flow.branch_no = 'ALL' THEN '所有门店'
                         ELSE ( SELECT  branch_clsname
                                FROM    dbo.t_bd_branch_area
                                WHERE   branch_clsno = t_rm_vip_good_flow.branch_no
                              )
                    END
               ELSE t_bd_branch_info.branch_name
          END ) AS branch_name ,
        t_rm_vip_good_flow.card_id ,
        t_rm_vip_good_flow.vip_no ,
        t_rm_vip_good_flow.item_no ,
        t_rm_vip_good_flow.item_num ,
        t_rm_vip_good_flow.vip_num ,
        t_rm_vip_good_flow.oper_id ,
        t_rm_vip_good_flow.oper_date ,
        t_rm_vip_good_flow.memo ,
        t_rm_vip_good_flow.com_flag ,
        t_rm_vip_info.vip_name ,
        t_bd_item_info.item_name ,
        t_bd_item_info.price ,
        t_bd_item_info.sale_price ,
        t_bd_item_info.item_clsno ,
        ISNULL(t_rm_vip_good_flow.item_num, 0) * ISNULL(t_bd_item_info.price,
                                                        0) AS TotalAmt ,
        vip_tel = ( SELECT  ISNULL(vip_tel, '')
                    FROM    t_rm_vip_info
                    WHERE   card_id = t_rm_vip_good_flow.card_id
                  ) ,
        mobile = ( SELECT   ISNULL(mobile, '')
                   FROM     t_rm_vip_info
                   WHERE    card_id = t_rm_vip_good_flow.card_id
                 )
FROM    t_rm_vip_good_flow
        LEFT JOIN t_bd_item_info ON t_rm_vip_good_flow.item_no = t_bd_item_info.item_no
        LEFT JOIN t_bd_branch_info ON t_rm_vip_good_flow.branch_no = t_bd_branch_info.branch_no
        LEFT JOIN t_rm_vip_info ON t_rm_vip_good_flow.card_id = t_rm_vip_info.card_id
WHERE   
--		t_rm_vip_good_flow.item_no IN ( SELECT  item_no
--                                        FROM    t_sys_oper_data_grant
--                                        WHERE   oper_id = @oper_id )
--        AND 
--        ( t_rm_vip_good_flow.branch_no IN (
--              SELECT    branch_no
--              FROM      t_bd_branch_info
--              WHERE     branch_clsno = ( SELECT group_id
--                                         FROM   t_sys_operator
--                                         WHERE  oper_id = @oper_id
--                                                AND area_manager = '1'
--                                       )
--              UNION
--              SELECT    branch_no
--              FROM      t_bd_branch_info
--              WHERE     ( SELECT    area_manager
--                          FROM      t_sys_operator
--                          WHERE     oper_id = @oper_id
--                        ) = '0' ) )
--        AND 
        ( t_rm_vip_good_flow.oper_date BETWEEN @beginDate
                                           AND     @endDate )
        AND ( t_rm_vip_good_flow.vip_no LIKE @card_id
              OR t_rm_vip_good_flow.card_id LIKE @card_id
            )
        AND ( t_rm_vip_good_flow.branch_no LIKE @branch_no ) 
", new object[0]);
                #endregion

                // @oper_id is bound but referenced only inside the commented-out block of this
                // SQL.
                SqlParameter[] parameters = new SqlParameter[]
			    {
				    new SqlParameter("@beginDate", Convert.ToDateTime(model.BeginDate).ToString("yyyy-MM-dd HH:mm:ss")),
				    new SqlParameter("@endDate", Convert.ToDateTime(model.EndDate).ToString("yyyy-MM-dd HH:mm:ss")),
                    new SqlParameter("@card_id",   string.Format("%{0}%", model.CardID)),
                    new SqlParameter("@branch_no", model.BranchNo + "%"),
                    new SqlParameter("@oper_id", model.OperID)
			    };

                return GCommonDal.GetPagingData(dataModel, strSql, parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
