using Microsoft.Common;
using System.Data.Common;

namespace Evmetor.Client.WinApps.POS.Common
{
    public partial class SysCreateDb
    {
        /// <summary>
        /// Resolved once when the class is first used; every call to DropTables shares this one
        /// connection object.
        /// </summary>
        private static DbConnection _connectstring = SqlHelper.GetConnectionByName("DB_CONN_LOCAL");

        public static void DropTables()
        {
            string sql = @"
                drop table if exists PromotionItems;";
            ComEntityBase.Execute(sql, _connectstring);

            // "if exists" makes each drop a no-op when the table is absent, so repeated calls
            // don't fail.
            sql = @"
                drop table if exists TakeawayItems;";
            ComEntityBase.Execute(sql, _connectstring);

        }
    }
}
