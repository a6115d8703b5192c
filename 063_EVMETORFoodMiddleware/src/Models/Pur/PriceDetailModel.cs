/*
 * Represents one line of a supplier price-adjustment sheet, tied to its sheet by Sheetno. It holds
 * a material's old and new price, its old and new supplier number, and its tax rate.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models.Pur
{
    /// <summary>
    /// 供应商调价明细模型
    /// </summary>
    [Serializable]
    public class PriceDetailModel : BaseViewModel
    {
        public virtual string Sheetno { get; set; }
        public virtual string MaterialNo { get; set; }
        public virtual string Spec { get; set; }
        public virtual decimal? OldPrice { get; set; }
        public virtual decimal? NewPrice { get; set; }
        /// <summary>
        /// MaxPrice and MinPrice are non-nullable, so a new line reports 0 for both. OldPrice,
        /// NewPrice and TaxRate start as null.
        /// </summary>
        public virtual decimal MaxPrice { get; set; }
        public virtual decimal MinPrice { get; set; }
        public virtual string Oldproviderno { get; set; }
        public virtual string Newproviderno { get; set; }
        public virtual string Memo { get; set; }
        public virtual decimal? TaxRate { get; set; }
        #region model extend
        /// <summary>
        /// The members in this region carry display names for the supplier, the new supplier and
        /// the material, plus a supplier option list that stays null unless assigned.
        /// </summary>
        public virtual string ProviderName { get; set; }
        public virtual string NewproviderName { get; set; }
           public virtual string MatrialName{get;set;}
           public virtual string MaterialStockunitName{get;set;}
          public virtual List<KeyValueModel> ListPrivider { get; set; }
        #endregion
    }
}
