using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:SYSOperatorDal (table t_sys_operator, key oper_id)
    /// </summary>
    public class SYSOperatorDal : TableDal
    {
        public SYSOperatorDal()
            : base(typeof(t_sys_operator), "oper_id")
        {
        }

        /// <summary>
        /// 登录：操作员是否存在
        /// </summary>
        public bool Exists(string oper_id)
        {
            return DBHelper.Exists("select count(1) from t_sys_operator where oper_id = @oper_id",
                new SqlParameter("@oper_id", oper_id ?? string.Empty));
        }

        public DataTable GetOperInfo(string oper_id)
        {
            return DBHelper.GetData("select * from t_sys_operator where oper_id = @oper_id",
                new SqlParameter("@oper_id", oper_id ?? string.Empty));
        }

        /// <summary>
        /// 本机构（或全部机构）的操作员
        /// </summary>
        public DataTable GetOperInfo(string branch_no, string oper_id)
        {
            return DBHelper.GetData(@"select * from t_sys_operator
                                      where oper_id = @oper_id and (branch_no = @branch_no or branch_no = '全部' or isnull(branch_no, '') = '')",
                new SqlParameter("@oper_id", oper_id ?? string.Empty),
                new SqlParameter("@branch_no", branch_no ?? string.Empty));
        }

        /// <summary>
        /// 操作员所属区域（机构类别）是否包含该分店
        /// </summary>
        public bool CheckBranch(string branch_clsno, string branch_no)
        {
            return DBHelper.Exists(@"select count(1) from t_bd_branch_info
                                     where branch_no = @branch_no and (@branch_clsno = '' or branch_clsno like @branch_clsno + '%')",
                new SqlParameter("@branch_no", branch_no ?? string.Empty),
                new SqlParameter("@branch_clsno", (branch_clsno ?? string.Empty).Trim()));
        }

        /// <summary>
        /// 操作员的数据权限（grant_type 的商品/类别编码）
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
        /// 操作员的功能权限：每个功能一行（func_id, grant0..grant6）
        /// </summary>
        public DataTable GetMenuData(string oper_id)
        {
            return DBHelper.GetData("select * from t_sys_oper_grant where oper_id = @oper_id",
                new SqlParameter("@oper_id", oper_id ?? string.Empty));
        }

        /// <summary>
        /// 本店的收银员
        /// </summary>
        /// <summary>
        /// 机构的收银员：编码与名称在前（casher_id、casher_name），供缴款单表格的下拉列取值与显示
        /// </summary>
        public DataTable GetCash(string branchNo)
        {
            return DBHelper.GetData(@"select oper_id as casher_id, oper_name as casher_name, oper_type, branch_no from t_sys_operator
                                      where oper_type = '1' and (branch_no = @branch_no or branch_no = '全部')
                                      order by oper_id",
                new SqlParameter("@branch_no", branchNo ?? string.Empty));
        }

        public DataTable GetCash(string branchNo, string oper_id)
        {
            return DBHelper.GetData(@"select * from t_sys_operator
                                      where oper_type = '1' and (branch_no = @branch_no or branch_no = '全部') and oper_id = @oper_id",
                new SqlParameter("@branch_no", branchNo ?? string.Empty),
                new SqlParameter("@oper_id", oper_id ?? string.Empty));
        }

        public int SetOperPwd(string oper_id, string nPwd)
        {
            return DBHelper.ExecuteSql("update t_sys_operator set oper_pw = @oper_pw where oper_id = @oper_id",
                new SqlParameter("@oper_pw", nPwd ?? string.Empty),
                new SqlParameter("@oper_id", oper_id ?? string.Empty));
        }

        public string GetOperStatus(string oper_id)
        {
            object status = DBHelper.GetSingle("select oper_status from t_sys_operator where oper_id = @oper_id",
                new SqlParameter("@oper_id", oper_id ?? string.Empty));
            return status == null || status == System.DBNull.Value ? string.Empty : status.ToString();
        }
    }
}
