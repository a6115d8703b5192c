/*
 * Holds a material's purchase price from one supplier: the current and new price, the current and
 * new tax rate, a maximum and minimum price, the operator, and a key-value list of supplier
 * options. Unlike most sibling models, it neither derives from BaseViewModel nor carries the
 * Serializable attribute.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace EVMETOR.Food.Middleware.Models.Pur
{
    public class MaterialPurchasePriceModel
    {
        public virtual string MaterialNo { get; set; }
        public virtual string ProviderNo { get; set; }
        public virtual decimal? Price { get; set; }
        public virtual string IsDefault { get; set; }
        public virtual string OperId { get; set; }
        /// <summary>
        /// OperDate and bDay are non-nullable DateTime values, so an unset instance reads
        /// DateTime.MinValue. ListPrivider stays null until a caller assigns it, because no
        /// constructor creates it.
        /// </summary>
        public virtual DateTime OperDate { get; set; }
        public virtual string OperName { get; set; }
        public virtual decimal? taxRate { get; set; }
        public virtual decimal? NewTaxRate { get; set; }
        public virtual decimal? MaxPrice { get; set; }
        public virtual decimal? MinPrice { get; set; }
        public virtual string ProviderName { get; set; }
        public virtual List<KeyValueModel> ListPrivider { get; set; }
        public virtual decimal? NewPrice { get; set; }
        public virtual string branchName { get; set; }
        public virtual DateTime bDay { get; set; }
    }
}
