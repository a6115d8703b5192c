/*
 * Holds the application's installation and database settings as static state and loads them from
 * the registry. InitDefualtAppInfo puts fixed defaults into the fields. GetAppInfo calls it first,
 * then reads server, port, database, password, branch, product, hardware and data-transfer values
 * from the registry path it set, and stops with a message at the first missing required value.
 * TestConnection, GetConnStr and SetSqlConn pass the loaded fields to DBHelper, so they depend on
 * GetAppInfo having succeeded. The password read from the registry goes through GetDBDecryptStr
 * before use.
 */
using System;
using LockInfo = EVMETOR.Renbenor.Common.LockInfo;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Runtime.InteropServices;
using System.Text;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Common {
  /// <summary>
    /// 程序安装注册信息类
    /// </summary>
    public static class AppInfo
    {
        /// <summary>
        /// 产品编号
        /// </summary>
        private static string _productID = "34";
        public static string ProductID
        {
            get { return _productID; }
        }

        /// <summary>
        /// 产品名称
        /// </summary>
        private static string _appName;
        public static string AppName
        {
            get { return _appName; }
        }

        /// <summary>
        /// 产品版本
        /// </summary>
        private static string _version;
        public static string Version
        {
            get { return _version; }
        }

        /// <summary>
        /// 应用程序唯一表示字符
        /// </summary>
        private static string _appCode;
        public static string AppCode
        {
            get { return _appCode; }
        }

        /// <summary>
        /// 产品注册表路径
        /// </summary>
        private static string _regPath;
        /// <summary>
        /// Null until InitDefualtAppInfo runs; every registry read in GetAppInfo goes through this
        /// path.
        /// </summary>
        public static string RegPath
        {
            get { return _regPath; }
        }

        /// <summary>
        /// 系统运营模式：是否分布式
        /// </summary>
        private static bool _isDistributed;      
        /// <summary>
        /// No method in this class assigns it, so it reads false.
        /// </summary>
        public static bool IsDistributed
        {
            get { return _isDistributed; }
        }

        /// <summary>
        /// 系统运营模式：当前是否分店（true:分店模式；false:单机模式）
        /// </summary>
        private static bool _isBranch = true;
        /// <summary>
        /// Starts true, and no method in this class assigns it.
        /// </summary>
        public static bool IsBranch
        {
            get { return _isBranch; }
        }

        /// <summary>
        /// 分店编码
        /// </summary>
        private static string _branchNo;
        /// <summary>
        /// After GetAppInfo succeeds it holds exactly six characters; InitDefualtAppInfo resets it
        /// to empty.
        /// </summary>
        public static string BranchNo
        {
            get { return _branchNo; }
        }

        /// <summary>
        /// 分店类型
        /// </summary>
        private static string _branchType;
        public static string BranchType
        {
            get { return _branchType; }
        }

        /// <summary>
        /// 是否下载过所有基础数据
        /// </summary>
        private static bool _isAllDownload;
        public static bool IsAllDownload
        {
            get { return _isAllDownload; }
            set { _isAllDownload = value; }
        }

        /// <summary>
        /// 主机名称
        /// </summary>
        private static string _serverName;
        public static string ServerName
        {
            get { return _serverName; }
        }

        /// <summary>
        /// 数据库服务器连接端口
        /// </summary>
        private static string _serverPort;
        public static string ServerPort
        {
            get { return _serverPort; }
        }

        /// <summary>
        /// 用户登陆信息
        /// </summary>
        private static string _dbLoginID;
        public static string DbLoginID
        {
            get { return _dbLoginID; }
        }

        /// <summary>
        /// 用户登陆密码
        /// </summary>   
        private static string _dbLoginPwd;
        /// <summary>
        /// After GetAppInfo this holds the decrypted registry value, or the default password when
        /// the registry entry is empty.
        /// </summary>
        public static string DbLoginPwd
        {
            get { return _dbLoginPwd; }
        }

        /// <summary>
        /// 用户默认登陆密码
        /// </summary>
        private static string _dbDefaultLoginPwd;
        public static string DbDefaultLoginPwd
        {
            get { return _dbDefaultLoginPwd; }
        }

        /// <summary>
        /// 数据库名称
        /// </summary>
        private static string _dbName;
        public static string DbName
        {
            get { return _dbName; }
        }

        /// <summary>
        /// 读取INI配置文件
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def,
        StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// 产品标识
        /// </summary>
        private static ProductType _productFlag = ProductType.Standard;
        public static ProductType ProductFlag
        {
            get { return _productFlag; }
            set { _productFlag = value; }
        }

        /// <summary>
        /// 硬件设备类型标识
        /// </summary>
        private static HardType _hardFlag = HardType.Standard;
        public static HardType HardFlag
        {
            get { return _hardFlag; }
            set { _hardFlag = value; }
        }

        /// <summary>
        /// 硬件设备名称
        /// </summary>
        private static string _hardName = "标准";
        public static string HardName
        {
            get { return _hardName; }
            set { _hardName = value; }
        }

        /// <summary>
        /// 硬件设备专版名称，注册表为空时，获取应用程序信息时，此属性用于设置硬件专版名称
        /// </summary>
        private static string _lastName = "";
        public static string LastName
        {
            get { return _lastName; }
            set { _lastName = value; }
        }

        /// <summary>
        /// WCF地址
        /// </summary>
        private static string _wcfAddress = string.Empty;
        public static string WcfAddress
        {
            get { return _wcfAddress; }
            set { _wcfAddress = value; }
        }

        /// <summary>
        /// 是否采用WCF
        /// </summary>
        private static bool _enableWCF = false;
        public static bool EnableWCF
        {
            get
            {
                // The result follows WcfAddress: it is true only when the address has characters
                // other than white space, so "  " gives false.
                if (string.IsNullOrEmpty(_wcfAddress.Trim()))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            set
            {
                _enableWCF = value;
            }
        }

        //数据传输: 自动更新
        private static string _transferAutoUpData = "0";
        public static string TransferAutoUpData
        {
            get { return _transferAutoUpData; }
            set { _transferAutoUpData = value; }
        }

        //数据传输: 自动更新间隔时间（单位分钟，有效范围1-60分钟）
        private static decimal _transferAutoUpDataTime = 1;
        public static decimal TransferAutoUpDataTime
        {
            get 
            {
                // The stored minutes are clamped on read to 1..60: 0.5 reads as 1 and 90 reads as
                // 60, while the field keeps whatever was set.
                if(_transferAutoUpDataTime < 1)
                    return 1;
                else if(_transferAutoUpDataTime > 60)
                    return 60;
                else
                    return _transferAutoUpDataTime; 
            }
            set { _transferAutoUpDataTime = value; }
        }

        //数据传输: 是否启动备份
        private static string _transferEnableBackup = "1";
        public static string TransferEnableBackup
        {
            get { return _transferEnableBackup; }
            set { _transferEnableBackup = value; }
        }

        //数据传输: 是否启动备份文件自动清除
        private static string _transferEnableBacDel = "1";
        public static string TransferEnableBacDel
        {
            get { return _transferEnableBacDel; }
            set { _transferEnableBacDel = value; }
        }

        //数据传输: 启动备份文件自动清除天数设置(单位：天)
        private static decimal _transferEnableBacDelDays = 30;
        public static decimal TransferEnableBacDelDays
        {
            get { return _transferEnableBacDelDays; }
            set { _transferEnableBacDelDays = value; }
        }

        /// <summary>
        /// 读取INI文件中指定节点的配置值
        /// </summary>
        /// <param name="section">节点名称</param>
        /// <param name="key">键名</param>
        /// <param name="iniPath">INI文件路径</param>
        /// <returns>配置值，读取失败时为"0"</returns>
        public static string IniReadValue(string section, string key, string iniPath)
        {
            // GetPrivateProfileString writes at most 49 characters plus the terminator into this
            // 50-character buffer, so longer values come back cut short.
            StringBuilder temp = new StringBuilder(50);
            // "0" is the value written when the section or key is absent.
            GetPrivateProfileString(section, key, "0", temp, 50, iniPath);
            return temp.ToString();
        }

        /// <summary>
        /// 获取系统信息（系统中需要用到的公共通用信息）
        /// </summary>
        /// <param name="retMsg">错误异常返回消息</param>
        /// <returns>执行结果：true成功</returns>
        public static bool GetAppInfo( ref string retMsg)
        {
            try
            {
                string tmpStr = string.Empty;

                #region 读取初始化安装的 主机IP地址、数据库名称、数据库密码
                // Resets the fields to defaults first. This sets RegPath, which the registry reads
                // below need, and drops any branch AppCode left by a previous call.
                InitDefualtAppInfo();
                //1、获取服务器计算机名称
                if (!SIRegEditor.CheckRegistryPath(RegPath))
                {
                    retMsg = "获取注册表信息失败！系统还未初始化！";
                    return false;
                }

                // ServerName is required: an empty value ends the call with false.
                tmpStr = SIRegEditor.GetRegistryKey(RegPath, "ServerName", string.Empty);
                _serverName = SIString.TryStr(tmpStr).Trim();
                // TryStr's result is trimmed before this check, so a value of white space alone
                // counts as missing.
                if (_serverName == string.Empty)
                {
                    retMsg = "获取注册表信息子项[ServerName]失败！";
                    return false;
                }

                //2、获取数据库连接端口
                tmpStr = SIRegEditor.GetRegistryKey(RegPath, "ServerPort", string.Empty);
                _serverPort = SIString.TryStr(tmpStr).Trim();
                if (_serverPort == string.Empty)
                {
                    // A missing port is not an error; it falls back to "1433".
                    _serverPort = "1433";
                }

                //3、获取数据库名称
                tmpStr = SIRegEditor.GetRegistryKey(RegPath, "DataBase", string.Empty);
                _dbName = SIString.TryStr(tmpStr).Trim();
                if (_dbName == string.Empty)
                {
                    retMsg = "获取注册表信息子项[DataBase]失败！";
                    // Like the other early returns, this keeps the fields already read, so
                    // ServerName and ServerPort stay loaded even though the call fails.
                    return false;
                }

                //4、获取数据库登录密码
                tmpStr = SIRegEditor.GetRegistryKey(RegPath, "LogPass", string.Empty);
                _dbLoginPwd = SIString.TryStr(tmpStr).Trim();
                // An empty LogPass means the built-in default password; any other stored text is
                // passed through GetDBDecryptStr.
                if (_dbLoginPwd == string.Empty)
                {
                    _dbLoginPwd = _dbDefaultLoginPwd;
                }
                else
                {
                    _dbLoginPwd = GetDBDecryptStr(_dbLoginPwd);
                }

                #endregion
                //获取本地机器编码
                _branchNo = SIRegEditor.GetRegistryKey(RegPath, "BranchNo", string.Empty);
                // The raw value is trimmed before the checks, so " 000101 " becomes "000101" and
                // passes the six-character rule, while "0101" fails it.
                _branchNo = SIString.TryStr(_branchNo).Trim();
                if (_branchNo == string.Empty)
                {
                    retMsg = "获取注册表信息子项[BranchNo]失败！";
                    return false;
                }
                else if (_branchNo.Length != 6)
                {
                    retMsg = "信息校验异常，分店/仓库编码长度必须为6位！";
                    return false;
                }
                // BranchType is stored untrimmed. Any value other than "5", including empty,
                // switches AppCode to the branch code, which GetConnStr and SetSqlConn then pass
                // to DBHelper.
                _branchType = SIRegEditor.GetRegistryKey(RegPath, "BranchType", string.Empty);
                if (_branchType != "5")
                    _appCode = "isszmbalv3_branch";

                // Convert.ToInt32 throws on text that is not a number, which lands in the catch
                // below, and a missing Flag reads as "1" (Standard). Any integer casts to the
                // enum, even one no member names.
                _productFlag = (ProductType)Convert.ToInt32(SIRegEditor.GetRegistryKey(RegPath, "Flag", "1"));
                string regPath = @"HKEY_LOCAL_MACHINE\SYSTEM\ControlSet001\Control\Session Manager\Environment";
                // The hardware type comes from a system environment key outside the product path
                // and defaults to "0" (Standard).
                _hardFlag = (HardType)Convert.ToInt32(SIRegEditor.GetRegistryKey(regPath, "HardType", "0"));
                // Every value other than MT is folded to Standard here, so the switch below sets
                // the names for one of those two.
                if (_hardFlag != HardType.MT)
                {
                    _hardFlag = HardType.Standard;
                }
                switch (_hardFlag)
                {
                    case HardType.Standard:
                        _hardName = "标准";
                        _lastName = "";
                        break;
                    case HardType.MT:
                        _hardName = "托利多";
                        _lastName = "梅特勒-托利多专版";
                        break;
                    case HardType.DIGI:
                        _hardName = "寺冈";
                        _lastName = "寺冈专版";
                        break;
                    case HardType.ACSL:
                        _hardName = "太航";
                        _lastName = "太航专版";
                        break;
                    case HardType.DIBAL:
                        _hardName = "迪宝";
                        _lastName = "迪宝专版";
                        break;
                }
                #region 数据传输
                // When keys are missing, the transfer settings take their own defaults: the
                // interval reads as 5 minutes and the purge days as 1, replacing the field initial
                // values of 1 and 30.
                _transferAutoUpData=SIRegEditor.GetRegistryKey(RegPath, "TransferAutoUpData", "1");
                // SIString.TryDec converts the registry text, and the TransferAutoUpDataTime
                // getter then clamps the result.
                _transferAutoUpDataTime = SIString.TryDec(SIRegEditor.GetRegistryKey(RegPath, "TransferAutoUpDataTime", "5"));
                _transferEnableBackup=SIRegEditor.GetRegistryKey(RegPath, "TransferEnableBackup", "1");
                _transferEnableBacDel = SIRegEditor.GetRegistryKey(RegPath, "TransferEnableBacDel", "1");
                _transferEnableBacDelDays = SIString.TryDec(SIRegEditor.GetRegistryKey(RegPath, "TransferEnableBacDelDays", "1"));
                #endregion
                return true;
            }
            catch (Exception err)
            {
                // Any exception, such as a failed number conversion or registry access, becomes a
                // false result with its message appended.
                retMsg = "获取安装信息失败！错误信息如下:\r\n" + err.Message;
                return false;
            }

        }

        /// <summary>
        /// 初始化程序运行需要的固化信息，与OA版数据库结构等相关的信息
        /// </summary>
        /// <returns>执行结果：true成功</returns>
        public static bool InitDefualtAppInfo()
        {
            // Overwrites AppCode, AppName, login, database, version, product and registry path on
            // every call, and clears BranchNo; server name and port are left untouched.
            _appCode = "isszmbalv3";

            _appName = "远航秤心管家3门店管理系统";

            _branchNo = "";

            _dbLoginID = "isszmbalv3";

            // The default password is also copied into DbLoginPwd, so a value exists before the
            // registry is read.
            _dbDefaultLoginPwd = "<db-default-password>";

            _dbLoginPwd = _dbDefaultLoginPwd;

            _dbName = "isszmbalv3";

            _productID = "34";

            _regPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\evmetor\sisszmbal\3.0\sqlca";

            _version = "V3 20131122";

            _productFlag = ProductType.Standard;

            return true;
        }

        /// <summary>
        /// 测试数据库连接信息是否正确
        /// </summary>
        /// <param name="retMsg">错误异常返回消息</param>
        ///  <returns>执行结果：true成功</returns>
        public static bool TestConnection(ref string retMsg)
        {
            try
            {
                // Uses the fields GetAppInfo loaded. An exception from DBHelper becomes false with
                // its message in retMsg, while a plain false from TestConnect leaves retMsg
                // unchanged.
                return DBHelper.TestConnect(_serverName, _serverPort, _dbName, _dbLoginID, _dbLoginPwd, _appCode);
            }
            catch (Exception err)
            {
                retMsg = "无法连接数据库：\n" + err.Message;
                return false;
            }
        }

        /// <summary>
        /// 测试数据库连接信息是否正确
        /// </summary>
        /// <param name="ServerName"></param>
        /// <param name="ServerPort"></param>
        /// <param name="DbName"></param>
        /// <param name="DbUser"></param>
        /// <param name="DbPass"></param>
        /// <param name="AppId"></param>
        /// <returns></returns>
        public static bool TestConnection(string ServerName, string ServerPort, string DbName, string DbUser, string DbPass, string AppId)
        {
            try
            {
                // Unlike the ref overload, this one lets exceptions from DBHelper reach the
                // caller.
                return DBHelper.TestConnect(ServerName, ServerPort, DbName, DbUser, DbPass, AppId);
            }
            catch (Exception err)
            {
                throw err;
            }
        }


        /// <summary>
        /// 获取当前进程的spid信息
        /// </summary>
        /// <returns></returns>
        public static int GetSpid()
        {
            return DBHelper.GetSpid();
        }

        /// <summary>
        /// 获取数据库连接字符串
        /// </summary>
        /// <returns></returns>
        public static string GetConnStr()
        {
            // Builds from the same six loaded fields as SetSqlConn, so both reflect the AppCode
            // chosen from BranchType.
            return DBHelper.GetConnectString(_serverName, _serverPort, _dbName, _dbLoginID, _dbLoginPwd, _appCode);
        }

        /// <summary>
        /// 设置当前数据库连接
        /// </summary>
        ///  <returns>执行结果：true成功</returns>
        public static bool SetSqlConn()
        {
            // Call this after GetAppInfo. Until then the server name is null, and every other
            // value is null too unless InitDefualtAppInfo has run.
            return DBHelper.SetSqlConn(_serverName, _serverPort, _dbName, _dbLoginID, _dbLoginPwd, _appCode);
        }

        /// <summary>
        /// 设置当前数据库连接
        /// </summary>
        /// <param name="ServerName"></param>
        /// <param name="ServerPort"></param>
        /// <param name="DbName"></param>
        /// <param name="DbUser"></param>
        /// <param name="DbPass"></param>
        /// <param name="AppId"></param>
        ///  <returns>执行结果：true成功</returns>
        public static bool SetSqlConn(string ServerName, string ServerPort, string DbName, string DbUser, string DbPass, string AppId)
        {
            // Works like the other overload but with caller-supplied values, leaving the stored
            // fields unchanged.
            return DBHelper.SetSqlConn(ServerName, ServerPort, DbName, DbUser, DbPass, AppId);
        }

        /// <summary>
        /// 关闭数据库连接
        /// </summary>
        /// <returns></returns>
        public static bool CloseSqlConn()
        {
            return DBHelper.CloseSqlConn();
        }

        /// <summary>
        /// 对源数据进行加密
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string GetDBEncryptStr(string source)
        {
            // Pairs with GetDBDecryptStr, which GetAppInfo applies to the LogPass registry value.
            return LockInfo.DesEncrypt(source);
        }

        /// <summary>
        /// 对源数据进行解密
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string GetDBDecryptStr(string source)
        {
            return LockInfo.DesDerypt(source);
        }
    }
}
