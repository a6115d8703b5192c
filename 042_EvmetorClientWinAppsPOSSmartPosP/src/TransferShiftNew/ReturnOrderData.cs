using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShiftNew
{
    /// <summary>
    /// Refund and headcount totals for a shift. Only SaleReturnNum is decimal; the others are whole
    /// counts.
    /// </summary>
    [Serializable]
    public class ReturnOrderData
    {
        /// <summary>
        /// 销售退单
        /// </summary>
        public decimal SaleReturnNum { get; set; }

        /// <summary>
        /// 存在退菜的账单
        /// </summary>
        public int ReturnOrderNum { get; set; }

        /// <summary>
        /// 账单数（挂起账单，已结账，取消开台）
        /// </summary>
        public int ReturnAllOrderNum { get; set; }

        /// <summary>
        /// 人流量
        /// </summary>
        public int ConsumerNum { get; set; }

        /// <summary>
        ///  会员新增
        /// </summary>
        public int MemberAddNum { get; set; }
    }
    /// <summary>
    /// 不通来源的退单数据
    /// </summary>
    public class ReturnFromTypeData
    {
        /// <summary>
        /// 订单来源
        /// </summary>
        public OrderType FromType { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public int Count { get; set; }
    }
}
