using System;
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.ServiceMode.BizCom;

namespace Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo
{
    /// <summary>
    /// 商品
    /// </summary>
    public class Item
    {
        /// <summary>
        /// 标识ID
        /// </summary>
        public Int64 Id { get; set; }
        /// <summary>
        /// 商品代码
        /// </summary>
        public string ItemCode { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string ItemName { get; set; }
        /// <summary>
        /// 分类ID
        /// </summary>
        public Int64? CategoryId { get; set; }
        /// <summary>
        /// 售价
        /// </summary>
        public decimal SalePrice { get; set; }
        /// <summary>
        /// 商品类型 
        /// 0:普通菜品
        /// 1:套餐主附件
        /// 2:成份商品
        /// </summary>
        public byte ItemType { get; set; }

        /// <summary>
        /// 商品图片路径
        /// </summary>
        public string ImagePath { get; set; }

        /// <summary>
        /// 打印机编号
        /// </summary>
        public string PrinterNo { get; set; }

        /// <summary>
        /// 商品简介
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 助记符
        /// </summary>
        public string Mnemonic { get; set; }

        /// <summary>
        /// 排序号
        /// </summary>
        public int? SortNo { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public int Status { get; set; }
        /// <summary>
        /// 是否打开标签打印优惠
        /// </summary>
        public string LabelPrintOpened { get; set; }
        /// <summary>
        /// 期初销售数量
        /// </summary>
        public decimal ExceptSaleQty { get; set; }
        /// <summary>
        /// 期初销售截止日期
        /// </summary>
        public DateTime? ExceptSaleEndDate { get; set; }

        /// <summary>
        /// 允许打折
        /// </summary>
        public string Discounted { get; set; }

        /// <summary>
        /// 称重商品
        /// </summary>
        public string Weighted { get; set; }

        /// <summary>
        /// 上下级
        /// </summary>
        public string IsCurrentPrice { get; set; }

        /// <summary>
        /// 当前库存
        /// </summary>
        public decimal StockQty { get; set; }

        /// <summary>
        /// 库存管理方式
        /// </summary>
        public ItemMangeModeType ManageMode { get; set; }

        /// <summary>
        /// 商品对象
        /// </summary>
        public ICollection<ItemDetail> ItemDetail { get; set; }
    }
    /// <summary>
    /// 商品明细
    /// </summary>
    public class ItemDetail
    {
        /// <summary>
        /// 标识ID
        /// </summary>
        public Int64 Id { get; set; }

        /// <summary>
        /// 商品Id
        /// </summary>
        public Int64 ItemId { get; set; }

        /// <summary>
        /// 明细商品Id
        /// </summary>
        public Int64 DetailItemId { get; set; }

        /// <summary>
        /// 商品数量
        /// </summary>
        public decimal Qty { get; set; }
    }
}
