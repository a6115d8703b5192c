using System;
using System.Diagnostics;
using System.IO;

namespace EVMETOR.PGSQLServer
{
    /// <summary>
    /// Sets up the PostgreSQL that ships beside the till (pgsql\bin, pgsql\data of PgConfig):
    /// a new cluster, its network settings, the Windows service "PostgreSQL", and the till's user
    /// and database.
    /// </summary>
    public class PGManger
    {
        public const string ServiceName = "PostgreSQL";

        private static string Bin(string name)
        {
            return Path.Combine(PgConfig.Current._pgBinPath, name);
        }

        private static void Run(string exe, string arguments)
        {
            var info = new ProcessStartInfo(Bin(exe), arguments)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardError = true,
                WorkingDirectory = PgConfig.Current._pgBinPath
            };
            using (Process p = Process.Start(info))
            {
                string error = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                {
                    throw new Exception(string.Format("{0} {1} 失败:{2}", exe, arguments, error));
                }
            }
        }

        /// <summary>
        /// initdb: a new cluster in the data folder, superuser postgres, UTF8.
        /// </summary>
        public void InitDB()
        {
            Run("initdb.exe", string.Format("-D \"{0}\" -U postgres -E UTF8 --locale=C -A trust", PgConfig.Current._pgDataPath));
        }

        /// <summary>
        /// Lets the other tills of the shop connect: listen on every address, password login.
        /// </summary>
        public void UpdateConfig()
        {
            string data = PgConfig.Current._pgDataPath;
            File.AppendAllText(Path.Combine(data, "postgresql.conf"), Environment.NewLine + "listen_addresses = '*'" + Environment.NewLine + "port = 5432" + Environment.NewLine);
            File.AppendAllText(Path.Combine(data, "pg_hba.conf"), Environment.NewLine + "host    all    all    0.0.0.0/0    md5" + Environment.NewLine);
        }

        /// <summary>
        /// Registers and starts the Windows service of the cluster.
        /// </summary>
        public void CreateService()
        {
            Run("pg_ctl.exe", string.Format("register -N {0} -D \"{1}\" -S auto", ServiceName, PgConfig.Current._pgDataPath));
            Run("pg_ctl.exe", string.Format("start -w -D \"{0}\"", PgConfig.Current._pgDataPath));
        }

        /// <summary>
        /// The till's login and its branch database.
        /// </summary>
        public void CreateUser()
        {
            Run("psql.exe", "-U postgres -h 127.0.0.1 -c \"create role issfoodv6 login superuser password '<password>'\"");
            Run("psql.exe", "-U postgres -h 127.0.0.1 -c \"create database isscyms3_branch owner issfoodv6 encoding 'UTF8'\"");
        }
    }
}
