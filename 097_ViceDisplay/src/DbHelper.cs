using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;

namespace ViceDisplay
{
    /// <summary>
    /// 副屏参数在数据库中的读写（t_sys_system 的 sys_var_id / sys_var_value）
    /// </summary>
    public interface IDbHelper
    {
        Dictionary<string, string> LoadParamFromLocalDb(List<string> names);
        Dictionary<string, string> LoadParamFromServerDb(List<string> names);
        bool SaveParamToLocalDb(Dictionary<string, string> values);
        bool SaveParamToServerDb(Dictionary<string, string> values);
    }

    /// <summary>
    /// 本地库为收银程序目录下的 item.db（SQLite），服务器库为启动参数中的 SQL Server 连接
    /// </summary>
    public class DbHelper : IDbHelper
    {
        protected virtual DbConnection OpenLocal()
        {
            string file = Path.Combine(Application.StartupPath, "item.db");
            if (!File.Exists(file))
                return null;
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + file);
            conn.Open();
            return conn;
        }

        protected virtual DbConnection OpenServer()
        {
            if (string.IsNullOrEmpty(StartParam.ConnString))
                return null;
            SqlConnection conn = new SqlConnection(StartParam.ConnString);
            conn.Open();
            return conn;
        }

        public Dictionary<string, string> LoadParamFromLocalDb(List<string> names) { return Load(OpenLocal, names); }

        public Dictionary<string, string> LoadParamFromServerDb(List<string> names) { return Load(OpenServer, names); }

        public bool SaveParamToLocalDb(Dictionary<string, string> values) { return Save(OpenLocal, values); }

        public bool SaveParamToServerDb(Dictionary<string, string> values) { return Save(OpenServer, values); }

        private static void AddParam(DbCommand cmd, string name, object value)
        {
            DbParameter p = cmd.CreateParameter();
            p.ParameterName = name;
            p.Value = value;
            cmd.Parameters.Add(p);
        }

        private Dictionary<string, string> Load(Func<DbConnection> open, List<string> names)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            try
            {
                using (DbConnection conn = open())
                {
                    if (conn == null)
                        return result;
                    foreach (string name in names)
                    {
                        using (DbCommand cmd = conn.CreateCommand())
                        {
                            cmd.CommandText = "select sys_var_value from t_sys_system where sys_var_id = @id and branch_no = @branch";
                            AddParam(cmd, "@id", name);
                            AddParam(cmd, "@branch", StartParam.BranchNo);
                            object value = cmd.ExecuteScalar();
                            if (value != null && value != DBNull.Value)
                                result[name] = value.ToString().Trim();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrLog(ex);
            }
            return result;
        }

        private bool Save(Func<DbConnection> open, Dictionary<string, string> values)
        {
            try
            {
                using (DbConnection conn = open())
                {
                    if (conn == null)
                        return false;
                    foreach (KeyValuePair<string, string> kv in values)
                    {
                        using (DbCommand cmd = conn.CreateCommand())
                        {
                            cmd.CommandText = "update t_sys_system set sys_var_value = @value where sys_var_id = @id and branch_no = @branch";
                            AddParam(cmd, "@value", kv.Value);
                            AddParam(cmd, "@id", kv.Key);
                            AddParam(cmd, "@branch", StartParam.BranchNo);
                            if (cmd.ExecuteNonQuery() > 0)
                                continue;
                        }
                        using (DbCommand cmd = conn.CreateCommand())
                        {
                            cmd.CommandText = "insert into t_sys_system(sys_var_id, sys_var_name, sys_var_value, branch_no) values(@id, @id, @value, @branch)";
                            AddParam(cmd, "@value", kv.Value);
                            AddParam(cmd, "@id", kv.Key);
                            AddParam(cmd, "@branch", StartParam.BranchNo);
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrLog(ex);
                return false;
            }
        }
    }

    /// <summary>
    /// TD 版本：只有本地库，即启动参数中的数据库连接
    /// </summary>
    public class TDDbHelper : DbHelper
    {
        protected override DbConnection OpenLocal()
        {
            return OpenServer();
        }
    }
}
