using System.Data;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:IMSheetMasterDal (sheet master t_im_sheet_master, detail t_im_sheet_detail)
    /// </summary>
    public class IMSheetMasterDal : TableSheetDal
    {
        public IMSheetMasterDal() : base(typeof(t_im_sheet_master), "t_im_sheet_detail") { }

        /// <summary>
        /// The detail lines with their retail amount (sale_amt, quantity times retail price), which
        /// the transfer sheets show and set.
        /// </summary>
        public override DataTable GetDetailsBySheetNo(string strSheetNo)
        {
            DataTable dt = base.GetDetailsBySheetNo(strSheetNo);
            dt.Columns.Add("sale_amt", typeof(decimal));
            // 库存：录入商品时由商品资料填入（店间直调等单据显示）
            if (!dt.Columns.Contains("stock_qty"))
                dt.Columns.Add("stock_qty", typeof(decimal));
            foreach (DataRow row in dt.Rows)
                row["sale_amt"] = (row["real_qty"] as decimal? ?? 0m) * (row["sale_price"] as decimal? ?? 0m);
            return dt;
        }

        /// <summary>
        /// 除本单外是否已有单据引用了这张原单
        /// </summary>
        public bool ExistsVoucherNo(string voucher_no, string sheet_no)
        {
            return DBHelper.Exists("select count(1) from t_im_sheet_master where voucher_no = @voucher_no and sheet_no <> @sheet_no",
                new SqlParameter("@voucher_no", voucher_no ?? string.Empty), new SqlParameter("@sheet_no", sheet_no ?? string.Empty));
        }

        private DataTable DetailsWithStock(string sheet_no, string stock_no)
        {
            return DBHelper.GetData(@"select d.*, i.item_subno, i.item_name, i.unit_no, i.item_size, isnull(s.stock_qty, 0) as stock_qty
                                      from t_im_sheet_detail d left join t_bd_item_info i on d.item_no = i.item_no
                                      left join t_im_branch_stock s on s.item_no = d.item_no and s.branch_no = @stock_no
                                      where d.sheet_no = @sheet_no",
                new SqlParameter("@sheet_no", sheet_no ?? string.Empty),
                new SqlParameter("@stock_no", (stock_no ?? string.Empty).Trim().Length == 3 ? stock_no.Trim() + "001" : (stock_no ?? string.Empty).Trim()));
        }

        /// <summary>
        /// 按原单（订单）生成配送/调拨单的明细，带调出机构的库存
        /// </summary>
        public DataTable SheetByOrder(string voucher_no, string frombranchNo, string tobranchNo, string loginbranchNo)
        {
            return DetailsWithStock(voucher_no, string.IsNullOrEmpty(frombranchNo) ? loginbranchNo : frombranchNo);
        }

        /// <summary>
        /// 单据明细，带该机构的库存
        /// </summary>
        public DataTable GetDetailsBySheetNo1(string sheet_no, string branch_no)
        {
            return DetailsWithStock(sheet_no, branch_no);
        }

        /// <summary>
        /// 单据明细（按录入顺序）
        /// </summary>
        public DataTable GetDetailsBySheetNo2(string sheet_no)
        {
            return DBHelper.GetData(@"select d.*, i.item_subno, i.item_name, i.unit_no, i.item_size
                                      from t_im_sheet_detail d left join t_bd_item_info i on d.item_no = i.item_no
                                      where d.sheet_no = @sheet_no order by d.flow_id", GetSheetParamete(sheet_no));
        }
    }
}
