/*
 * Plain settings holder for connection, branch and shop values; the constructor sets only
 * MainPosPort, to "22401", so every other property stays null until assigned.
 */
namespace EVMETOR.WCTQueuingNumServices.Model
{
    public class ConfigManager
    {
        public ConfigManager()
        {
            MainPosPort = "22401";
        }

        public string MainPosIp { get; set; }

        public string BranchNo { get; set; }

        public string Comompany { get; set; }

        public string Wct3ShopId { get; set; }

        public string ServiceUrl { get; set; }

        public string PosNo { get; set; }

        public string MainPosPort { get;set; }

        /// <summary>
        /// 门店 PostgreSQL 的连接串
        /// </summary>
        public string PgSqlConnStr { get; set; }
    }
}
