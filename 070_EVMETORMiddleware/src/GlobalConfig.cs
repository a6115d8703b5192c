using System.Collections.Generic;
using EVMETOR.Middleware.Models;

namespace EVMETOR.Middleware
{
    /// <summary>
    /// Settings of the running till that the middleware reads: the client type, the PostgreSQL
    /// connection string, the branch server address and how services are called.
    /// </summary>
    public class GlobalConfig
    {
        private static readonly GlobalConfig _current = new GlobalConfig();

        public static GlobalConfig Current
        {
            get { return _current; }
        }

        public GlobalConfig()
        {
            this.PGSQLConnectionStrings = EVMETOR.PGSQLServer.PgConfig.Current.PGSQLConnectionStrings;
            this.ListCheckoutThread = new List<ThreadModel>();
        }

        /// <summary>
        /// 客户端类型 [0单机 1主料理口 2子料理口]
        /// </summary>
        public string ClientType { get; set; }

        /// <summary>
        /// PostgreSQL connection string of the branch database.
        /// </summary>
        public string PGSQLConnectionStrings { get; set; }

        /// <summary>
        /// Branch server web address, ending with "/"; services are posted to
        /// {ServerWebAddr}BranchAPI/InvokeService.
        /// </summary>
        public string ServerWebAddr { get; set; }

        /// <summary>
        /// True: services are called through WCF; false: through the web API.
        /// </summary>
        public bool UseWcfTrans { get; set; }

        /// <summary>
        /// Checkout threads that are running; a cancelled one is marked IsCancel.
        /// </summary>
        public List<ThreadModel> ListCheckoutThread { get; set; }
    }
}
