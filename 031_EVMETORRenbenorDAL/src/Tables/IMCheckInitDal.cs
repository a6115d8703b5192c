using System.Data;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:IMCheckInitDal (sheet master t_im_check_init, detail t_im_check_sum)
    /// </summary>
    public class IMCheckInitDal : TableSheetDal
    {
        public IMCheckInitDal() : base(typeof(t_im_check_init), "t_im_check_sum") { }

        /// <summary>
        /// 本店已审核、未结束的盘点批次
        /// </summary>
        public DataTable GetInitSheetNo(string branchNo)
        {
            return DBHelper.GetData("select * from t_im_check_init where branch_no like @branch_no and approve_flag = '1' order by sheet_no desc",
                new SqlParameter("@branch_no", (branchNo ?? string.Empty).Trim() + "%"));
        }

        /// <summary>
        /// 属于一个盘点批次的盘点单
        /// </summary>
        public DataTable GetInitCheckNo(string sheet_no)
        {
            return DBHelper.GetData("select * from t_im_check_master where check_no = @sheet_no order by sheet_no", new SqlParameter("@sheet_no", sheet_no ?? string.Empty));
        }

        /// <summary>
        /// 盘点批号的明细（各商品的账面与盘点数）连同仓库名称、商品的类别与品牌，差异原因 code_id 存于 memo
        /// </summary>
        public override DataTable GetDetailsBySheetNo(string strSheetNo)
        {
            return DBHelper.GetData(@"select d.*, d.memo as code_id, b.branch_name, i.item_clsno, c.item_clsname, i.item_brand, r.item_brandname, i.item_subno, i.item_name, i.unit_no
                                      from t_im_check_sum d left join t_bd_item_info i on i.item_no = d.item_no
                                      left join t_bd_item_cls c on c.item_clsno = i.item_clsno left join t_bd_item_brand r on r.item_brandno = i.item_brand
                                      left join t_bd_branch_info b on b.branch_no = d.branch_no
                                      where d.sheet_no = @sheet_no order by d.item_no", GetSheetParamete(strSheetNo));
        }

        /// <summary>
        /// 批次保存后记下盘点范围内各商品的账面库存：range 为 1 时按类别/品牌（clsBrand 前缀，tempStr 为 'cls' 或 'brand'），否则全部商品
        /// </summary>
        public void CheckInitAfterSave(string checkNo, string range, string branchNo, string clsBrand, string tempStr)
        {
            string filter = range == "1" ? (tempStr == "brand" ? " and i.item_brand like @cls " : " and i.item_clsno like @cls ") : string.Empty;
            DBHelper.ExecuteSql("delete from t_im_check_sum where sheet_no = @sheet_no; insert into t_im_check_sum (sheet_no, branch_no, item_no, stock_qty) "
                + "select @sheet_no, @branch_no, i.item_no, isnull(s.stock_qty, 0) from t_bd_item_info i left join t_im_branch_stock s on s.item_no = i.item_no and s.branch_no = @branch_no where 1 = 1 " + filter,
                new SqlParameter("@sheet_no", checkNo ?? string.Empty), new SqlParameter("@branch_no", branchNo ?? string.Empty),
                new SqlParameter("@cls", (clsBrand ?? string.Empty).Trim() + "%"));
        }
    }
}
