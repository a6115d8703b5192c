using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.CallNumber
{
    /// <summary>
    /// Meal pickup call record. IsDelete uses "N" as its default, unlike the "0"/"1" flags in the
    /// base types.
    /// </summary>
    public class CallNumData
    {
        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 取餐状态
        /// </summary>
        public TakeMealStatus TakeMealStatus { get; set; }
        /// <summary>
        /// 叫号人Id
        /// </summary>
        public long MemberId { get; set; }
        /// <summary>
        /// 取餐号
        /// </summary>
        public string MealNum { get; set; }
        /// <summary>
        /// 叫餐类型
        /// </summary>
        public string MealType { get; set; }
        /// <summary>
        /// 叫餐单号
        /// </summary>
        public string BillNo { get; set; }
        /// <summary>
        /// 叫号时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 取餐时间
        /// </summary>
        public DateTime TakeMealTime { get; set; }
        /// <summary>
        /// 是否删除
        /// </summary>
        public string IsDelete { get; set; } = "N";
        /// <summary>
        /// 叫餐订单
        /// </summary>
        public SaleOrderData OrderData { get; set; }
        /// <summary>
        /// 自助领餐是否刷新界面
        /// </summary>
        public int IsRefreshUI { get; set; } = 1;
        /// <summary>
        /// 使用此牌子关联类型
        /// </summary>
        public int WkbTemplateType { get; set; }
    }
}
