using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:PCBranchDataDal (table t_pc_branch_data, key flow_no)
    /// </summary>
    public class PCBranchDataDal : TableDal
    {
        public PCBranchDataDal()
            : base(typeof(t_pc_branch_data), "flow_no")
        {
        }

        /// <summary>
        /// 删除一张调价单发往一个分店的数据
        /// </summary>
        public void DelData(string sheetNo, string branchNo)
        {
            DBHelper.ExecuteSql("delete from t_pc_branch_data where sheet_no = @sheet_no and branch_no = @branch_no",
                new SqlParameter("@sheet_no", sheetNo ?? string.Empty), new SqlParameter("@branch_no", branchNo ?? string.Empty));
        }
    }
}
