using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:RMFunctionDal (table t_rm_function, key branch_no,func_id)
    /// </summary>
    public class RMFunctionDal : TableDal
    {
        public RMFunctionDal()
            : base(typeof(t_rm_function), "branch_no", "func_id")
        {
        }

        /// <summary>
        /// 前台功能键：按条件取，按功能号排序
        /// </summary>
        public DataTable Select1(ListParams listParms)
        {
            string where = listParms == null ? string.Empty : listParms.GetWhereSentence();
            return DBHelper.GetData("select * from t_rm_function" + where + " order by func_id", listParms == null ? new SqlParameter[0] : listParms.SqlParms);
        }

        /// <summary>
        /// 保存一个分店的功能键：先删后插（分店取自第一行）
        /// </summary>
        public bool SaveData(System.Collections.Generic.List<t_rm_function> list)
        {
            if (list == null || list.Count == 0)
                return true;
            return ReplaceRows("branch_no = @branch_no", new[] { new SqlParameter("@branch_no", list[0].branch_no ?? string.Empty) }, list);
        }
    }
}
