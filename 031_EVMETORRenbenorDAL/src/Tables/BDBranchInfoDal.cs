using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:BDBranchInfoDal (table t_bd_branch_info, key branch_no)
    /// </summary>
    public class BDBranchInfoDal : TableDal
    {
        public BDBranchInfoDal()
            : base(typeof(t_bd_branch_info), "branch_no")
        {
        }

        /// <summary>
        /// 取一个机构的信息（branch_no 为 3 位分店或 6 位仓库编码）
        /// </summary>
        public DataTable GetBranchInfo(string branch_no)
        {
            return DBHelper.GetData("select * from t_bd_branch_info where branch_no = @branch_no",
                new SqlParameter("@branch_no", branch_no ?? string.Empty));
        }

        /// <summary>
        /// 全部机构，按编码排序
        /// </summary>
        public DataTable GetBranchInfo()
        {
            return DBHelper.GetData("select * from t_bd_branch_info order by branch_no");
        }

        /// <summary>
        /// 本店及其下属的仓库（编码以本店编码开头）
        /// </summary>
        public DataTable GetCurrentBranch(string banchNo)
        {
            return DBHelper.GetData("select * from t_bd_branch_info where branch_no like @branch_no order by branch_no",
                new SqlParameter("@branch_no", (banchNo ?? string.Empty).Trim() + "%"));
        }
    }
}
