using System.Data;
using System.Data.SqlClient;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.DAL.Common;

namespace EVMETOR.FOOD.DAL
{
    public partial class RptQueryDal
    {
        /// <summary>
        /// 商品配货明细(PH015)：已审核的调货申请单（t_im_sheet_master，trans_no 'DY'；branch_no 发货仓库，
        /// d_branch_no 要货仓库）的明细，列为 FrmDcmReplenishDetails 所示：要货 real_qty、发货 order_qty，单据数量与金额
        /// </summary>
        public DataTable GetReplenishDetails(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            string sql = @"SELECT m.branch_no,
                                  branch_name = (select branch_name from t_bd_branch_info where branch_no = m.branch_no),
                                  m.d_branch_no,
                                  d_branch_name = (select branch_name from t_bd_branch_info where branch_no = m.d_branch_no),
                                  m.sheet_no, m.voucher_no, d.item_no, i.item_subno, i.item_name, i.item_clsno,
                                  item_clsname = (select item_clsname from t_bd_item_cls where item_clsno = i.item_clsno),
                                  i.item_brand,
                                  brand_name = (select item_brandname from t_bd_item_brand where item_brandno = i.item_brand),
                                  d.orgi_price, d.valid_price, sale_price = isnull(d.sale_price, i.sale_price),
                                  d.real_qty as dy_qty, d.real_qty * d.valid_price as dy_amt,
                                  d.order_qty as do_qty, d.order_qty * d.valid_price as do_amt,
                                  d.real_qty, d.sub_amt, i.item_size, i.unit_no, m.work_date, m.oper_id,
                                  oper_name = (select top 1 oper_name from t_sys_operator where oper_id = m.oper_id),
                                  m.oper_date
                             FROM t_im_sheet_master m, t_im_sheet_detail d, t_bd_item_info i
                            WHERE d.sheet_no = m.sheet_no and d.item_no = i.item_no and m.trans_no = 'DY' and m.approve_flag = '1'
                              and m.work_date between @beginDate and @endDate
                              and m.branch_no like @branch_no and m.d_branch_no like @d_branch_no
                              and i.item_no like @item_no and i.item_clsno like @item_clsno and i.item_brand like @item_brand"
                + GetGrantSQL(null, "i", "i", model);
            SqlParameter[] parameters = {
                new SqlParameter("@beginDate", model.BeginDate),
                new SqlParameter("@endDate", model.EndDate),
                new SqlParameter("@branch_no", model.BranchNo + "%"),
                new SqlParameter("@d_branch_no", model.D_branchNo + "%"),
                new SqlParameter("@item_no", model.ItemNo + "%"),
                new SqlParameter("@item_clsno", model.ItemClsNo + "%"),
                new SqlParameter("@item_brand", model.BrandNo + "%")
            };
            return GCommonDal.GetPagingData(dataModel, sql, parameters);
        }
        /// <summary>
        /// 单据流转状态(PH017)：已审核的调货申请单，每单一行，状态 order_status、到货 in_flag 以文字显示
        /// </summary>
        public DataTable GetDYSheetState(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            string sql = @"SELECT m.branch_no,
                                  branch_name = (select branch_name from t_bd_branch_info where branch_no = m.branch_no),
                                  m.d_branch_no,
                                  d_branch_name = (select branch_name from t_bd_branch_info where branch_no = m.d_branch_no),
                                  convert(char(10), m.work_date, 121) as work_date, m.sheet_no, m.valid_date, m.memo,
                                  isnull(m.print_num, 0) as print_num,
                                  (CASE m.order_status WHEN '0' THEN '待处理' WHEN '1' THEN '部分发货' WHEN '2' THEN '全部发货' WHEN '6' THEN '正在处理'
                                                       WHEN '3' THEN '部分收货' WHEN '5' THEN '已终止' ELSE '全部收货' END) order_status,
                                  (CASE m.in_flag WHEN '2' THEN '全部到货' WHEN '1' THEN '部分到货' WHEN '5' THEN '已终止' ELSE '未到货' END) in_flag
                             FROM t_im_sheet_master m
                            WHERE m.trans_no = 'DY' and m.approve_flag = '1'
                              and m.work_date between @beginDate and @endDate
                              and m.branch_no like @branch_no and m.d_branch_no like @d_branch_no
                              and m.sheet_no like @sheet_no";
            SqlParameter[] parameters = {
                new SqlParameter("@beginDate", model.BeginDate),
                new SqlParameter("@endDate", model.EndDate),
                new SqlParameter("@branch_no", model.BranchNo + "%"),
                new SqlParameter("@d_branch_no", model.D_branchNo + "%"),
                new SqlParameter("@sheet_no", model.SheetNo + "%")
            };
            return GCommonDal.GetPagingData(dataModel, sql, parameters);
        }

        /// <summary>
        /// 商品调入统计(PH019)：已审核的调货申请单的明细，到货率为到货 come_num / 要货 real_qty；
        /// 列 branch_no 为要货仓库（d_branch_no）、d_branch_no 为发货仓库（branch_no），配送库存取发货仓库下 trade_type '5' 的库存
        /// </summary>
        public DataTable GetInItemAnalyse(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            string sql = @"SELECT branch_no = m.d_branch_no,
                                  branch_name = (select branch_name from t_bd_branch_info where branch_no = m.d_branch_no),
                                  d_branch_no = m.branch_no,
                                  d_branch_name = (select branch_name from t_bd_branch_info where branch_no = m.branch_no),
                                  convert(char(10), m.work_date, 121) as work_date, m.sheet_no,
                                  order_status = (CASE m.order_status WHEN '0' THEN '待处理' WHEN '1' THEN '部分发货' WHEN '2' THEN '全部发货'
                                                  WHEN '3' THEN '部分收货' WHEN '6' THEN '正在处理' WHEN '5' THEN '已终止' ELSE '全部收货' END),
                                  m.valid_date, d.item_no, d.order_qty, d.real_qty,
                                  cy_qty = isnull(d.real_qty, 0) - isnull(d.come_num, 0),
                                  dh_pr = (CASE WHEN isnull(d.real_qty, 0) = 0 THEN 0 ELSE isnull(d.come_num, 0) / isnull(d.real_qty, 0) END),
                                  i.item_subno, i.item_name, i.item_clsno,
                                  item_clsname = (select item_clsname from t_bd_item_cls where item_clsno = i.item_clsno),
                                  brand_name = (select item_brandname from t_bd_item_brand where item_brandno = i.item_brand),
                                  i.item_size, i.price, i.sale_price, i.main_supcust, i.purchase_spec, i.item_stock,
                                  stock_qty = isnull((select sum(stock_qty) from t_im_branch_stock
                                                       where item_no = d.item_no and branch_no like rtrim(m.branch_no) + '%'
                                                         and branch_no in (select branch_no from t_bd_branch_info where branch_no like rtrim(m.branch_no) + '%' and trade_type = '5')), 0),
                                  d.come_num, i.unit_no, m.confirm_man, i.pur_unit
                             FROM t_im_sheet_master m, t_im_sheet_detail d, t_bd_item_info i
                            WHERE d.sheet_no = m.sheet_no and d.item_no = i.item_no and m.trans_no = 'DY' and m.approve_flag = '1'
                              and (isnull(m.order_status, '0') <> '5' or isnull(d.order_qty, 0) <> 0)
                              and m.work_date between @beginDate and @endDate
                              and m.branch_no like @branch_no and m.d_branch_no like @d_branch_no
                              and d.item_no like @item_no and i.item_clsno like @item_clsno"
                + GetGrantSQL(string.Empty, "i", "i", model);
            SqlParameter[] parameters = {
                new SqlParameter("@beginDate", model.BeginDate),
                new SqlParameter("@endDate", model.EndDate),
                new SqlParameter("@branch_no", model.BranchNo + "%"),
                new SqlParameter("@d_branch_no", model.D_branchNo + "%"),
                new SqlParameter("@item_no", model.ItemNo + "%"),
                new SqlParameter("@item_clsno", model.ItemClsNo + "%")
            };
            return GCommonDal.GetPagingData(dataModel, sql, parameters);
        }

        /// <summary>
        /// 配货追踪单据(PH004)：每个要货门店（d_branch_no，非总部）与商品一行，要货数量与金额、本店库存
        /// </summary>
        public DataTable GetReplenishTraceStore(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            string sql = @"SELECT d.item_no, b.branch_no, b.branch_name, i.item_subno, i.item_name, i.item_clsno,
                                  item_clsname = (select item_clsname from t_bd_item_cls where item_clsno = i.item_clsno),
                                  brand_name = (select item_brandname from t_bd_item_brand where item_brandno = i.item_brand),
                                  i.item_size, i.price, i.sale_price, i.main_supcust,
                                  sum(d.real_qty * d.valid_price) as sub_amt,
                                  sum(d.real_qty) as real_qty,
                                  stock_qty = isnull((select sum(stock_qty) from t_im_branch_stock where item_no = d.item_no and branch_no = b.branch_no), 0),
                                  i.unit_no, i.pur_unit
                             FROM t_im_sheet_master m, t_im_sheet_detail d, t_bd_item_info i, t_bd_branch_info b
                            WHERE d.sheet_no = m.sheet_no and d.item_no = i.item_no and m.d_branch_no = b.branch_no
                              and m.trans_no = 'DY' and m.approve_flag = '1'
                              and (isnull(m.order_status, '0') <> '5' or isnull(d.order_qty, 0) <> 0)
                              and not b.property = '1'
                              and m.work_date between @beginDate and @endDate
                              and m.branch_no like @branch_no and m.d_branch_no like @d_branch_no
                              and d.item_no like @item_no and i.item_clsno like @item_clsno and i.item_brand like @item_brand"
                + GetGrantSQL(null, "i", "i", model)
                + @" GROUP BY d.item_no, b.branch_no, b.branch_name, i.item_subno, i.item_name, i.item_clsno, i.item_brand, i.item_size,
                              i.price, i.sale_price, i.main_supcust, i.unit_no, i.pur_unit";
            SqlParameter[] parameters = {
                new SqlParameter("@beginDate", model.BeginDate),
                new SqlParameter("@endDate", model.EndDate),
                new SqlParameter("@branch_no", model.BranchNo + "%"),
                new SqlParameter("@d_branch_no", model.D_branchNo + "%"),
                new SqlParameter("@item_no", model.ItemNo + "%"),
                new SqlParameter("@item_clsno", model.ItemClsNo + "%"),
                new SqlParameter("@item_brand", model.BrandNo + "%")
            };
            return GCommonDal.GetPagingData(dataModel, sql, parameters);
        }

        /// <summary>
        /// 分类出入库统计(PH014)：每个发货、要货仓库与类别一行，要货 real_qty、发货 order_qty 的数量与金额（按 valid_price）
        /// </summary>
        public DataTable GetClsAnalyse(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return GetDYAnalyse(model, dataModel, true);
        }

        /// <summary>
        /// 店铺出入库统计(PH013)：同分类出入库统计，只按发货、要货仓库汇总
        /// </summary>
        public DataTable GetBranchAnalyse(SheetQueryParamsEntity model, PagingDataModel dataModel)
        {
            return GetDYAnalyse(model, dataModel, false);
        }

        private DataTable GetDYAnalyse(SheetQueryParamsEntity model, PagingDataModel dataModel, bool byCls)
        {
            string sql = @"SELECT m.d_branch_no,
                                  d_branch_name = (select branch_name from t_bd_branch_info where branch_no = m.d_branch_no),
                                  m.branch_no,
                                  branch_name = (select branch_name from t_bd_branch_info where branch_no = m.branch_no),"
                + (byCls ? @" i.item_clsno, item_clsname = (select item_clsname from t_bd_item_cls where item_clsno = i.item_clsno)," : string.Empty)
                + @"      sum(d.order_qty) as do_qty, sum(d.order_qty * d.valid_price) as do_amt,
                                  sum(d.real_qty * d.valid_price) as dy_amt, sum(d.real_qty) as dy_qty
                             FROM t_im_sheet_master m, t_im_sheet_detail d, t_bd_item_info i
                            WHERE d.sheet_no = m.sheet_no and d.item_no = i.item_no and m.trans_no = 'DY' and m.approve_flag = '1'
                              and (isnull(m.order_status, '0') <> '5' or isnull(d.order_qty, 0) <> 0)
                              and m.work_date between @beginDate and @endDate
                              and m.branch_no like @branch_no and m.d_branch_no like @d_branch_no"
                + (byCls ? " and i.item_clsno like @item_clsno" + GetGrantSQL(null, "i", "i", model) : string.Empty)
                + " GROUP BY m.d_branch_no, m.branch_no" + (byCls ? ", i.item_clsno" : string.Empty);
            SqlParameter[] parameters = {
                new SqlParameter("@beginDate", model.BeginDate),
                new SqlParameter("@endDate", model.EndDate),
                new SqlParameter("@branch_no", model.BranchNo + "%"),
                new SqlParameter("@d_branch_no", model.D_branchNo + "%"),
                new SqlParameter("@item_clsno", model.ItemClsNo + "%")
            };
            return GCommonDal.GetPagingData(dataModel, sql, parameters);
        }
    }
}
