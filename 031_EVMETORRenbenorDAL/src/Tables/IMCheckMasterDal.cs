using System.Data;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:IMCheckMasterDal (sheet master t_im_check_master, detail t_im_check_detail)
    /// </summary>
    public class IMCheckMasterDal : TableSheetDal
    {
        public IMCheckMasterDal() : base(typeof(t_im_check_master), "t_im_check_detail") { }

        /// <summary>
        /// 盘点批次开始时一个商品的账面库存（t_im_check_sum）
        /// </summary>
        public decimal GetCheckRenbenorStock(string sheet_no, string branch_no, string item_no)
        {
            object v = DBHelper.GetSingle("select stock_qty from t_im_check_sum where sheet_no = @sheet_no and branch_no = @branch_no and item_no = @item_no",
                new SqlParameter("@sheet_no", sheet_no ?? string.Empty), new SqlParameter("@branch_no", branch_no ?? string.Empty), new SqlParameter("@item_no", item_no ?? string.Empty));
            return v == null || v == System.DBNull.Value ? 0m : System.Convert.ToDecimal(v);
        }
    }
}
