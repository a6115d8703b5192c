using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:SYSPlukeyDal (table t_sys_plukey, key branch_no,item_no)
    /// </summary>
    public class SYSPlukeyDal : TableDal
    {
        public SYSPlukeyDal()
            : base(typeof(t_sys_plukey), "branch_no", "item_no")
        {
        }

        /// <summary>
        /// 一个分店的前台商品键
        /// </summary>
        public DataTable GetItemKey(string branchNo)
        {
            return DBHelper.GetData("select * from t_sys_plukey where branch_no = @branch_no order by plu_key", new SqlParameter("@branch_no", branchNo ?? string.Empty));
        }

        public bool SaveData(string branchNo, System.Collections.Generic.List<t_sys_plukey> listKey)
        {
            return ReplaceRows("branch_no = @branch_no", new[] { new SqlParameter("@branch_no", branchNo ?? string.Empty) }, listKey);
        }
    }
}
