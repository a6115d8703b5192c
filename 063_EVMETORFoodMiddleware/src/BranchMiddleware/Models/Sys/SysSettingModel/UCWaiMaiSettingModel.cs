/*
 * Holds takeaway settings for order acceptance, polling, sound alerts and the slips printed for
 * takeaway orders, as serializable properties. The constructor sets defaults for most of them.
 * IsWOrderSound, IsPrintTakeAwayInvoice, TogoKitchenPrint and WMReturnOrderKP are left at false.
 */
using System;
using EVMETOR.Food.Branch.Core;
using System.Data.Common;
using System.Data.SqlClient;
using System.ComponentModel;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys.SysSettingModel
{
    [Serializable]
    public class UCWaiMaiSettingModel : Setting
    {
        public UCWaiMaiSettingModel()
        {
            // The interval is counted in ten-second units, so the default of 3 means 3 × 10 = 30
            // seconds, and a value of 6 would mean one minute.
            WOrderInterval = 3;//默认三十秒
            TogoSendPrint = true;//默认打印送菜单

            SendCheckout = false;

            // By default this terminal does not accept online takeaway orders.
            AcceptOnlineWMOrder = false;
            cbx_weixin_smcq = false;

            TogoCheckOutPrint = true;
            TogoReturnOrderPrint = false;
            TogoOperid = false;
            TogoPerson = true;

            PrintNum = 1;
        }

        /// <summary>
        /// 是否当收银时收取外卖平台配送费(通过美团等接入的单据不会收取)
        /// </summary>
        [Description("外卖平台配送费负收银")]
        public bool SendCheckout { get; set; }

        [Description("本机接收外卖单据")]
        public bool AcceptOnlineWMOrder { get; set; }

        [Description("微订单查询间隔。单位：十秒")]
        public int WOrderInterval { get; set; }

        [Description("外卖新订单/待退单声音提醒")]
        public bool IsWOrderSound { get; set; }


        public bool IsPrintTakeAwayInvoice { get; set; }

        public bool cbx_weixin_smcq { get; set; }

        #region 单据打印

        public bool TogoSendPrint { get; set; }

        public int PrintNum { get; set; }

        public bool TogoCheckOutPrint { get; set; }

        public bool TogoReturnOrderPrint { get; set; }

        public bool TogoPerson { get; set; }

        public bool TogoOperid { get; set; }

        public bool TogoKitchenPrint { get; set; }

        [Description("外卖退单厨打")]
        public bool WMReturnOrderKP { get; set; }
        #endregion
    }
}
