/*
 * Defines the data shapes for the portal's business monitoring view. Newtonsoft.Json writes each
 * PortalMonitorModel property under the short key in its JsonProperty attribute, so clients read
 * those keys rather than the C# names. Nearly every figure is a string, so numbers must already be
 * formatted when they are assigned; OperateIncome is the only decimal. BusinessSituation,
 * OperatingIncome and BusinessDetails hold related figures in separate groups, with plain property
 * names and no JSON renaming.
 */
using System;using Newtonsoft.Json;

namespace SCM.MiddleWare.Models.Boss.Portal
{
    public class PortalMonitorModel
    {
        /// <summary>
        /// Has no JsonProperty attribute, so it is serialized under its own name and as a string,
        /// unlike the DateTime BusinessTime in BusinessSituation.
        /// </summary>
        public string BusinessTime { get; set; }
        /// <summary>
        /// 占台台位数
        /// </summary>
        [JsonProperty("stables")]
        public string S_TablesCount { get; set; }
        /// <summary>
        /// 客户数
        /// </summary>
        [JsonProperty("splatforms")]
        public string S_PlatformsCount { get; set; }
        /// <summary>
        /// 台位数
        /// </summary>
        [JsonProperty("spersons")]
        public string S_Persons { get; set; }
        /// <summary>
        /// 左营业额
        /// </summary>
        [JsonProperty("samt")]
        public string S_LeftAmt { get; set; }
        /// <summary>
        /// 右营业额
        /// </summary>
        [JsonProperty("samt1")]
        public string S_RightAmt { get; set; }
        /// <summary>
        /// JsonPropertyAttribute is the full name of JsonProperty, so the key here is
        /// operateIncome. As a non-nullable decimal it is written as a number even when it was
        /// never set, whereas OperatingIncome.OperateIncome is nullable.
        /// </summary>
        [JsonPropertyAttribute("operateIncome")]
        public decimal OperateIncome { get; set; }
        /// <summary>
        /// 营业额(11-15)
        /// </summary>
        [JsonProperty("ppersons")]
        public string P_Persons { get; set; }
        /// <summary>
        /// 营业额(17-22)
        /// </summary>
        [JsonProperty("psheets")]
        public string P_Sheets { get; set; }
        /// <summary>
        /// 人数(11-15)
        /// </summary>
        [JsonProperty("psingle")]
        public string P_LeftSingle { get; set; }
        /// <summary>
        /// 人数(17-22)
        /// </summary>
        [JsonProperty("psingle1")]
        public string P_RightSingle { get; set; }
        /// <summary>
        /// 平均客单价
        /// </summary>
        [JsonProperty("pprice")]
        public string P_LeftPrice { get; set; }
        /// <summary>
        /// 平均客单价
        /// </summary>
        [JsonProperty("pprice1")]
        public string P_RightPrice { get; set; }
        /// <summary>
        /// 营业总台位
        /// </summary>
        [JsonProperty("dplatforms")]
        public string D_Platforms { get; set; }
        /// <summary>
        /// 使用总台位
        /// </summary>
        [JsonProperty("dtables")]
        public string D_Tables { get; set; }
        /// <summary>
        /// 消费桌台
        /// </summary>
        [JsonProperty("ddissheets")]
        public string D_DisSheets { get; set; }
        /// <summary>
        /// 退菜桌台
        /// </summary>
        [JsonProperty("dretsheets")]
        public string D_RetSheets { get; set; }
        /// <summary>
        /// 剩余桌台
        /// </summary>
        [JsonProperty("dleftsheets")]
        public string D_LeftSheets { get; set; }
        /// <summary>
        /// 赠送桌台
        /// </summary>
        [JsonProperty("dgift")]
        public string D_Gift { get; set; }
        /// <summary>
        /// 折扣时-->消费桌台
        /// </summary>
        [JsonProperty("ddisprice")]
        public string D_DisPrice { get; set; }
    }
    /// <summary>
    /// Holds the consumption situation as strings for counts and amount, stamped with a real
    /// DateTime rather than text.
    /// </summary>
    public class BusinessSituation
    {
        /// <summary>
        /// 消费台位数
        /// </summary>
        public string Tabcounts { get; set; }
        /// <summary>
        /// 消费客户数
        /// </summary>
        public string Platforms { get; set; }
        /// <summary>
        /// Has no description of its own and stays a string like the other counts.
        /// </summary>
        public string Persons { get; set; }
        /// <summary>
        /// 消费消台金额
        /// </summary>
        public string PayAmout { get; set; }
        /// <summary>
        /// This DateTime is serialized by the JSON library's date handling, unlike the preformatted
        /// string BusinessTime in PortalMonitorModel.
        /// </summary>
        public DateTime BusinessTime{get;set;}
    }
    /// <summary>
    /// Groups income figures, with the remaining values kept as preformatted strings.
    /// </summary>
    public class OperatingIncome
    {
        /// <summary>
        /// 营业额
        /// </summary>
        public decimal? OperateIncome { get; set; }
        /// <summary>
        /// Persons, Sheets and both averages are strings, so any rounding is done by whoever fills
        /// them.
        /// </summary>
        public string Persons { get; set; }
        public string Sheets { get; set; }
        public string AvgAmout { get; set; }
        public string AvgSheetPrice { get; set; }
    }
    /// <summary>
    /// Groups detail counts, all held as strings with no JSON key renaming.
    /// </summary>
    public class BusinessDetails
    {
        public string Platforms { get; set; }
        public string Tabs { get; set; }
        public string DisCount { get; set; }
        public string ReturnCount { get; set; }
        public string DisSheetCount { get; set; }
        public string GiftCount { get; set; }
        public string DisLeftCount { get; set; }
    }
}
