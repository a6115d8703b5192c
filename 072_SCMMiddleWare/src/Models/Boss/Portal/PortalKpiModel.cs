using System;using System.Collections.Generic;using Newtonsoft.Json;

namespace SCM.MiddleWare.Models.Boss.Portal
{
    /// <summary>
    /// The JsonProperty names are the keys sent over the wire, so renaming a C# property does not
    /// change the JSON, but changing a key does. The Left and Right fields pair up the morning and
    /// afternoon values.
    /// </summary>
    public class PortalKpiModel
    {
        /// <summary>
        /// 上午
        /// </summary>
        [JsonProperty("kamt")]
        public string K_LeftAmt { get; set; }
        /// <summary>
        /// 下午
        /// </summary>
        [JsonProperty("kamt1")]
        public string K_RightAmt { get; set; }
        /// <summary>
        /// 总消费人数
        /// </summary>
        [JsonProperty("kpersons")]
        public string K_Persons { get; set; }
        /// <summary>
        /// 上午
        /// </summary>
        [JsonProperty("ksheets")]
        public string K_Sheets { get; set; }
        /// <summary>
        /// 上午平均桌台收入
        /// </summary>
        [JsonProperty("kpamt")]
        public string K_PLeftAmt { get; set; }
        /// <summary>
        /// 下午 平均桌台收入
        /// </summary>
        [JsonProperty("kpamt1")]
        public string K_PRightAmt { get; set; }
        /// <summary>
        /// 上午客单价
        /// </summary>
        [JsonProperty("kcamt")]
        public string K_CLeftAmt { get; set; }
        /// <summary>
        /// 下午客单价
        /// </summary>
        [JsonProperty("kcamt1")]
        public string K_CRightAmt { get; set; }
    }
    /// <summary>
    /// All values are preformatted strings, not numbers.
    /// </summary>
    public class KpiStatistics
    {
        /// <summary>
        /// 消费金额
        /// </summary>
        public string Amount { get; set; }
        /// <summary>
        /// 消费人数
        /// </summary>
        public string persons { get; set; }
        /// <summary>
        /// 消费桌台
        /// </summary>
        public string SheetCount { get; set; }
        /// <summary>
        /// 消费桌台平均收入
        /// </summary>
        public string AvgAmount { get; set; }
        /// <summary>
        /// 平均客单价
        /// </summary>
        public string AvgPrice { get; set; }
    }
}
