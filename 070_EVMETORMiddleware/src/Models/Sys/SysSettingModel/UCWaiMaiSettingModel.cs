/*
 * Holds a register's takeaway settings as a serializable Setting subclass with constructor
 * defaults, such as the order query interval, online order acceptance and takeaway print switches.
 * Unlike the cashier and front-desk models, it has no static loader. Values the constructor does
 * not set, such as yd_print_time, IsWOrderSound and TogoKitchenPrint, start at 0 or false.
 */
using System;
using System.ComponentModel;

namespace EVMETOR.Middleware.Models.Sys.SysSettingModel
{
    /// <summary>
    /// 外卖设置
    /// </summary>
    /// 
    [Serializable]
    public class UCWaiMaiSettingModel : Setting
    {
        public UCWaiMaiSettingModel()
        {

            // Per its Description, WOrderInterval counts in units of ten seconds, so the default
            // of 3 means a 30-second query interval.
            WOrderInterval = 3;
            TogoSendPrint = true;
            SendCheckout = false;
            AcceptOnlineWMOrder = false;
            cbx_weixin_smcq = false;
            TogoCheckOutPrint = true;
            TogoReturnOrderPrint = false;
            TogoOperid = false;
            TogoPerson = true;
            PrintNum = 1;
        }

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
        /// 微订单查询间隔,单位:十秒
        /// </summary>
        [Description("微订单查询间隔。单位：十秒")]
        public int WOrderInterval { get; set; }

        /// <summary>
        /// 预订单提前打印时间
        /// </summary>
        [Description("预订单提前打印时间。单位：分钟")]
        public int yd_print_time { get; set; }

        /// <summary>
        /// 申请订单声音提醒
        /// </summary>
        [Description("外卖新订单/待退单声音提醒")]
        public bool IsWOrderSound { get; set; }
        /// <summary>
        /// 是否打印外卖单上打印发票
        /// </summary>
        public bool IsPrintTakeAwayInvoice { get; set; }

        /// <summary>
        /// 顺丰秒清(微信外卖)
        /// </summary>
        public bool cbx_weixin_smcq { get; set; }

        /// <summary>
        /// 微信智能外卖
        /// </summary>
        public bool IsOpenWxDelivery { get; set; }

        /// <summary>
        /// These have no summaries. TogoSendPrint defaults to true and PrintNum to 1.
        /// </summary>
        public bool TogoSendPrint { get; set; }
        public int PrintNum { get; set; }

        /// <summary>
        /// TogoCheckOutPrint defaults to true, while TogoReturnOrderPrint starts false.
        /// </summary>
        public bool TogoCheckOutPrint { get; set; }

        public bool TogoReturnOrderPrint { get; set; }
        /// <summary>
        /// TogoPerson defaults to true and TogoOperid to false.
        /// </summary>
        public bool TogoPerson { get; set; }
        public bool TogoOperid { get; set; }
        /// <summary>
        /// 是否需要厨打（外卖）
        /// </summary>
        public bool TogoKitchenPrint { get; set; }

        /// <summary>
        /// 外卖单退单是否厨打
        /// </summary>
        [Description("外卖退单厨打")]
        public bool WMReturnOrderKP { get; set; }
    }
}
