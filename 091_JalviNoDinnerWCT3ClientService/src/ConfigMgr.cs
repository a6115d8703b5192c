/*
 * Reads and writes the client's settings as files in a config folder under the application base
 * directory. Most settings objects are serialised to JSON with Json.NET and encrypted by
 * DESEncrypt into a hex string before writing, and reading reverses those steps. Every getter
 * catches its own failures: a missing file or a failed read, decrypt or parse gives a new default
 * object for database, third-party and red packet settings, null for franchisee and account
 * settings, and an empty string for the QR code MD5. Save methods create the folder first and let
 * exceptions through. The QR code MD5 is the one file kept as plain text.
 */
using Newtonsoft.Json;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using System;
using System.IO;
using JalviNo.Dinner.WCT3.KZClientMiddleWare.Config;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.WCT3.Service;
using WctConfig = JalviNo.Dinner.SocketMiddleware.Model.WctConfig;

namespace JalviNo.Dinner.WCT3.ClientService
{
    /// <summary>
    /// 配置文件管理
    /// </summary>
    public class ConfigMgr
    {

        /// <summary>
        /// 获取数据连接配置
        /// </summary>
        /// <returns></returns>
        public static DataBaseConfig GetDBConfig()
        {
            try
            {
                // Resolved against the program folder rather than the working directory, so the
                // file is found the same way however the process was started.
                var currentPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config/db.config");

                if (!File.Exists(currentPath))
                {
                    return new DataBaseConfig();
                }

                string str = File.ReadAllText(currentPath);

                // Decrypt throws on bad hex or a wrong key, and the catch below catches it, so a
                // corrupt file reads as default settings rather than as an error.
                str = DESEncrypt.Decrypt(str);

                var config = JsonConvert.DeserializeObject<DataBaseConfig>(str);
                return config;
            }
            catch (Exception)
            {
                return new DataBaseConfig();
            }
        }

        /// <summary>
        /// Ensures the config folder exists; each Save method calls this first because
        /// File.WriteAllText does not create missing directories.
        /// </summary>
        private static void CreateConfigPath()
        {
            var currentPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config");
            if (!Directory.Exists(currentPath))
            {
                Directory.CreateDirectory(currentPath);
            }
        }

        /// <summary>
        /// 保存数据库配置
        /// </summary>
        /// <param name="cfg"></param>
        public static void SaveDBConfig(DataBaseConfig cfg)
        {

            CreateConfigPath();

            var currentPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config/db.config");
            var str = JsonConvert.SerializeObject(cfg);
            str = DESEncrypt.Encrypt(str);
            // Replaces the whole file; nothing previously stored is merged.
            File.WriteAllText(currentPath, str);
        }
        /// <summary>
        /// 保存加盟商账号信息
        /// </summary>
        /// <param name="info"></param>
        public static void SaveFranchiseesInfo(Franchisees info)
        {
            CreateConfigPath();

            // Franchisee details have their own file, and ClearFranchiseesInfo deletes only this
            // one.
            var currentPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config/fr.config");
            var str = JsonConvert.SerializeObject(info);
            str = DESEncrypt.Encrypt(str);
            File.WriteAllText(currentPath, str);
        }
        /// <summary>
        /// 清除加盟商账号信息
        /// </summary>
        public static void ClearFranchiseesInfo()
        {
            var currentPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config/fr.config");
            // A missing file is skipped, so clearing twice does no harm.
            if (File.Exists(currentPath)) File.Delete(currentPath);
        }
        /// <summary>
        /// 读取加盟商账号信息
        /// </summary>
        public static Franchisees GetFranchiseesInfo()
        {
            try
            {
                var currentPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config/fr.config");

                if (!File.Exists(currentPath))
                {
                    // With no saved franchisee, and on any failure below, the result is null
                    // rather than an empty object, so callers must check for null.
                    return null;
                }

                string str = File.ReadAllText(currentPath);

                str = DESEncrypt.Decrypt(str);

                var fr = JsonConvert.DeserializeObject<Franchisees>(str);
                return fr;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 获取第三方配置
        /// </summary>
        /// <returns></returns>
        public static ThirdConfig GetThirdConfig()
        {
            try
            {
                var currentPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config/third.config");

                if (!File.Exists(currentPath))
                {
                    // Missing or unreadable third-party settings give an empty ThirdConfig, as the
                    // database getter does, rather than null.
                    return new ThirdConfig();
                }

                string str = File.ReadAllText(currentPath);

                str = DESEncrypt.Decrypt(str);

                var config = JsonConvert.DeserializeObject<ThirdConfig>(str);
                return config;
            }
            catch (Exception)
            {
                return new ThirdConfig();
            }
        }


        /// <summary>
        /// 保存第三方配置
        /// </summary>
        /// <param name="cfg"></param>
        public static void SaveThirdConfig(ThirdConfig cfg)
        {

            CreateConfigPath();

            var currentPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config/third.config");
            var str = JsonConvert.SerializeObject(cfg);
            str = DESEncrypt.Encrypt(str);
            File.WriteAllText(currentPath, str);
        }

        /// <summary>
        /// 保存账号配置
        /// </summary>
        /// <param name="cfg"></param>
        public static void SaveWctConfig(WctConfig cfg)
        {

            CreateConfigPath();
            // Account settings live in ralvibex.config; GetWctConfig and ClearWctConfig must use
            // the same file name.
            var currentPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config/ralvibex.config");
            var str = JsonConvert.SerializeObject(cfg);
            str = DESEncrypt.Encrypt(str);
            File.WriteAllText(currentPath, str);
        }

        /// <summary>
        /// 获取账号配置
        /// </summary>
        /// <returns></returns>
        public static WctConfig GetWctConfig()
        {
            try
            {
                var currentPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config/ralvibex.config");
                if (!File.Exists(currentPath))
                {
                    // Here and in the catch, null means no usable account settings are stored.
                    return null;
                }

                string str = File.ReadAllText(currentPath);
                str = DESEncrypt.Decrypt(str);
                var config = JsonConvert.DeserializeObject<WctConfig>(str);

                return config;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 清除账号配置
        /// </summary>
        public static void ClearWctConfig()
        {
            var currentPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config/ralvibex.config");
            if (File.Exists(currentPath)) File.Delete(currentPath);
        }

        /// <summary>
        /// 保存红包配置
        /// </summary>
        /// <param name="cfg"></param>
        public static void SaveRedPacketConfig(RedPacketConfigModel cfg)
        {
            CreateConfigPath();
            var currentPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config/redpacket.config");
            var str = JsonConvert.SerializeObject(cfg);
            str = DESEncrypt.Encrypt(str);
            File.WriteAllText(currentPath, str);
        }

        /// <summary>
        /// 获取红包配置
        /// </summary>
        /// <returns></returns>
        public static RedPacketConfigModel GetRedPacketConfig()
        {
            try
            {
                var currentPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config/redpacket.config");

                if (!File.Exists(currentPath))
                {
                    // Missing or unreadable red packet settings return a new default model.
                    return new RedPacketConfigModel();
                }

                string str = File.ReadAllText(currentPath);

                str = DESEncrypt.Decrypt(str);

                var config = JsonConvert.DeserializeObject<RedPacketConfigModel>(str);
                return config;
            }
            catch (Exception)
            {
                return new RedPacketConfigModel();
            }
        }

        /// <summary>
        /// 保存QRcode答案的md5
        /// </summary>
        /// <param name="md5Str"></param>
        public static void SaveQRCodeMD5(string md5Str)
        {
            CreateConfigPath();
            var currentPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config/qrcode.bin");
            // Written verbatim without encryption, and read back the same way by GetQRCodeMD5.
            File.WriteAllText(currentPath, md5Str);
        }

        /// <summary>
        /// Returns the stored MD5 text, or an empty string when the file is missing or cannot be
        /// read.
        /// </summary>
        public static string GetQRCodeMD5()
        {
            try
            {
                var currentPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config/qrcode.bin");

                if (!File.Exists(currentPath))
                {
                    return "";
                }

                string str = File.ReadAllText(currentPath);

                return str;
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
