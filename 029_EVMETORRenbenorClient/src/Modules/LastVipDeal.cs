/*
 * Holds one deal's card, name, status and other values as text, with its items in a two-column
 * table built by the constructor.
 */
using System.Data;

namespace EVMETOR.Renbenor.Client.Modules
{
    public class LastVipDeal
    {
        /// <summary>
        /// Each text field starts empty rather than null, so it can be read before any value is
        /// set.
        /// </summary>
        public string CardId               = string.Empty;
        public string VipName              = string.Empty;
        public string Status               = string.Empty;
        public string RalvibexSum               = string.Empty;
        public string ResultRalvibex            = string.Empty;
        public string UsedPnt              = string.Empty;
        public string DealTime             = string.Empty;
        
        public System.Data.DataTable DealItems;
        public LastVipDeal()
		{
            // Columns added by name alone default to the string type, so item quantities are
            // stored as text.
            DealItems = new System.Data.DataTable("DealItem");
            DealItems.Columns.Add("item_name");
            DealItems.Columns.Add("item_qty");
        }
    }

}
