using System.Data;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:QBSheetMasterDal (sheet master t_rm_gift_sheet_master, detail t_rm_gift_sheet_detail)
    /// </summary>
    public class QBSheetMasterDal : TableSheetDal
    {
        public QBSheetMasterDal() : base(typeof(t_rm_gift_sheet_master), "t_rm_gift_sheet_detail") { }

        /// <summary>
        /// The sheet's coupon lines (no item columns): the coupon number as the grid's
        /// giftcert_no and its class name as gift_type_name.
        /// </summary>
        public override DataTable GetDetailsBySheetNo(string strSheetNo)
        {
            return DBHelper.GetData(@"select d.*, d.gift_from as giftcert_no, c.gift_cls_name as gift_type_name
                                      from t_rm_gift_sheet_detail d left join t_rm_gift_cls c on d.gift_type = c.gift_cls_no
                                      where d.sheet_no = @sheet_no", GetSheetParamete(strSheetNo));
        }

        /// <summary>
        /// 往来单位在本店的单据
        /// </summary>
        public DataTable GetSupCustSheet(string supCustNo, string branchNo)
        {
            return DBHelper.GetData("select * from t_rm_gift_sheet_master where cust_no = @supcust_no and branch_no like @branch_no order by sheet_no desc",
                new SqlParameter("@supcust_no", supCustNo ?? string.Empty), new SqlParameter("@branch_no", (branchNo ?? string.Empty).Trim() + "%"));
        }

        /// <summary>
        /// 往来单位是否有未审核的单据，有则给出其单号
        /// </summary>
        public bool ExistsNotApproveSheet(string supcust_no, out string sheet_no)
        {
            sheet_no = Text(DBHelper.GetSingle("select top 1 sheet_no from t_rm_gift_sheet_master where cust_no = @supcust_no and isnull(approve_flag, '0') = '0'",
                new SqlParameter("@supcust_no", supcust_no ?? string.Empty)));
            return sheet_no.Length > 0;
        }

        private static string Text(object v)
        {
            return v == null || v == System.DBNull.Value ? string.Empty : v.ToString().Trim();
        }
    }
}
