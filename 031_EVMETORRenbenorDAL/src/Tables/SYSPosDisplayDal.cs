using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:SYSPosDisplayDal (table t_sys_pos_display, key dev_name)
    /// </summary>
    public class SYSPosDisplayDal : TableDal
    {
        public SYSPosDisplayDal()
            : base(typeof(t_sys_pos_display), "dev_name")
        {
        }

        public bool Exists(string dev_name)
        {
            return DBHelper.Exists("select count(1) from t_sys_pos_display where dev_name = @dev_name", new SqlParameter("@dev_name", dev_name ?? string.Empty));
        }

        public DataTable GetList(string branchNo)
        {
            return DBHelper.GetData("select * from t_sys_pos_display where branch_no = @branch_no order by dev_name", new SqlParameter("@branch_no", branchNo ?? string.Empty));
        }

        public DataTable GetList()
        {
            return DBHelper.GetData("select * from t_sys_pos_display order by branch_no, dev_name");
        }

        public int Delete(string dev_name)
        {
            return DBHelper.ExecuteSql("delete from t_sys_pos_display where dev_name = @dev_name", new SqlParameter("@dev_name", dev_name ?? string.Empty));
        }
    }
}
