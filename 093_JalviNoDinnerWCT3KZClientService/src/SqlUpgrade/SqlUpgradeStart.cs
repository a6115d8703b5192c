/*
 * Finds every type in the running assembly that implements IDatabaseUpgrade and creates an
 * instance of each. It reads the last stored version and keeps only the upgrades with a higher
 * version. It then runs those in ascending version order.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Data.SqlClient;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using Dapper;

namespace JalviNo.Dinner.WCT3.KZClientService.SqlUpgrade
{
   public class SqlUpgradeStart
    {


        public static SqlConnection Conn { get { return new SqlConnection(ClientContext.instance.ConnectionString); } }


        public static void Upgrage()
        {
            //上一次升级的版本号
            var lastUpdateVersion = GetLastWebVersion();

            var executeList = Assembly.GetExecutingAssembly().GetTypes().Where(item => item.GetInterfaces().Contains(typeof(IDatabaseUpgrade))).Select(type => (IDatabaseUpgrade)Activator.CreateInstance(type))
                .Where(p => new Version(p.Version) > lastUpdateVersion)
                .OrderBy(p => new Version(p.Version))
                .ToList();
            executeList.ForEach(p =>
            {
                p.Update();
            });
        }

        /// <summary>
        /// 获取当前升级到的最新版本
        /// </summary>
        /// <returns></returns>
        public static Version GetLastWebVersion()
        {
            try
            {
                string sql = "SELECT vch_value FROM selrofen_wx_parameter WHERE vch_parameter = 'kzdatabase_version' ";
                // ExecuteScalar returns null when no row exists, which falls to the default below.
                string version= Conn.ExecuteScalar<string>(sql);
                if (string.IsNullOrWhiteSpace(version))
                {
                    return new Version("1.0.0.0");
                }
                return new Version(version);
            }
            catch (Exception ex)
            {
                ClientLogger.Error("获取版本号出错", ex);
                return new Version("1.0.0.0");
            }
        }
    }
}
