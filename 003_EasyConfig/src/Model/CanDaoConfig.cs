/*
 * One string setting under a Chinese JSON key; reading it while null or empty stores and returns
 * "3".
 */
using Newtonsoft.Json;
using System;

namespace EasyConfig.Model
{
    [Serializable]
    public class CanDaoConfig
    {
        /// <summary>
        /// 获取订单的天数
        /// </summary>
        [JsonProperty(PropertyName = "获取订单的天数")]
        public String MaxDay
        {
            get { return string.IsNullOrEmpty(m_maxDay) ? m_maxDay = "3" : m_maxDay; }
            set { m_maxDay = value; }
        }
        private String m_maxDay = "3";
    }
}
