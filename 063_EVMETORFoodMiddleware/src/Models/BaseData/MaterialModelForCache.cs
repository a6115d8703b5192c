/*
 * Flat data carrier for a material row with its classification, provider, unit, stock and price
 * fields, all auto-properties with no logic. Unit data comes as several code/name pairs plus
 * MaterialUnitRate. The class does no conversion between units, so any rate arithmetic belongs to
 * whoever fills or reads it. Non-nullable decimals default to 0, while MaterialUnitRate and Price
 * are nullable and stay null when unset.
 */
using System;
using Newtonsoft.Json;
using Dapper;
using Dapper.Contrib;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    [Serializable]
    public class MaterialModelForCache : BaseViewModel
    {
        #region Model
        public virtual string MaterialNo { get; set; }
        public virtual string MaterialName { get; set; }
        /// <summary>
        /// 系统流水
        /// </summary>
        public virtual Int64 RowId { get; set; }
        public virtual string Subno { get; set; }
        public virtual string Spec { get; set; }
        public virtual string Spell { get; set; }
        /// <summary>
        ///  库存量：物料小单位数量
        /// </summary>
        public virtual decimal Qty { get; set; }
        /// <summary>
        /// (实际分类的)商品分类编码
        /// </summary>
        public virtual string MaterialSeriesNo { get; set; }
        /// <summary>
        /// (实际分类的)商品分类名称
        /// </summary>
        public virtual string MaterialSeriesName { get; set; }
        /// <summary>
        /// 商品类型编码
        /// </summary>
        public virtual string MaterialTypeNo { get; set; }
        /// <summary>
        ///  商品类型名称
        /// </summary>
        public virtual string MaterialTypeName { get; set; }
        /// <summary>
        ///  供应商编码
        /// </summary>
        public virtual string ProviderNo { get; set; }
        /// <summary>
        ///  供应商名称
        /// </summary>
        public virtual string ProviderName { get; set; }
        /// <summary>
        ///  供应商类型
        /// </summary>
        public virtual string ProviderType { get; set; }
        /// <summary>
        ///  配送单位编码
        /// </summary>
        public virtual string Sendunitno { get; set; }
        /// <summary>
        /// Name counterpart of Sendunitno; nothing here keeps the code and the name in sync.
        /// </summary>
        public virtual string SendUnitName { get; set; }
        /// <summary>
        /// The sales, stock and base unit code/name pairs that follow are each set independently; a
        /// name is never looked up from its code here.
        /// </summary>
        public virtual string MaterialSalesUnitNo { get; set; }
        public virtual string MaterialSalesUnitName { get; set; }
        public virtual string MaterialStockunitNo { get; set; }
        public virtual string MaterialStockunitName { get; set; }
        public virtual string MaterialUnitNo { get; set; }
        public virtual string MaterialUnitName { get; set; }
        /// <summary>
        /// Because this is nullable, a missing rate reads as null rather than 0, and any caller
        /// that multiplies or divides by it must handle both null and 0.
        /// </summary>
        public virtual Nullable<decimal> MaterialUnitRate { get; set; }
        /// <summary>
        /// Unlike Price below, StorageStockPrice is non-nullable and defaults to 0, so an unset
        /// value is indistinguishable from a real zero.
        /// </summary>
        public virtual decimal StorageStockPrice { get; set; }
        public virtual Nullable<decimal> Price { get; set; }
        /// <summary>
        /// A plain string; the class does not interpret its values.
        /// </summary>
        public virtual string IsValidity { get; set; }
        /// <summary>
        ///  货架名称
        /// </summary>
        public virtual string SgelvesName { get; set; }
        /// <summary>
        /// StockNum is separate from Qty above, and the class does not relate or reconcile the two.
        /// </summary>
        public virtual decimal StockNum { get; set; }
        /// <summary>
        ///  参考价(大单位)
        /// </summary>
        public virtual decimal ReferencePrice { get; set; }
        /// <summary>
        /// 配送价(小单位)
        /// </summary>
        public virtual decimal DeliveryPrice { get; set; }
        /// <summary>
        /// 企业价格上限1(大单位)
        /// </summary>
        public virtual decimal MaxPrice1 { get; set; }
        /// <summary>
        /// 企业价格下限1(大单位)
        /// </summary>
        public virtual decimal MinPrice1 { get; set; }
        /// <summary>
        /// 企业价格上限2(大单位)
        /// </summary>
        public virtual decimal MaxPrice2 { get; set; }
        /// <summary>
        /// 企业价格下限2(大单位)
        /// </summary>
        public virtual decimal MinPrice2 { get; set; }
        /// <summary>
        /// 绑定食堂门店库房编码
        /// </summary>
        public virtual string BindBranchWarehouseNo { get; set; }

        #endregion
    }
}
