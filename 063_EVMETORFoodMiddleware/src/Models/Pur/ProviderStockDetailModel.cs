/*
 * Represents one line of a supplier material purchase request. It holds the material and spec, the
 * quantities Stock, NumStock, Num and NumApply, the units and their rate, the price and amount
 * with untaxed counterparts and a tax rate, the shelf-life settings, and the store and supplier.
 * Nothing is derived here, so Amount and UnTaxAmt must be filled by the caller.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.Food.Middleware.Models.Pur
{
    /// <summary>
    /// 供应商采购原料申请明细模型
    /// </summary>
    [Serializable]
    public class ProviderStockDetailModel : BaseViewModel
    {
        /// <summary>
        /// xh and SeparateType are plain ints and read 0 on a new instance.
        /// </summary>
        public virtual int xh { get; set; }
        public virtual string StockNo { get; set; }
        public virtual string MaterialNo { get; set; }
        public virtual string Spec { get; set; }
        public virtual decimal? Stock { get; set; }
        public virtual decimal? NumStock { get; set; }
        public virtual string UnitNo { get; set; }
        public virtual decimal? Price { get; set; }
        public virtual decimal? setPrice { get; set; }
        public virtual decimal? Amount { get; set; }
        public virtual string Memo { get; set; }
        public virtual string BranchNo { get; set; }
        public virtual decimal? Num { get; set; }
        public virtual string IsValidity { get; set; }
        public virtual decimal? ShelfLife { get; set; }
        public virtual string ValidityUnit { get; set; }
        public virtual string MaterialName { get; set; }
        public virtual string UnitName { get; set; }
        public virtual string StockUnitNo { get; set; }
        public virtual string StockUnitName { get; set; }
        public virtual string BranchName { get; set; }
        public virtual decimal? UnitRate { get; set; }
        public virtual decimal? NumApply { get; set; }
        public virtual string ProviderNo { get; set; }
        public virtual int SeparateType { get; set; }
        /// <summary>
        /// TaxRate, UnTaxPrice, UnTaxAmt, MaxPrice1 and MinPrice1 are not virtual, unlike the rest,
        /// so subclasses cannot override them. MaxPrice1 and MinPrice1 are non-nullable and read 0
        /// until set.
        /// </summary>
        public decimal? TaxRate { get; set; }
        public decimal? UnTaxPrice { get; set; }
        public decimal? UnTaxAmt { get; set; }
        public decimal MaxPrice1 { get; set; }
        public decimal MinPrice1 { get; set; }
        public virtual string spBM { get; set; }
        public virtual string spR { get; set; }
        /// <summary>
        /// spSJ is nullable and stays null until set.
        /// </summary>
        public virtual DateTime? spSJ { get; set; }

    }
}
