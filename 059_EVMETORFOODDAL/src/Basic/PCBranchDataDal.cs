using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Data.SqlClient;
using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 分店调价数据（t_pc_branch_data）
    /// </summary>
    public class PCBranchDataDal : EntityDal<t_pc_branch_data>
    {
        public PCBranchDataDal() : base("flow_no") { }

        /// <summary>
        /// 删除调价单发往某分店的数据
        /// </summary>
        public void DelData(string sheetNo, string branchNo)
        {
            DBHelper.ExecuteSql("delete from t_pc_branch_data where sheet_no = @sheet_no and branch_no = @branch_no",
                new SqlParameter("@sheet_no", sheetNo ?? string.Empty),
                new SqlParameter("@branch_no", branchNo ?? string.Empty));
        }
    }
}
