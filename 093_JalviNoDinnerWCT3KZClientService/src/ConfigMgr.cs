/*
 * Loads and saves a DataBaseConfig and a ThirdConfig as JSON files in a "config" folder under the
 * application base directory. The JSON is stored encrypted by Service.DESEncrypt, so saves go
 * through Encrypt and loads through Decrypt with the same default key. Loads never throw: a
 * missing file, a failed decryption or bad JSON each yield a new default object. Saves create the
 * folder first and overwrite the whole file.
 */
using Newtonsoft.Json;
using JalviNo.Dinner.WCT3.KZClientService;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using JalviNo.Dinner.WCT3.KZClientMiddleWare.Config;
using System;
using System.IO;
using System.Security.Cryptography;

namespace JalviNo.Dinner.WCT3.KZClientService
{
    /// <summary>
    /// 配置管理
    /// </summary>
    public class ConfigMgr
    {
        /// <summary>
        /// 查询数据库配置
        /// </summary>
        /// <returns></returns>
        public static DataBaseConfig GetDBConfig()
        {
            try
            {
                var cfgfile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config/db.config");

                // A missing file means nothing has been saved yet, so callers get default settings
                // rather than an error.
                if (!File.Exists(cfgfile))
                {
                    return new DataBaseConfig();
                }
                var json = File.ReadAllText(cfgfile);
                // Decrypt throws on text it cannot decode, and the catch below turns that into a
                // default config.
                json = Service.DESEncrypt.Decrypt(json);
                return JsonConvert.DeserializeObject<DataBaseConfig>(json);
            }
            catch (Exception)
            {
                return new DataBaseConfig();
            }
        }


        /// <summary>
        /// Called by both save methods and by DeleteThirdConfig, so File.WriteAllText never meets a
        /// missing folder.
        /// </summary>
        private static void CreateConfigPath()
        {
            var configpath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config");
           
            if (!Directory.Exists(configpath))
            {
                Directory.CreateDirectory(configpath);
            }
        }
        /// <summary>
        /// 保存数据库配置
        /// </summary>
        /// <param name="cfg"></param>
        public static void SaveDBConfig(DataBaseConfig cfg)
        {
            CreateConfigPath();
            var cfgfile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config/db.config");
            var json = JsonConvert.SerializeObject(cfg);
            json = Service.DESEncrypt.Encrypt(json);
            // Replaces any earlier file; an exception here goes to the caller, unlike on the load
            // side.
            File.WriteAllText(cfgfile, json);
        }

        /// <summary>
        /// 获取第三方配置
        /// </summary>
        /// <returns></returns>
        public static ThirdConfig GetThirdConfig()
        {
            try
            {
                var cfgfile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config/third.config");
                if (!File.Exists(cfgfile))
                {
                    return new ThirdConfig();
                }
                var json = File.ReadAllText(cfgfile);
                json = Service.DESEncrypt.Decrypt(json);
                return JsonConvert.DeserializeObject<ThirdConfig>(json);
            }
            catch(Exception)
            {
                return new ThirdConfig();
            }
        }

        public static void SaveThirdConfig(ThirdConfig cfg)
        {
            CreateConfigPath();
            var cfgfile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config/third.config");
            var json = JsonConvert.SerializeObject(cfg);
            json = Service.DESEncrypt.Encrypt(json);
            File.WriteAllText(cfgfile, json);
        }


        public static void DeleteThirdConfig()
        {
            CreateConfigPath();
            var cfgfile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config/third.config");
            // A missing file is skipped, so calling this twice is harmless.
            if (File.Exists(cfgfile))
            {
                File.Delete(cfgfile);
            }
        }
    }

}
