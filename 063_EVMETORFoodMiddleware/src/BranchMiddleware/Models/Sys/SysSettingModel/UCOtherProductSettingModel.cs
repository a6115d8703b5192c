/*
 * Holds four on/off options for scan ordering and the micro-restaurant, each labelled by a
 * Description attribute. The constructor is empty, so every option starts as false until it is
 * set.
 */
using System;
using System.Data.Common;
using EVMETOR.Food.Branch.Core;
using System.ComponentModel;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys.SysSettingModel
{
    /// <summary>
    /// 其他产品配置页面
    /// </summary>
    [Serializable]
    public class UCOtherProductSettingModel : Setting
    {
        public UCOtherProductSettingModel()
        {
            
        }

        #region 本机接口参数

        [Description("微餐厅扫码点餐打印总单")]
        public bool WOTablePrint { get; set; }

        [Description("餐桌已付扫码单自动结算")]
        public bool AutoCheckoutForSM { get; set; }

        [Description("扫码新订单是否声音提醒")]
        public bool IsSMOrderSound { get; set; }

        [Description("微餐厅套餐明细计入餐盒费")]
        public bool MealboxSuit { get; set; }

        #endregion
    }
}
