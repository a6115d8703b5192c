using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Models.Processing
{
    /// <summary>
    /// StockPrice - 物料调价
    /// </summary>
    [Serializable]
    public class StockPriceModel
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public virtual int FlowId { get; set; }
        /// <summary>
        /// 物料代码
        /// </summary>
        public virtual string MaterialNo { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public virtual string Spec { get; set; }
        /// <summary>
        /// 原参考进价格价
        /// </summary>
        public virtual decimal? Pricepre { get; set; }
        /// <summary>
        /// 参考进价
        /// </summary>
        public virtual decimal? Price { get; set; }
        /// <summary>
        /// 操作人编号
        /// </summary>
        public virtual string Operid { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual DateTime? Operdate { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 对应材料是否价格跟随库存物料，跟随则为"1"，不跟随则为"0"
        /// </summary>
        public virtual string IsStockPrice { get; set; }
        /// <summary>
        /// 价格增量百分比
        /// </summary>
        public virtual decimal? PriceAddPercent { get; set; }
        /// <summary>
        /// 半成品名称
        /// </summary>
        public virtual string HalfName { get; set; }
        /// <summary>
        /// 供应商名称
        /// </summary>
        public virtual string ProviderName { get; set; }
        /// <summary>
        /// 物料名称
        /// </summary>
        public virtual string MaterialName { get; set; }
        /// <summary>
        /// 拼音
        /// </summary>
        public virtual string Spell { get; set; }
        /// <summary>
        /// 大类别
        /// </summary>
        public virtual string BigType { get; set; }
        /// <summary>
        /// 小类别
        /// </summary>
        public virtual string SmallType { get; set; }
        /// <summary>
        /// 单位编码
        /// </summary>
        public string UnitNo { get; set; }
        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName { get; set; }
        /// <summary>
        /// 进货单位
        /// </summary>
        public string PurchaseUnitNo { get; set; }
        /// <summary>
        /// 进货单位
        /// </summary>
        public string PurchaseUnitName { get; set; }
        /// <summary>
        /// 加工费
        /// </summary>
        public decimal? ProcessingPrice { get; set; }
        /// <summary>
        /// 停用标志
        /// </summary>
        public virtual string StopFlag { get; set; }
        /// <summary>
        /// 对应材料是否价格跟随库存物料，跟随则为"1"，不跟随则为"0"
        /// </summary>
        public virtual string StockPriceText {
            // Only the exact string "1" gives 是. Null, empty or any other value gives 否.
            get
            {
                if (!string.IsNullOrEmpty(IsStockPrice) && IsStockPrice.Equals("1"))
                {
                    return "是";
                }
                else
                {
                    return "否";
                }

            }
        }

    }
}
