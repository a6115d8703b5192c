/*
 * Reads and saves system parameter rows in SQL Server. GetSystemData chooses either the global
 * t_sys_system table or the per-branch t_sys_system_branch table, depending on GParam's product
 * version and the branch. SaveSystemData turns each DataTable row into an update-or-insert
 * statement, pairing GetInsertSqlForSYSSystem and GetParameteForSYSSystem through a shared numeric
 * suffix. It then runs the whole batch in one DBHelper transaction.
 */
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System;
using System.Collections.Generic;
//using VELTEVIK.Model;

namespace EVMETOR.ElectronicScale.DAL.StoreV8
{
    /// <summary>
    /// 参数设置
    /// </summary>
    public class SystemParmDal
    {
        /// <summary>
        /// 获取门店系统参数
        /// </summary>
        /// <param name="branchNo">门店</param>
        /// <returns></returns>
        public DataTable GetSystemData(string branchNo)
        {
            string cmdText = string.Empty;
            // Only STOREV8 with branch "000" reads the global table, adding a constant branch_no
            // column of '000' so its rows have the same shape as per-branch rows. Under STOREV8,
            // branchNo must not be null, since Equals is called on it.
            if (GParam.CurrProductVer == ProductVer.STOREV8 && branchNo.Equals("000"))
            {
                cmdText = string.Format(" select '000' as branch_no, * from t_sys_system ");
            }
            else
            {
                // A null branchNo reaching this branch becomes an empty literal, because EscapeSql
                // returns null and string.Format writes it as nothing.
                cmdText = string.Format(" select * from t_sys_system_branch where branch_no = '{0}' ", EscapeSql(branchNo));
            }
            return DBHelper.GetData(cmdText);
        }

        /// <summary>
        /// 保存系统参数数据
        /// </summary>
        /// <param name="dt">数据集</param>
        /// <returns></returns>
        public bool SaveSystemData(DataTable dt)
        {
            // 创建事务
            IDbTransaction pointTrans = DBHelper.BeginSQLTrans();

            // All statements go into one string and all parameters into one list, sent in a single
            // ExecuteSqlEx call on pointTrans, so either every row is saved or none is. On failure
            // the catch rolls back and throws a new exception carrying only the original message.
            try
            {
                string sql = string.Empty;
                List<SqlParameter> parameters = new List<SqlParameter>();

                // index starts at 1 and rises by one per row, so the third row's statement uses
                // @sys_var_id_3 and its parameters carry the same suffix. Both helpers must build
                // names the same way or binding fails.
                int index = 1;
                foreach (DataRow row in dt.Rows)
                {
                    sql += this.GetInsertSqlForSYSSystem(index) + "\r\n";
                    foreach (SqlParameter item in this.GetParameteForSYSSystem(row, index))
                    {
                        parameters.Add(item);
                    }
                    index++;
                }

                DBHelper.ExecuteSqlEx(sql, parameters, pointTrans);
                pointTrans.Commit();
            }
            catch (Exception ex)
            {
                pointTrans.Rollback();
                throw new Exception(ex.Message);
            }
            return true;
        }

        /// <summary>
        /// 系统参数
        /// </summary>
        /// <param name="index">后缀</param>
        /// <returns></returns>
        private string GetInsertSqlForSYSSystem(int index)
        {
            StringBuilder builder = new StringBuilder();

            // If the branch already has the variable, only sys_var_value is updated and
            // sys_var_name stays as stored; otherwise all four columns are inserted.
            builder.Append("if exists(SELECT sys_var_id FROM t_sys_system_branch where branch_no = @branch_no{0} and sys_var_id =@sys_var_id{0}) ");
            builder.Append(" begin ");
            builder.Append("Update t_sys_system_branch set sys_var_value = @sys_var_value{0} where sys_var_id = @sys_var_id{0} and branch_no = @branch_no{0}");
            builder.Append(" end ");
            builder.Append("else ");
            builder.Append(" begin ");

            builder.Append("insert into t_sys_system_branch(sys_var_id,sys_var_name,sys_var_value,branch_no");
            builder.Append(") values (");
            builder.Append("@sys_var_id{0},@sys_var_name{0},@sys_var_value{0},@branch_no{0}");
            builder.Append(") ");

            builder.Append(" end ");

            // {0} becomes "_" plus the index, so @branch_no{0} with index 2 becomes @branch_no_2.
            // The template must hold no other braces, which string.Format would read as format
            // items.
            return string.Format(builder.ToString(), "_" + index.ToString());
        }

        /// <summary>
        /// 系统参数
        /// </summary>
        /// <param name="row">数据</param>
        /// <param name="index">后缀</param>
        /// <returns></returns>
        private SqlParameter[] GetParameteForSYSSystem(DataRow row, int index)
        {
            // Sizes 30, 40, 80 and 10 bound each value's length. Every value is read by column
            // name and trimmed, so dt must contain sys_var_id, sys_var_name, sys_var_value and
            // branch_no.
            SqlParameter[] parameters = {
					new SqlParameter("@sys_var_id_" + index.ToString(), SqlDbType.VarChar,30),
					new SqlParameter("@sys_var_name_" + index.ToString(), SqlDbType.VarChar,40),
					new SqlParameter("@sys_var_value_" + index.ToString(),SqlDbType.VarChar,80),
					new SqlParameter("@branch_no_" + index.ToString(),SqlDbType.VarChar,10)};

            parameters[0].Value = SIString.TryStr(row["sys_var_id"]).Trim();
            parameters[1].Value = SIString.TryStr(row["sys_var_name"]).Trim();
            parameters[2].Value = SIString.TryStr(row["sys_var_value"]).Trim();
            parameters[3].Value = SIString.TryStr(row["branch_no"]).Trim();

            return parameters;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles single quotes so the value can sit inside a quoted SQL literal; null is
            // returned unchanged.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
