using System;
using EVMETOR.Food.Middleware.Utils;

namespace EVMETOR.Food.Middleware.Models.MobileShop
{

    /// <summary>
    /// 自助店-业务设置
    /// </summary>
    [Serializable]
    public class MSBusinessSettingModel
    {
        public bool IsAutoLogin { get; set; }
        public bool IsAllowHandInputCardNo { get; set; }
        public bool IsShowPublicZF { get; set; }
        public string BillFooterContent { get; set; }
        /// <summary>
        /// 是否启用盲交班
        /// </summary>
        public bool IsOpenBlindHandover { get; set; }

        /// <summary>
        /// 栏位多选：菜品点菜时是否输入菜品数量
        /// </summary>
        public bool IsInputCountWhenOrderDish { get; set; }

        ///// <summary>
        ///// 允许现金交款
        ///// </summary>
        public bool IsAllowInputCash { get; set; }
        ///// <summary>
        ///// 交班单右下角自动打印【客收支付】
        ///// </summary>
        public bool HandoverAutoPrint { get; set; }
        ///// <summary>
        ///// 小票打印：打印会员实付
        ///// </summary>
        public bool PrintMemberRealPay { get; set; }
        ///// <summary>
        ///// 小票打印：打印会员手机
        ///// </summary>
        public bool PrintMemberPhone { get; set; }
        ///// <summary>
        ///// 小票打印：打印门店名称
        ///// </summary>
        public bool PrintShopName { get; set; }
    }
}
