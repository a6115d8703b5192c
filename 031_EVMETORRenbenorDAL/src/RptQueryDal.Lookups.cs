using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using EVMETOR.Renbenor.DAL.Common;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// The report queries the report business class asks for that stand in no other piece: single
    /// lookups for the report headers and the purchase and replenishment reports. The paged ones
    /// take the report conditions through GetParam and the rights text through GetGrantSQL, as the
    /// other reports do.
    /// </summary>
    public partial class RptQueryDal
    {
        public DataTable GetBranchInfo(string branchNo)
        {
            return new BDBranchInfoDal().GetBranchInfo(branchNo);
        }

        /// <summary>
        /// 一笔销售流水的商品行
        /// </summary>
        public DataTable GetMivotorSaleFlow(string branchNo, string FlowNo)
        {
            return DBHelper.GetData(@"select f.*, i.item_name, i.item_subno, i.unit_no from t_rm_saleflow f left join t_bd_item_info i on i.item_no = f.item_no
                                      where f.branch_no like @branch_no and f.flow_no = @flow_no order by f.flow_id",
                new SqlParameter("@branch_no", (branchNo ?? string.Empty).Trim() + "%"), new SqlParameter("@flow_no", FlowNo ?? string.Empty));
        }

        /// <summary>
        /// 一笔销售流水的付款行
        /// </summary>
        public DataTable GetMivotorPayFlow(string branchNo, string FlowNo)
        {
            return DBHelper.GetData(@"select p.*, b.pay_name from t_rm_payflow p left join t_bd_payment_info b on b.pay_way = p.pay_way
                                      where p.branch_no like @branch_no and p.flow_no = @flow_no order by p.flow_id",
                new SqlParameter("@branch_no", (branchNo ?? string.Empty).Trim() + "%"), new SqlParameter("@flow_no", FlowNo ?? string.Empty));
        }

        public DataTable GetPosPrinter(string prinerName)
        {
            return DBHelper.GetData("select * from t_sys_pos_printer where dev_name = @dev_name", new SqlParameter("@dev_name", prinerName ?? string.Empty));
        }

        /// <summary>
        /// 营业员（t_rm_saleman）按编码与门店
        /// </summary>
        public DataTable GetSaleManInfo(string saleMan, string branchNo)
        {
            return DBHelper.GetData("select * from t_rm_saleman where sale_id = @sale_id and branch_no = @branch_no",
                new SqlParameter("@sale_id", (saleMan ?? string.Empty).Trim()), new SqlParameter("@branch_no", branchNo ?? string.Empty));
        }

        /// <summary>
        /// 会员卡的项目（次卡）明细：卡上各商品的次数
        /// </summary>
        public DataTable GetVipProjectDetail(string cardId)
        {
            return DBHelper.GetData(@"select t.*, i.item_name, i.unit_no from t_rm_tend_vip_info t left join t_bd_item_info i on i.item_no = t.item_no
                                      where t.card_id = @card_id order by t.item_no", new SqlParameter("@card_id", cardId ?? string.Empty));
        }

        private const string PurchaseFrom = @" FROM t_pm_sheet_detail
                                    inner join t_pm_sheet_master on t_pm_sheet_master.sheet_no = t_pm_sheet_detail.sheet_no
                                    left join t_bd_item_info on t_bd_item_info.item_no = t_pm_sheet_detail.item_no
                                    left join t_bd_supcust_info on t_bd_supcust_info.supcust_no = t_pm_sheet_master.supcust_no
                                    WHERE t_pm_sheet_master.approve_flag = '1' and t_pm_sheet_master.trans_no in ('PI', 'RO')
                                    and t_pm_sheet_master.branch_no like @branchNo
                                    and t_pm_sheet_master.oper_date >= @beginDate and t_pm_sheet_master.oper_date <= @endDate
                                    and t_pm_sheet_detail.item_no like @itemNo
                                    and t_bd_item_info.item_clsno like @ItemClsNo
                                    and isnull(t_pm_sheet_master.supcust_no, '') like @supcustNo ";

        /// <summary>
        /// 采购商品统计：已审核的进货与退货按商品合计；单价为零的进货为赠送，实采为进货减退货，销价金额按商品售价
        /// </summary>
        public DataTable GetPurItemSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@" SELECT item_no, item_subno, item_name, item_size, unit_no, real_qty, sub_amt, return_qty, return_amt, give_qty,
                                    real_qty - return_qty as Actual_qty, sub_amt - return_amt as Actual_amt, sale_amt, sale_amt - (sub_amt - return_amt) as plus_amt,
                                    tax, tax_amt, main_supcust, sup_name, item_clsno, item_clsname, item_brand, item_brandname
                               FROM (SELECT t_pm_sheet_detail.item_no, t_bd_item_info.item_subno, t_bd_item_info.item_name, t_bd_item_info.item_size, t_bd_item_info.unit_no,
                                    sum(case t_pm_sheet_master.trans_no when 'PI' then t_pm_sheet_detail.real_qty else 0 end) as real_qty,
                                    sum(case t_pm_sheet_master.trans_no when 'PI' then t_pm_sheet_detail.sub_amt else 0 end) as sub_amt,
                                    sum(case t_pm_sheet_master.trans_no when 'RO' then t_pm_sheet_detail.real_qty else 0 end) as return_qty,
                                    sum(case t_pm_sheet_master.trans_no when 'RO' then t_pm_sheet_detail.sub_amt else 0 end) as return_amt,
                                    sum(case when t_pm_sheet_master.trans_no = 'PI' and isnull(t_pm_sheet_detail.valid_price, 0) = 0 then t_pm_sheet_detail.real_qty else 0 end) as give_qty,
                                    sum(case t_pm_sheet_master.trans_no when 'RO' then -1 else 1 end * t_pm_sheet_detail.real_qty * isnull(t_bd_item_info.sale_price, 0)) as sale_amt,
                                    max(t_pm_sheet_detail.tax) as tax,
                                    sum(case t_pm_sheet_master.trans_no when 'RO' then -1 else 1 end * t_pm_sheet_detail.sub_amt * isnull(t_pm_sheet_detail.tax, 0) / (1 + isnull(t_pm_sheet_detail.tax, 0))) as tax_amt,
                                    t_bd_item_info.main_supcust, max(t_bd_supcust_info.sup_name) as sup_name, t_bd_item_info.item_clsno,
                                    (select item_clsname from t_bd_item_cls where item_clsno = t_bd_item_info.item_clsno) as item_clsname,
                                    t_bd_item_info.item_brand, (select item_brandname from t_bd_item_brand where item_brandno = t_bd_item_info.item_brand) as item_brandname ");
            strSql.Append(PurchaseFrom);
            strSql.Append(GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model));
            strSql.Append(@" group by t_pm_sheet_detail.item_no, t_bd_item_info.item_subno, t_bd_item_info.item_name, t_bd_item_info.item_size, t_bd_item_info.unit_no,
                                      t_bd_item_info.main_supcust, t_bd_item_info.item_clsno, t_bd_item_info.item_brand) t ");
            dataModel.OrderStr = " item_no asc ";
            return GCommonDal.GetPagingData(dataModel, strSql.ToString(), GetParam(model));
        }

        /// <summary>
        /// 采购商品明细：已审核的进货与退货单的商品行
        /// </summary>
        public DataTable GetPurItemDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@" SELECT t_pm_sheet_master.branch_no, (select branch_name from t_bd_branch_info where branch_no = t_pm_sheet_master.branch_no) as branch_name,
                                    t_pm_sheet_master.sheet_no, t_pm_sheet_master.trans_no, t_pm_sheet_master.oper_date, t_pm_sheet_master.supcust_no, t_bd_supcust_info.sup_name,
                                    t_pm_sheet_detail.item_no, t_bd_item_info.item_subno, t_bd_item_info.item_name, t_bd_item_info.item_size, t_bd_item_info.unit_no,
                                    t_pm_sheet_detail.valid_price, t_pm_sheet_detail.real_qty, t_pm_sheet_detail.sub_amt,
                                    case when isnull(t_pm_sheet_detail.valid_price, 0) = 0 then t_pm_sheet_detail.real_qty else 0 end as give_qty,
                                    t_bd_item_info.item_clsno, (select item_clsname from t_bd_item_cls where item_clsno = t_bd_item_info.item_clsno) as item_clsname,
                                    t_bd_item_info.item_brand, (select item_brandname from t_bd_item_brand where item_brandno = t_bd_item_info.item_brand) as item_brandname,
                                    t_pm_sheet_detail.memo, t_pm_sheet_master.memo as memo1 ");
            strSql.Append(PurchaseFrom);
            strSql.Append(GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model));
            dataModel.OrderStr = " sheet_no asc ";
            return GCommonDal.GetPagingData(dataModel, strSql.ToString(), GetParam(model));
        }

        /// <summary>
        /// 补货分析：门店商品的库存、本周（近7天）、上周与近四周平均销量、在途（已审未收的直调出库）与安全库存（库存指标下限），
        /// 可售天数按四周日均销量，建议订量补足四周平均加安全库存减库存与在途
        /// </summary>
        public DataTable GetReplenishmentAnalysisData(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@" SELECT t.*,
                                    case when avg_4week_saleqty > 0 then stock_qty * 7 / avg_4week_saleqty else 0 end as can_sele_days,
                                    case when avg_4week_saleqty + safe_qty - stock_qty - route_qty > 0 then avg_4week_saleqty + safe_qty - stock_qty - route_qty else 0 end as advise_stock
                               FROM (SELECT t_im_branch_stock.branch_no, left(t_bd_item_info.item_clsno, 2) as item_clsno0,
                                    (select item_clsname from t_bd_item_cls where item_clsno = left(t_bd_item_info.item_clsno, 2)) as item_kbname,
                                    t_bd_item_info.item_clsno, (select item_clsname from t_bd_item_cls where item_clsno = t_bd_item_info.item_clsno) as item_clsname,
                                    t_bd_item_info.item_subno, (select item_brandname from t_bd_item_brand where item_brandno = t_bd_item_info.item_brand) as item_brandname,
                                    t_im_branch_stock.item_no, t_bd_item_info.item_name, t_bd_item_info.po_cycle, t_bd_item_info.purchase_spec, t_bd_item_info.unit_no, t_bd_item_info.item_size,
                                    isnull(t_im_branch_stock.stock_qty, 0) as stock_qty,
                                    isnull((select sum(sale_qnty) from t_rm_saleflow where branch_no = t_im_branch_stock.branch_no and item_no = t_im_branch_stock.item_no
                                            and oper_date >= dateadd(day, -14, getdate()) and oper_date < dateadd(day, -7, getdate())), 0) as prev_week_saleqty,
                                    isnull((select sum(sale_qnty) from t_rm_saleflow where branch_no = t_im_branch_stock.branch_no and item_no = t_im_branch_stock.item_no
                                            and oper_date >= dateadd(day, -28, getdate())), 0) / 4 as avg_4week_saleqty,
                                    isnull((select sum(sale_qnty) from t_rm_saleflow where branch_no = t_im_branch_stock.branch_no and item_no = t_im_branch_stock.item_no
                                            and oper_date >= dateadd(day, -7, getdate())), 0) as cur_week_saleqty,
                                    isnull((select sum(d.real_qty) from t_im_sheet_master m, t_im_sheet_detail d where m.sheet_no = d.sheet_no and m.trans_no = 'DO' and m.approve_flag = '1'
                                            and m.d_branch_no = t_im_branch_stock.branch_no and d.item_no = t_im_branch_stock.item_no
                                            and not exists (select 1 from t_im_sheet_master i where i.trans_no = 'DI' and i.voucher_no = m.sheet_no and i.approve_flag = '1')), 0) as route_qty,
                                    isnull((select min_qty from t_im_stock_target where branch_no = t_im_branch_stock.branch_no and item_no = t_im_branch_stock.item_no), 0) as safe_qty
                               FROM t_im_branch_stock
                               left join t_bd_item_info on t_bd_item_info.item_no = t_im_branch_stock.item_no
                               WHERE t_im_branch_stock.branch_no like @branchNo
                                 and t_im_branch_stock.item_no like @itemNo
                                 and t_bd_item_info.item_clsno like @ItemClsNo ");
            strSql.Append(GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model));
            strSql.Append(" ) t ");
            dataModel.OrderStr = " item_no asc ";
            return GCommonDal.GetPagingData(dataModel, strSql.ToString(), GetParam(model));
        }
    }
}
