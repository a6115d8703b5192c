using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:IMPdjinDal (table t_im_pdjin, key sheet_no,item_no)
    /// </summary>
    public class IMPdjinDal : TableDal
    {
        public IMPdjinDal()
            : base(typeof(t_im_pdjin), "sheet_no", "item_no")
        {
        }

        /// <summary>
        /// 保存盘点机传入的数据
        /// </summary>
        public bool PDJ_t_im_pdjin(System.Collections.Generic.List<t_im_pdjin> lst)
        {
            if (lst == null || lst.Count == 0)
                return true;
            return ReplaceRows("sheet_no = @sheet_no", new[] { new SqlParameter("@sheet_no", lst[0].sheet_no ?? string.Empty) }, lst);
        }

        /// <summary>
        /// 本店一类（sheet_type 为 sheet_flag）盘点机数据
        /// </summary>
        public DataTable Sel_t_im_pdjin(string branNo, string sheet_type)
        {
            return DBHelper.GetData("select * from t_im_pdjin where branch_no = @branch_no and sheet_flag = @sheet_flag order by sheet_no, flow_id",
                new SqlParameter("@branch_no", branNo ?? string.Empty), new SqlParameter("@sheet_flag", sheet_type ?? string.Empty));
        }

        /// <summary>
        /// 记下盘点机数据已生成的单据
        /// </summary>
        public bool Update_t_im_pdjin(string sheet_no, int sheet_flag, string ref_sheet_no)
        {
            return DBHelper.ExecuteSql("update t_im_pdjin set sheet_flag = @sheet_flag, ref_sheetno = @ref_sheetno where sheet_no = @sheet_no",
                new SqlParameter("@sheet_flag", sheet_flag.ToString()), new SqlParameter("@ref_sheetno", ref_sheet_no ?? string.Empty),
                new SqlParameter("@sheet_no", sheet_no ?? string.Empty)) > 0;
        }
    }
}
