/*
 * General front-end settings for a client: lock interval, shift handover rules, SMS phone numbers,
 * reasons required for various operations, the day-settlement window, online order options and
 * table display. The constructor sets the defaults. GetGeneralSetting asks the system parameter
 * service for a client's stored settings and falls back to a fresh default instance when none come
 * back, so the constructor's defaults are what callers see then. Most settings carry a Description
 * attribute holding a text label.
 */
using System;
using System.ComponentModel;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Core;
using System.IO;
using System.Globalization;

namespace EVMETOR.Middleware.Models.Sys.SysSettingModel
{
    [Serializable]
    public class GeneralSettingModel : Setting
    {
        /// <summary>
        /// Anything not set here keeps the language default. So all the operation-reason flags,
        /// TakeawayRemark, AutoSendJoinSMS, EnableSettlementTimeoutDays, IsWOrderSound,
        /// IsOpenWxDelivery, ShowShortCut and WctSMOrderDishWithoutMemberInfo start false, and
        /// yd_print_time starts at 0.
        /// </summary>
        public GeneralSettingModel()
        {
            SettlementNextDay = 1;

            // The begin and end times are built by formatting a date as yyyy-MM-dd and parsing it
            // back, which drops the time of day. Created at 14:30 on day D, the begin time is D-1
            // at 00:00:00 and the end time is D at 00:00:00.
            DateTime tt = DateTime.Now;
            tt = tt.AddDays(-1);
            DaySettlementBeginTime = DateTime.ParseExact(tt.ToString("yyyy-MM-dd"), "yyyy-MM-dd", CultureInfo.CurrentCulture);
            tt = DateTime.Now;
            DaySettlementEndTime = DateTime.ParseExact(tt.ToString("yyyy-MM-dd"), "yyyy-MM-dd", CultureInfo.CurrentCulture);
            // The phone numbers start as empty strings rather than null, and nothing here checks
            // their format.
            SendJoinSMSPhone1 = string.Empty;
            SendJoinSMSPhone2 = string.Empty;
            SendJoinSMSPhone3 = string.Empty;
            SendJoinSMSPhone4 = string.Empty;

            // The timeout is preset to 1 day, but EnableSettlementTimeoutDays is left false.
            SettlementTimeoutDays = 1;
            EnableBlindlyJoin = false;
            RequiredJoinOperator = false;
            RequiredJoinCash = false;
            AutoClockInterval = 0;
            LoginTransferData = true;
            // The unit is ten seconds, per its Description, so 3 means a query every 30 seconds.
            WOrderInterval = 3;

            // WOTablePrint, SendCheckout, AutoCheckoutForSM and IsSMOrderSound are set false
            // explicitly, the same as the bool default.
            WOTablePrint = false;
            SendCheckout = false;
            AcceptOnlineWMOrder = true;
            AutoCheckoutForSM = false;
            IsSMOrderSound = false;
            AfterDaySumUp = 0;
            // The two table display lines get different codes: 2 for the first line and 1 for the
            // second.
            TableFirstRowType = 2;
            TableSecondRowType = 1;

            // Together with LoginTransferData and AcceptOnlineWMOrder, this is one of only three
            // settings that default to true.
            EnableNewHandIn = true;
            WMReturnOrderKP = false;
            reportFontSize = 9;
        }

        #region settings
        /// <summary>
        /// 设置 自动锁间隔
        /// </summary>
        [Description("本机前台自动锁间隔,单位:分钟")]
        public int AutoClockInterval { get; set; }
        /// <summary>
        /// Defaults to 9 in the constructor and, unlike its neighbours, carries no Description
        /// attribute or summary.
        /// </summary>
        public int reportFontSize { get; set; }
        [Description("启用新版交班")]
        public bool EnableNewHandIn { get; set; }
        /// <summary>
        /// 设置 自动启用交接班盲交
        /// </summary>
        [Description("启用盲交功能")]
        public bool EnableBlindlyJoin { get; set; }
        /// <summary>
        /// 设置 是否自动录入"交接班"接班人
        /// </summary>
        [Description("交班必须录入接班人")]
        public bool RequiredJoinOperator { get; set; }
        /// <summary>
        /// 设置 交班输入交班金额控件是否获得焦点
        /// </summary>
        [Description("交班需要输入交班现金")]
        public bool RequiredJoinCash { get; set; }
        /// <summary>
        /// Left false by the constructor, while the four phone fields below start empty.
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
        /// <summary>
        /// 设置 启用其它操作录入原因
        /// </summary>
        [Description("启用其它操作录入原因")]
        public bool EnableOtherOperatorReason { get; set; }
        /// <summary>
        /// 设置 其它操作录入原因(赠送)
        /// </summary>
        [Description("赠送原因")]
        public bool GiftOperatorReason { get; set; }
        /// <summary>
        /// 设置 其它操作录入原因(折扣)
        /// </summary>
        [Description("折扣原因")]
        public bool DiscountOperatorReason { get; set; }
        /// <summary>
        /// 设置 其它操作录入原因(退菜)
        /// </summary>
        [Description("退菜原因")]
        public bool ReturnDishOperatorReason { get; set; }
        /// <summary>
        /// 设置 其它操作录入原因(退单)
        /// </summary>
        [Description("退单原因")]
        public bool ReturnOrderOperatorReason { get; set; }
        /// <summary>
        /// 设置 线下外卖备注
        /// </summary>
        [Description("线下外卖备注")]
        public bool TakeawayRemark { get; set; }
        /// <summary>
        /// 设置 其它操作录入原因(免单)
        /// </summary>
        [Description("免单原因")]
        public bool FreeOrderOperatorReason { get; set; }
        /// <summary>
        /// 设置 其它操作录入原因(跑单)
        /// </summary>
        [Description("跑单原因")]
        public bool EscapeOrderOperatorReason { get; set; }
        /// <summary>
        /// 设置 其它操作录入原因(沽清)
        /// </summary>
        [Description("沽清原因")]
        public bool PreSelloutOperatorReason { get; set; }

        /// <summary>
        /// 设置 其它操作录入原因(网上订单取消)
        /// </summary>
        [Description("网上订单取消原因")]
        public bool OnlineOrderCancelReason { get; set; }
        /// <summary>
        /// 设置 日结开始时间(时间)
        /// </summary>
        [Description("日结起始时间点")]
        public DateTime DaySettlementBeginTime { get; set; }
        /// <summary>
        /// 设置 日结截止(次日/当日)
        /// </summary>
        [Description("日结到当日或次日截止")]
        public int SettlementNextDay { get; set; }
        /// <summary>
        /// 设置 日结结束时间(时间)
        /// </summary>
        [Description("日结截止时间点")]
        public DateTime DaySettlementEndTime { get; set; }
        /// <summary>
        /// 设置 启用日结超时天数
        /// </summary>
        [Description("启用日结超时天数")]
        public bool EnableSettlementTimeoutDays { get; set; }
        /// <summary>
        /// 设置 日结超时天数
        /// </summary>
        [Description("日结超时天数")]
        public int SettlementTimeoutDays { get; set; }
        /// <summary>
        /// 设置 登录自动数据同步
        /// </summary>
        [Description("登录是否自动同步数据")]
        public bool LoginTransferData { get; set; }
        /// <summary>
        /// 微订单是否声音提醒
        /// </summary>
        [Description("微订单是否声音提醒")]
        public bool IsWOrderSound { get; set; }

        /// <summary>
        /// 扫码新订单是否声音提醒
        /// </summary>
        [Description("扫码新订单是否声音提醒")]
        public bool IsSMOrderSound { get; set; }

        /// <summary>
        /// 微订单查询间隔时间
        /// </summary>
        [Description("微订单查询间隔。单位：十秒")]
        public int WOrderInterval { get; set; }
        /// <summary>
        /// 微餐厅外卖开关
        /// </summary>
        public bool IsOpenWxDelivery { get; set; }
        /// <summary>
        /// 预订单提前打印时间
        /// </summary>
        [Description("预订单提前打印时间。单位：分钟")]
        public int yd_print_time { get; set; }
        /// <summary>
        /// 微餐厅扫码点餐打印总单
        /// </summary>
        [Description("微餐厅扫码点餐打印总单")]
        public bool WOTablePrint { get; set; }
        /// <summary>
        /// 外卖平台配送费负收银
        /// </summary>
        [Description("外卖平台配送费负收银")]
        public bool SendCheckout { get; set; }
        /// <summary>
        /// 本机接收外卖单据
        /// </summary>
        [Description("本机接收外卖单据")]
        public bool AcceptOnlineWMOrder { get; set; }
        /// <summary>
        /// 是否显示快捷键
        /// </summary>
        [Description("本机前台显示快捷键")]
        public bool ShowShortCut { get; set; }
        /// <summary>
        /// 扫码支付后自动清台
        /// </summary>
        [Description("微餐厅扫码支付后自动清台")]
        public bool AutoCheckoutForSM { get; set; }
        /// <summary>
        /// 外卖退单厨打
        /// </summary>
        [Description("外卖退单厨打")]
        public bool WMReturnOrderKP { get; set; }

        /// <summary>
        /// 微餐厅扫码点菜不带会员信息
        /// </summary>
        public bool WctSMOrderDishWithoutMemberInfo { get; set; }
        /// <summary>
        /// 日结指定分钟后不能点单
        /// </summary>
        [Description("日结指定分钟后不能点单")]
        public int AfterDaySumUp { get; set; }
        /// <summary>
        /// 餐台名称第一行显示
        /// </summary>
        [Description("餐桌显示第一行")]
        public int TableFirstRowType { get; set; }
        /// <summary>
        /// 餐台名称第二行显示
        /// </summary>
        [Description("餐桌显示第二行")]
        public int TableSecondRowType { get; set; }
        #endregion

        /// <summary>
        /// 获取系统常规设置信息
        /// </summary>
        /// <returns>系统常规设置实体类</returns>
        public static GeneralSettingModel GetGeneralSetting(string clientNo)
        {
            //获取通用设置信息
            var result = ServiceProxy.Create<ISysParameterService>().GetGeneralSetting(clientNo);
            
            // Unlike the kitchen-print and mobile-pay getters, this one passes clientNo to the
            // service without a check. A null result is replaced by a new instance with the
            // constructor defaults, so callers get a non-null model whenever the call returns. An
            // exception from the service propagates to the caller.
            if (result == null)
            {
                return new GeneralSettingModel();
            }
            return result;
        }
    }
}
