using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace EVMETOR.MobileShop.Common
{
    /// <summary>
    /// 命令参数的扩展方法
    /// </summary>
    public static class DbCommandExtensions
    {
        /// <summary>
        /// 把参数依次加入命令的参数集合
        /// </summary>
        public static void FillParameters(this IDbCommand cmd, IEnumerable<DbParameter> parameters)
        {
            foreach (var parameter in parameters)
            {
                cmd.Parameters.Add(parameter);
            }
        }

        /// <summary>
        /// 操作员是否有此权限(明细标志)；0000 有全部权限。在命令自己的连接与事务上查询，
        /// 查询前清空命令的参数
        /// </summary>
        public static bool CheckHasPermission(this IDbCommand cmd, string operId, string purviewNo, string detailFlag)
        {
            if ((operId ?? string.Empty).Trim() == "0000")
            {
                return true;
            }
            cmd.Parameters.Clear();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = "select count(0) from selrofen_sys_oper_purview where vch_operID = @operid and rtrim(ch_purviewno) = @purviewno and ch_detailflag = @detailflag";
            foreach (var pair in new[] { new[] { "@operid", (operId ?? string.Empty).Trim() }, new[] { "@purviewno", purviewNo }, new[] { "@detailflag", detailFlag } })
            {
                var parameter = cmd.CreateParameter();
                parameter.ParameterName = pair[0];
                parameter.Value = pair[1];
                cmd.Parameters.Add(parameter);
            }
            var count = System.Convert.ToInt32(cmd.ExecuteScalar());
            cmd.Parameters.Clear();
            return count > 0;
        }

        /// <summary>
        /// 操作员是否有此权限(明细标志)，在分店库上查询(见 PGSqlHelper.CheckHasPermission)
        /// </summary>
        public static bool CheckHasPermission(this EVMETOR.Core.Data.IDatabaseHelper db, string operId, string purviewNo, string detailFlag)
        {
            using (var cmd = db.CreateConnection().CreateCommand())
            {
                cmd.Connection.Open();
                try
                {
                    return cmd.CheckHasPermission(operId, purviewNo, detailFlag);
                }
                finally
                {
                    cmd.Connection.Close();
                }
            }
        }
    }
}
