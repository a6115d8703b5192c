/*
 * Holds a branch's core front-desk settings: shift handover, reason prompts, day-settlement
 * window, online-order polling and table display. It is a serializable object derived from
 * Setting. Most properties carry a System.ComponentModel Description attribute whose text is the
 * human-readable label for the setting. Defaults are set only in the parameterless constructor.
 * The settlement times there depend on the clock at construction, so two instances built at
 * different moments get different windows. Properties the constructor skips, such as
 * AutoSendJoinSMS, ShowShortCut and every operation-reason flag, start as false.
 */
using System;
using System.ComponentModel;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys.SysSettingModel
{
    /// <summary>
    /// 核心参数模型
    /// </summary>
    [Serializable]
    public class GeneralSettingModel : Setting
    {
        /// <summary>
        /// Sets the defaults in one place. Nothing here validates ranges, and no property setter
        /// has side effects.
        /// </summary>
        public GeneralSettingModel()
        {
            // Int whose label says it chooses between settling to the same day or the next day.
            // The mapping of 1 is not defined in this model.
            SettlementNextDay = 1;
            // Both bounds read DateTime.Now separately in local time. An instance built at 10:30
            // therefore gets a window from 10:30 the previous day to 10:30 today. The two reads
            // are not one snapshot, so the gap can exceed a day by a tiny fraction.
            DaySettlementBeginTime = DateTime.Now.AddDays(-1);
            DaySettlementEndTime = DateTime.Now;
            // The phone numbers start as empty strings rather than null, so string operations on
            // them do not meet null on a fresh instance.
            SendJoinSMSPhone1 = string.Empty;
            SendJoinSMSPhone2 = string.Empty;
            SendJoinSMSPhone3 = string.Empty;
            SendJoinSMSPhone4 = string.Empty;
            // The timeout day count defaults to 1, while EnableSettlementTimeoutDays is left
            // false.
            SettlementTimeoutDays = 1;
            EnableBlindlyJoin = false;
            RequiredJoinOperator = false;
            RequiredJoinCash = false;
            // Per its Description the unit is minutes; the default is 0.
            AutoClockInterval = 0;
            LoginTransferData = true;
            // The unit is ten seconds per the property's description, so the default 3 means 30
            // seconds between queries.
            WOrderInterval = 3;
            WOTablePrint = false;
            SendCheckout = false;
            // Online takeaway orders are accepted by default, while automatic checkout for scanned
            // table orders stays off.
            AcceptOnlineWMOrder = true;
            AutoCheckoutForSM = false;
            // IsSMOrderSound is set false explicitly. IsWOrderSound is not assigned but also
            // starts false.
            IsSMOrderSound = false;
            // Per its Description this is a count of minutes after day settlement; 0 is the
            // default.
            AfterDaySumUp = 0;
            // The two table display rows default to types 2 and 1. The meaning of each number
            // lives outside this model.
            TableFirstRowType = 2;
            TableSecondRowType = 1;
            // The takeaway return-order kitchen print switch is off by default.
            WMReturnOrderKP = false;
        }


        /// <summary>
        /// This property has no XML summary; the Description text is its only documentation and
        /// states the unit as minutes.
        /// </summary>
        [Description("本机前台自动锁间隔,单位:分钟")]
        public int AutoClockInterval { set; get; }

        #region 交接班参数

        /// <summary>
        /// 启用盲交功能
        /// </summary>
        [Description("启用盲交功能")]
        public bool EnableBlindlyJoin { set; get; }

        /// <summary>
        /// 交班必须录入接班人
        /// </summary>
        [Description("交班必须录入接班人")]
        public bool RequiredJoinOperator { set; get; }

        /// <summary>
        /// 交班需要输入交班现金
        /// </summary>
        [Description("交班需要输入交班现金")]
        public bool RequiredJoinCash { set; get; }

        /// <summary>
        /// 交接班后自动发送短信
        /// </summary>
        [Description("日结,交班自动发送短信")]
        public bool AutoSendJoinSMS { set; get; }

        /// <summary>
        /// 发送交接班短信手机号码1
        /// </summary>
        [Description("手机号码1")]
        public string SendJoinSMSPhone1 { set; get; }

        /// <summary>
        /// 发送交接班短信手机号码2
        /// </summary>
        [Description("手机号码2")]
        public string SendJoinSMSPhone2 { set; get; }

        /// <summary>
        /// 发送交接班短信手机号码3
        /// </summary>
        [Description("手机号码3")]
        public string SendJoinSMSPhone3 { set; get; }

        /// <summary>
        /// 发送交接班短信手机号码4
        /// </summary>
        [Description("手机号码4")]
        public string SendJoinSMSPhone4 { set; get; }
        #endregion
        #region 操作原因
        /// <summary>
        /// 启用其它操作录入原因
        /// </summary>
        [Description("启用其它操作录入原因")]
        public bool EnableOtherOperatorReason { set; get; }

        /// <summary>
        /// 赠送原因
        /// </summary>
        [Description("赠送原因")]
        public bool GiftOperatorReason { set; get; }

        /// <summary>
        /// 折扣原因
        /// </summary>
        [Description("折扣原因")]
        public bool DiscountOperatorReason { set; get; }

        /// <summary>
        /// 退菜原因
        /// </summary>
        [Description("退菜原因")]
        public bool ReturnDishOperatorReason { set; get; }

        /// <summary>
        /// 退单原因
        /// </summary>
        [Description("退单原因")]
        public bool ReturnOrderOperatorReason { set; get; }

        /// <summary>
        /// 线下外卖备注
        /// </summary>
        [Description("线下外卖备注")]
        public bool TakeawayRemark { set; get; }

        /// <summary>
        /// 免单原因
        /// </summary>
        [Description("免单原因")]
        public bool FreeOrderOperatorReason { set; get; }

        /// <summary>
        /// 跑单原因
        /// </summary>
        [Description("跑单原因")]
        public bool EscapeOrderOperatorReason { set; get; }

        /// <summary>
        /// 沽清原因
        /// </summary>
        [Description("沽清原因")]
        public bool PreSelloutOperatorReason { set; get; }

        /// <summary>
        /// No constructor default, so it starts false like the other reason flags in this region.
        /// </summary>
        [Description("网上订单取消原因")]
        public bool OnlineOrderCancelReason { set; get; }
        #endregion

        #region 日结参数
        /// <summary>
        /// 日结起始时间点
        /// </summary>
        [Description("日结起始时间点")]
        public DateTime DaySettlementBeginTime { set; get; }

        /// <summary>
        /// 日结到当日或次日
        /// </summary>
        [Description("日结到当日或次日截止")]
        public int SettlementNextDay { set; get; }

        /// <summary>
        /// 日结截止时间点
        /// </summary>
        [Description("日结截止时间点")]
        public DateTime DaySettlementEndTime { set; get; }

        /// <summary>
        /// 启用日结超时好天数
        /// </summary>
        [Description("启用日结超时天数")]
        public bool EnableSettlementTimeoutDays { set; get; }
        /// <summary>
        /// 日结超时天数
        /// </summary>
        [Description("日结超时天数")]
        public int SettlementTimeoutDays { set; get; }
        #endregion

        /// <summary>
        /// 登陆是否自动同步数据
        /// </summary>
        [Description("登录是否自动同步数据")]
        public bool LoginTransferData { set; get; }

        /// <summary>
        /// 微订单是否声音提示
        /// </summary>
        [Description("微订单是否声音提醒")]
        public bool IsWOrderSound { set; get; }

        /// <summary>
        /// 新二维码订单是否声音提示
        /// </summary>
        [Description("扫码新订单是否声音提醒")]
        public bool IsSMOrderSound { set; get; }

        /// <summary>
        /// 微订单查询间隔。单位：十秒
        /// </summary>
        [Description("微订单查询间隔。单位：十秒")]
        public int WOrderInterval { set; get; }

        /// <summary>
        /// 微订单打印总单
        /// </summary>
        [Description("微餐厅扫码点餐打印总单")]
        public bool WOTablePrint { set; get; }

        /// <summary>
        /// 配送费是否见面收银
        /// </summary>
        [Description("外卖平台配送费负收银")]
        public bool SendCheckout { set; get; }

        /// <summary>
        /// 前台接收网络单
        /// </summary>
        [Description("本机接收外卖单据")]
        public bool AcceptOnlineWMOrder { set; get; }


        /// <summary>
        /// 前台显示快捷键
        /// </summary>
        [Description("本机前台显示快捷键")]
        public bool ShowShortCut { set; get; }

        /// <summary>
        /// 餐桌扫码自动结算
        /// </summary>
        [Description("餐桌已付扫码单自动结算")]
        public bool AutoCheckoutForSM { set; get; }


        /// <summary>
        /// 外卖退单厨打开关
        /// </summary>
        [Description("外卖退单厨打")]
        public bool WMReturnOrderKP { set; get; }


        /// <summary>
        /// 日结设置
        /// </summary>
        [Description("日结指定分钟后不能点单")]
        public int AfterDaySumUp { set; get; }

        /// <summary>
        /// 餐桌的第一行内容设置
        /// </summary>
        [Description("餐桌显示第一行")]
        public int TableFirstRowType { set; get; }

        /// <summary>
        /// 餐桌的第二行内容设置
        /// </summary>
        [Description("餐桌显示第二行")]
        public int TableSecondRowType { set; get; }

        /// <summary>
        /// 获取当前门店的核心设置
        /// </summary>
        /// <param name="clientNo">门店代码</param>
        /// <returns></returns>
        public static GeneralSettingModel GetGeneralSetting(string clientNo)
        {
            return null;
        }
    }
}
