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
    }
}
