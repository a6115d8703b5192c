using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.FOOD.DAL.Common;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 分店（t_bd_branch_info）
    /// </summary>
    public class BDBranchInfoDal : EntityDal<t_bd_branch_info>
    {
        public BDBranchInfoDal() : base("branch_no") { }

        public DataTable GetBranchInfo()
        {
            return DBHelper.GetData("select * from t_bd_branch_info order by branch_no");
        }

        public DataTable GetBranchInfo(string branch_no)
        {
            return DBHelper.GetData("select * from t_bd_branch_info where branch_no = @branch_no",
                new SqlParameter("@branch_no", branch_no ?? string.Empty));
        }

        /// <summary>
        /// 本店及其下属分店（编号以本店编号开头）
        /// </summary>
        public DataTable GetCurrentBranch(string banchNo)
        {
            return DBHelper.GetData("select * from t_bd_branch_info where branch_no like @branch_no + '%' order by branch_no",
                new SqlParameter("@branch_no", banchNo ?? string.Empty));
        }
    }
}
