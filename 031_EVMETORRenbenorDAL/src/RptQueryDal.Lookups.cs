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
        /// 采购商品统计：已审核的进货与退货按商品合计（退货记负）
        /// </summary>
        public DataTable GetPurItemSummary(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@" SELECT t_pm_sheet_detail.item_no, t_bd_item_info.item_subno, t_bd_item_info.item_name, t_bd_item_info.unit_no, t_bd_item_info.item_clsno,
                                    sum(case t_pm_sheet_master.trans_no when 'RO' then -t_pm_sheet_detail.real_qty else t_pm_sheet_detail.real_qty end) as real_qty,
                                    sum(case t_pm_sheet_master.trans_no when 'RO' then -t_pm_sheet_detail.sub_amt else t_pm_sheet_detail.sub_amt end) as sub_amt ");
            strSql.Append(PurchaseFrom);
            strSql.Append(GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model));
            strSql.Append(@" group by t_pm_sheet_detail.item_no, t_bd_item_info.item_subno, t_bd_item_info.item_name, t_bd_item_info.unit_no, t_bd_item_info.item_clsno");
            dataModel.OrderStr = " item_no asc ";
            return GCommonDal.GetPagingData(dataModel, strSql.ToString(), GetParam(model));
        }

        /// <summary>
        /// 采购商品明细：已审核的进货与退货单的商品行
        /// </summary>
        public DataTable GetPurItemDetail(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@" SELECT t_pm_sheet_master.sheet_no, t_pm_sheet_master.trans_no, t_pm_sheet_master.oper_date, t_pm_sheet_master.supcust_no, t_bd_supcust_info.sup_name,
                                    t_pm_sheet_detail.item_no, t_bd_item_info.item_subno, t_bd_item_info.item_name, t_bd_item_info.unit_no,
                                    t_pm_sheet_detail.valid_price, t_pm_sheet_detail.real_qty, t_pm_sheet_detail.sub_amt ");
            strSql.Append(PurchaseFrom);
            strSql.Append(GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model));
            dataModel.OrderStr = " sheet_no asc ";
            return GCommonDal.GetPagingData(dataModel, strSql.ToString(), GetParam(model));
        }

        /// <summary>
        /// 补货分析：门店商品的库存与期间销售，库存低于期间销量时建议补足差额
        /// </summary>
        public DataTable GetReplenishmentAnalysisData(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@" SELECT t_im_branch_stock.branch_no, t_im_branch_stock.item_no, t_bd_item_info.item_subno, t_bd_item_info.item_name, t_bd_item_info.unit_no,
                                    t_im_branch_stock.stock_qty, isnull(s.sale_qnty, 0) as sale_qnty,
                                    case when isnull(s.sale_qnty, 0) > t_im_branch_stock.stock_qty then isnull(s.sale_qnty, 0) - t_im_branch_stock.stock_qty else 0 end as suggest_qty
                               FROM t_im_branch_stock
                               left join t_bd_item_info on t_bd_item_info.item_no = t_im_branch_stock.item_no
                               left join (select item_no, sum(sale_qnty) as sale_qnty from t_rm_saleflow
                                          where branch_no like @branchNo and oper_date >= @beginDate and oper_date <= @endDate group by item_no) s
                                      on s.item_no = t_im_branch_stock.item_no
                               WHERE t_im_branch_stock.branch_no like @branchNo
                                 and t_im_branch_stock.item_no like @itemNo
                                 and t_bd_item_info.item_clsno like @ItemClsNo ");
            strSql.Append(GetGrantSQL(null, "t_bd_item_info", "t_bd_item_info", model));
            dataModel.OrderStr = " item_no asc ";
            return GCommonDal.GetPagingData(dataModel, strSql.ToString(), GetParam(model));
        }
    }
}
