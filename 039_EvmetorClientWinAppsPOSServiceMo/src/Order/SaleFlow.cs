using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.ServiceMode.BizCom;

namespace Evmetor.Client.WinApps.POS.ServiceMode.Order
{
    /// <summary>
    /// Sale line on a bill; set-meal lines hold their components in PackageDetails, using the same
    /// type.
    /// </summary>
    public class SaleFlow
    {
        /// <summary>
        /// Local key; the server receives HexId instead.
        /// </summary>
        [JsonIgnore]
        public long Id { get; set; }

        /// <summary>
        /// 表头ID
        /// </summary>
        public string HexId { get; set; }

        /// <summary>
        /// 行号
        /// </summary>
        public short RowNo { get; set; }

        /// <summary>
        /// 商品ID
        /// </summary>
        [JsonIgnore]
        public long ItemId { get; set; }

        /// <summary>
        /// 商品ID
        /// </summary>
        public string HexItemId { get; set; }

        /// <summary>
        /// 原价
        /// </summary>
        public decimal OriginalPrice { get; set; }

        /// <summary>
        /// 当前销售明细商品的销售价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Qty { get; set; } = 0;

        /// <summary>
        /// 退货数量
        /// </summary>
        public decimal ReturnSaleQty { get; set; }

        /// <summary>
        /// 口味总的加价金额
        /// </summary>
        public decimal FlavorAddAmount { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 折扣类型
        /// </summary>
        public PosDiscountType DiscountType { get; set; }

        /// <summary>
        /// 商品类别
        /// </summary>
        public ItemItemType ItemType { get; set; }

        /// <summary>
        /// 销售方式
        /// </summary>
        public SaleFlowItemSaleType ItemSaleType { get; set; }

        /// <summary>
        /// 套菜商品Id 评论时使用
        /// </summary>
        public long PackageItemId { get; set; }

        /// <summary>
        /// 套菜明细
        /// </summary>
        public IList<SaleFlow> PackageDetails { get; set; }

        /// <summary>
        /// 口味做法
        /// </summary>
        public IList<SaleFlavor> FlavorList { get; set; }

        /// <summary>
        /// 加料备注
        /// </summary>
        public IList<SaleIngredient> IngredientList { get; set; }

        /// <summary>
        /// 旧版本的名称
        /// </summary>
        public string ItemSpecName { get; set; }

        /// <summary>
        /// 退单数量
        /// </summary>
        public decimal ReturnQty { get; set; }

        /// <summary>
        /// 标记字段 传递多个值时 用";"分割
        /// </summary>
        public string Flag { get; set; }

        /// <summary>
        /// 折扣价
        /// </summary>
        public decimal? DiscountPrice { get; set; }

        /// <summary>
        /// 加料备注 格式：备注名;金额
        /// </summary>
        public string SaleFlowIngredient { get; set; }

        /// <summary>
        /// 加料总金额
        /// </summary>
        public decimal IngredientAmount { get; set; }

        /// <summary>
        /// 第三方信息
        /// </summary>
        public string TPPaidMeg { get; set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        public string ItemCode { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// Used only in the client and never serialized.
        /// </summary>
        [JsonIgnore]
        public decimal PackageDetailsTotalPrice { get; set; }

        /// <summary>
        /// 商品类别
        /// </summary>
        public long CategoryId { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 菜品备注json
        /// </summary>
        public string Ingredient { get; set; }

        /// <summary>
        /// 口味集合
        /// </summary>
        public string FlavorsIds { get; set; }

        /// <summary>
        /// 口味集合json
        /// </summary>
        public string FlavorsJson { get; set; }

        /// <summary>
        /// 口味集合
        /// </summary>
        public string FlavorsTemp { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public long ItemSpecId { get; set; }

        /// <summary>
        /// 交易号
        /// </summary>
        public string sxid { get; set; }

        /// <summary>
        /// 交易号
        /// </summary>
        public string OperCode { get; set; }

        /// <summary>
        /// 营业日期
        /// </summary>
        public string OperDate { get; set; }

        /// <summary>
        /// 来源类型
        /// </summary>
        public int FromType { get; set; }

        /// <summary>
        /// 服务员
        /// </summary>
        public long WaiterId { get; set; }

        /// <summary>
        /// 营业员
        /// </summary>
        public long SaleterId { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public long ItemOperId { get; set; }

        /// <summary>
        /// 菜品提成方式 服务员
        /// </summary>
        public decimal WaiterDeductAmt { get; set; }

        /// <summary>
        /// 菜品提成方式 营业员
        /// </summary>
        public decimal SalterDeductAmt { get; set; }

        /// <summary>
        /// 菜品提成方式
        /// </summary>
        public decimal DishDeductAmt { get; set; }

        /// <summary>
        /// 预计生成菜品提成方式
        /// </summary>
        public CommissionServiceWay dishDeduct { get; set; }

        /// <summary>
        /// 预计生成菜品提成金额
        /// </summary>
        public decimal dishAmt { get; set; }

        /// <summary>
        /// 服务提成方式
        /// </summary>
        public CommissionServiceWay ServiceDeduct { get; set; }

        /// <summary>
        /// 服务提成金额
        /// </summary>
        public decimal ServiceAmt { get; set; }

        /// <summary>
        /// 销售提成方式
        /// </summary>
        public CommissionServiceWay SaleDeduct { get; set; }

        /// <summary>
        /// 销售提成金额
        /// </summary>
        public decimal SaleAmt { get; set; }

        /// <summary>
        /// 套菜原始金额
        /// </summary>
        public decimal PackageItemOrginalAmount { get; set; }

        /// <summary>
        /// 套菜折让金额
        /// </summary>
        public decimal PackageItemDiscountAmount { get; set; }

        /// <summary>
        /// 套菜加价金额
        /// </summary>
        public decimal PackageItemAddPrice { get; set; }

        /// <summary>
        /// 子单单ID 主要用于小票打印和厨打，换菜和减菜功能
        /// </summary>
        public long SubdId { get; set; }

        /// <summary>
        /// 子销售表对应的原始明细ID
        /// </summary>
        public long SpellItemId { get; set; }

        /// <summary>
        /// 临时订单号
        /// </summary>
        public string TemporaryOrderNo { get; set; }

        /// <summary>
        /// 重量数量
        /// </summary>
        public decimal WeightCount { get; set; }

        /// <summary>
        /// 计价秤称重单位
        /// </summary>
        public string WeightCountUnit { get; set; }

        /// <summary>
        /// 营销员
        /// </summary>
        public long MarketerId { get; set; }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public String CardNo { get; set; }

        /// <summary>
        /// Defaults to "" so the value serializes as an empty string instead of null.
        /// </summary>
        public string PositionJson { get; set; } = "";

        public decimal RealPayAmt { get; set; }

        public decimal PackageItemFlowAmt { get; set; }
    }
}
