using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Data.SqlClient;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 服务器上的程序文件版本（sys_verfile）
    /// </summary>
    public class SYSVerfileDal
    {
        public string GetServerVersion(string fileName)
        {
            return SIString.TryStr(DBHelper.GetSingle("select version from sys_verfile where filename = @filename",
                new SqlParameter("@filename", fileName ?? string.Empty)));
        }
    }
}
