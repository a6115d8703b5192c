using System.Data;
using System.Linq;
using System.Data.SqlClient;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:SYSVerfileDal (files and their versions kept on the server, t_sys_verfile)
    /// </summary>
    public class SYSVerfileDal
    {
        /// <summary>
        /// 服务器上该文件的版本
        /// </summary>
        public string GetServerVersion(string fileName)
        {
            object v = DBHelper.GetSingle("select file_version from t_sys_verfile where file_name = @file_name", new SqlParameter("@file_name", fileName ?? string.Empty));
            return v == null || v == System.DBNull.Value ? string.Empty : v.ToString().Trim();
        }
    }
}
