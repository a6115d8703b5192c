/*
 * Switches for micro-restaurant (微餐厅) and scan-code orders: total-bill printing, auto checkout of
 * paid scan orders, a sound alert and meal-box fees on set meals, plus an operator id. The empty
 * constructor leaves every switch false and Wct3OperId null.
 */
using System;
using System.ComponentModel;

namespace EVMETOR.Middleware.Models.Sys.SysSettingModel
{
    /// <summary>
    /// 其他产品设置
    /// </summary>
    [Serializable]
    public class UCOtherProductSettingModel : Setting
    {
        public UCOtherProductSettingModel()
        {
        }

        [Description("微餐厅扫码点餐打印总单")]
        public bool WOTablePrint { get; set; }

        [Description("餐桌已付扫码单自动结算")]
        public bool AutoCheckoutForSM { get; set; }

        [Description("扫码新订单是否声音提醒")]
        public bool IsSMOrderSound { get; set; }

        [Description("微餐厅套餐明细计入餐盒费")]
        public bool MealboxSuit { get; set; }

        [Description("微餐厅3操作员id")]
        public string Wct3OperId { get; set; }
    }
}
