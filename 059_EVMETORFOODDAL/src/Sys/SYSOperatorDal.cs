using System;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.DAL.Common;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 操作员（t_sys_operator）
    /// </summary>
    public class SYSOperatorDal : EntityDal<t_sys_operator>
    {
        public SYSOperatorDal() : base("oper_id") { }

        public bool Exists(string oper_id)
        {
            return Convert.ToInt32(DBHelper.GetSingle("select count(1) from t_sys_operator where oper_id = @oper_id",
                new SqlParameter("@oper_id", oper_id ?? string.Empty))) > 0;
        }

        public DataTable GetOperInfo(string oper_id)
        {
            return DBHelper.GetData("select * from t_sys_operator where oper_id = @oper_id",
                new SqlParameter("@oper_id", oper_id ?? string.Empty));
        }

        /// <summary>
        /// 操作员所属分店组（branch_clsno）是否含该分店
        /// </summary>
        public bool CheckBranch(string branch_clsno, string branch_no)
        {
            return Convert.ToInt32(DBHelper.GetSingle(
                "select count(1) from t_bd_branch_info where branch_no = @branch_no and branch_clsno like @branch_clsno + '%'",
                new SqlParameter("@branch_no", branch_no ?? string.Empty),
                new SqlParameter("@branch_clsno", branch_clsno ?? string.Empty))) > 0;
        }

        /// <summary>
        /// 数据权限：grant_type 0 为类别，1 为品牌，返回授权的编号
        /// </summary>
        public DataTable GetDataGrant(string oper_id, string grant_type)
        {
            return DBHelper.GetData("select item_no from t_sys_oper_data_grant where oper_id = @oper_id and grant_type = @grant_type",
                new SqlParameter("@oper_id", oper_id ?? string.Empty),
                new SqlParameter("@grant_type", grant_type ?? string.Empty));
        }

        public int UpdateLastTime(string oper_id)
        {
            return DBHelper.ExecuteSql("update t_sys_operator set last_time = getdate() where oper_id = @oper_id",
                new SqlParameter("@oper_id", oper_id ?? string.Empty));
        }

        /// <summary>
        /// 操作员的功能权限（func_id 与 grant0..grant7）
        /// </summary>
        public DataTable GetMenuData(string oper_id)
        {
            return DBHelper.GetData("select * from t_sys_oper_grant where oper_id = @oper_id",
                new SqlParameter("@oper_id", oper_id ?? string.Empty));
        }

        /// <summary>
        /// 分店的收银员，列名同缴款明细的收银员列（casher_id、casher_name）
        /// </summary>
        public DataTable GetCash(string branchNo)
        {
            return DBHelper.GetData("select oper_id as casher_id, oper_name as casher_name from t_sys_operator where charge = '1' and (branch_no = @branch_no or branch_no = '全部') order by oper_id",
                new SqlParameter("@branch_no", branchNo ?? string.Empty));
        }

        public DataTable GetCash(string branchNo, string oper_id)
        {
            return DBHelper.GetData("select oper_id, oper_name from t_sys_operator where charge = '1' and (branch_no = @branch_no or branch_no = '全部') and oper_id = @oper_id",
                new SqlParameter("@branch_no", branchNo ?? string.Empty),
                new SqlParameter("@oper_id", oper_id ?? string.Empty));
        }

        /// <summary>
        /// 登录时记为“登录”，退出时记为“退出”（FrmLogin 用它判断是否已在别处登录）
        /// </summary>
        public void UpdateCashierStatus(string operID, bool bLogin)
        {
            DBHelper.ExecuteSql("update t_sys_operator set cashier_status = @status where oper_id = @oper_id",
                new SqlParameter("@status", bLogin ? "登录" : "退出"),
                new SqlParameter("@oper_id", operID ?? string.Empty));
        }

        /// <summary>
        /// 记下登录所在的机器与进程
        /// </summary>
        public void SetCashierProID(string operID)
        {
            DBHelper.ExecuteSql("update t_sys_operator set cashier_pro_id = @pro_id where oper_id = @oper_id",
                new SqlParameter("@pro_id", CurrentProId()),
                new SqlParameter("@oper_id", operID ?? string.Empty));
        }

        /// <summary>
        /// 登录记录的机器与进程仍在（是本机的另一个进程，或别的机器）时为 true
        /// </summary>
        public bool IsCashierProIdExist(string operID)
        {
            string proId = SIStringOf(DBHelper.GetSingle("select cashier_pro_id from t_sys_operator where oper_id = @oper_id",
                new SqlParameter("@oper_id", operID ?? string.Empty)));
            if (string.IsNullOrEmpty(proId) || proId == CurrentProId())
            {
                return false;
            }
            string[] parts = proId.Split('|');
            if (parts.Length != 2 || parts[0] != SysEnvironment.ComputerName)
            {
                return true;
            }
            int pid;
            if (!int.TryParse(parts[1], out pid))
            {
                return false;
            }
            try
            {
                System.Diagnostics.Process.GetProcessById(pid);
                return true;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        private static string CurrentProId()
        {
            return SysEnvironment.ComputerName + "|" + System.Diagnostics.Process.GetCurrentProcess().Id;
        }

        private static string SIStringOf(object value)
        {
            return value == null || value == DBNull.Value ? string.Empty : value.ToString().Trim();
        }
    }
}
