using System;
using System.IO;

namespace EVMETOR.PGSQLServer
{
    /// <summary>
    /// Where the branch PostgreSQL database (isscyms3_branch) stands: the server address, the
    /// connection string and the folders of the PostgreSQL programs and data beside the program.
    /// </summary>
    public class PgConfig
    {
        private const string ConnectionFormat = "server={0};uid=issfoodv6;pwd=<password>;database=isscyms3_branch;Pooling=true;MinPoolSize=1;MaxPoolSize=100";
        private static readonly PgConfig _current = new PgConfig();

        public static PgConfig Current
        {
            get { return _current; }
        }

        public PgConfig()
        {
            this.ServerIp = "127.0.0.1";
            this.PGSQLConnectionStrings = String.Format(ConnectionFormat, this.ServerIp);
            // pgsql.zip is unpacked beside the program directory (see the PGSwitch tool).
            string parent = Directory.GetParent(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/')).FullName;
            this._pgBinPath = Path.Combine(parent, "pgsql", "bin");
            this._pgDataPath = Path.Combine(parent, "pgsql", "data");
        }

        /// <summary>
        /// Address of the till that holds the database.
        /// </summary>
        public string ServerIp { get; set; }

        public string PGSQLConnectionStrings { get; set; }

        /// <summary>
        /// Folder of initdb, pg_ctl and psql.
        /// </summary>
        public string _pgBinPath { get; set; }

        /// <summary>
        /// Data folder of the cluster.
        /// </summary>
        public string _pgDataPath { get; set; }

        /// <summary>
        /// Mode of the till, named in the computer name written by the web ordering service.
        /// </summary>
        public string ModeType { get; set; }
    }
}
