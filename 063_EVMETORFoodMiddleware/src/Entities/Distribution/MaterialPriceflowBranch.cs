/*
 * Links a sheet to one store: SheetNo and BranchNo form the key in its map, and Trans and Flag
 * hold one-character codes.
 */
using System;

namespace EVMETOR.Food.Middleware.Entities.Distribution
{
    [Serializable]
    public class MaterialPriceflowBranch : EVMETOR.Core.Data.BaseEntity 
    {
        public virtual string SheetNo { get; set; }
        public virtual string BranchNo { get; set; }
        public virtual string Trans { get; set; }
        public virtual string Flag { get; set; }
    }
}
