/*
 * Holds one purchase line as plain settable figures with no logic of its own. Nothing here derives
 * Amount, AmountNoTax, UnTaxPrice or UnTaxAmt from Price, Num and TaxRate, so keeping them
 * consistent is left to the code that fills the object.
 */
using System;

namespace EVMETOR.Middleware.Models.Stm
{
    /// <summary>
    /// One purchase line of a goods receipt, with prices both with and without tax.
    /// </summary>
    [Serializable]
    public class VoucherPurDetailModel : BaseViewModel
    {
        public virtual string StockNo { get; set; }
        public virtual string MaterialNo { get; set; }
        public virtual string Spec { get; set; }
        public virtual decimal? Stock { get; set; }
        public virtual decimal? NumStock { get; set; }
        public virtual string UnitNo { get; set; }
        public virtual decimal? Price { get; set; }
        public virtual decimal? PriceStockNoTax { get; set; }
        public virtual decimal? AmountNoTax { get; set; }
        public virtual decimal? Amount { get; set; }
        public virtual string Memo { get; set; }
        public virtual string BranchNo { get; set; }
        public virtual decimal? Num { get; set; }

        public virtual string MaterialName { get; set; }

        public virtual string UnitName { get; set; }
        public virtual string StockUnitNo { get; set; }
        public virtual string StockUnitName { get; set; }

        public virtual string BranchName { get; set; }

        /// <summary>
        /// There is no constructor, so UnitRate is null until it is set, unlike the receipt line
        /// model, which starts it at 1.
        /// </summary>
        public virtual decimal? UnitRate { get; set; }

        public virtual decimal? SendUnitRate { get; set; }

        public virtual decimal? NumApply { get; set; }

        public virtual string ProviderNo { get; set; }

        /// <summary>
        /// SeparateType is not nullable, so an unset value reads as 0.
        /// </summary>
        public virtual int SeparateType { get; set; }


        /// <summary>
        /// These three are not virtual, so a subclass cannot override them, unlike most members
        /// above.
        /// </summary>
        public decimal? TaxRate { get; set; }
        public decimal? UnTaxPrice { get; set; }
        public decimal? UnTaxAmt { get; set; }
        /// <summary>
        /// 供应商调价后的价格
        /// </summary>
        public virtual decimal? SetPrice { get; set; }
        /// <summary>
        /// 报价最高价
        /// </summary>
        public decimal MaxPrice1 { get; set; }//报价
        /// <summary>
        /// MaxPrice1 and MinPrice1 are not nullable, so a missing quote reads as 0 rather than
        /// null.
        /// </summary>
        public decimal MinPrice1 { get; set; }
    }
}
