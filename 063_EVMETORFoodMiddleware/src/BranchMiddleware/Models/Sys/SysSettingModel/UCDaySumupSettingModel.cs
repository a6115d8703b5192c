/*
 * Holds day-end settlement, shift handover and SMS notification settings as serializable
 * properties with Description labels. The constructor fills in defaults: a settlement window from
 * 23:00 to 06:00, an automatic settlement window from 01:00 to 02:00, one timeout day, all
 * handover checks off and four empty phone numbers. Properties it does not set, such as
 * EnableSettlementTimeoutDays and AutoSendJoinSMS, start as false.
 */
using System;
using EVMETOR.Food.Branch.Core;
using System.Data.Common;
using System.Data.SqlClient;
using System.ComponentModel;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys.SysSettingModel
{
    /// <summary>
    /// 日结参数设置
    /// </summary>
    [Serializable]
    public class UCDaySumupSettingModel : Setting
    {
        public UCDaySumupSettingModel()
        {
            //默认日结截至当日，日结时间点23:00到次日06:00
            SettlementNextDay = 0;
            // DateTime.Parse on a time-only string puts that time on the current date, so only the
            // time of day carries the setting. The default window of 23:00 to 06:00 crosses
            // midnight, which means the stored end comes earlier than the stored begin on the same
            // date.
            DaySettlementBeginTime = DateTime.Parse("23:00");
            DaySettlementEndTime = DateTime.Parse("06:00");

            //短信参数,"JoinToSMS"
            SendJoinSMSPhone1 = string.Empty;
            // The phone numbers start as empty strings rather than null, so they can be read
            // without a null check.
            SendJoinSMSPhone2 = string.Empty;
            SendJoinSMSPhone3 = string.Empty;
            SendJoinSMSPhone4 = string.Empty;

            //日结超时天数
            SettlementTimeoutDays = 1;
            //盲交，交班
            EnableBlindlyJoin = false;
            //必须输入交班人员
            RequiredJoinOperator = false;
            //交班需要输入交班现金
            RequiredJoinCash = false;
            AfterDaySumUp = 0;

            // The automatic window from 01:00 to 02:00 lies on one side of midnight, unlike the
            // manual settlement window.
            DaySettlementAutoBeginTime = DateTime.Parse("01:00");
            DaySettlementAutoEndTime = DateTime.Parse("02:00");
        }

        #region 日结参数

        /// <summary>
        /// 日结开始时间点
        /// </summary>
        [Description("日结起始时间点")]
        public DateTime DaySettlementBeginTime { get; set; }

        /// <summary>
        /// 日结到今日/次日 截止
        /// </summary>
        [Description("日结到当日或次日截止")]
        public int SettlementNextDay { get; set; }

        /// <summary>
        /// 自动日结开始时间点
        /// </summary>
        [Description("自动日结开始时间点")]
        public DateTime DaySettlementAutoBeginTime { get; set; }

        /// <summary>
        /// 自动日结结束时间点
        /// </summary>
        [Description("自动日结结束时间点")]
        public DateTime DaySettlementAutoEndTime { get; set; }

        /// <summary>
        /// 日结结束时间点
        /// </summary>
        [Description("日结截止时间点")]
        public DateTime DaySettlementEndTime { get; set; }

        /// <summary>
        /// 启用日结超时天数
        /// </summary>
        [Description("启用日结超时天数")]
        public bool EnableSettlementTimeoutDays { get; set; }

        /// <summary>
        /// 日结超时天数
        /// </summary>
        [Description("日结超时天数")]
        public int SettlementTimeoutDays { get; set; }

        /// <summary>
        /// 指定分钟不能点单
        /// </summary>
        [Description("日结指定分钟后不能点单")]
        public int AfterDaySumUp { get; set; }

        #endregion

        #region 交班参数

        /// <summary>
        /// 启用盲交
        /// </summary>
        [Description("启用盲交功能")]
        public bool EnableBlindlyJoin { get; set; }

        /// <summary>
        /// 交班必须录入接班人
        /// </summary>
        [Description("交班必须录入接班人")]
        public bool RequiredJoinOperator { get; set; }

        /// <summary>
        /// 交班必须输入交班金额
        /// </summary>
        [Description("交班需要输入交班现金")]
        public bool RequiredJoinCash { get; set; }

        #endregion

        #region 短信参数

        /// <summary>
        /// The constructor does not set AutoSendJoinSMS, so it starts as false even though the
        /// phone fields are initialised.
        /// </summary>
        [Description("日结,交班自动发送短信")]
        public bool AutoSendJoinSMS { get; set; }

        [Description("手机号码1")]
        public string SendJoinSMSPhone1 { get; set; }

        [Description("手机号码2")]
        public string SendJoinSMSPhone2 { get; set; }

        [Description("手机号码3")]
        public string SendJoinSMSPhone3 { get; set; }

        [Description("手机号码4")]
        public string SendJoinSMSPhone4 { get; set; }
        #endregion
    }
}
