/*
 * Holds the transfer program's process-wide static state: batch numbers, store identity, SQLite
 * file paths and SQL Server connection settings. GetAppInfo first resets the fields to built-in
 * defaults through InitDefualtAppInfo, then overwrites them with values read from the registry,
 * decrypting the stored password through the native desDeStr routine. GetConnectString turns those
 * fields into a SQL Server connection string, and TestServerConnection opens that connection to
 * probe the database, so GetAppInfo has to succeed before either gives useful results. The SQLite
 * helpers only format a file path into a connection string, and CheckRenbenor9Process uses a named
 * mutex to tell whether another instance already holds it.
 */
using System;
using System.Text;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Data.SqlClient;
using DataTransfer.Utils;
using System.Runtime.InteropServices;

namespace DataTransfer
{
    /// <summary>
    /// 应用程序全局变量
    /// </summary>
    public static class AppGlobal
    {
        #region 读取DES加密解密
        /// <summary>
        /// Native decryption entry point, called only by GetDBDecryptStr. CharSet.Ansi marshals
        /// both strings as ANSI; the caller passes a StringBuilder whose capacity equals size so
        /// the native code can write the result into it, and the bool return reports success.
        /// </summary>
        [DllImport("Libraries\\IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern bool desDeStr(string source, StringBuilder sbBuffer, int size);
        #endregion

        #region 传输版本控制变量
        /// <summary>
        /// 传输软件版本号
        /// </summary>
        private static string _transferVersion = "版本:V20150206";
        public static string TransferVersion
        {
            // Read-only; the value comes solely from the field initializer and nothing in the
            // class changes it.
            get { return AppGlobal._transferVersion; }
        }
        #endregion

        #region 下行批次号
        /// <summary>
        /// 下行批次号
        /// </summary>
        private static string _batchDownNo = string.Empty;
        /// <summary>
        /// 下行批次号
        /// </summary>
        public static string BatchDownNo
        {
            // Plain storage with no validation: any value, including null, is kept as given, and
            // other code is expected to set it before use.
            get { return _batchDownNo; }
            set { _batchDownNo = value; }
        }

        /// <summary>
        /// 上行批次号
        /// </summary>
        private static string _batchUpNo = string.Empty;
        /// <summary>
        /// 上行批次号
        /// </summary>
        public static string BatchUpNo
        {
            get { return _batchUpNo; }
            set { _batchUpNo = value; }
        }


        private static string _lastBatchDownNo = string.Empty;
        /// <summary>
        /// 前一下行批次号
        /// </summary>
        public static string LastBatchDownNo
        {
            // The previous batch numbers are kept separately from the current ones, so a caller
            // can compare the two or roll back without re-reading them.
            get { return _lastBatchDownNo; }
            set { _lastBatchDownNo = value; }
        }

        private static string _lastBatchUpNo = string.Empty;
        /// <summary>
        /// 前一上行批次号
        /// </summary>
        public static string LastBatchUpNo
        {
            get { return _lastBatchUpNo; }
            set { _lastBatchUpNo = value; }
        }
        #endregion

        #region 门店信息
        /// <summary>
        /// 门店编码
        /// </summary>
        private static string _branchNo = string.Empty;
        /// <summary>
        /// 门店编码
        /// </summary>
        public static string BranchNo
        {
            get
            {
                // The getter exposes at most the first three characters while the setter keeps the
                // full value, e.g. a stored "00123" reads back as "001" and "12" reads back as
                // "12"; a null stored through the setter would throw here on Length.
                if (_branchNo.Length <= 3)
                {
                    return _branchNo;
                }
                else
                {
                    return _branchNo.Substring(0, 3);
                }
            }
            set
            {
                // The setter stores the value untrimmed and untruncated; only the getter shortens
                // it.
                _branchNo = value;
            }
        }

        /// <summary>
        /// 门店名称
        /// </summary>
        private static string _branchName = string.Empty;
        /// <summary>
        /// 门店名称
        /// </summary>
        public static string BranchName
        {
            get { return _branchName; }
            set { _branchName = value; }
        }

        /// <summary>
        /// POS机号
        /// </summary>
        private static string _posId = string.Empty;
        /// <summary>
        /// POS机号
        /// </summary>
        public static string PosId
        {
            get { return _posId; }
            set { _posId = value; }
        }
        #endregion

        #region 环境变量
        /// <summary>
        /// 系统初始化文件路径
        /// </summary>
        private static string _initFilePath = string.Empty;
        /// <summary>
        /// 系统初始化文件路径
        /// </summary>
        public static string InitFilePath
        {
            get { return _initFilePath; }
            set { _initFilePath = value; }
        }

        /// <summary>
        /// 注册表路径
        /// </summary>
        private static string _regPath = string.Empty;
        /// <summary>
        /// 注册表路径
        /// </summary>
        public static string RegPath
        {
            get { return _regPath; }
        }

        /// <summary>
        /// 系统产品ID
        /// </summary>
        private static string _productID = "69";
        /// <summary>
        /// 系统产品ID
        /// </summary>
        public static string ProductID
        {
            // Fixed to the same value by both the field initializer and InitDefualtAppInfo, and
            // the property has no setter.
            get { return _productID; }
        }

        /// <summary>
        /// 应用程序名称
        /// </summary>
        private static string _appName = string.Empty;
        /// <summary>
        /// 应用程序名称
        /// </summary>
        public static string AppName
        {
            get { return _appName; }
        }

        /// <summary>
        /// 应用程序版本
        /// </summary>
        private static string _version = string.Empty;
        /// <summary>
        /// 应用程序版本
        /// </summary>
        public static string Version
        {
            get { return _version; }
        }

        /// <summary>
        /// 应用程序编码
        /// </summary>
        private static string _appCode = string.Empty;
        /// <summary>
        /// 应用程序编码
        /// </summary>
        public static string AppCode
        {
            get { return _appCode; }
        }

        /// <summary>
        /// 是否为总部
        /// </summary>
        private static bool _isDistributed = false;
        /// <summary>
        /// 是否为总部
        /// </summary>
        public static bool IsDistributed
        {
            // The backing field is private and nothing in this class assigns it, so this always
            // returns its initial false.
            get { return _isDistributed; }
        }

        /// <summary>
        /// 是否为门店
        /// </summary>
        private static bool _isBranch = true;
        /// <summary>
        /// 是否为门店
        /// </summary>
        public static bool IsBranch
        {
            // Like IsDistributed, never assigned after initialization, so it always returns true.
            get { return _isBranch; }
        }

        /// <summary>
        /// 门店类型--M:母店
        /// </summary>
        private static string _branchType = string.Empty;
        /// <summary>
        /// 门店类型--M:母店
        /// </summary>
        public static string BranchType
        {
            // Filled only by GetAppInfo, which stores the registry text as read without trimming,
            // unlike the other keys; empty until then.
            get { return _branchType; }
        }
        #endregion

        #region 获取注册表信息变量
        /// <summary>
        /// SQL SERVER服务器名
        /// </summary>
        private static string _serverName = String.Empty;
        /// <summary>
        /// SQL SERVER服务器名
        /// </summary>
        public static string ServerName
        {
            get { return _serverName; }
        }

        /// <summary>
        /// SQL SERVER服务器端口
        /// </summary>
        private static string _serverPort = String.Empty;
        /// <summary>
        /// SQL SERVER服务器端口
        /// </summary>
        public static string ServerPort
        {
            get { return _serverPort; }
        }

        /// <summary>
        /// 连接数据库的用户名
        /// </summary>
        private static string _dbLoginID = String.Empty;
        /// <summary>
        /// 连接数据库的用户名
        /// </summary>
        public static string DbLoginID
        {
            get { return _dbLoginID; }
        }

        /// <summary>
        /// 连接数据库的用户密码
        /// </summary>
        private static string _dbLoginPwd = String.Empty;
        /// <summary>
        /// 连接数据库的用户密码
        /// </summary>
        public static string DbLoginPwd
        {
            get { return _dbLoginPwd; }
        }

        /// <summary>
        /// 默认连接数据库的用户密码
        /// </summary>
        private static string _dbDefaultLoginPwd = String.Empty;
        /// <summary>
        /// 默认连接数据库的用户密码
        /// </summary>
        public static string DbDefaultLoginPwd
        {
            get { return _dbDefaultLoginPwd; }
        }

        /// <summary>
        /// 登录数据库名称
        /// </summary>
        private static string _dbName = String.Empty;
        /// <summary>
        /// 登录数据库名称
        /// </summary>
        public static string DbName
        {
            get { return _dbName; }
        }
        #endregion

        #region 骑士版SQLite数据变更同步逻辑变量
        /// <summary>
        /// 版本号
        /// </summary>
        public static string _versionNo = string.Empty;
        /// <summary>
        /// 版本号
        /// </summary>
        public static string VersionNo
        {
            // The backing field is public, so code can change the value either through this
            // property or by writing the field directly.
            get { return _versionNo; }
            set { _versionNo = value; }
        }

        /// <summary>
        /// 销售数据库文件路径
        /// </summary>
        private static string _saleDBFilePath = string.Empty;
        /// <summary>
        /// 销售数据库文件路径
        /// </summary>
        public static string SaleDBFilePath
        {
            get { return _saleDBFilePath; }
            set { _saleDBFilePath = value; }
        }

        /// <summary>
        /// 商品数据库文件路径
        /// </summary>
        private static string _itemDBFilePath = string.Empty;
        /// <summary>
        /// 商品数据库文件路径
        /// </summary>
        public static string ItemDBFilePath
        {
            get { return _itemDBFilePath; }
            set { _itemDBFilePath = value; }
        }
        #endregion

        /// <summary>
        /// 获取销售数据库连接字符串
        /// </summary>
        public static string GetSaleSQLiteConnString()
        {
            // The three SQLite helpers share one format and differ only in where the path comes
            // from, e.g. a path C:\data\sale.db gives "Data
            // Source=C:\data\sale.db;Emulator=True;Encoding=UTF8;"; the path is inserted as is.
            return string.Format("Data Source={0};Emulator=True;Encoding=UTF8;", AppGlobal.SaleDBFilePath);
        }

        /// <summary>
        /// 获取商品数据库连接字符串
        /// </summary>
        public static string GetItemSQLiteConnString()
        {
            return string.Format("Data Source={0};Emulator=True;Encoding=UTF8;", AppGlobal.ItemDBFilePath);
        }

        public static string GetSQLiteConnString(string dbPath)
        {
            return string.Format("Data Source={0};Emulator=True;Encoding=UTF8;", dbPath);
        }

        /// <summary>
        /// 获取SQL Server数据连接字符串
        /// </summary>
        public static string GetConnectString()
        {
            string strConn = string.Empty;
            // Port 1433, the SQL Server default, is left out of Data Source; any other port is
            // appended after a comma, e.g. server "pos01" with port "1500" gives "Data
            // Source=pos01,1500". ServerPort must not be null, which GetAppInfo guarantees by
            // defaulting it to "1433".
            if (ServerPort.Trim().Equals("1433"))
            {
                // Connect Timeout=5 limits each open attempt to five seconds, Pooling=False makes
                // every open create a new physical connection, Workstation ID carries the local
                // host name and Application Name is the application code followed by "_branch".
                strConn = "Data Source="
                         + ServerName.Trim()
                         + ";Initial Catalog="
                         + DbName.Trim()
                         + ";User ID="
                         + DbLoginID
                         + ";Password="
                         + DbLoginPwd
                         + ";Connect Timeout=5;Workstation ID= "
                         + System.Net.Dns.GetHostName().Trim()
                         + ";Application Name="
                         + AppGlobal.AppCode
                         + "_branch; Pooling=False;";
            }
            else
            {
                strConn = "Data Source="
                            + ServerName.Trim()
                            + ","
                              + ServerPort.Trim()
                            + ";Initial Catalog="
                            + DbName.Trim()
                            + ";User ID="
                            + DbLoginID.Trim()
                            + ";Password="
                            + DbLoginPwd.Trim()
                            + ";Connect Timeout=5;Workstation ID= "
                            + System.Net.Dns.GetHostName().Trim()
                            + ";Application Name="
                            + AppGlobal.AppCode
                            + "_branch; Pooling=False;";
            }
            return strConn;
        }

        /// <summary>
        /// 获取数据库连接
        /// </summary>
        public static string GetConnectString(string ServerName, string ServerPort, string DbName, string DbUser, string DbPass, string AppId)
        {
            string ConnString = string.Empty;
            // The parameters shadow the static properties of the same names, so this overload
            // builds the same string purely from its arguments, with AppId in place of AppCode; a
            // null argument throws NullReferenceException on Trim.
            if (ServerPort.Trim().Equals("1433"))
            {
                ConnString = "Data Source="
                        + ServerName.Trim()
                        + ";Initial Catalog="
                        + DbName.Trim()
                        + ";User ID="
                        + DbUser.Trim()
                        + ";Password="
                        + DbPass.Trim()
                        + ";Connect Timeout=5;Workstation ID= "
                        + System.Net.Dns.GetHostName().Trim()
                        + ";Application Name="
                        + AppId
                        + "_branch; Pooling=False;";
            }
            else
            {
                ConnString = "Data Source="
                        + ServerName.Trim()
                        + ","
                        + ServerPort.Trim()
                        + ";Initial Catalog="
                        + DbName.Trim()
                        + ";User ID="
                        + DbUser.Trim()
                        + ";Password="
                        + DbPass.Trim()
                        + ";Connect Timeout=5;Workstation ID= "
                        + System.Net.Dns.GetHostName().Trim()
                        + ";Application Name="
                        + AppId
                        + "_branch; Pooling=False;";
            }
            return ConnString;
        }

        /// <summary>
        /// 数据库连接是否成功的判断
        /// </summary>
        public static bool TestServerConnection()
        {
            try
            {
                // The scalar that comes back is discarded; success means only that the connection
                // opened and the query ran without throwing. Any exception, from bad settings, an
                // unreachable server or a login failure, becomes false, and the five-second
                // connect timeout bounds how long a failure takes.
                string strSql = "select top 1 1 From dbo.sysobjects";
                MsSqlHelper m_dataAccess = new MsSqlHelper(GetConnectString());
                object objresult = m_dataAccess.GetSingle(strSql, new SqlParameter[0]);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 测试连接
        /// </summary>
        public static bool TestConnection(string host, int port, int millisecondsTimeout)
        {
            System.Net.Sockets.TcpClient client = new System.Net.Sockets.TcpClient();
            try
            {
                // The connect is started asynchronously so the wait can be bounded: WaitOne
                // returns after millisecondsTimeout even if the attempt is still pending, and
                // Connected is read at that moment, so a connect that completes later still yields
                // false.
                IAsyncResult ar = client.BeginConnect(host, port, null, null);
                ar.AsyncWaitHandle.WaitOne(millisecondsTimeout);
                return client.Connected;
            }
            catch (Exception)
            {
                // Errors such as a host name that cannot be resolved are reported as unreachable
                // instead of propagating.
                return false;
            }
            finally
            {
                // Runs on every path, including the successful one, so the probe never keeps the
                // socket open.
                client.Close();
            }
        }

        /// <summary>
        /// 获取系统基本信息
        /// </summary>
        public static bool InitDefualtAppInfo()
        {
            // Resets every connection and identity field to built-in defaults, including setting
            // the login password to the default one and clearing the branch number, so a later
            // partial registry read cannot leave values from an earlier call. It always returns
            // true.
            _productID = "69";
            _appName = "烘焙之星门店管理系统 9";
            _version = "V9 20141203";
            _appCode = "issbakv9";
            _regPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\evmetor\sissbake\9.0\sqlca";

            _dbLoginID = "issbakev9";
            _dbDefaultLoginPwd = "<DB_DEFAULT_PASSWORD>";
            _dbLoginPwd = _dbDefaultLoginPwd;
            _branchNo = "";
            _dbName = "issbakev9";

            return true;
        }

        /// <summary>
        /// 解密数据库密码串
        /// </summary>
        public static string GetDBDecryptStr(string source)
        {
            // Null or empty input returns an empty string without calling the native routine.
            if (source == string.Empty || source == null)
            {
                return string.Empty;
            }
            // The same number is used for the buffer capacity and for the size passed to native
            // code, so the two stay consistent.
            int iTmp = 200;
            StringBuilder sbBuffer = new StringBuilder(iTmp);
            if (desDeStr(source, sbBuffer, iTmp))
            {
                return sbBuffer.ToString();
            }
            else
            {
                // A failed decryption returns an empty string, not the default password, so
                // GetAppInfo would then store an empty password.
                return string.Empty;
            }
        }

        /// <summary>
        /// 获取应用程序设置信息
        /// </summary>
        public static bool GetAppInfo(ref string retMsg)
        {
            // The defaults are applied first, then the registry path is checked and the keys are
            // read in order. ServerName, DataBase and BranchNo are required, ServerPort and
            // LogPass fall back to defaults, and the login name is never read and keeps its
            // default. Returning false on the first missing required key leaves any fields already
            // read in place, and any exception is turned into a false result with its message in
            // retMsg.
            try
            {
                string str = string.Empty;

                //初始应用基础信息防止取不全
                InitDefualtAppInfo();

                //检查注册表路径
                if (!DataTransfer.Utils.SIRegEditor.CheckRegistryPath(RegPath))
                {
                    retMsg = "获取注册表信息失败！系统还未初始化！";
                    return false;
                }

                //获取服务器名
                str = DataTransfer.Utils.SIRegEditor.GetRegistryKey(AppGlobal.RegPath, "ServerName", string.Empty);
                // The trimmed value is stored before the emptiness check, so on failure
                // _serverName is left empty.
                _serverName = str.Trim();
                if (_serverName == string.Empty)
                {
                    retMsg = "获取注册表信息子项[ServerName]失败！";
                    return false;
                }

                //获取服务端口
                str = DataTransfer.Utils.SIRegEditor.GetRegistryKey(AppGlobal.RegPath, "ServerPort", string.Empty);
                _serverPort = str.Trim();
                if (_serverPort == string.Empty)
                {
                    // Defaulting here means GetConnectString takes the branch that leaves the port
                    // out of Data Source.
                    _serverPort = "1433";
                }

                //获取服务数据库名
                str = DataTransfer.Utils.SIRegEditor.GetRegistryKey(AppGlobal.RegPath, "DataBase", string.Empty);
                _dbName = str.Trim();
                if (_dbName == string.Empty)
                {
                    retMsg = "获取注册表信息子项[DataBase]失败！";
                    return false;
                }

                //获取数据登录密码
                str = DataTransfer.Utils.SIRegEditor.GetRegistryKey(AppGlobal.RegPath, "LogPass", string.Empty);
                _dbLoginPwd = str.Trim();
                // A missing LogPass means the default password applies; a present one is treated
                // as encrypted text and replaced by its decrypted form.
                if (_dbLoginPwd == string.Empty)
                {
                    _dbLoginPwd = _dbDefaultLoginPwd;
                }
                else
                {
                    _dbLoginPwd = GetDBDecryptStr(_dbLoginPwd);
                }

                //获取BranchNo
                _branchNo = DataTransfer.Utils.SIRegEditor.GetRegistryKey(AppGlobal.RegPath, "BranchNo", string.Empty);
                // The field is written directly, so the full trimmed registry value is kept and
                // the emptiness check sees all of it; the three-character cut happens only when
                // the BranchNo property is read.
                _branchNo = _branchNo.Trim();
                if (_branchNo == string.Empty)
                {
                    retMsg = "获取注册表信息子项[BranchNo]失败！";
                    return false;
                }

                //获取BranchType
                _branchType = DataTransfer.Utils.SIRegEditor.GetRegistryKey(AppGlobal.RegPath, "BranchType", string.Empty);

                // BranchType is optional: an empty value does not fail the load.
                return true;
            }
            catch (Exception ex)
            {
                retMsg = "获取安装信息失败！错误信息如下:\r\n" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Holds the mutex created on the first successful check for the life of the process; it is
        /// never released in this class.
        /// </summary>
        private static System.Threading.Mutex _processMutex;

        /// <summary>
        /// 判断传输程序是否运行
        /// </summary>
        public static bool CheckRenbenor9Process()
        {
            bool createNew;
            // The mutex is created already owned, and on first creation the instance is kept in a
            // static field without closing it, so it stays alive for the life of the process and
            // a later call still finds the name taken.
            System.Threading.Mutex m = new System.Threading.Mutex(true, "EVMETOR.Renbenor.Client", out createNew);
            // createNew is false when another holder already has the name. The local handle is
            // then closed and true is returned, so true means another instance is running and
            // false means this process now owns the name.
            if (!createNew)
            {
                m.Close();
                m = null;
                return true;
            }
            _processMutex = m;
            return false;
        }
    }
}
