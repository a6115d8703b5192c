/*
 * Keeps one shared instance that reads a JSON settings file, Cy.config under
 * FileHelper.CurrentDirectory, and writes it back. The static constructor creates the instance and
 * at once reads and rewrites the file, so a missing or empty file is replaced by defaults before
 * first use. Nothing is cached: each Config get reads and deserializes the file again, and each
 * set rewrites it.
 */
using EasyConfig.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.IO;
using System.Text;

namespace EasyConfig
{
    public class EasyConfigCy
    {
        private static readonly EasyConfigCy m_easyConfig;

        private readonly string m_configFile = FileHelper.CurrentDirectory + "\\Cy.config";

        /// <summary>
        /// m_easyConfig must be assigned before InitFace runs, because InitFace reaches the
        /// instance through Instance; swapping these two lines would hand it null.
        /// </summary>
        static EasyConfigCy()
        {
            m_easyConfig = new EasyConfigCy();
            InitFace();
        }

        public static EasyConfigCy Instance
        {
            get { return m_easyConfig; }
        }

        #region

        public Config Config
        {
            get
            {
                return GetConfig();
            }
            set
            {
                SetConfig(value);
            }
        }

        #endregion


        /// <summary>
        /// 初始化配置文件
        /// </summary>
        private static void InitFace()
        {
            //查询是否有配置文件
            EasyConfigCy.Instance.SetConfig(EasyConfigCy.Instance.GetConfig());
        }


        private Config GetConfig()
        {
            var xConfig = new Config();
            try
            {
                if (String.IsNullOrEmpty(m_configFile))
                {
                    return xConfig;
                }
                string xStr = FileHelper.ReadAllText(m_configFile);
                if (String.IsNullOrEmpty(xStr))
                {
                    throw new Exception("配置文件内容为空");
                }
                xConfig = JsonConvert.DeserializeObject<Config>(xStr);
            }
            catch (Exception ex)
            {
                // Only a missing or empty file gets a default written to disk; other failures,
                // such as malformed JSON, are swallowed and the fresh Config created at the start
                // is returned without saving.
                if (ex.Message.Contains("未能找到文件" ) || !File.Exists(m_configFile) || ex.Message.Contains("配置文件内容为空"))
                {
                    xConfig = new Config();
                    SetConfig(xConfig);
                }
            }
            // Deserializing the text "null" yields null, so a default is returned in that case
            // too.
            return xConfig ?? new Config();
        }

        /// <summary>
        /// Returns an empty string on success, a fixed message for null input, or a prefixed
        /// exception message; the Config setter throws this result away.
        /// </summary>
        private String SetConfig(Config config)
        {
            string xRetCode = String.Empty;
            try
            {
                if (config == null)
                {
                    return "空配置";
                }
                JsonSerializerSettings settings = new JsonSerializerSettings
                {
                    ContractResolver = new CamelCasePropertyNamesContractResolver(),
                    Formatting = Formatting.Indented
                };
                string xJson = JsonConvert.SerializeObject(config, settings);
                FileHelper.WriteTextByFileStream(m_configFile, xJson, Encoding.UTF8);
            }
            catch (Exception ex)
            {
                xRetCode = "设置配置文件异常:" + ex.Message;
            }
            return xRetCode;
        }
    }
}
