/*
 * Plain data holder for item quantity settings. It has both a single ItemId and an ItemIds array,
 * with no rule tying them together.
 */
namespace Evmetor.Client.WinApps.POS.ServiceMode.SellOff
{
    public class ItemExceptSaleQtySetting
    {
        public long ItemId { get; set; }

        public decimal NewQty { get; set; }

        public string EndDate { get; set; }

        public decimal CurrentQty { get; set; }

        public long[] ItemIds { get; set; }
    }
}
