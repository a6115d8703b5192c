/*
 * Holds one material's row under a sheet. OldPrice, NewPrice, MaxPrice2 and MinPrice2 are
 * non-nullable decimals, so each reads 0 when unset. MaterialPriceflowDetailMap keys the row on
 * SheetNo and MaterialNo.
 */
using System;

namespace EVMETOR.Food.Middleware.Entities.Distribution
{
    [Serializable]
    public class MaterialPriceflowDetail : EVMETOR.Core.Data.BaseEntity 
    {
        public virtual string SheetNo { get; set; }
        public virtual string MaterialNo { get; set; }
        public virtual string Spec { get; set; }
        public virtual decimal OldPrice { get; set; }
        public virtual decimal NewPrice { get; set; }
        public virtual decimal MaxPrice2 { get; set; }
        public virtual decimal MinPrice2 { get; set; }
        public virtual string Memo { get; set; }
    }
}
