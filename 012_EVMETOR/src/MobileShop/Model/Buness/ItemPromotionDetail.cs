/*
 * Holds one detail row as plain properties; it shares ShopId, BranchNo and SheetNo fields with
 * ItemPromotionMaster, and Num_Num is decimal so fractional values fit.
 */
using System;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;

namespace MobileShop.Model.Buness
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
