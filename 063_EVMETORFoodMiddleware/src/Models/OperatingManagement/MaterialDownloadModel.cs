/*
 * Links one material and spec to a branch with a flag and upper and lower stock levels. It also
 * carries the names of the material, its series, type, units and provider for display.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    [Serializable]
    public class MaterialDownloadModel : BaseViewModel
    {
        public virtual string BranchNo { get; set; }

        public virtual string MaterialNo { get; set; }

        public virtual string Spec { get; set; }

        public virtual string Flag { get; set; }

        /// <summary>
        /// Both stock levels are plain decimals, so an unset level reads as 0, and nothing in this
        /// class compares UpperStock with LowerStock.
        /// </summary>
        public virtual decimal UpperStock { get; set; }

        public virtual decimal LowerStock { get; set; }

        public virtual string MaterialName { get; set; }

        public virtual string Spell { get; set; }

        public virtual string MaterialSeriesNo { get; set; }

        public virtual string MaterialTypeNo { get; set; }

        public virtual string MaterialSeriesName { get; set; }

        public virtual string MaterialTypeName { get; set; }

        public virtual string MaterialUnitName { get; set; }

        public virtual string SendUnitName { get; set; }

        public virtual string MaterialStockunitName { get; set; }

        public virtual string ProviderNo { get; set; }

        public virtual string ProviderName { get; set; }
    }
}
