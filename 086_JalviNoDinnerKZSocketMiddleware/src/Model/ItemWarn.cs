/*
 * Data holder for one row keyed by ShopId, BranchNo and flowid for a dish spec, with decimal
 * num_warn and num_sale and string status fields.
 */
namespace JalviNo.Dinner.KZSocketMiddleware.Model
{
    /// <summary>
    /// 沽清
    /// </summary>
    public class ItemWarn
    {
        public ItemWarn()
        {
            // is_sell starts as "2", so a new instance never carries null there.
            is_sell = "2";
        }
        public string ShopId        { get; set; }
        public string BranchNo      { get; set; }
        public int flowid           { get; set; }
        public string dishno        { get; set; }
        public string spec          { get; set; }
        public decimal num_warn     { get; set; }
        public decimal num_sale     { get; set; }
        /// <summary>
        /// warn_begin and warn_end are strings, so their format is not checked here.
        /// </summary>
        public string warn_begin    { get; set; }
        public string warn_end      { get; set; }
        public string warn_status   { get; set; }
        public string is_sell       { get; set; }
    }
}
