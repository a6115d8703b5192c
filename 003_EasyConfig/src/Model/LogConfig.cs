/*
 * Logging switches and limits that Newtonsoft.Json maps to the Chinese key names given in
 * JsonProperty. Every property follows one pattern: the backing field starts at a default, and
 * when the field is empty (or zero, for SaveDays) the getter writes that default back and returns
 * it. A key missing from the JSON, or given as null or "", therefore reads as the default and is
 * saved as the default.
 */
using Newtonsoft.Json;
using System;

namespace EasyConfig.Model
{
    [Serializable]
    public class LogConfig
    {
        /// <summary>
        /// 输出的日志类型
        /// </summary>
        [JsonProperty(PropertyName = "日志类型")]
        public String LogType
        {
            // Example: setting LogType to "" and then reading it returns "0" and leaves "0" in
            // m_logType.
            get { return string.IsNullOrEmpty(m_logType) ? m_logType = "0" : m_logType; }
            set { m_logType = value; }
        }
        private String m_logType = "0";

        /// <summary>
        /// 数据库日志开关
        /// </summary>
        [JsonProperty(PropertyName = "订单数据库日志")]
        public String SaleOrderLog
        {
            // This switch and LogWebService default to "1", while the other string switches here
            // default to "0".
            get { return string.IsNullOrEmpty(m_SaleOrderLog) ? m_SaleOrderLog = "1" : m_SaleOrderLog; }
            set { m_SaleOrderLog = value; }
        }
        private String m_SaleOrderLog = "1";

        /// <summary>
        /// 日志保存天数
        /// </summary>
        [JsonProperty(PropertyName = "日志保存天数")]
        public Double SaveDays
        {
            // Only exactly 0 falls back to 21; negative or fractional values such as 0.5 are
            // returned as set.
            get { return m_saveDays == 0 ? m_saveDays = 21 : m_saveDays; }
            set { m_saveDays = value; }
        }
        private Double m_saveDays = 21;

        /// <summary>
        /// 保存具体打印内容
        /// </summary>
        [JsonProperty(PropertyName = "日志保存具体打印内容")]
        public String SavePrintContent
        {
            // The getter's default and the field initializer must match, or a new instance and an
            // emptied value would report different defaults.
            get { return string.IsNullOrEmpty(m_savePrintContent) ? m_savePrintContent = "0" : m_savePrintContent; }
            set { m_savePrintContent = value; }
        }
        private String m_savePrintContent = "0";

        /// <summary>
        /// 调试模式
        /// </summary>
        [JsonProperty(PropertyName = "调试模式")]
        public String LogDebug
        {
            get { return string.IsNullOrEmpty(m_logDebug) ? m_logDebug = "0" : m_logDebug; }
            set { m_logDebug = value; }
        }
        private String m_logDebug = "0";

        /// <summary>
        /// 打印内容
        /// </summary>
        [JsonProperty(PropertyName = "具体打印内容")]
        public String LogPrintContent
        {
            get { return string.IsNullOrEmpty(m_logPrintContent) ? m_logPrintContent = "0" : m_logPrintContent; }
            set { m_logPrintContent = value; }
        }
        private String m_logPrintContent = "0";

        /// <summary>
        /// Log开关
        /// </summary>
        [JsonProperty(PropertyName = "WebService日志")]
        public String LogWebService
        {
            get { return string.IsNullOrEmpty(m_logWebService) ? m_logWebService = "1" : m_logWebService; }
            set { m_logWebService = value; }
        }
        private String m_logWebService = "1";

        /// <summary>
        /// Log开关
        /// </summary>
        [JsonProperty(PropertyName = "WebApi日志")]
        public String LogWebApi
        {
            get { return string.IsNullOrEmpty(m_logWebApi) ? m_logWebApi = "0" : m_logWebApi; }
            set { m_logWebApi = value; }
        }
        private String m_logWebApi = "0";
    }
}
