/*
 * Drops the PromotionItems and TakeawayItems tables, one Execute call each, against
 * _connectstring.
 */
using Microsoft.Common;
using System.Data.Common;

namespace Evmetor.Client.WinApps.POS.Common
{
    public partial class SysCreateDb
    {
        public static void DropTables()
        {
            // The if exists clause keeps the drop from failing when the table is already absent,
            // so repeated calls still succeed.
            string sql = @"
                drop table if exists PromotionItems;";
            ComEntityBase.Execute(sql, _connectstring);

            sql = @"
                drop table if exists TakeawayItems;";
            ComEntityBase.Execute(sql, _connectstring);

        }
    }
}
