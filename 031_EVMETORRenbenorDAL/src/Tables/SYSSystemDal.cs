using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:SYSSystemDal (table t_sys_system, key branch_no, sys_var_id)
    /// </summary>
    public class SYSSystemDal : TableDal
    {
        public SYSSystemDal()
            : base(typeof(t_sys_system), "branch_no", "sys_var_id")
        {
        }

        /// <summary>
        /// 一个分店的系统参数（posId 非空时含该收银机自己的参数，保存在以收银机号为 branch_no 的行）
        /// </summary>
        public DataTable GetSystemData(string branchNo, string posId)
        {
            return DBHelper.GetData("select * from t_sys_system where branch_no = @branch_no or (@pos_id <> '' and branch_no = @pos_id) order by sys_var_id",
                new SqlParameter("@branch_no", branchNo ?? string.Empty), new SqlParameter("@pos_id", posId ?? string.Empty));
        }

        /// <summary>
        /// 这台机器（按机器名，如收银的 SqlDal.GetMachinePosId）的收银机
        /// </summary>
        public DataTable GetMachinePosId(string machineIp)
        {
            return DBHelper.GetData("select posid from t_sys_pos_status where hostname = @hostname", new SqlParameter("@hostname", machineIp ?? string.Empty));
        }

        /// <summary>
        /// 保存参数值：每行按 branch_no 与 sys_var_id 更新 sys_var_value，没有的行插入
        /// </summary>
        public bool SaveSystemData(DataTable dt)
        {
            using (IDbTransaction trans = DBHelper.BeginSQLTrans())
            {
                try
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        SqlParameter[] p =
                        {
                            new SqlParameter("@branch_no", Text(row["branch_no"])),
                            new SqlParameter("@sys_var_id", Text(row["sys_var_id"])),
                            new SqlParameter("@sys_var_value", Text(row["sys_var_value"])),
                            new SqlParameter("@sys_var_name", dt.Columns.Contains("sys_var_name") ? Text(row["sys_var_name"]) : string.Empty)
                        };
                        int n = DBHelper.ExecuteSql("update t_sys_system set sys_var_value = @sys_var_value where branch_no = @branch_no and sys_var_id = @sys_var_id", p, trans);
                        if (n == 0)
                            DBHelper.ExecuteSql("insert into t_sys_system (branch_no, sys_var_id, sys_var_name, sys_var_value) values (@branch_no, @sys_var_id, @sys_var_name, @sys_var_value)",
                                p.Select(x => new SqlParameter(x.ParameterName, x.Value)).ToArray(), trans);
                    }
                    trans.Commit();
                    return true;
                }
                catch (System.Exception ex)
                {
                    EVMETOR.Renbenor.Common.Utils.Logger.Instance.Error(ex);
                    trans.Rollback();
                    return false;
                }
            }
        }

        /// <summary>
        /// 分店参数的缺省值（总部 000 的参数）
        /// </summary>
        public DataTable GetDefaultBranch(string branchNo)
        {
            return DBHelper.GetData("select * from t_sys_system where branch_no = '000' and sys_var_id not in (select sys_var_id from t_sys_system where branch_no = @branch_no)",
                new SqlParameter("@branch_no", branchNo ?? string.Empty));
        }

        /// <summary>
        /// 收银机参数的缺省值
        /// </summary>
        public DataTable GetDefaultPOS(string posId)
        {
            return DBHelper.GetData("select * from t_sys_system where branch_no = '000' and sys_var_id not in (select sys_var_id from t_sys_system where branch_no = @pos_id)",
                new SqlParameter("@pos_id", posId ?? string.Empty));
        }

        private static SqlParameter[] PaperParms(t_sys_sheet_paper_size m)
        {
            return new[]
            {
                new SqlParameter("@paper_name", (object)m.paper_name ?? System.DBNull.Value), new SqlParameter("@frm_id", (object)m.frm_id ?? System.DBNull.Value),
                new SqlParameter("@oper_id", (object)m.oper_id ?? System.DBNull.Value), new SqlParameter("@paper_width", (object)m.paper_width ?? System.DBNull.Value),
                new SqlParameter("@paper_height", (object)m.paper_height ?? System.DBNull.Value), new SqlParameter("@paper_top", (object)m.paper_top ?? System.DBNull.Value), new SqlParameter("@paper_left", (object)m.paper_left ?? System.DBNull.Value),
                new SqlParameter("@paper_bottom", (object)m.paper_bottom ?? System.DBNull.Value), new SqlParameter("@paper_right", (object)m.paper_right ?? System.DBNull.Value), new SqlParameter("@memo", (object)m.memo ?? System.DBNull.Value)
            };
        }

        /// <summary>
        /// 单据的打印纸张（t_sys_sheet_paper_size，frm_id 为单据号 sheet_id；memo 为 1 的是当前选用的）
        /// </summary>
        public bool AddPaperSize(t_sys_sheet_paper_size model)
        {
            return DBHelper.ExecuteSql(@"insert into t_sys_sheet_paper_size (paper_name, frm_id, oper_id, oper_date, paper_width, paper_height, paper_top, paper_left, paper_bottom, paper_right, memo)
                                         values (@paper_name, @frm_id, @oper_id, getdate(), @paper_width, @paper_height, @paper_top, @paper_left, @paper_bottom, @paper_right, @memo)", PaperParms(model)) > 0;
        }

        public bool ModifyPaperSize(t_sys_sheet_paper_size model, string paper_name)
        {
            SqlParameter[] p = PaperParms(model).Concat(new[] { new SqlParameter("@old_name", paper_name ?? string.Empty) }).ToArray();
            return DBHelper.ExecuteSql(@"update t_sys_sheet_paper_size set paper_name = @paper_name, oper_id = @oper_id, oper_date = getdate(), paper_width = @paper_width,
                                         paper_height = @paper_height, paper_top = @paper_top, paper_left = @paper_left, paper_bottom = @paper_bottom, paper_right = @paper_right
                                         where frm_id = @frm_id and paper_name = @old_name", p) > 0;
        }

        public bool DeletePaperSize(string sheet_id, string paper_name)
        {
            return DBHelper.ExecuteSql("delete from t_sys_sheet_paper_size where frm_id = @frm_id and paper_name = @paper_name",
                new SqlParameter("@frm_id", sheet_id ?? string.Empty), new SqlParameter("@paper_name", paper_name ?? string.Empty)) > 0;
        }

        public DataTable GetPaperSizeList(string sheet_id)
        {
            return DBHelper.GetData("select * from t_sys_sheet_paper_size where frm_id = @frm_id order by paper_name", new SqlParameter("@frm_id", sheet_id ?? string.Empty));
        }

        public bool isExistsPaperSize(string sheet_id, string paper_name)
        {
            return DBHelper.Exists("select count(1) from t_sys_sheet_paper_size where frm_id = @frm_id and paper_name = @paper_name",
                new SqlParameter("@frm_id", sheet_id ?? string.Empty), new SqlParameter("@paper_name", paper_name ?? string.Empty));
        }

        public void RecordSelectedPaperSize(string sheet_id, string paper_name)
        {
            DBHelper.ExecuteSql("update t_sys_sheet_paper_size set memo = case when paper_name = @paper_name then '1' else '' end where frm_id = @frm_id",
                new SqlParameter("@frm_id", sheet_id ?? string.Empty), new SqlParameter("@paper_name", paper_name ?? string.Empty));
        }

        public DataTable GetDefaultPaperSize(string sheet_id)
        {
            return DBHelper.GetData("select * from t_sys_sheet_paper_size where frm_id = @frm_id and memo = '1'", new SqlParameter("@frm_id", sheet_id ?? string.Empty));
        }
    }
}
