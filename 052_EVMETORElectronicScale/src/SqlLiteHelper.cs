using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace EVMETOR.ElectronicScale
{
    /// <summary>
    /// 事务中的一条语句及其参数
    /// </summary>
    public class SqlLiteTranParam
    {
        public string sql;
        public SQLiteParameter[] param;

        public SqlLiteTranParam() { }

        public SqlLiteTranParam(string sql, params SQLiteParameter[] param)
        {
            this.sql = sql;
            this.param = param;
        }
    }

    /// <summary>
    /// 本地 SQLite 数据库访问（连接串为静态，各实例共用）
    /// </summary>
    public class SqlLiteHelper
    {
        public static string ConnectionString = string.Empty;
        private SQLiteConnection _conn;

        /// <summary>
        /// 打开连接（已打开则不动）
        /// </summary>
        public void OpenLite()
        {
            if (_conn == null)
                _conn = new SQLiteConnection(ConnectionString);
            if (_conn.State != ConnectionState.Open)
                _conn.Open();
        }

        public void CloseLite()
        {
            if (_conn != null)
            {
                _conn.Close();
                _conn.Dispose();
                _conn = null;
            }
        }

        private SQLiteConnection Conn
        {
            get
            {
                OpenLite();
                return _conn;
            }
        }

        public int ExecuteSql(string sql, params SQLiteParameter[] parameters)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(sql, Conn))
            {
                if (parameters != null)
                    cmd.Parameters.AddRange(parameters);
                return cmd.ExecuteNonQuery();
            }
        }

        public int ExecuteSql(SQLiteTransaction tran, string sql, params SQLiteParameter[] parameters)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(sql, tran.Connection, tran))
            {
                if (parameters != null)
                    cmd.Parameters.AddRange(parameters);
                return cmd.ExecuteNonQuery();
            }
        }

        public DataTable GetData(string sql, params SQLiteParameter[] parameters)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(sql, Conn))
            {
                if (parameters != null)
                    cmd.Parameters.AddRange(parameters);
                DataTable table = new DataTable();
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
                    adapter.Fill(table);
                return table;
            }
        }

        public object GetObjectSingle(string sql, params SQLiteParameter[] parameters)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(sql, Conn))
            {
                if (parameters != null)
                    cmd.Parameters.AddRange(parameters);
                object value = cmd.ExecuteScalar();
                return value == DBNull.Value ? null : value;
            }
        }

        public SQLiteTransaction BeginSQLTrans()
        {
            return Conn.BeginTransaction();
        }

        /// <summary>
        /// 在一个事务中依次执行；任一失败则回滚并返回 false
        /// </summary>
        public bool ExecuteSqlTran(List<SqlLiteTranParam> list)
        {
            SQLiteTransaction tran = Conn.BeginTransaction();
            try
            {
                foreach (SqlLiteTranParam item in list)
                    ExecuteSql(tran, item.sql, item.param);
                tran.Commit();
                return true;
            }
            catch (Exception ex)
            {
                tran.Rollback();
                GLog.WriteErrorLog("SQLite事务执行失败：", ex);
                return false;
            }
        }
    }
}
