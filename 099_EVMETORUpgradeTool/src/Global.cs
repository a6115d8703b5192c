/*
 * Shared static state and helpers for an upgrade tool that works on IIS sites, their SQL Server
 * databases and Windows services. Per-site data passes through the SiteConfigInfo objects in
 * sitesConfig: InitAppInfo fills DbName and DbServer from registry uninstall entries, and the
 * database helpers run SQL against each config's connectionString, some writing results back onto
 * the config (databaseVersion, readDBStr). The service helpers install, uninstall, start and stop
 * Windows services, polling for state changes, while the IIS helpers pick ServerManager or the
 * ADSI metabase by the IIS major version read from the registry. The remaining helpers hash files
 * with MD5, compare dotted versions, read and write INI files through kernel32, DES-encrypt
 * strings to Base64, append to a debug log and measure text.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using System.Management;
using System.ServiceProcess;
using System.Configuration.Install;
using System.DirectoryServices;
using Microsoft.Web.Administration;

namespace EVMETOR.UpgradeTool
{
    /// <summary>
    /// All state is held in static fields, so a value set by one caller is seen by every later
    /// caller in the process; nothing here locks, so concurrent callers share the fields unguarded.
    /// </summary>
    public static class Global
    {
        /// <summary>
        /// No method in this class reads or writes this flag; it is only shared state exposed to
        /// other callers.
        /// </summary>
        public static bool IISStoped = false;
        private static string Site = string.Empty;
        private static string DbServer = string.Empty;
        private static string DbPort = string.Empty;
        /// <summary>
        /// Filled by InitAppInfo from the first site whose registry entry yields a non-empty
        /// DBName; once set, later sites do not overwrite it.
        /// </summary>
        public static string DbName = string.Empty;
        private static string DbUser = string.Empty;
        private static string DbPass = string.Empty;
        private static string _filterFiles = string.Empty;
        public static int SqlCmdTimeout = 360;
        public static string BranchServiceName = string.Empty;
        /// <summary>
        /// InitAppInfo iterates this list, so it must be populated before InitAppInfo is called; an
        /// empty list leaves DbName and DbServer untouched.
        /// </summary>
        public static List<SiteConfigInfo> sitesConfig = new List<SiteConfigInfo>();
        public static bool IsMultiDB = false;
        public static string AppCode = string.Empty;
        public static int upgrageStep = 0;

        public static bool upgradeBS = true;
        public static bool upgradeClient = true;
        public static bool upgradeTakeout=false;

        /// <summary>
        /// Hard-coded default physical paths; as public static fields they can be replaced before
        /// any code reads them.
        /// </summary>
        public static string bsPath = @"D:\Inetpub\EvmeTor\vallelor9\isshsk9";
        public static string clientPath = @"D:\Inetpub\EvmeTor\vallelor9\isshsk9_service";
        public static string takeoutPath = @"D:\Inetpub\EvmeTor\vallelor9\isshsk9_takeaway";
        
        /// <summary>
        /// 获取 DbServer、DbName 从BS端的注册表中
        /// </summary>
        public static void InitAppInfo()
        {
            // If the ProductID setting is missing this is null, and C# concatenation then treats
            // it as an empty string when building the key below.
            string prdId = ConfigurationManager.AppSettings["ProductID"];
            foreach (var config in sitesConfig)
            {
                // On a 64-bit OS the Wow6432Node view of the Uninstall hive is used, otherwise the
                // native one; the subkey name is the product id, a dot and the database name in
                // braces, so product "P" and database "db1" give "...\Uninstall\P.{db1}".
                string key = (Environment.Is64BitOperatingSystem ? @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\" : @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\") + prdId + ".{" + config.databaseName + "}";
                // Each field is only filled while still empty, so the first site that yields a
                // non-empty value wins and the loop merely retries on later sites when earlier
                // ones gave nothing.
                if (string.IsNullOrEmpty(DbName))
                {
                    DbName = SIRegHelper.GetRegistryKey(key, "DBName", "");
                }
                if (string.IsNullOrEmpty(DbServer))
                {
                    // RegisterInfo holds a further registry key path, and ServerName is read from
                    // that second key; with no RegisterInfo value DbServer stays empty and the
                    // next site is tried.
                    string sub = SIRegHelper.GetRegistryKey(key, "RegisterInfo", "");
                    if (string.IsNullOrEmpty(sub))
                        DbServer = "";
                    else
                        DbServer = SIRegHelper.GetRegistryKey(sub, "ServerName", "");
                }
            }
        }

        /// <summary>
        /// 检查数据库版本是否已经为升级后的版本
        /// </summary>
        /// <returns></returns>
        public static int CheckDataBaseVersion(SiteConfigInfo config, ref string oldVer, ref string newVer)
        {
            // GetDataBaseVersion also stores the stripped version on config.databaseVersion as a
            // side effect, so this check refreshes that field for the caller.
            string dbVersion = GetDataBaseVersion(config);
            ProtectorUtil.Log("升级前数据库中的版本[sys_web_Version]：" + dbVersion);
            string webVersion = ConfigurationManager.AppSettings["webVersion"];
            // Only the second space-separated token is kept, so "V9 20150510" becomes "20150510";
            // a value without a space is used as it stands. The same rule is applied to the
            // database value next.
            if (webVersion.Split(' ').Length > 1)
                webVersion = webVersion.Split(' ')[1];
            if (dbVersion.Split(' ').Length > 1)
                dbVersion = dbVersion.Split(' ')[1];

            // The caller gets both normalised strings through the ref parameters, whatever result
            // is returned below.
            oldVer = dbVersion;
            newVer = webVersion;
            // Lengths are checked before content: a configured version longer than the stored one,
            // or an empty stored version, returns 1 without any string comparison.
            if (webVersion.Length > dbVersion.Length)
                return 1;
           
            if (String.IsNullOrEmpty(dbVersion))
                return 1;
            // Reached only when the stored version is the longer one; the comparison then looks at
            // the text from index 8 onward, with the old version as the first argument, so its
            // sign follows old-versus-new rather than the new-versus-old order of the final
            // comparison.
            if (oldVer.Length != newVer.Length)
            {
                if (oldVer.Length >= 8 && newVer.Length >= 0)
                    return String.Compare(oldVer.Substring(8), newVer.Substring(8));
            }
            // Culture-sensitive comparison of equal-length strings; for "20160101" against
            // "20150510" the result is positive, for identical strings it is 0.
            return String.Compare(webVersion, dbVersion);
        }

        /// <summary>
        ///  获取BS当前数据库中的版本
        /// </summary>
        /// <returns></returns>
        public static string GetDataBaseVersion(SiteConfigInfo config)
        {
            // The batch first inserts an empty sys_web_Version row when none exists, so the select
            // always finds a row and a fresh database reads as an empty version rather than no
            // result.
            string dbVersion = DbHelper.ExecuteScalar(DbHelper.DbFactory, config.connectionString,
                @"
                IF NOT EXISTS(SELECT 1 FROM selrofen_sys_parameter WHERE vch_parameter = 'sys_web_Version')
	                INSERT INTO selrofen_sys_parameter(vch_parameter, vch_value) VALUES('sys_web_Version', '')
                SELECT vch_value FROM selrofen_sys_parameter WHERE vch_parameter='sys_web_Version'
                ").ToString();
            // A value containing a dot is replaced by a fixed version string, and the three
            // version parameters in the table are updated to it, so later runs read the
            // space-separated form instead.
            if (dbVersion.Split('.').Length > 1)
            {
                dbVersion="V9 20150510";
                string updateVer=@"UPDATE selrofen_sys_parameter SET vch_value = 'V9 20150510' WHERE vch_parameter IN ('DataBase_Version','DataBase_Version_br','sys_web_Version')";
                DbHelper.ExecuteScalar(DbHelper.DbFactory, config.connectionString, updateVer); //兼容版本号为【1.0.0.215】格式的旧数据库
            }
            // The first three characters are dropped, so "V9 20150510" yields "20150510"; the same
            // stripped value is stored on the config and returned, and an empty version gives an
            // empty string for both.
            config.databaseVersion = string.IsNullOrEmpty(dbVersion) ? string.Empty : dbVersion.Substring(3);
            if (string.IsNullOrEmpty(dbVersion)) return string.Empty;
            return dbVersion.Substring(3);
        }

        /// <summary>
        /// 已下载门店数(E)
        /// </summary>
        /// <returns></returns>
        public static int GetDownClientNum(SiteConfigInfo config)
        {
            // Counts branch rows (excluding IsAndroid 'X') whose computed download status is '1',
            // meaning shop and service versions are both set and either the downloaded package
            // version or the shop version equals the pre-upgrade version, and whose pre-upgrade
            // version is at least the configured webVersion. All comparisons are SQL string
            // comparisons.
            string selectSql = "";
            selectSql = string.Format(
@"  SELECT   count(0)  FROM    ( SELECT   
                                                                    ISNULL(a.vch_preupgrade_shopversion, '') AS PreUpgradeShopVersion ,
                                                                    CASE WHEN ISNULL(a.vch_shop_version, '') = ''
                                                                              OR ISNULL(a.vch_service_version, '') = ''
                                                                         THEN '2'
                                                                         WHEN ISNULL(a.vch_latest_packageversion, '') = ISNULL(a.vch_preupgrade_shopversion,
                                                                                                              '')---vch_latest_packageversion:门店已下载门店zip包版本
                                                                              OR ISNULL(a.vch_shop_version, '') = ISNULL(a.vch_preupgrade_shopversion,
                                                                                                             '')
                                                                              THEN '1' ---vch_latest_packageversion:门店已下载门店zip包版本,等于预升级版本【vch_preupgrade_shopversion】，即已下载
							                                                           ---或者门店版本已经等于预升级版本，也是已下载。（预防：门店升级成功后，升级包被人为的删除了的情况）
                                                                         WHEN ISNULL(a.vch_latest_packageversion, '') < ISNULL(a.vch_preupgrade_shopversion,
                                                                                                              '') THEN '0'
                                                                         ELSE '2'
                                                                    END AS DownStatus ,    --下载状态--------（0：待下载，1：代表已下载，2:代表未知）
                                                                    CASE WHEN ISNULL(a.vch_shop_version, '') = ''
                                                                              OR ISNULL(a.vch_service_version, '') = ''
                                                                         THEN '2'
                                                                         WHEN ISNULL(a.vch_shop_version, '') = ISNULL(a.vch_service_version,
                                                                                                              '')
                                                                              AND ISNULL(a.vch_shop_version, '') = ISNULL(a.vch_preupgrade_shopversion,
                                                                                                              '') THEN '1'
                                                                         WHEN ISNULL(a.vch_shop_version, '') < ISNULL(a.vch_preupgrade_shopversion,
                                                                                                              '') THEN '0'
                                                                         ELSE '2'
                                                                    END AS UpgradeStatus   --升级状态--------（0：待升级，1：代表已升级，2:代表未知）
                                                          FROM      t_hq_branch_info a
                                                          WHERE     a.IsAndroid != 'X' 
                                                        ) b
                                                WHERE  PreUpgradeShopVersion>='{0}' and  DownStatus='1'  ",
(ConfigurationManager.AppSettings["webVersion"] ?? "").Replace("'", "''"));
            // Logs the database name, the SQL text and the raw count before converting it, so a
            // failed conversion still leaves the query in the log.
            string number = DbHelper.ExecuteScalar(DbHelper.DbFactory, config.connectionString, selectSql).ToString();
            ProtectorUtil.Log("查询已下载门店数：" + config.databaseName);
            ProtectorUtil.Log("查询已下载门店数：" + selectSql);
            ProtectorUtil.Log("查询已下载门店数：" + number);
            return Convert.ToInt32(number);
        }
        /// <summary>
        /// Builds a second connection string from the pos_dts_set system value, expected as
        /// "server/database/user/password"; "srv/db/u/p" gives Data Source=srv, database=db, User
        /// ID=u, Password=p. Empty segments are removed before counting, fewer than four segments
        /// return an empty string, and segments past the fourth are ignored.
        /// </summary>
        public static string GetReadDataBaseConnStr(SiteConfigInfo config)
        {
            var dbSetsObj=  DbHelper.ExecuteScalar(DbHelper.DbFactory, config.connectionString, "SELECT isnull(sys_var_value,'') FROM t_sys_system WHERE sys_var_id='pos_dts_set'");
            var dbSets = dbSetsObj ==null? "": dbSetsObj.ToString();
            // This early return happens before the cache is consulted, so an empty setting yields
            // an empty string even when config.readDBStr was filled earlier.
            if (string.IsNullOrEmpty(dbSets)) return string.Empty;
            var strArr = dbSets.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (strArr.Length < 4) return string.Empty;
            string connStr_Temp = string.Format("Persist Security Info=true;Data Source={0};database={1};"
                          + "User ID={2};Password={3};Packet Size=4096;Pooling=true;"
                          + "Max Pool Size=100;Min Pool Size=1;Application Name=UpgradeTool", strArr[0], strArr[1], strArr[2], strArr[3]);

            // The string is cached on the config only the first time; later calls still run the
            // query but return the cached value even if the stored setting has changed.
            if (String.IsNullOrEmpty(config.readDBStr))
                config.readDBStr = connStr_Temp;
            return config.readDBStr;
        }

        /// <summary>
        /// Same insert-if-missing-then-select pattern as the version read: the first call creates
        /// an empty TradeVersions row, so an unset value comes back as an empty string.
        /// </summary>
        public static string GetTradeVersions(string connString)
        {
            string dbVersion = DbHelper.ExecuteScalar(DbHelper.DbFactory, connString,
                @"IF NOT EXISTS (SELECT 1 FROM t_sys_system WHERE sys_var_id='TradeVersions')
 INSERT INTO dbo.t_sys_system( sys_var_id ,sys_var_name ,sys_var_value ,is_changed ,sys_var_desc ,sys_ver_flag ,sys_inited ,memo ,branch_no)
 VALUES  ( 'TradeVersions' ,'TradeVersions' ,'' ,'否' ,'' ,'' ,'' ,'' ,'')
SELECT sys_var_value FROM dbo.t_sys_system WHERE sys_var_id='TradeVersions'").ToString();
            if (string.IsNullOrEmpty(dbVersion))
                return string.Empty;
            return dbVersion;
        }
        /// <summary>
        /// On first call inserts a new NEWID converted to text, with dashes removed and upper-cased
        /// (32 hex characters), then selects it; every later call returns that stored value, so the
        /// id stays stable for the database.
        /// </summary>
        public static string GetBoss3RegGuid(string connstr)
        {

            string dbVersion = DbHelper.ExecuteScalar(DbHelper.DbFactory, connstr, @"if not exists(select 1 from t_sys_system where sys_var_id='boss3autoreg_guid')
                             INSERT INTO dbo.t_sys_system( sys_var_id ,sys_var_name ,sys_var_value ,is_changed ,sys_var_desc ,sys_ver_flag ,sys_inited ,memo ,branch_no)
                             VALUES  ( 'boss3autoreg_guid','' ,UPPER(REPLACE(LTRIM(NEWID()),'-',''))  ,'否' ,'' ,'' ,'' ,'' ,'')
                           select sys_var_value from t_sys_system where sys_var_id='boss3autoreg_guid'").ToString();
            if (string.IsNullOrEmpty(dbVersion))
                return string.Empty;
            return dbVersion;
        }
        /// <summary>
        /// Returns the hash as lowercase hex, two characters per byte, so a 16-byte MD5 gives 32
        /// characters; any failure, such as a missing or locked file, is swallowed and yields an
        /// empty string.
        /// </summary>
        public static string GetMD5HashFromFile(string fileName)
        {
            try
            {
                // FileMode.Open without a FileAccess argument requests read/write access, so a
                // read-only file or one another process holds open for writing fails and the
                // method returns "".
                FileStream file = new FileStream(fileName, FileMode.Open);
                System.Security.Cryptography.MD5 md5 = new MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(file);
                file.Close();

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < retVal.Length; i++)
                {
                    sb.Append(retVal[i].ToString("x2"));
                }
                return sb.ToString();
            }
            catch (Exception)
            {
                return "";
            }

        }

        /// <summary>
        /// 版本号比较
        /// </summary>
        /// <param name="oldVersion">旧版本号</param>
        /// <param name="newVersion">新版本号</param>
        /// <returns>用于判定是否需要升级</returns>
        public static bool CompareVersion(string oldVersion, string newVersion)
        {
            try
            {
                string[] strNewVersion = newVersion.Split(new char[] { '.' });
                string[] strOldVersion = oldVersion.Split(new char[] { '.' });
                bool retVal = false;
                for (int i = 0; i < strNewVersion.Length; i++)
                {
                    int newSplit = int.Parse(strNewVersion[i]);
                    // A non-numeric segment, or a new version with more segments than the old one,
                    // throws here; the catch turns that into false.
                    int oldSplit = int.Parse(strOldVersion[i]);
                    if (newSplit < oldSplit)
                        break;
                    else if (newSplit == oldSplit)
                        continue;
                    else
                    {
                        retVal = true;
                        break;
                    }
                }
                return retVal;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 服务是否存在
        /// </summary>
        /// <param name="serviceName">服务名称</param>
        /// <returns></returns>
        public static bool ServiceIsExisted(string serviceName)
        {
            // Enumerates every installed service and matches names case-insensitively through
            // ToUpper, so "myservice" and "MyService" are treated as the same service.
            ServiceController[] sc = ServiceController.GetServices();
            foreach (ServiceController s in sc)
            {
                if (s.ServiceName.ToUpper().Equals(serviceName.ToUpper()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Removes any existing installation first and waits two seconds before installing, so the
        /// service is re-registered from filePath rather than just started.
        /// </summary>
        public static void InstallService(IDictionary stateSaver, string filePath, string serName)
        {
            UnInstallService(stateSaver, filePath, serName);
            System.Threading.Thread.Sleep(2000);
            installService(stateSaver, filePath, serName);
        }
        /// <summary>
        /// 安装Windows服务
        /// </summary>
        /// <param name="filePath">服务程序文件路径</param>
        /// <param name="serviceName">服务名称</param>
        /// <returns></returns>
        private static void installService(IDictionary stateSaver, string filePath, string serviceName)
        {
            try
            {

                // When the service exists it is only started, and only when it is neither running
                // nor starting; any exception on this path falls back to a full install in the
                // catch.
                if (!ServiceIsExisted(serviceName)) //服务没有安装
                {
                    InstallWinService(stateSaver, filePath, serviceName);
                }
                else//服务已存在
                {
                    ServiceController service = new ServiceController(serviceName);

                    if (service != null && service.Status != ServiceControllerStatus.Running && service.Status != ServiceControllerStatus.StartPending)
                    {
                        service.Start();
                    }
                }
            }
            catch (System.Exception)
            {
                InstallWinService(stateSaver, filePath, serviceName);
            }
        }

        /// <summary>
        /// 安装Windows服务
        /// </summary>
        /// <param name="filePath">服务程序文件路径</param>
        /// <param name="serviceName">服务名称</param>
        /// <returns></returns>
        private static void InstallWinService(IDictionary stateSaver, string filePath, string serviceName)
        {
            // Install and Commit are run with the same stateSaver dictionary; the fixed
            // three-second pause gives the service control manager time to register the new
            // service before Start is called.
            using (AssemblyInstaller installer = new AssemblyInstaller(filePath, null))
            {
                installer.UseNewContext = true;
                installer.Path = filePath;
                installer.Install(stateSaver);
                installer.Commit(stateSaver);
            }
            System.Threading.Thread.Sleep(3000);
            ServiceController service = new ServiceController(serviceName);
            // Start throws if the service cannot be found or is already running, and that
            // exception reaches the caller.
            service.Start();
        }

        /// <summary>
        /// 卸载windows服务
        /// </summary>
        /// <param name="serviceName">服务名称</param>
        public static void UnInstallService(IDictionary stateSaver, string filePath, string serviceName)
        {
            try
            {
                // Does nothing when no service of that name is installed; otherwise the assembly
                // at filePath is uninstalled, and any failure is rethrown as a new exception
                // carrying the original message.
                if (ServiceIsExisted(serviceName))
                {
                    using (AssemblyInstaller installer = new AssemblyInstaller())
                    {
                        installer.UseNewContext = true;
                        installer.Path = filePath;
                        installer.Uninstall(stateSaver);
                        installer.Dispose();
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("御载服务失败\n" + e.Message);
            }
        }
        /// <summary>  
        /// 启动服务  
        /// </summary>  
        /// <param name="serviceName">服务名</param>  
        public static void StartService(string serviceName)
        {
            // A missing service is ignored silently; a running or start-pending one is left as is.
            if (ServiceIsExisted(serviceName))
            {
                ServiceController service = new ServiceController(serviceName);
                if (service.Status != ServiceControllerStatus.Running && service.Status != ServiceControllerStatus.StartPending)
                {
                    service.Start();
                    // Polls once a second, refreshing the cached status each time, for up to 60
                    // tries (about a minute); if the 60th check still does not see Running the
                    // method throws.
                    for (int i = 0; i < 60; i++)
                    {
                        service.Refresh();
                        System.Threading.Thread.Sleep(1000);
                        if (service.Status == ServiceControllerStatus.Running)
                            break;
                        else if (i == 59)
                            throw new Exception("服务启动失败，处理超时！");
                    }
                }
            }

        }

        /// <summary>  
        /// 停止服务  
        /// </summary>  
        /// <param name="serviceName">服务名</param>  
        public static void StopService(string serviceName)
        {
            if (ServiceIsExisted(serviceName))
            {
                ServiceController service = new ServiceController(serviceName);
                // Only a service in the Running state is stopped; paused or pending states are
                // left alone and the method returns without waiting.
                if (service.Status == ServiceControllerStatus.Running)
                {
                    service.Stop();
                    // Same one-second, 60-try polling as StartService, throwing on the last try if
                    // Stopped has not been reached.
                    for (int i = 0; i < 60; i++)
                    {
                        service.Refresh();
                        System.Threading.Thread.Sleep(1000);
                        if (service.Status == ServiceControllerStatus.Stopped)
                            break;
                        else if (i == 59)
                            throw new Exception("服务停止失败，处理超时！");
                    }
                }
            }

        }

        /// <summary>
        /// 启动应用程序池
        /// </summary>
        /// <param name="name"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public static bool StartApplicationPool(string name, ref string error)
        {
            // Because error is a ref parameter and is only assigned on failure, a caller passing a
            // non-empty error string gets false even when the pool started; callers should pass an
            // empty string.
            try
            {
                if (GetIISVersion() >= 7)
                {
                    ServerManager sm = new ServerManager();
                    ApplicationPool pool = sm.ApplicationPools[name];
                    if (pool == null)
                    {
                        error = string.Format("无法获取到应用程序池{0}!", name);
                    }
                    // ServerManager.Start returns the resulting state; anything other than
                    // Starting or Started is reported through error.
                    ObjectState status = pool.Start();
                    if (status != ObjectState.Starting && status != ObjectState.Started)
                    {
                        error = string.Format("无法启动应用程序池{0}!", name);
                    }
                }
                else
                {
                    // On IIS before 7 the metabase is enumerated and the first pool with an
                    // exactly matching name is started; if no pool matches, the method falls
                    // through and returns true when error is still empty.
                    DirectoryEntry appEntry = new DirectoryEntry("IIS://localhost/W3SVC/AppPools");
                    foreach (DirectoryEntry tempAppPool in appEntry.Children)
                    {
                        if (tempAppPool.Name == name)
                        {
                            tempAppPool.Invoke("Start", null);
                            appEntry.CommitChanges();
                            appEntry.Close();
                            return true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                error = e.Message;
                return false;
            }
            if (!string.IsNullOrEmpty(error))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 是否使用32位运行模式
        /// </summary>
        /// <param name="poolName"></param>
        /// <param name="is32Bit"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public static bool SetAppPool32BitOr64Bit(string poolName, bool is32Bit, ref string error)
        {
            // Returns false with an error only when the IIS 7+ pool lookup fails or an exception
            // occurs; in the metabase branch a name that matches no pool still returns true
            // without changing anything.
            try
            {
                if (GetIISVersion() >= 7)
                {
                    ServerManager sm = new ServerManager();
                    ApplicationPool pool = sm.ApplicationPools[poolName];
                    if (pool == null)
                    {
                        error = string.Format("无法获取到应用程序池{0}!", poolName);
                        return false;
                    }
                    // CommitChanges writes the new 32-bit setting to the IIS configuration;
                    // without it the change would stay in the in-memory ServerManager object.
                    pool.Enable32BitAppOnWin64 = is32Bit;
                    sm.CommitChanges();

                }
                else
                {
                    DirectoryEntry appEntry = new DirectoryEntry("IIS://localhost/W3SVC/AppPools");
                    foreach (DirectoryEntry tempAppPool in appEntry.Children)
                    {
                        if (tempAppPool.Name == poolName)
                        {
                            tempAppPool.Properties["Enable32BitAppOnWin64"].Value = is32Bit;
                            appEntry.CommitChanges();
                            appEntry.Close();
                            return true;
                        }
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                error = e.Message;
                return false;
            }
        }

        /// <summary>
        /// 停止应用程序池
        /// </summary>
        /// <param name="name"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public static bool StopApplicationPool(string name, ref string error)
        {
            try
            {
                if (GetIISVersion() >= 7)
                {
                    ServerManager sm = new ServerManager();
                    ApplicationPool pool = sm.ApplicationPools[name];
                    if (pool == null)
                    {
                        error = string.Format("无法获取到应用程序池{0}!", name);
                    }
                    // Stop is called only when the pool is not already stopped or stopping, so
                    // stopping an idle pool succeeds without a second Stop call.
                    ObjectState status = pool.State;
                    if (status != ObjectState.Stopped && status != ObjectState.Stopping) status = pool.Stop();
                    if (status != ObjectState.Stopped && status != ObjectState.Stopping)
                    {
                        error = string.Format("无法停止应用程序池{0}!", name);
                    }
                }
                else
                {
                    // Metabase branch for IIS before 7: the first pool whose name matches exactly
                    // is stopped and true is returned at once; no match falls through to the error
                    // check.
                    DirectoryEntry appEntry = new DirectoryEntry("IIS://localhost/W3SVC/AppPools");
                    foreach (DirectoryEntry tempAppPool in appEntry.Children)
                    {
                        if (tempAppPool.Name == name)
                        {
                            tempAppPool.Invoke("Stop", null);
                            appEntry.CommitChanges();
                            appEntry.Close();
                            return true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                error = e.Message;
                return false;
            }
            if (!string.IsNullOrEmpty(error))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 获取IIS的主版本
        /// </summary>
        /// <returns></returns>
        private static int GetIISVersion()
        {
            Microsoft.Win32.RegistryKey staDBversion = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\W3SVC\Parameters");
            int result = (int)staDBversion.GetValue("MajorVersion");
            return result;
        }

        /// <summary>
        /// 获取应用程序(指定站点下)对应的应用程序池名称
        /// 如果是二级目录，区分大小写
        /// </summary>
        /// <param name="webSiteName"></param>
        /// <param name="appName"></param>
        /// <param name="installPath"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public static string GetAppPoolName(string webSiteName, string appName, string installPath, ref string error)
        {
            // Returns an empty string when nothing matches or on any exception, with the exception
            // message placed in error.
            string result = string.Empty;
            try
            {
                ProtectorUtil.Log(string.Format("开始检查:{0}", webSiteName));
                if (GetIISVersion() >= 7)
                {
                    ServerManager sm = new ServerManager();
                    foreach (Site site in sm.Sites)
                    {
                        ProtectorUtil.Log(string.Format("开始检查:{0}", site.Name));
                        // On IIS 7+ the site name is matched case-insensitively after trimming,
                        // and only the site's root application "/" is examined; appName is used
                        // only in the error text on this path.
                        if (site.Name.ToLower().Equals(webSiteName.Trim().ToLower()))
                        {
                            ProtectorUtil.Log(string.Format("开始找到站点:{0}", webSiteName));
                            Microsoft.Web.Administration.Application app = site.Applications["/"];
                            if (app == null)
                            {
                                error = string.Format("无法找到站点{0}", appName);
                            }
                            else
                            {
                                ProtectorUtil.Log(string.Format("找到应用程序池:{0}", app.ApplicationPoolName));
                                VirtualDirectoryCollection vd = app.VirtualDirectories;
                                // The pool name is returned only when the first virtual
                                // directory's physical path contains installPath, compared
                                // case-insensitively; otherwise the search moves on to other sites
                                // and may end with an empty result.
                                if (vd.Count > 0 && vd[0].PhysicalPath.ToLower().IndexOf(installPath.ToLower()) != -1)
                                {
                                    result = app.ApplicationPoolName;
                                    return result;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // On IIS before 7 every web server entry is scanned and its ROOT child
                    // searched for appName; webSiteName and installPath are not consulted, and
                    // when several sites contain that application the last one found supplies the
                    // pool name.
                    DirectoryEntry rootEntry = new DirectoryEntry("IIS://localhost/W3SVC");
                    foreach (DirectoryEntry entry in rootEntry.Children)
                    {
                        if (entry.SchemaClassName == "IIsWebServer")
                        {
                            DirectoryEntries tempWebSite = entry.Children;
                            if (tempWebSite == null) return result;
                            DirectoryEntry tempRoot = tempWebSite.Find("ROOT");
                            if (tempRoot != null)
                            {
                                DirectoryEntries webDe = tempRoot.Children;
                                DirectoryEntry tempApp = webDe.Find(appName);
                                if (tempApp != null)
                                {
                                    result = tempApp.Properties["AppPoolId"].Value.ToString();
                                }
                            }
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return string.Empty;
            }
        }
        /// <summary>
        /// 安装或卸载Windows服务
        /// </summary>
        /// <param name="serviceName"></param>
        /// <param name="descrption"></param>
        /// <param name="assemblyPath">windows服务的路径</param>
        /// <returns></returns>
        public static void ConfigService(string serviceName, string descrption, string assemblyPath, string param, bool install)
        {
            TransactedInstaller transactedInstaller = new TransactedInstaller();
            ServiceProcessInstaller serviceProcessInstaller = new ServiceProcessInstaller();
            serviceProcessInstaller.Account = ServiceAccount.LocalService; //设置启动服务的账户 
            transactedInstaller.Installers.Add(serviceProcessInstaller);
            ServiceInstaller serviceInstaller = new ServiceInstaller
            {
                DisplayName = serviceName,
                ServiceName = serviceName,
                StartType = System.ServiceProcess.ServiceStartMode.Automatic,
                ServicesDependedOn = new string[] { "MSSQLSERVER" }
            };
            transactedInstaller.Installers.Add(serviceInstaller);
            transactedInstaller.Context = new System.Configuration.Install.InstallContext();
            // The assemblypath parameter becomes the service command line: path "C:\s.exe", name
            // "Svc" and param "x" give "\"C:\s.exe\" /name=\"Svc\" /data=x", with param appended
            // unquoted.
            transactedInstaller.Context.Parameters["assemblypath"] = "\"" + assemblyPath + "\" /name=\"" + serviceName + "\" /data=" + param;
            if (install)
            {
                transactedInstaller.Install(new Hashtable());
            }
            else
            {
                transactedInstaller.Uninstall(null);
            }
        }
        /// <summary>
        /// 获取服务的状态
        /// </summary>
        /// <param name="serviceName"></param>
        /// <returns></returns>
        public static ServiceControllerStatus GetServiceStatus(string serviceName)
        {
            // Reading Status throws InvalidOperationException when no service of that name exists,
            // so callers should check ServiceIsExisted first.
            ServiceController service = new ServiceController(serviceName);
            return service.Status;

        }
        /// <summary>
        /// 获取sql server的版本
        /// </summary>
        /// <returns></returns>
        public static int GetSqlServerVersion()
        {
            // Returns the major version number of the newest SQL Server instance found in the
            // registry, or -1 when none is found or any exception occurs.
            try
            {
                string version = string.Empty;
                string edition = string.Empty;
                string des = string.Empty;
                Microsoft.Win32.RegistryKey root = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server");
                if (root == null)
                {
                    return -1;
                }
                // InstalledInstances is a multi-string value; with no instances listed, or no
                // instance-name key, the legacy SQL Server 2000 keys are read instead.
                string[] instances = (string[])root.GetValue("InstalledInstances");
                if (instances.Length == 0)
                {
                    Global.GetSqlServer2000Info(ref version, ref edition);
                }
                else
                {
                    for (int i = 0; i < instances.Length; i++)
                    {
                        Microsoft.Win32.RegistryKey instanceKey =
                            root.OpenSubKey("Instance Names\\SQL");
                        if (instanceKey == null)
                        {
                            Global.GetSqlServer2000Info(ref version, ref edition);
                            continue;
                        }
                        // Maps the instance name to its instance id, whose Setup subkey holds
                        // Version and Edition; instances with no id or no Setup key are skipped.
                        object id = instanceKey.GetValue(instances[i]);
                        if (id == null)
                        {
                            continue;
                        }
                        string instanceID = id.ToString();
                        if (string.IsNullOrEmpty(instanceID))
                        {
                            continue;
                        }
                        Microsoft.Win32.RegistryKey instanceSetupKey = root.OpenSubKey(string.Format("{0}\\Setup", instanceID));
                        if (instanceSetupKey == null)
                        {
                            continue;
                        }

                        string tempVersion = instanceSetupKey.GetValue("Version").ToString();
                        string tempEdition = instanceSetupKey.GetValue("Edition").ToString();
                        // The highest version is kept by comparing version strings, and the
                        // edition always travels with the version it was read alongside.
                        if (!string.IsNullOrEmpty(version))
                        {
                            if (string.Compare(tempVersion, version) > 0)
                            {
                                version = tempVersion;
                                edition = tempEdition;
                            }
                        }
                        else
                        {
                            version = tempVersion;
                            edition = tempEdition;
                        }
                    }
                }
                if (!string.IsNullOrEmpty(version))
                {
                    // The major version is the text before the first dot, so "11.0.2100.60" gives
                    // 11.
                    string majorVersion = version.Split('.')[0];
                    int intMajorVersion = -1;
                    // Both branches yield intMajorVersion, and TryParse sets it to 0 on failure,
                    // so a non-numeric major segment returns 0 rather than -1.
                    int result = int.TryParse(majorVersion, out intMajorVersion) ? intMajorVersion : intMajorVersion;
                    return result;
                }
                return -1;
            }
            catch (Exception)
            {
                return -1;
            }
        }
        /// <summary>
        /// 获取2000的信息
        /// </summary>
        /// <param name="version"></param>
        /// <param name="edition"></param>
        private static void GetSqlServer2000Info(ref string version, ref string edition)
        {
            // Reads the legacy key layout; the ref values are changed only when both keys exist
            // and CurrentVersion sorts after "8.0" by string comparison, for example "8.00.194",
            // otherwise they keep what the caller passed.
            Microsoft.Win32.RegistryKey instanceKey =
                            Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\MSSQLServer\MSSQLServer\CurrentVersion");
            if (instanceKey != null)
            {
                object versionTemp = instanceKey.GetValue("CurrentVersion");
                if (versionTemp != null)
                {
                    string versionbackup = versionTemp.ToString();
                    Microsoft.Win32.RegistryKey instanceSetup = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\MSSQLServer\Setup");
                    if (instanceSetup != null)
                    {
                        string etempEdition = instanceSetup.GetValue("Edition").ToString();
                        if (string.Compare(versionbackup, "8.0") > 0)
                        {
                            version = versionbackup;
                            edition = etempEdition;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Win32 INI writer imported from kernel32; its result is returned unchanged by
        /// SetLocalSysParam.
        /// </summary>
        [DllImport("kernel32")]

        private static extern long WritePrivateProfileString(string strSection,

        string strKey, string strVal, string strFilePath);



        /// <summary>
        /// Win32 INI reader imported from kernel32; it copies the value, or the supplied default,
        /// into the caller's buffer.
        /// </summary>
        [DllImport("kernel32")]

        private static extern int GetPrivateProfileString(string strSection,

        string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath);
        /// <summary>
        /// ini 文件读写
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static long SetLocalSysParam(string section, string key, string value, string filePath)
        {
            // Returns the Win32 result directly, nonzero on success and zero on failure; no
            // exception is raised for a bad path.
            return WritePrivateProfileString(section, key, value, filePath);
        }
        /// <summary>
        /// ini 文件读取
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="def"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static string GetLocalSysParam(string section, string key, string def, string filePath)
        {
            // The buffer holds 255 characters, so longer values come back truncated; a missing key
            // returns def, and the character count returned by the call is not used.
            StringBuilder retVal = new StringBuilder(255);
            int size = GetPrivateProfileString(section, key, def, retVal, 255, filePath);
            return retVal.ToString();
        }

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="originalValue">需要加密的字符串</param>
        /// <returns>加密后的值</returns>
        public static string DESEncrypt(string originalValue)
        {
            // Empty or null input returns an empty string without encrypting; otherwise the
            // overload below runs with the key given in the call.
            if (string.IsNullOrEmpty(originalValue)) return "";
            return DESEncrypt(originalValue, "DES_KEY_PLACEHOLDER");
        }

        /// <summary>
        /// 加密(不足8位会补齐，超过8位会取前8位)
        /// </summary>
        /// <param name="originalValue">需要加密的字符串</param>
        /// <param name="key">密钥</param>
        /// <returns>加密后的值</returns>
        public static string DESEncrypt(string originalValue, string key)
        {
            try
            {
                // Key and IV are padded by appending "12345678" and cut to 8 characters, so both
                // end up identical: key "abc" gives "abc12345" for each. Non-ASCII characters can
                // make the UTF-8 bytes longer than the 8 bytes DES requires, which throws and
                // returns "".
                key = key + "12345678";
                string iv = key + "12345678";
                key = key.Substring(0, 8);
                iv = iv.Substring(0, 8);
                SymmetricAlgorithm Provider = new DESCryptoServiceProvider();
                Provider.Key = Encoding.UTF8.GetBytes(key);
                Provider.IV = Encoding.UTF8.GetBytes(iv);
                ICryptoTransform cryptoTransform = Provider.CreateEncryptor();
                byte[] inputByteArray = Encoding.UTF8.GetBytes(originalValue);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, cryptoTransform, CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                // FlushFinalBlock writes the final padded block into the memory stream; reading ms
                // before it would return incomplete ciphertext.
                cs.FlushFinalBlock();
                cs.Close();
                // The ciphertext is returned as Base64; any exception gives "", which callers
                // cannot tell apart from an empty input.
                return Convert.ToBase64String(ms.ToArray());
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="encryptedValue">加密字符串</param>
        /// <returns>解密后的值</returns>
        public static string DESDecrypt(string encryptedValue)
        {
            // Empty or null input returns an empty string; otherwise the two-argument overload
            // runs with the key given here, which must match the key used to encrypt.
            if (string.IsNullOrEmpty(encryptedValue)) return "";
            return DESDecrypt(encryptedValue, "");
        }

        /// <summary>
        /// 解密(不足8位会补齐，超过8位会取前8位)
        /// </summary>
        /// <param name="encryptedValue">加密字符串</param>
        /// <param name="key">密钥</param>
        /// <returns>解密后的值</returns>
        public static string DESDecrypt(string encryptedValue, string key)
        {
            if (string.IsNullOrEmpty(encryptedValue)) return "";
            try
            {
                // Uses the same padding rule as DESEncrypt, so a value decrypts only with a key
                // that pads to the same 8 characters.
                key = key + "12345678";
                string iv = key + "12345678";
                key = key.Substring(0, 8);
                iv = iv.Substring(0, 8);
                SymmetricAlgorithm Provider = new DESCryptoServiceProvider();
                Provider.Key = Encoding.UTF8.GetBytes(key);
                Provider.IV = Encoding.UTF8.GetBytes(iv);
                ICryptoTransform cryptoTransform = Provider.CreateDecryptor();
                // Input that is not valid Base64, or that was encrypted under a different key,
                // throws here or at FlushFinalBlock, and the catch turns that into an empty
                // string.
                byte[] inputByteArray = Convert.FromBase64String(encryptedValue);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, cryptoTransform, CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                cs.Close();
                return Encoding.UTF8.GetString(ms.ToArray());
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// 写调试日志文件
        /// </summary>
        /// <param name="content"></param>
        public static void Write(string content)
        {
            // Appends one timestamped line to a fixed log file, creating it when missing; file
            // errors are not caught and reach the caller.
            FileStream fs = new FileStream(@"c:\upgrade.txt", System.IO.FileMode.Append);
            StreamWriter sw = new StreamWriter(fs);
            //开始写入
            sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + ": " + content);
            //清空缓冲区
            sw.Flush();
            //关闭流
            sw.Close();
            fs.Close();
        }

        public static Rectangle MeasureText(
            Graphics g,
            Rectangle clientRectangle,
            Font font,
            string text,
            TextFormatFlags flags)
        {
            // The proposed size passes the largest int width with the smallest int height to
            // TextRenderer.MeasureText, and the measured size is placed at the client rectangle's
            // origin.
            Size proposedSize = new Size(int.MaxValue, int.MinValue);
            Size padSize = TextRenderer.MeasureText(g, text, font, proposedSize, flags);
            return new Rectangle(clientRectangle.X, clientRectangle.Y, padSize.Width, padSize.Height);
        }

        public static bool IsUpdateFLBS { get; set; }

        public static bool IsUpdateWeb { get; set; }

        public static bool IsUpdateXK { get; set; }
        /// <summary>
        /// 获取门店端HTTP端口
        /// </summary>
        /// <returns></returns>
        public static string GetWebPort(SiteConfigInfo config)
        {
            // A null config returns an empty string; unlike the version reads, no default row is
            // inserted, so a missing sys_web_port row also gives an empty string.
            if (config == null) return "";
            object VersionObj = DbHelper.ExecuteScalar(DbHelper.DbFactory, config.connectionString,
                @"
                    SELECT vch_value FROM selrofen_sys_parameter WHERE vch_parameter='sys_web_port'
                ");
            return VersionObj == null ? "" : VersionObj.ToString();
        }
    }
}
