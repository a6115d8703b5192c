/*
 * Holds the mobile ordering server's settings in one shared instance, created on first use of
 * Current. SetupProduct, SetupBranchNo, LockNo and CashLock live only in memory.
 * EnableAccessControl and EnableDebug are kept in the executable's appSettings through
 * GetConfigValue and SaveConfigValue. Each of those calls reopens the configuration file and finds
 * the key by comparing trimmed names. WriteLog passes messages to the middleware logger.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Configuration;
using System.Windows.Forms;
using System.Web.Caching;
using System.IO;
using EVMETOR.Core;

namespace EVMETOR.Mobile.Common
{
    /// <summary>
    /// 移动点菜宝服务端配置类
    /// </summary>
    public class MobileConfig
    {
        /// <summary>
        /// The private constructor leaves Current as the only way to obtain an instance.
        /// </summary>
        private MobileConfig() {}

        /// <summary>
        /// 当前移动点菜宝服务端所安装的产品线信息
        /// </summary>
        public ProductCodes SetupProduct { get; set; }

        /// <summary>
        /// 获取当前移动点菜宝服务端所安装的产品线名称
        /// </summary>
        public string CurrentProductName
        {
            get
            {
                // Reads the DescriptionAttribute on the ProductCodes field whose name equals
                // SetupProduct. It goes through Current rather than this instance.
                DescriptionAttribute desc = typeof(ProductCodes).GetField(MobileConfig.Current.SetupProduct.ToString()).GetCustomAttribute<DescriptionAttribute>(false, false);
                return desc.Description;
            }
        }

        public string SetupBranchNo { get; set; }

        public bool EnableAccessControl
        {
            get
            {
                // The stored text is read on every access, and false is returned when the key is
                // absent.
                return GetConfigValue<bool>("EnableAccessControl", false);
            }
            set
            {
                // Stores "True" or "False" and writes the file at once.
                SaveConfigValue("EnableAccessControl", value ? bool.TrueString : bool.FalseString);
            }
        }

        public bool EnableDebug
        {
            get
            {
                return GetConfigValue<bool>("EnableDebug", false);
            }
            set
            {
                SaveConfigValue("EnableDebug", value ? bool.TrueString : bool.FalseString);
            }
        }

        /// <summary>
        /// Static, so it is shared without going through Current, and nothing here saves it to the
        /// file.
        /// </summary>
        public static int ServicePort { get; set; }

        public string LockNo { get; set; }

        public Cache CashLock { get; set; }

        /// <summary>
        /// 检查配置项是否存在
        /// </summary>
        public bool CheckConfigExists(string keyName)
        {
            if (string.IsNullOrWhiteSpace(keyName))
            {
                return false;
            }
            keyName = keyName.Trim();
            Configuration appconfig = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
            // Stored keys are trimmed before the case-sensitive comparison, so a stored key " Port
            // " matches a request for "Port".
            return appconfig.AppSettings.Settings.AllKeys.Any(x => x.Trim().Equals(keyName));
        }

        /// <summary>
        /// 记录移动POS日志（有异常时记为错误）
        /// </summary>
        public void WriteLog(string message, Exception ex = null)
        {
            // With no exception the message is logged at Info level. Otherwise the exception text
            // is appended after a CRLF and logged at Error level.
            if (ex == null)
            {
                DCBMiddlerWare.Logger.Info(message);
            }
            else
            {
                DCBMiddlerWare.Logger.Error(message + "\r\n" + ex);
            }
        }

        /// <summary>
        /// 供移动点菜宝使用的配置
        /// </summary>
        public static MobileConfig Current
        {
            get
            {
                // The instance is built on first access and kept in the singleton holder, so later
                // reads return the same object.
                if (Core.Singleton<MobileConfig>.Instance == null)
                {
                    Core.Singleton<MobileConfig>.Instance = new MobileConfig();
                }
                return Core.Singleton<MobileConfig>.Instance;
            }
        }

        /// <summary>
        /// Computed once, when the class is first used, from the folder that holds the executable.
        /// </summary>
        public static readonly string DishImagePath = Path.Combine(Application.StartupPath, "菜品图片");

        /// <summary>
        /// 保存移动点菜宝服务配置信息
        /// </summary>
        public void SaveConfigValue(string keyName, string value)
        {
            if (string.IsNullOrWhiteSpace(keyName))
            {
                throw new System.ArgumentException("参数keyName不正确");
            }
            Configuration appconfig = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
            keyName = keyName.Trim();
            // The match trims stored keys, and the indexer below uses the stored key as found.
            string storedKey = appconfig.AppSettings.Settings.AllKeys.FirstOrDefault(x => x.Trim().Equals(keyName));
            // An existing entry keeps its stored spelling, spaces included, while a new entry is
            // added under the trimmed name.
            if (storedKey != null)
            {
                appconfig.AppSettings.Settings[storedKey].Value = value;
            }
            else
            {
                appconfig.AppSettings.Settings.Add(keyName, value);
            }
            // Modified mode writes only the changed settings back to the executable's .config
            // file.
            appconfig.Save(ConfigurationSaveMode.Modified);
        }

        /// <summary>
        /// 读取移动点菜宝服务端指定的配置
        /// </summary>
        /// <typeparam name="T">配置项的数据类型</typeparam>
        /// <param name="keyName">配置项的key</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns>如果找不到指定的配置,则返回配置的默认值.</returns>
        public T GetConfigValue<T>(string keyName, T defaultValue)
        {
            if (string.IsNullOrWhiteSpace(keyName))
            {
                throw new System.ArgumentException("参数keyName不正确");
            }
            Configuration appconfig = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
            keyName = keyName.Trim();
            string storedKey = appconfig.AppSettings.Settings.AllKeys.FirstOrDefault(x => x.Trim().Equals(keyName));
            // Only an absent key returns defaultValue. A present key returns whatever TryConvert
            // produces from its text.
            if (storedKey == null)
            {
                return defaultValue;
            }
            return appconfig.AppSettings.Settings[storedKey].Value.TryConvert<T>();
        }
    }
}
