/*
 * Day-end settlement (日结) and shift handover (交班) settings: the manual and automatic settlement
 * time windows, timeout days, a lock on ordering for a number of minutes after settlement,
 * handover requirements and up to four SMS phone numbers. The constructor fills almost every
 * value, and the time windows are built from time-only strings.
 */
using System;
using System.ComponentModel;

namespace EVMETOR.Middleware.Models.Sys.SysSettingModel
{
    /// <summary>
    /// 日结交班设置
    /// </summary>
    [Serializable]
    public class UCDaySumupSettingModel : Setting
    {
        public UCDaySumupSettingModel()
        {
            SettlementNextDay = 0;
            // A time-only string parses to that time on the current date. The begin of 23:00 and
            // end of 06:00 therefore share one date even though the window is meant to run past
            // midnight; SettlementNextDay, which starts at 0, chooses the same day or the next
            // day.
            DaySettlementBeginTime = DateTime.Parse("23:00");
            DaySettlementEndTime = DateTime.Parse("06:00");
            // The phone numbers start as empty strings rather than null. AutoSendJoinSMS is not
            // set, so it starts false.
            SendJoinSMSPhone1 = string.Empty;
            SendJoinSMSPhone2 = string.Empty;
            SendJoinSMSPhone3 = string.Empty;
            SendJoinSMSPhone4 = string.Empty;
            // Set to 1 day, but EnableSettlementTimeoutDays is not set here, so the timeout starts
            // disabled.
            SettlementTimeoutDays = 1;
            EnableBlindlyJoin = false;
            RequiredJoinOperator = false;
            RequiredJoinCash = false;
            // 0 minutes after settlement before ordering is blocked.
            AfterDaySumUp = 0;
            // The automatic window, 01:00 to 02:00, is built the same way on the current date.
            DaySettlementAutoBeginTime = DateTime.Parse("01:00");
            DaySettlementAutoEndTime = DateTime.Parse("02:00");
            EnableNewHandIn = true;
        }

        [Description("日结起始时间点")]
        public DateTime DaySettlementBeginTime { get; set; }

        [Description("日结到当日或次日截止")]
        public int SettlementNextDay { get; set; }

        [Description("自动日结开始时间点")]
        public DateTime DaySettlementAutoBeginTime { get; set; }

        [Description("自动日结结束时间点")]
        public DateTime DaySettlementAutoEndTime { get; set; }

        [Description("日结截止时间点")]
        public DateTime DaySettlementEndTime { get; set; }

        [Description("启用日结超时天数")]
        public bool EnableSettlementTimeoutDays { get; set; }

        [Description("日结超时天数")]
        public int SettlementTimeoutDays { get; set; }

        [Description("日结指定分钟后不能点单")]
        public int AfterDaySumUp { get; set; }

        [Description("启用新版交班")]
        public bool EnableNewHandIn { get; set; }

        [Description("启用盲交功能")]
        public bool EnableBlindlyJoin { get; set; }

        [Description("交班必须录入接班人")]
        public bool RequiredJoinOperator { get; set; }

        [Description("交班需要输入交班现金")]
        public bool RequiredJoinCash { get; set; }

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
    }
}
