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
    }
}
