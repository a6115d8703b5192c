/*
 * Builds and runs the paged reports for wholesale sales and for the delivery, payment and pause
 * records kept in the t_shd tables. Each method follows the same path: it assembles a fixed SQL
 * text, sometimes appends the GetGrantSQL fragment, takes SqlParameter values from
 * GetParam(model), and passes both to GCommonDal.GetPagingData together with the caller's
 * PagingDataModel. Some methods write dataModel.OrderStr before that call and so replace whatever
 * ordering the caller set. The others leave OrderStr as it came in. The only state involved is the
 * PagingDataModel, which the caller owns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.Renbenor.DAL.Common;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    public partial class RptQueryDal
    {
        /// <summary>
        /// 获取销售汇总表
        /// </summary>
        /// <param name="model">参数实体</param>
        /// <returns>DataTable</returns>
        public DataTable GetWsmSaleClsSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Groups approved SO, RI and CO sheets by item class. Sales (SO) add and returns
                // (RI) are stored positive but reported negative. In real_qty, return_qty,
                // real_amt and return_amt, CO rows only fall to the else 0 branch. In sub_qty and
                // sub_amt, every trans_no other than SO, CO included, goes through the negated
                // else branch. For notax_amt and tax_amt, a CO row counts as a sale or a return by
                // the first two characters of its voucher_no. Example: a sale with real_qty 2,
                // valid_price 11.3 and tax 0.13 gives notax_amt 22.6 / 1.13 = 20 and tax_amt 2 ×
                // (11.3 − 10) = 2.6.
                string strSql = "  \r\n                SELECT t_bd_item_info.item_clsno,\r\n\t\t (select item_clsname from t_bd_item_cls where item_clsno = t_bd_item_info.item_clsno) as item_clsname,\r\n         sum(case t_wm_sheet_master.trans_no when 'SO' then t_wm_sheet_detail.real_qty else 0 end) as real_qty,   \r\n         sum(case t_wm_sheet_master.trans_no when 'RI' then t_wm_sheet_detail.real_qty else 0 end)*-1 as return_qty,  \r\n         sum(case t_wm_sheet_master.trans_no when 'RI' then -isnull(t_wm_sheet_detail.send_qty,0) when 'SO' then isnull(t_wm_sheet_detail.send_qty,0) else 0 end) as send_qty,   \r\n         sum(case t_wm_sheet_master.trans_no when 'SO' then isnull(t_wm_sheet_detail.send_qty * valid_price,0) when 'RI' then - isnull(t_wm_sheet_detail.send_qty * valid_price,0) else 0 end ) as send_amt, \r\n         sum(case t_wm_sheet_master.trans_no when 'SO' then t_wm_sheet_detail.real_qty * valid_price else 0 end ) as real_amt,  \r\n         sum(case t_wm_sheet_master.trans_no when 'RI' then t_wm_sheet_detail.real_qty * valid_price else 0 end )*-1 as return_amt  ,\r\n        sum(case t_wm_sheet_master.trans_no when 'SO' then t_wm_sheet_detail.real_qty + isnull(t_wm_sheet_detail.send_qty,0) else (-1)*(t_wm_sheet_detail.real_qty + isnull(t_wm_sheet_detail.send_qty,0)) end) as sub_qty, \r\n        sum(case t_wm_sheet_master.trans_no when 'SO' then t_wm_sheet_detail.real_qty * valid_price else (-1)*(t_wm_sheet_detail.real_qty * valid_price) end) as sub_amt, \r\n\t\t\tsum(case when t_wm_sheet_master.trans_no ='SO' then t_wm_sheet_detail.real_qty * t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax)\r\n\t\t\t\t\t\twhen t_wm_sheet_master.trans_no ='RI' then t_wm_sheet_detail.real_qty * t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax) * -1\r\n\t\t\t\t\t\twhen t_wm_sheet_master.trans_no ='CO' and left(t_wm_sheet_master.voucher_no,2)='SO' then t_wm_sheet_detail.real_qty * t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax)\r\n\t\t\t\t\t\twhen t_wm_sheet_master.trans_no ='CO' and left(t_wm_sheet_master.voucher_no,2)='RI' then t_wm_sheet_detail.real_qty * t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax) * -1\r\n\t\t\t\t\t\telse 0 end) as notax_amt,\r\n        sum((case when t_wm_sheet_master.trans_no ='SO' then t_wm_sheet_detail.real_qty * (t_wm_sheet_detail.valid_price-t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax))\r\n\t\t\t\t\t\twhen t_wm_sheet_master.trans_no ='RI' then t_wm_sheet_detail.real_qty * (t_wm_sheet_detail.valid_price- t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax)) * -1\r\n\t\t\t\t\t\twhen t_wm_sheet_master.trans_no ='CO' and left(t_wm_sheet_master.voucher_no,2)='SO' then t_wm_sheet_detail.real_qty * (t_wm_sheet_detail.valid_price- t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax))\r\n\t\t\t\t\t\twhen t_wm_sheet_master.trans_no ='CO' and left(t_wm_sheet_master.voucher_no,2)='RI' then t_wm_sheet_detail.real_qty * (t_wm_sheet_detail.valid_price- t_wm_sheet_detail.valid_price / (1 + t_wm_sheet_detail.tax)) * -1\r\n\t\t\t\t\t\telse 0 end)) as tax_amt \t\t\r\n    FROM t_bd_item_info,   \r\n         t_wm_sheet_detail,   \r\n         t_wm_sheet_master,\r\n\t\t t_bd_supcust_info \r\n   WHERE ( t_wm_sheet_detail.sheet_no = t_wm_sheet_master.sheet_no ) and  \r\n\t\t ( t_wm_sheet_master.supcust_no = t_bd_supcust_info.supcust_no ) and \r\n         ( t_bd_item_info.item_no = t_wm_sheet_detail.item_no ) and   \r\n         ( t_wm_sheet_master.trans_no = 'SO' or t_wm_sheet_master.trans_no = 'RI' or t_wm_sheet_master.trans_no = 'CO' ) AND  \r\n         ( t_wm_sheet_master.approve_flag='1') and\r\n         ( t_wm_sheet_master.work_date between @beginDate and @endDate )  and\r\n         ( t_wm_sheet_master.branch_no like @branchNo ) and  \r\n         ( t_wm_sheet_master.supcust_no like @customerNo ) and  \r\n         t_wm_sheet_detail.item_no like @itemNo and\r\n         t_bd_item_info.item_clsno like @ItemClsNo and\r\n         (t_wm_sheet_master.trans_no like @transNo) and\r\n         (t_bd_supcust_info.region_no like @CustomerArea)";

                // The fragment is appended after the last WHERE condition and before the GROUP BY
                // added below. Whatever text it returns therefore becomes part of the WHERE
                // clause.
                strSql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);

                // Grouping uses only item_clsno. The item_clsname subquery is allowed because it
                // refers only to that grouped column.
                strSql += "\r\n   group by t_bd_item_info.item_clsno\r\n\t\t\t";

                // Every filter in the query is a LIKE or a between against these parameters.
                // Whatever values GetParam puts in them, wildcards included, decide how wide each
                // filter matches.
                SqlParameter[] parms = GetParam(model);
                // The ordering is fixed to class number here, so any OrderStr the caller supplied
                // is overwritten.
                dataModel.OrderStr = " item_clsno asc";

                // The result is one row per item class for the current page.
                return GCommonDal.GetPagingData(dataModel, strSql, parms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 获取销售明细表
        /// </summary>
        /// <param name="model">参数实体</param>
        /// <returns>DataTable</returns>
        public DataTable GetWsmSaleDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Returns one row per approved SO or RI detail line. The multiplier on real_qty,
                // real_amt, send_qty and send_amt is −1 only for RI, so returns show as negative.
                // sup_name comes only from a customer row whose supcust_flag is 'C', and is null
                // otherwise. pay_name takes the first payment row with pay_flag '2' or '0'. The
                // price subquery builds a key from the sheet number: with last ten characters
                // AABBCCDDDD it forms "AA-BB-CC". It then matches that key to the last eight
                // characters of t_da_jxc_daysum.oper_date for the same branch and item. If no row
                // matches, isnull falls back to t_bd_item_info.price. cost_amt is that same price
                // times the signed real_qty.
                string strSql = "  \r\n                 SELECT t_wm_sheet_master.sheet_no,   \r\n         t_wm_sheet_master.trans_no,   \r\n         t_wm_sheet_master.branch_no,   \r\n         t_wm_sheet_master.supcust_no,   \r\n         (case when t_wm_sheet_master.approve_flag = '1' then '已审核' else '未审核' end) approve_flag,\r\n         t_wm_sheet_master.oper_date,   \r\n         t_wm_sheet_detail.item_no,   \r\n         t_bd_item_info.item_subno,   \r\n         t_bd_item_info.item_name,   \r\n         t_bd_item_info.item_clsno,   \r\n         t_wm_sheet_detail.order_qty,   \r\n         t_wm_sheet_detail.orgi_price,   \r\n         (case t_wm_sheet_master.trans_no when 'RI' then -1 else 1 end)* t_wm_sheet_detail.real_qty as real_qty,   \r\n         t_wm_sheet_detail.valid_price,   \r\n         (case t_wm_sheet_master.trans_no when 'RI' then -1 else 1 end)* t_wm_sheet_detail.sub_amt as real_amt,  \r\n         (case t_wm_sheet_master.trans_no when 'RI' then -1 else 1 end)* isnull(t_wm_sheet_detail.send_qty,0) as send_qty,   \r\n         (case t_wm_sheet_master.trans_no when 'RI' then -1 else 1 end)* isnull(t_wm_sheet_detail.send_qty * valid_price,0) as send_amt,  \r\n         (case t_wm_sheet_master.trans_no when 'SO' then t_wm_sheet_detail.real_qty + isnull(t_wm_sheet_detail.send_qty,0) else (-1)*(t_wm_sheet_detail.real_qty + isnull(t_wm_sheet_detail.send_qty,0)) end) as sub_qty, \r\n        (case t_wm_sheet_master.trans_no when 'SO' then t_wm_sheet_detail.real_qty * valid_price else (-1)*(t_wm_sheet_detail.real_qty * valid_price) end) as sub_amt, \r\n\t\t\tt_bd_item_info.unit_no,\t\r\n\t\t\tt_bd_item_info.item_size,\t\r\n\t\t\tt_bd_item_info.sale_price ,   \r\n\t\t\tt_bd_item_info.item_subname,\r\n\t\t\t(select sup_name from t_bd_supcust_info where supcust_no = t_wm_sheet_master.supcust_no and supcust_flag = 'C') as sup_name,\r\n\t\t\t(select item_clsname from t_bd_item_cls where item_clsno = t_bd_item_info.item_clsno) as item_clsname,\r\n          t_wm_sheet_master.pay_way,\r\n          pay_name=(select top 1 pay_name from t_bd_payment_info where pay_way =t_wm_sheet_master.pay_way and ( t_bd_payment_info.pay_flag = '2'  OR  \r\n          t_bd_payment_info.pay_flag = '0' )    ),\r\n\t\t\tprice = isnull((select top 1 cost_price from t_da_jxc_daysum where (right(oper_date,8) = left(right( ltrim(rtrim(t_wm_sheet_master.sheet_no)),10 ),2) + '-' +left(right( ltrim(rtrim(t_wm_sheet_master.sheet_no)),8 ),2) + '-' +left(right( ltrim(rtrim(t_wm_sheet_master.sheet_no)),6 ),2)) and branch_no = t_wm_sheet_master.branch_no and item_no  = t_wm_sheet_detail.item_no),t_bd_item_info.price      ),\r\n            cost_amt = isnull((select top 1 cost_price from t_da_jxc_daysum where (right(oper_date,8) = left(right( ltrim(rtrim(t_wm_sheet_master.sheet_no)),10 ),2) + '-' +left(right( ltrim(rtrim(t_wm_sheet_master.sheet_no)),8 ),2) + '-' +left(right( ltrim(rtrim(t_wm_sheet_master.sheet_no)),6 ),2)) and branch_no = t_wm_sheet_master.branch_no and item_no  = t_wm_sheet_detail.item_no),t_bd_item_info.price      ) *\r\n                       ((case t_wm_sheet_master.trans_no when 'RI' then -1 else 1 end)* t_wm_sheet_detail.real_qty) \r\n    FROM  t_wm_sheet_master,   \r\n\t\t\t t_wm_sheet_detail,   \r\n\t\t\t t_bd_item_info,\r\n            t_bd_supcust_info  \r\n   WHERE ( t_wm_sheet_master.sheet_no = t_wm_sheet_detail.sheet_no ) and \r\n         ( t_wm_sheet_master.supcust_no = t_bd_supcust_info.supcust_no ) and \r\n         ( t_wm_sheet_detail.item_no = t_bd_item_info.item_no ) and\r\n         ( t_wm_sheet_master.trans_no = 'SO' or t_wm_sheet_master.trans_no = 'RI' ) AND  \r\n         ( t_wm_sheet_master.approve_flag='1') and\r\n         ( t_wm_sheet_master.work_date between @beginDate and @endDate )  and\r\n         ( t_wm_sheet_master.branch_no like @branchNo ) and  \r\n         ( t_wm_sheet_master.supcust_no like @customerNo ) and  \r\n         ( t_wm_sheet_detail.item_no like @itemNo ) and\r\n         ( t_bd_item_info.item_clsno like @ItemClsNo ) and\r\n         ( t_wm_sheet_master.trans_no like @transNo ) and\r\n         (t_bd_supcust_info.region_no like @CustomerArea)\r\n\t\t\t\r\n\t\t\t";

                // As in the summary, the appended fragment lands inside the WHERE clause. This
                // query has no GROUP BY after it.
                strSql += GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model);

                SqlParameter[] parms = GetParam(model);
                // The detail rows are sorted by sheet, then customer, then item. This replaces any
                // ordering the caller set.
                dataModel.OrderStr = " sheet_no asc,supcust_no asc,item_no";
                return GCommonDal.GetPagingData(dataModel, strSql, parms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 送货单明细
        /// </summary>
        /// <param name="model">参数实体</param>
        /// <returns>DataTable</returns>
        public DataTable GetShDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Lists the lines of approved delivery sheets whose order_status is '0', for the
                // customer and branch patterns given. del_week is split by character position into
                // week1 to week7, so each column holds one character or an empty string when
                // del_week is shorter. no_del_qty is the ordered quantity not yet delivered:
                // real_qty 30 with del_sum_num 12 gives 18. The date test truncates work_date with
                // style 121 to its first ten characters, yyyy-mm-dd. Because of that, times on the
                // end day still pass the <= @endDate check.
                string strSql = "  \r\n       SELECT t_shd_sheet_detail.sheet_no,   \r\n         t_shd_sheet_detail.item_no,   \r\n         t_shd_sheet_detail.real_qty,   \r\n         t_bd_item_info.item_name,   \r\n         t_bd_item_info.item_subno,  \r\n         t_bd_item_info.unit_no as unit_no,     \r\n         t_bd_item_info.item_size,   \r\n         t_bd_item_info.item_subname as item_subname,   \r\n         t_shd_sheet_detail.memo,\r\n\t\t\tt_shd_sheet_detail.num1,\r\n\t\t\tt_shd_sheet_detail.memo1,\r\n\t\t\tt_shd_sheet_detail.del_day_num,\r\n\t\t\tt_shd_sheet_detail.del_time,\r\n\t\t\tt_shd_sheet_detail.del_startdate,\r\n\t\t\tt_shd_sheet_detail.del_enddate,\r\n\t\t\tt_shd_sheet_detail.del_week,\r\n\t\t week1=SUBSTRING(del_week, 1, 1),   \r\n         week2=SUBSTRING(del_week, 2, 1),   \r\n         week3=SUBSTRING(del_week, 3, 1),   \r\n         week4=SUBSTRING(del_week, 4, 1),   \r\n         week5=SUBSTRING(del_week, 5, 1),   \r\n         week6=SUBSTRING(del_week, 6, 1),   \r\n         week7=SUBSTRING(del_week, 7, 1),\r\n\t\t\tt_shd_sheet_detail.del_day_one,\r\n\t\t\tt_shd_sheet_detail.del_sum_num,\r\n\t\t\tt_shd_sheet_detail.del_item_no,\r\n\t\t\tt_shd_sheet_detail.del_subno,\r\n\t\t\tt_shd_sheet_detail.del_flag,\r\n\t\t\tt_shd_sheet_detail.del_subno_flag,\r\n\t\t\tt_shd_sheet_master.supcust_no,\r\n\t\t\tt_bd_supcust_info.sup_name,\r\n\t\t\tt_shd_sheet_detail.valid_price,\r\n\t\t\tt_shd_sheet_detail.cost_price,\r\n\t\t\tt_shd_sheet_detail.sub_amt,\r\n\t\t\tt_shd_sheet_master.branch_no,\r\n\t\t\tt_shd_sheet_master.delivery_man,\r\n\t\t\tt_shd_sheet_detail.real_qty - t_shd_sheet_detail.del_sum_num as no_del_qty\r\n    FROM t_shd_sheet_detail,\r\n\t\t\tt_shd_sheet_master,   \r\n         t_bd_item_info,\r\n\t\t\tt_bd_supcust_info\r\n   WHERE ( t_shd_sheet_detail.item_no = t_bd_item_info.item_no ) and  \r\n         ( t_shd_sheet_detail.sheet_no = t_shd_sheet_master.sheet_no ) and\r\n\t\t   ( t_shd_sheet_master.order_status  = '0' ) and\r\n\t\t\t( t_shd_sheet_master.approve_flag = '1') and\r\n\t\t\t( t_shd_sheet_master.supcust_no = t_bd_supcust_info.supcust_no ) and\r\n\t\t\t( t_shd_sheet_master.supcust_no like @customerNo ) and\r\n           ( ( convert(char(10),t_shd_sheet_master.work_date,121) >= @beginDate and convert(char(10),t_shd_sheet_master.work_date,121) <= @endDate ) )\r\n                and t_shd_sheet_master.branch_no LIKE @branchNo \r\n\t\t\t";
                // Only @customerNo, @branchNo and the two date parameters are referenced here.
                // Other values GetParam builds are not used by this query.
                SqlParameter[] parms = GetParam(model);
                // No OrderStr is set and no grant fragment is appended. Ordering is left to
                // whatever the caller put in dataModel.
                return GCommonDal.GetPagingData(dataModel, strSql, parms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 待送商品汇总
        /// </summary>
        /// <param name="model">参数实体</param>
        /// <returns>DataTable</returns>
        public DataTable GetShWaitSendItemSum(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Totals the pending delivery quantity per delivery person, item and
                // del_subno_flag. It counts only flow rows with delivery_flag '1' whose sheet has
                // order_status '0'. The join to t_sys_operator is an inner join, so a sheet whose
                // delivery_man has no operator row is dropped. If every del_day_num in a group is
                // null, sum returns null and isnull turns it into 0. The delivery_date range
                // compares the yyyy-mm-dd part, so the bounds are inclusive by day.
                string strSql = "  \r\n       SELECT t_shd_sheet_master.delivery_man,\r\n\t\t\tt_sys_operator.oper_name,\r\n\t\t\tt_shd_delivery_flow.item_no,  \r\n         t_bd_item_info.item_name,\r\n\t\t\tt_shd_delivery_flow.del_subno_flag,\r\n         day_num = isnull(sum(t_shd_delivery_flow.del_day_num),0)  \r\n    FROM t_shd_delivery_flow,\r\n\t\t\tt_bd_item_info,\r\n\t\t\tt_shd_sheet_master,\r\n\t\t\tt_sys_operator  \r\n   WHERE ( t_shd_delivery_flow.item_no = t_bd_item_info.item_no ) and\r\n\t\t\t( t_shd_delivery_flow.delivery_flag = '1' ) and\r\n         ( t_shd_delivery_flow.voucher_no = t_shd_sheet_master.sheet_no ) and\r\n\t\t\t ( t_shd_sheet_master.order_status = '0' ) and\r\n\t\t\t( t_shd_sheet_master.delivery_man = t_sys_operator.oper_id ) and\r\n\t\t   (( convert(char(10),t_shd_delivery_flow.delivery_date,121) >= @beginDate \r\n          and convert(char(10),t_shd_delivery_flow.delivery_date,121) <= @endDate )) and\r\n\t\t    (t_shd_sheet_master.delivery_man like @operId) \r\n            and t_shd_sheet_master.branch_no LIKE @branchNo \r\ngroup by t_shd_sheet_master.delivery_man,\r\n\t\t\tt_sys_operator.oper_name,\r\n\t\t\tt_shd_delivery_flow.item_no,  \r\n         t_bd_item_info.item_name,\r\n\t\t\tt_shd_delivery_flow.del_subno_flag\r\n\t\t\t";
                // @operId filters on delivery_man with LIKE. That parameter and @branchNo must
                // both be present in what GetParam returns.
                SqlParameter[] parms = GetParam(model);
                // There is no OrderStr assignment, so the caller's ordering, if any, applies to
                // the grouped rows.
                return GCommonDal.GetPagingData(dataModel, strSql, parms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 待送商品明细
        /// </summary>
        /// <param name="model">参数实体</param>
        /// <returns>DataTable</returns>
        public DataTable GetShWaitSendItemDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Uses the same filters as the wait-send summary. It also groups by customer,
                // address, region, region name and del_time, so one item yields one row per
                // customer and delivery time. The join from region_no to
                // t_bd_supcust_area.supcust_clsno is inner, so customers with no matching area row
                // are left out.
                string strSql = "  \r\n         SELECT t_shd_sheet_master.delivery_man,\r\n\t\t\tt_sys_operator.oper_name,\r\n\t\t\tt_shd_delivery_flow.supcust_no,\r\n\t\t\tt_bd_supcust_info.sup_name,\r\n\t\t\tt_bd_supcust_info.sup_addr,\r\n\t\t\tt_bd_supcust_info.region_no,\r\n\t\t\tt_bd_supcust_area.supcust_clsname,\r\n\t\t\tt_shd_delivery_flow.item_no,  \r\n         t_bd_item_info.item_name,\r\n\t\t\tt_shd_delivery_flow.del_subno_flag,\r\n\t\t\tt_shd_delivery_flow.del_time,\r\n         day_num = isnull(sum(t_shd_delivery_flow.del_day_num),0)\r\n    FROM t_shd_delivery_flow,\r\n\t\t\tt_bd_item_info,\r\n\t\t\tt_shd_sheet_master,\r\n\t\t\tt_sys_operator ,\r\n\t\t\tt_bd_supcust_info,\r\n\t\t\tt_bd_supcust_area \r\n   WHERE ( t_shd_delivery_flow.item_no = t_bd_item_info.item_no ) and\r\n\t\t\t( t_shd_delivery_flow.delivery_flag = '1' ) and\r\n\t\t\t( t_shd_delivery_flow.supcust_no = t_bd_supcust_info.supcust_no ) and\r\n\t\t   ( t_bd_supcust_info.region_no = t_bd_supcust_area.supcust_clsno ) and\r\n         ( t_shd_delivery_flow.voucher_no = t_shd_sheet_master.sheet_no ) and\r\n\t\t\t ( t_shd_sheet_master.order_status = '0' ) and\r\n\t\t\t( t_shd_sheet_master.delivery_man = t_sys_operator.oper_id ) and\r\n\t\t   (( convert(char(10),t_shd_delivery_flow.delivery_date,121) >= @beginDate \r\n          and convert(char(10),t_shd_delivery_flow.delivery_date,121) <= @endDate )) and\r\n\t\t    (t_shd_sheet_master.delivery_man like @operId) \r\n             and t_shd_sheet_master.branch_no LIKE @branchNo \r\ngroup by t_shd_sheet_master.delivery_man,\r\n\t\t\tt_sys_operator.oper_name,\r\n\t\t\tt_shd_delivery_flow.supcust_no,\r\n\t\t\tt_bd_supcust_info.sup_name,\r\n\t\t\tt_bd_supcust_info.sup_addr,\r\n\t\t\tt_bd_supcust_info.region_no,\r\n\t\t\tt_bd_supcust_area.supcust_clsname,\r\n\t\t\tt_shd_delivery_flow.item_no,  \r\n         t_bd_item_info.item_name,\r\n\t\t\tt_shd_delivery_flow.del_subno_flag,\r\n\t\t\tt_shd_delivery_flow.del_time\r\n\r\n\t\t\t";
                // The parameters are shared with the other reports. Only @operId, @branchNo and
                // the two dates appear in this query.
                SqlParameter[] parms = GetParam(model);
                // The rows are returned ungrouped by page, using the caller's OrderStr if one was
                // set.
                return GCommonDal.GetPagingData(dataModel, strSql, parms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 送货流水
        /// </summary>
        /// <param name="model">参数实体</param>
        /// <returns>DataTable</returns>
        public DataTable GetShDeliveryFlow(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Returns the individual delivery flow rows without grouping. Unlike the two
                // wait-send reports, it applies no delivery_flag or order_status condition. Rows
                // of every flag and status in the date range are listed, and delivery_flag is
                // returned so they can be told apart. Customer, area, sheet and operator are all
                // inner joins, so a flow row missing any of them is not shown.
                string strSql = "  \r\n         SELECT t_shd_sheet_master.delivery_man,\r\n\t\t\tt_sys_operator.oper_name,\r\n\t\t\tt_shd_delivery_flow.supcust_no,\r\n\t\t\tt_bd_supcust_info.sup_name,\r\n\t\t\tt_bd_supcust_info.sup_addr,\r\n\t\t\tt_bd_supcust_info.region_no,\r\n\t\t\tt_bd_supcust_area.supcust_clsname,\r\n\t\t\tt_shd_delivery_flow.item_no,  \r\n         t_bd_item_info.item_name,\r\n\t\t\tt_shd_delivery_flow.del_subno_flag,\r\n\t\t\tt_shd_delivery_flow.del_time,\r\n         t_shd_delivery_flow.del_day_num ,\r\n        t_shd_delivery_flow.delivery_flag,\r\n        t_shd_delivery_flow.voucher_no,\r\n        t_shd_delivery_flow.delivery_date   \r\n    FROM t_shd_delivery_flow,\r\n\t\t\tt_bd_item_info,\r\n\t\t\tt_shd_sheet_master,\r\n\t\t\tt_sys_operator ,\r\n\t\t\tt_bd_supcust_info,\r\n\t\t\tt_bd_supcust_area \r\n   WHERE ( t_shd_delivery_flow.item_no = t_bd_item_info.item_no ) and \t\r\n\t\t\t( t_shd_delivery_flow.supcust_no = t_bd_supcust_info.supcust_no ) and \r\n\t\t   ( t_bd_supcust_info.region_no = t_bd_supcust_area.supcust_clsno ) and \r\n         ( t_shd_delivery_flow.voucher_no = t_shd_sheet_master.sheet_no ) and \t\t\t  \r\n\t\t\t( t_shd_sheet_master.delivery_man = t_sys_operator.oper_id ) and \r\n\t\t   (( convert(char(10),t_shd_delivery_flow.delivery_date,121) >= @beginDate \r\n          and convert(char(10),t_shd_delivery_flow.delivery_date,121) <= @endDate )) and \r\n\t\t    (t_shd_sheet_master.delivery_man like @operId) \r\n             and t_shd_sheet_master.branch_no LIKE @branchNo  \r\n \r\n\t\t\t";
                // Voucher number ordering is forced here, before the parameters are built. The
                // order of these two statements does not matter, since GetParam only reads model.
                dataModel.OrderStr = " voucher_no asc ";

                SqlParameter[] parms = GetParam(model);
                // The page returned follows voucher_no ascending.
                return GCommonDal.GetPagingData(dataModel, strSql, parms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 收款签收情况
        /// </summary>
        /// <param name="model">参数实体</param>
        /// <returns>DataTable</returns>
        public DataTable GetShPaymentDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Lists payment records from t_shd_recpay_flow_detail with customer, operator and
                // branch names. Each of those three lookups is an inner join, so a record whose
                // customer, operator or branch is missing drops out. The date range is applied to
                // pay_date truncated to yyyy-mm-dd, which makes both bounds inclusive by day.
                string strSql = "  \r\n     SELECT t_shd_recpay_flow_detail.voucher_no,   \r\n         t_shd_recpay_flow_detail.already_amt,   \r\n         t_shd_recpay_flow_detail.pay_way,   \r\n         t_shd_recpay_flow_detail.pay_date,   \r\n         t_shd_recpay_flow_detail.supcust_no,   \r\n         t_bd_supcust_info.sup_name,   \r\n         t_shd_recpay_flow_detail.branch_no,   \r\n         t_shd_recpay_flow_detail.ather_amt_f,   \r\n         t_shd_recpay_flow_detail.oper_id,\r\n\t\t\tt_shd_recpay_flow_detail.memo,   \r\n         t_sys_operator.oper_name,   \r\n         t_bd_branch_info.branch_name  \r\n    FROM t_shd_recpay_flow_detail,   \r\n         t_bd_supcust_info,   \r\n         t_sys_operator,   \r\n         t_bd_branch_info  \r\n   WHERE ( t_shd_recpay_flow_detail.supcust_no = t_bd_supcust_info.supcust_no ) and  \r\n         ( t_shd_recpay_flow_detail.oper_id = t_sys_operator.oper_id ) and  \r\n         ( t_shd_recpay_flow_detail.branch_no = t_bd_branch_info.branch_no ) and \r\n\t\t\t ( ( t_shd_recpay_flow_detail.supcust_no like @customerNo ) and\r\n\t\t     ( ( convert(char(10),t_shd_recpay_flow_detail.pay_date,121) >= @beginDate \r\nand convert(char(10),t_shd_recpay_flow_detail.pay_date,121) <= @endDate ) )) \r\n            and t_shd_recpay_flow_detail.branch_no LIKE @branchNo\r\n\t\t\t";

                // Only @customerNo, @branchNo and the date parameters are used by this text.
                SqlParameter[] parms = GetParam(model);
                // No ordering is set here, so the caller's OrderStr decides the row order.
                return GCommonDal.GetPagingData(dataModel, strSql, parms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 暂停配送情况
        /// </summary>
        /// <param name="model">参数实体</param>
        /// <returns>DataTable</returns>
        public DataTable GetShPauseSendDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            try
            {
                // Lists pause records from t_shd_sheet_detail_detail, with stop_day and stop_date,
                // joined to branch, customer and operator names. All three joins are inner, so any
                // missing reference hides the record. The date range is tested on oper_date, the
                // time the pause was recorded, not on stop_date. Both bounds are inclusive by day.
                string strSql = "  \r\n         SELECT t_shd_sheet_detail_detail.voucher_no,   \r\n         t_shd_sheet_detail_detail.stop_day,   \r\n         t_shd_sheet_detail_detail.stop_date,   \r\n         t_shd_sheet_detail_detail.oper_id,   \r\n         t_shd_sheet_detail_detail.oper_date,   \r\n         t_shd_sheet_detail_detail.supcust_no,\r\n\t\t\tt_bd_supcust_info.sup_name,   \r\n         t_shd_sheet_detail_detail.memo,   \r\n         t_shd_sheet_detail_detail.branch_no,\r\n\t\t\tt_bd_branch_info.branch_name,   \r\n         t_sys_operator.oper_name  \r\n    FROM t_shd_sheet_detail_detail,   \r\n         t_bd_branch_info,   \r\n         t_bd_supcust_info,   \r\n         t_sys_operator  \r\n   WHERE ( t_shd_sheet_detail_detail.branch_no = t_bd_branch_info.branch_no ) and  \r\n         ( t_shd_sheet_detail_detail.supcust_no = t_bd_supcust_info.supcust_no ) and  \r\n         ( t_shd_sheet_detail_detail.oper_id = t_sys_operator.oper_id )  and \r\n\t\t\t ( ( t_shd_sheet_detail_detail.supcust_no like @customerNo ) and\r\n\t\t     ( ( convert(char(10),t_shd_sheet_detail_detail.oper_date,121) >= @beginDate and convert(char(10),t_shd_sheet_detail_detail.oper_date,121) <= @endDate ) ))    \r\n  and t_shd_sheet_detail_detail.branch_no LIKE @branchNo \r\n\t\t\t";

                // The same GetParam output is reused. Only the customer, branch and date
                // parameters are referenced here.
                SqlParameter[] parms = GetParam(model);
                // Paging and ordering come entirely from the dataModel passed in.
                return GCommonDal.GetPagingData(dataModel, strSql, parms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
