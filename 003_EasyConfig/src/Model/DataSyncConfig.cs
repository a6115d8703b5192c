/*
 * Holds three settings as strings, each serialized under its Chinese JSON key. A field initializer
 * gives each one a default, and every getter also replaces a null or empty value with that same
 * default and stores it. A read can therefore change the field, and an empty string is never
 * returned.
 */
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace EasyConfig.Model
{
    /// <summary>
    /// 主副收银机配置
    /// </summary>
    [Serializable]
    public class DataSyncConfig
    {
        //开启服务
        [JsonProperty(PropertyName = "开启服务")]
        public string LocalServer
        {
            get
            {
                if (string.IsNullOrEmpty(m_localServer))
                {
                    m_localServer = "1";
                }
                return m_localServer;
            }
            set
            {
                m_localServer = value;
            }
        }

        /// <summary>
        /// The initial value matches the getter's fallback; keep both in step when changing the
        /// default.
        /// </summary>
        private string m_localServer = "1";
        //进入前必须选择收银端
        [JsonProperty(PropertyName = "进入前必须选择收银端")]
        public string MustSelectEveryTime
        {
            get
            {
                if (string.IsNullOrEmpty(m_mustSelectEveryTime))
                {
                    m_mustSelectEveryTime = "0";
                }
                return m_mustSelectEveryTime;
            }
            set
            {
                m_mustSelectEveryTime = value;
            }
        }

        private string m_mustSelectEveryTime = "0";

        //通过主收银来打印小票或标签
        [JsonProperty(PropertyName = "通过主收银来打印小票标签")]
        public string MasterServerPrint
        {
            get
            {
                if (string.IsNullOrEmpty(m_masterServerPrint))
                {
                    m_masterServerPrint = "0";
                }
                return m_masterServerPrint;
            }
            set
            {
                m_masterServerPrint = value;
            }
        }

        /// <summary>
        /// The JSON key for this setting differs from the comment above it, and saved files must
        /// match the key text exactly.
        /// </summary>
        private string m_masterServerPrint = "0";
    }
}
