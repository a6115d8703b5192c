/*
 * Data holder for one line of a sheet, identified by ShopId, BranchNo, SheetNo and IntId, naming
 * an item and spec with a decimal quantity.
 */
using System;

namespace JalviNo.Dinner.KZSocketMiddleware
{
    public class ItemPromotionDetail
    {
        public string ShopId { get; set; }
        public string BranchNo { get; set; }
        public string SheetNo { get; set; }
        public int IntId { get; set; }
        public string ItemNo { get; set; }
        public string ItemName { get; set; }
        public string ItemSpec { get; set; }
        public decimal Num_Num { get; set; }
        public Guid Guid { get; set; }
    }
}
