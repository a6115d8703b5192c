/*
 * Holds member (VIP) consumption figures for the portal. PortalVipModel is serialized under short
 * JsonProperty keys such as vpersons and vrate. Its counts and amounts are strings and its two
 * rates are decimals. MemberStatistics carries the same kinds of figures with plain names: counts
 * and amounts for members and new members, plus their two rates.
 */
using System;using Newtonsoft.Json;

namespace SCM.MiddleWare.Models.Boss.Portal
{
    public class PortalVipModel
    {
        /// <summary>
        /// Member and new-member persons are kept as strings, so they appear as JSON strings.
        /// </summary>
        [JsonProperty("vpersons")]
        public string V_Persons { get; set; }
        [JsonProperty("vnpersons")]
        public string V_NPersons { get; set; }
        /// <summary>
        /// 左客单
        /// </summary>
        [JsonProperty("vamt")]
        public string V_LeftAmt { get; set; }
        /// <summary>
        /// 右客单
        /// </summary>
        [JsonProperty("vamt1")]
        public string V_RightAmt { get; set; }
        /// <summary>
        /// 左客单
        /// </summary>
        [JsonProperty("vnamt")]
        public string V_NLeftAmt { get; set; }
        /// <summary>
        /// 右客单
        /// </summary>
        [JsonProperty("vnamt1")]
        public string V_NRightAmt { get; set; }
        /// <summary>
        /// Both rates are decimals, so they serialize as JSON numbers while the other values
        /// serialize as strings.
        /// </summary>
        [JsonProperty("vrate")]
        public decimal V_Rate { get; set; }
        [JsonProperty("vnrate")]
        public decimal V_NRate { get; set; }
    }
    public class MemberStatistics
    {
        /// <summary>
        /// 会员消费人数
        /// </summary>
        public string vipCount { get; set; }
        /// <summary>
        /// 新会员消费人数
        /// </summary>
        public string NewVipCount { get; set; }
        /// <summary>
        /// 会员消费金额
        /// </summary>
        public string VipAmount { get; set; }
        /// <summary>
        /// 新会员消费金额
        /// </summary>
        public string NewVipAmount { get; set; }
        /// <summary>
        /// 会员消费金额
        /// </summary>
        public decimal VipRate { get; set; }
        /// <summary>
        /// 新会员消费金额
        /// </summary>
        public decimal NewVipRate { get; set; }
    }
}
