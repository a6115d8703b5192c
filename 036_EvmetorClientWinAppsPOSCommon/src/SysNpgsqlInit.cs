using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Evmetor.Client.WinApps.POS.Common
{
    /// <summary>
    /// 本地PostgreSQL数据库：连接设置（App.config的appSettings：PgServerIP、PgPort、PgDatabase、
    /// PgUser、PgPassword）与主收银机上数据库目录、服务的初始化
    /// </summary>
    public class SysNpgsqlInit
    {
        /// <summary>
        /// 数据库服务注册名
        /// </summary>
        public const string RegisterServerName = "EvmetorPosPgsql";

        private static readonly SysNpgsqlInit m_instance = new SysNpgsqlInit();

        /// <summary>
        /// 单例
        /// </summary>
        public static SysNpgsqlInit Instance
        {
            get { return m_instance; }
        }

        /// <summary>
        /// 端口
        /// </summary>
        public static int Port
        {
            get
            {
                int port;
                return int.TryParse(Setting("PgPort", "5432"), out port) ? port : 5432;
            }
        }

        private string m_serverIP;

        /// <summary>
        /// 数据库服务器地址（主收银机为本机）
        /// </summary>
        public string ServerIP
        {
            get { return string.IsNullOrEmpty(m_serverIP) ? Setting("PgServerIP", "127.0.0.1") : m_serverIP; }
            set { m_serverIP = value; }
        }

        /// <summary>
        /// 连接串模板：{0}为地址，{1}为端口
        /// </summary>
        public string DefaultConnectionStr
        {
            get
            {
                return "Server={0};Port={1};Database=" + Setting("PgDatabase", "cloudcy") + ";User Id=" + Setting("PgUser", "postgres")
                    + ";Password=" + Setting("PgPassword", "") + ";Timeout=5";
            }
        }

        /// <summary>
        /// 当前服务器的连接串
        /// </summary>
        public string ConnectionStr
        {
            get { return string.Format(DefaultConnectionStr, ServerIP, Port); }
        }

        /// <summary>
        /// 数据库根目录
        /// </summary>
        public string BasePath
        {
            get { return Path.Combine(Application.StartupPath, "pgsql"); }
        }

        /// <summary>
        /// 数据库程序目录
        /// </summary>
        public string BinPath
        {
            get { return Path.Combine(BasePath, "bin"); }
        }

        /// <summary>
        /// 数据目录
        /// </summary>
        public string DataPath
        {
            get { return Path.Combine(BasePath, "data"); }
        }

        /// <summary>
        /// 数据库安装包
        /// </summary>
        public string ZipFilePath
        {
            get { return Path.Combine(Application.StartupPath, "pgsql.zip"); }
        }

        /// <summary>
        /// 是否已装VC运行库（数据库程序依赖它；只有Windows需要）
        /// </summary>
        public static bool CheckVirsualC_Plus()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return true;
            }

            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\VisualStudio\12.0\VC\Runtimes\x86")
                ?? Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WOW6432Node\Microsoft\VisualStudio\12.0\VC\Runtimes\x86"))
            {
                return key != null && Convert.ToString(key.GetValue("Installed")) == "1";
            }
        }

        /// <summary>
        /// 安装VC运行库（程序目录下的vcredist_x86.exe）
        /// </summary>
        public bool InstallVCEnviroument()
        {
            string setup = Path.Combine(Application.StartupPath, "vcredist_x86.exe");
            if (!File.Exists(setup))
            {
                return false;
            }

            Run(setup, "/q /norestart");
            return CheckVirsualC_Plus();
        }

        /// <summary>
        /// 初始化数据目录
        /// </summary>
        /// <returns>输出</returns>
        public string InitDB()
        {
            return Run(Path.Combine(BinPath, "initdb.exe"), string.Format("-D \"{0}\" -U {1} -E UTF8 --locale=C -A trust", DataPath, Setting("PgUser", "postgres")));
        }

        /// <summary>
        /// 更新数据库配置：监听端口与局域网访问
        /// </summary>
        /// <returns>出错信息，成功为空</returns>
        public string UpdateConfig()
        {
            try
            {
                string conf = Path.Combine(DataPath, "postgresql.conf");
                File.AppendAllText(conf, string.Format("{0}listen_addresses = '*'{0}port = {1}{0}", Environment.NewLine, Port));

                string hba = Path.Combine(DataPath, "pg_hba.conf");
                File.AppendAllText(hba, Environment.NewLine + "host all all 0.0.0.0/0 md5" + Environment.NewLine);
                return "";
            }
            catch (Exception ex)
            {
                return "更新数据库配置失败：" + ex.Message;
            }
        }

        /// <summary>
        /// 注册数据库服务
        /// </summary>
        /// <returns>输出</returns>
        public string CreateService()
        {
            return Run(Path.Combine(BinPath, "pg_ctl.exe"), string.Format("register -N {0} -D \"{1}\"", RegisterServerName, DataPath));
        }

        /// <summary>
        /// 停止数据库服务
        /// </summary>
        public void StopService()
        {
            ServiceController service = ServiceController.GetServices().FirstOrDefault(s => s.ServiceName.Equals(RegisterServerName));
            if (service != null && service.Status == ServiceControllerStatus.Running)
            {
                service.Stop();
                service.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 30));
            }
        }

        /// <summary>
        /// 创建数据库与设置用户密码
        /// </summary>
        /// <returns>输出</returns>
        public string CreateUser()
        {
            string user = Setting("PgUser", "postgres");
            string output = Run(Path.Combine(BinPath, "createdb.exe"), string.Format("-h 127.0.0.1 -p {0} -U {1} {2}", Port, user, Setting("PgDatabase", "cloudcy")));

            using (var conn = new Npgsql.NpgsqlConnection(string.Format(DefaultConnectionStr, "127.0.0.1", Port)))
            {
                conn.Open();
                using (var cmd = conn.CreateCommand())
                {
                    // ALTER ROLE takes no bind parameters: the password is quoted by the server's quote_literal.
                    cmd.CommandText = "select quote_literal(@pwd)";
                    cmd.Parameters.AddWithValue("@pwd", Setting("PgPassword", ""));
                    string literal = Convert.ToString(cmd.ExecuteScalar());
                    cmd.Parameters.Clear();
                    cmd.CommandText = string.Format("alter role \"{0}\" with password {1}", user.Replace("\"", ""), literal);
                    cmd.ExecuteNonQuery();
                }
            }
            return output;
        }

        /// <summary>
        /// 读取appSettings
        /// </summary>
        private static string Setting(string _key, string _default)
        {
            string value = ConfigurationManager.AppSettings[_key];
            return string.IsNullOrEmpty(value) ? _default : value;
        }

        /// <summary>
        /// 运行命令并返回输出
        /// </summary>
        private static string Run(string _file, string _args)
        {
            if (!File.Exists(_file))
            {
                return "文件不存在：" + _file;
            }

            var info = new ProcessStartInfo(_file, _args)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (var process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }
    }
}
