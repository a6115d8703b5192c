/*
 * Root of the configuration tree: five sections, each exposed as a property that Newtonsoft.Json
 * reads and writes under the Chinese key in its JsonProperty attribute. Every getter builds a
 * default section object the first time it is read while its field is null, so callers can reach
 * into any section without null checks. A setter stores whatever it is given, so assigning null
 * makes the next read create a fresh default section.
 */
using System.Xml.Serialization;
using Newtonsoft.Json; 


namespace EasyConfig.Model
{
    public class Config
    {
        

        /// <summary>
        /// Stays null until the getter first runs or a value is assigned; the getter, not a
        /// constructor, supplies the default section.
        /// </summary>
        private EnvironmentConfig m_environmentConfig;
        //全局配置
        [JsonProperty(PropertyName = "全局配置")]
        public EnvironmentConfig environmentConfig
        {
            get
            {
                if (m_environmentConfig == null)
                {
                    m_environmentConfig = new EnvironmentConfig();
                }
                return m_environmentConfig;
            }
            set
            {
                // Null is accepted here, and the section is rebuilt with its own defaults on the
                // next read.
                m_environmentConfig = value;
            }
        }


        private DataSyncConfig m_dataSyncConfig;
        //主副收银配置
        [JsonProperty(PropertyName = "主副收银配置")]
        public DataSyncConfig dataSyncConfig
        {
            get
            {
                if (m_dataSyncConfig == null)
                {
                    m_dataSyncConfig = new DataSyncConfig();
                }
                return m_dataSyncConfig;
            }

            set
            {
                m_dataSyncConfig = value;
            }
        }

        private LogConfig m_logConfig;
        //日志配置
        [JsonProperty(PropertyName = "日志配置")]
        public LogConfig logConfig
        {
            get
            {
                if (m_logConfig == null)
                {
                    m_logConfig = new LogConfig();
                }
                return m_logConfig;
            }

            set
            {
                m_logConfig = value;
            }
        }

        private Wct3Config m_wct3Config;
        //微餐厅配置
        [JsonProperty(PropertyName = "微餐厅配置")]
        public Wct3Config wct3Config
        {
            get
            {
                if (m_wct3Config == null)
                {
                    m_wct3Config = new Wct3Config();
                }
                return m_wct3Config;
            }

            set
            {
                m_wct3Config = value;
            }
        }

        /// <summary>
        /// A saved file contains the JSON key, not the C# name; changing the key string makes
        /// existing files lose this section, which then falls back to defaults.
        /// </summary>
        private CanDaoConfig m_canDaoConfig;
        //餐道相关配置
        [JsonProperty(PropertyName = "餐道相关配置")]
        public CanDaoConfig canDaoConfig
        {
            get
            {
                if (m_canDaoConfig == null)
                {
                    m_canDaoConfig = new CanDaoConfig();
                }
                return m_canDaoConfig;
            }

            set
            {
                m_canDaoConfig = value;
            }
        }
    }
}
