/*
 * Loads and holds the client's install settings as static state. InitDefualtAppInfo resets the
 * built-in defaults; GetAppInfo then reads the server name, port, database name, password, branch
 * number, branch type, product flag and a sale-transfer switch from one registry path and
 * overwrites the matching fields. GetAppInfo must run before the getters are read, because until
 * then most string fields are null. It reports failure through its bool result and the ref message
 * instead of throwing, and it stops at the first missing required value, leaving any fields
 * already read in place. The encrypt and decrypt helpers wrap LockFunc calls with a fixed
 * 200-character buffer.
 */
using System;
using System.Text;

using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Common
{
    /// <summary>
    /// 系统设置功能
    /// </summary>
    public static class AppInfo
    {
        /// <summary>
        /// Like the other string fields here, this is null until InitDefualtAppInfo runs, and
        /// GetAppInfo may replace it afterwards.
        /// </summary>
        private static string _appName;

        /// <summary>
        /// 客户端名称
        /// </summary>
        public static string AppName
        {
            get { return AppInfo._appName; }
        }

        private static string _version;

        /// <summary>
        /// 系统版本
        /// </summary>
        public static string Version
        {
            get { return AppInfo._version; }
        }

        private static string _appCode;

        /// <summary>
        /// 客户端编码
        /// </summary>
        public static string AppCode
        {
            get { return AppInfo._appCode; }
        }

        private static string _regPath;

        /// <summary>
        /// 注册表路径
        /// </summary>
        public static string RegPath
        {
            get { return AppInfo._regPath; }
        }

        /// <summary>
        /// This is true only when GetAppInfo finds the registry value "IsTranferSale" equal to
        /// exactly "true" after trimming.
        /// </summary>
        private static bool _isTranferSale = false;

        /// <summary>
        /// 是否取数强制转换,为了兼容原来的商健系统
        /// </summary>
        public static bool IsTranferSale
        {
            get { return _isTranferSale; }
        }

        /// <summary>
        /// InitDefualtAppInfo overwrites this initial value with "69", so the "66" holds only if
        /// that method never runs.
        /// </summary>
        private static string _productID = "66";
        /// <summary>
        /// 产品代码:66(睿新)
        /// </summary>
        public static string ProductID
        {
            get { return _productID; }
        }

        private static bool _isDistributed = false;

        /// <summary>
        /// 配送中心
        /// </summary>
        public static bool IsDistributed
        {
            get { return AppInfo._isDistributed; }
        }

        private static bool _isBranch = true;

        /// <summary>
        /// 门店标志
        /// </summary>
        public static bool IsBranch
        {
            get { return AppInfo._isBranch; }
        }

        private static string _branchNo;

        /// <summary>
        /// 本机分店
        /// </summary>
        public static string BranchNo
        {
            get { return AppInfo._branchNo; }

        }

        private static string _branchType;

        /// <summary>
        /// 本机门店类型
        /// </summary>
        public static string BranchType
        {
            get { return AppInfo._branchType; }
        }

        private static bool _isAllDownload = false;

        /// <summary>
        /// 是否强制全量下载
        /// </summary>
        public static bool IsAllDownload
        {
            get { return AppInfo._isAllDownload; }
            // This and ProductFlag are the only settable properties in the class, so other code
            // can change them after GetAppInfo.
            set { _isAllDownload = value; }
        }

        private static string _serverName;

        /// <summary>
        /// 数据库服务器名称
        /// </summary>
        public static string ServerName
        {
            get { return AppInfo._serverName; }
        }

        private static string _serverPort;

        /// <summary>
        /// 数据库服务器端口
        /// </summary>
        public static string ServerPort
        {
            get { return AppInfo._serverPort; }
        }

        private static string _dbLoginID;

        /// <summary>
        /// 数据库工具登陆号
        /// </summary>
        public static string DbLoginID
        {
            get { return AppInfo._dbLoginID; }
        }

        private static string _dbLoginPwd;

        /// <summary>
        /// 数据库工具登陆密码
        /// </summary>
        public static string DbLoginPwd
        {
            get { return AppInfo._dbLoginPwd; }
        }

        private static string _dbDefaultLoginPwd;

        /// <summary>
        /// 数据库工具默认登陆密码
        /// </summary>
        public static string DbDefaultLoginPwd
        {
            get { return AppInfo._dbDefaultLoginPwd; }
        }

        private static string _dbName;

        /// <summary>
        /// 数据库名称
        /// </summary>
        public static string DbName
        {
            get { return AppInfo._dbName; }
        }

        /// <summary>
        /// InitDefualtAppInfo resets this, and GetAppInfo then replaces it with the registry value
        /// "Flag" converted to the enum.
        /// </summary>
        private static ProductType _productFlag = ProductType.EvmetorCommon;

        public static ProductType ProductFlag
        {
            get { return _productFlag; }
            set { _productFlag = value; }
        }

        /// <summary>
        /// This returns true only when every required registry value was found and validated. On
        /// false, retMsg holds the reason and the fields read before the failing step keep their
        /// new values.
        /// </summary>
        public static bool GetAppInfo(ref string retMsg)
        {
            try
            {
                // InitDefualtAppInfo runs first because it sets RegPath; without it the path check
                // below would get null on the first call.
                string strValue = string.Empty;
                //初始化系统默认参数
                InitDefualtAppInfo();
                //检查该路径是否存在
                if (!EVMETOR.Renbenor.Util.SIRegEditor.CheckRegistryPath(RegPath))
                {
                    retMsg = "获取注册表信息失败！系统还未初始化！";
                    return false;
                }

                //读取服务器IP
                strValue = SIRegEditor.GetRegistryKey(RegPath, "ServerName");
                // ServerName, DataBase and BranchNo are required and fail the load when blank
                // after trimming, while ServerPort and LogPass fall back to defaults.
                _serverName = SIString.TryStr(strValue).Trim();
                if (_serverName == string.Empty)
                {
                    retMsg = "获取注册表信息子项[ServerName]失败！";
                    return false;
                }

                //读取服务器Port
                strValue = EVMETOR.Renbenor.Util.SIRegEditor.GetRegistryKey(RegPath, "ServerPort");
                _serverPort = SIString.TryStr(strValue).Trim();
                if (_serverPort == string.Empty)
                {
                    // 1433 is the default SQL Server port, used when the registry gives no port.
                    _serverPort = "1433";
                }

                //读取数据库名称
                strValue = EVMETOR.Renbenor.Util.SIRegEditor.GetRegistryKey(RegPath, "DataBase");
                _dbName = SIString.TryStr(strValue).Trim();
                if (_dbName == string.Empty)
                {
                    retMsg = "获取注册表信息子项[DataBase]失败！";
                    return false;
                }

                //读取密码
                strValue = SIRegEditor.GetRegistryKey(RegPath, "LogPass");
                _dbLoginPwd = SIString.TryStr(strValue).Trim();
                if (_dbLoginPwd == string.Empty)
                {
                    // A blank stored password falls back to the built-in default; a stored one is
                    // decrypted, and a failed decryption leaves it empty, not the default.
                    _dbLoginPwd = _dbDefaultLoginPwd;
                }
                else
                {
                    _dbLoginPwd = GetDBDecryptStr(_dbLoginPwd);
                }

                //读取分店编码
                _branchNo = SIRegEditor.GetRegistryKey(RegPath, "BranchNo");
                _branchNo = SIString.TryStr(_branchNo).Trim();
                // Only a code whose first three characters are "000" keeps its full length. For
                // example "101001" becomes "101", "000123" stays "000123", and "12" stays "12" and
                // then fails the length check below.
                string strfirBranch = _branchNo.Length >= 3 ? _branchNo.Substring(0, 3) : _branchNo;//分店编码的前3位，有可能背全部为0
                if (!strfirBranch.Equals("000"))
                {
                    _branchNo = strfirBranch;//第一种情况，在没有BranchType字段前，只能用3位分店，取前3位
                }

                if (_branchNo == string.Empty)
                {
                    retMsg = "获取注册表信息子项[BranchNo]失败！";
                    return false;
                }
                // At this point the value is either a three-character prefix or a code starting
                // with "000", so a six-character result always begins with "000".
                if (_branchNo.Length != 3 && _branchNo.Length != 6)
                {
                    retMsg = "信息校验异常，分店编码长度必须为3/6位！";
                    return false;
                }
                //读取分店类型
                _branchType = EVMETOR.Renbenor.Util.SIRegEditor.GetRegistryKey(RegPath, "BranchType");

                // Any branch type other than "5", including a missing one, switches the code away
                // from the default that InitDefualtAppInfo set.
                if (_branchType != "5")
                {
                    _appCode = "issbakev9_branch";//烘焙门店
                }

                // "1" is passed as a third argument with the key. A value that Convert.ToInt32
                // cannot parse throws FormatException, which the catch below turns into a false
                // result.
                _productFlag = (ProductType)Convert.ToInt32(EVMETOR.Renbenor.Util.SIRegEditor.GetRegistryKey(RegPath, "Flag", "1"));
                if (_productFlag == ProductType.EvmetorZM) //是专卖店版本
                {
                    _appName = "专卖店管理专家";
                }

                strValue = SIRegEditor.GetRegistryKey(RegPath, "IsTranferSale");
                _isTranferSale = (SIString.TryStr(strValue).Trim() == "true");

                return true;
            }
            catch (Exception ex)
            {
                // Any exception in the steps above ends here, so callers only ever see false plus
                // the message text.
                retMsg = "获取安装信息失败！错误信息如下:\r\n" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// This always returns true. It does not reset the server name, port, branch type or the
        /// transfer and download flags, so a repeated GetAppInfo keeps their old values until each
        /// is read again.
        /// </summary>
        public static bool InitDefualtAppInfo()
        {
            _appCode = "issbakev9";  //门店类型 1 烘焙，5 门店
            _appName = "烘焙之星门店管理系统 9";
            _branchNo = "";
            _dbLoginID = "issbakev9";
            _dbDefaultLoginPwd = "<default-db-password>";
            _dbLoginPwd = _dbDefaultLoginPwd;
            _dbName = "issbakev9";
            _productID = "69";
            // GetAppInfo reads every registry key from this path.
            _regPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\evmetor\sissbake\9.0\sqlca";
            _version = "V9 20141203";
            _productFlag = ProductType.EvmetorCommon;
            return true;
        }

        /// <summary>
        /// 对字符进行加密
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string GetDBEncryptStr(string source)
        {
            // Null and empty input both return empty without calling LockFunc.
            if (source == string.Empty || source == null)
            {
                return string.Empty;
            }

            // The builder is created with a capacity of 200, and that same size is passed to
            // LockFunc. A false return gives an empty string, which callers cannot tell apart from
            // empty input.
            const int BUFFER_SIZE = 200;
            StringBuilder result_encrypt_str = new StringBuilder(BUFFER_SIZE);
            if (LockFunc.desEnStr(source, result_encrypt_str, BUFFER_SIZE))
            {
                return result_encrypt_str.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// 对字符进行解密
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string GetDBDecryptStr(string source)
        {
            // This has the same null and empty guard as encryption. GetAppInfo uses it for the
            // stored login password.
            if (source == string.Empty || source == null)
            {
                return string.Empty;
            }

            const int BUFFER_SIZE = 200;
            StringBuilder result_encrypt_str = new StringBuilder(BUFFER_SIZE);
            // If desDeStr fails, the empty result becomes the login password in GetAppInfo,
            // because the default-password fallback only applies to blank input.
            if (LockFunc.desDeStr(source, result_encrypt_str, BUFFER_SIZE))
            {
                return result_encrypt_str.ToString();
            }
            return string.Empty;
        }
    }
}
