using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using System;

namespace Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo
{
    /// <summary>
    /// 退货
    /// </summary>
    public class ReturnItemLog
    {
        /// <summary>
        /// 账单号
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 商品ID
        /// </summary>
        public Int64 ItemId { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 商品价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 退货数量
        /// </summary>
        public decimal Qty { get; set; }

        /// <summary>
        /// 是否已付
        /// </summary>
        public string IsPaid { get; set; }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string CardNo { get; set; }

        /// <summary>
        /// 退货类型
        /// </summary>
        public ReturnItemType Type { get; set; }

        /// <summary>
        /// 账单日期
        /// </summary>
        public string OperDate { get; set; }

        /// <summary>
        /// 反结账原因
        /// </summary>
        public string Reason { get; set; }

        /// <summary>
        /// 操作员ID
        /// </summary>
        public Int64 OperId { get; set; }

        /// <summary>
        /// 数据状态
        /// </summary>
        public int DataStatus { get; set; }

        /// <summary>
        /// 退货商品份量类型 0:菜品份量 1:口味份量 2:配料份量 
        /// </summary>
        public int ReturnQtyType { get; set; }

        /// <summary>
        /// 商品父ID
        /// </summary>
        public Int64 PItemId { get; set; }

        /// <summary>
        /// 口味总金额
        /// </summary>
        public decimal FlavorAddAmount { get; set; }

        /// <summary>
        /// 配料总金额
        /// </summary>
        public decimal IngredientAddAmount { get; set; }

        /// <summary>
        /// 原始价格
        /// </summary>
        public decimal OriginalPrice { get; set; }

        /// <summary>
        /// 退货商品类型
        /// </summary>
        public int ItemSaleType { get; set; }
    }
}
