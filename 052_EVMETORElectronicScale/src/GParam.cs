/*
 * Process-wide settings kept in static fields: connection string, branch, POS and operator
 * identifiers, ini file path, version text and server address, each with a default that startup
 * code may overwrite. It also exposes one shared WebApiBLL and an ApiService that is rebuilt to
 * follow ServerUrl.
 */
using DotNetDBF;
using System;
using System.Data.SQLite;
using System.IO.MemoryMappedFiles;
using System.Net.Sockets;

namespace EVMETOR.ElectronicScale
{
    public class GParam
    {
       
        public static ProductVer CurrProductVer = ProductVer.ESHOP5;//产品版本

        public static string CurrConnStr = string.Empty;

        /// <summary>
        /// Defaults; Program replaces OperID with the fifth command-line argument when one is
        /// given.
        /// </summary>
        public static string POS_ID = "1001";
        public static string OperID = "1001";
        public static string StockNo = "000001"; 
        public static string BranchNo = "0000";

        /// <summary>
        /// 配置文件路径
        /// </summary>
        public static string IniFilePath = "\\eShop5Balance.ini";

        /// <summary>
        /// A面板下方的产品版本声明
        /// </summary>
        public static string ProductVersion = "";

        public static String TradeVersions = "";
        
        /// <summary>
        /// 产品名称
        /// </summary>
        public static string AppTitle = "示例eShop传秤工具";
        public static string PosId = "";

        /// <summary>
        /// 服务器地址
        /// </summary>
        public static string ServerUrl = "";

        public static string LocalMac = "";

        /// <summary>
        /// 同步本机价
        /// </summary>
        public static bool IsDownLoadPromotionPrice = true;

        /// <summary>
        /// 服务器
        /// </summary>
        public static BLL.WebApiBLL ServerBll
        {
            get
            {
                return _serverbll;
            }
        }
        /// <summary>
        /// Created once when GParam is first used; the class has no code that replaces it.
        /// </summary>
        private static BLL.WebApiBLL _serverbll = new BLL.WebApiBLL();
        public static ApiLib.ApiService _ApiService;
        public static ApiLib.ApiService ApiService
        {
            get
            {
                // A new service is built when none exists or when ServerUrl no longer matches the
                // cached instance's address, so a change to ServerUrl takes effect on the next
                // read; the service logs through GLog.WriteLog.
                _ApiService = _ApiService == null || _ApiService.ServerAddress != ServerUrl ? new ApiLib.ApiService(ServerUrl, PosId, new Action<string>(GLog.WriteLog)) : _ApiService;
                return _ApiService; 
            }
        }  
    }


    public class GOper
    {
        public GOper() { }
        public static string PriceRight = string.Empty;

    }
}
