/*
 * Holds one item operation record as plain settable properties. Even num_price is a string, so it
 * needs parsing before arithmetic, while multiflag is the only bool.
 */
using System;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
namespace MobileShop.Model.Buness
{
    public class ItemOperationMethod
    {
        public string item_no { get; set; }
        public string item_name { get; set; }
        public string ch_typeno { get; set; }
        public string ch_typename { get; set; }
        public string ch_memono { get; set; }
        public string vch_memo { get; set; }
        public string num_price { get; set; }
        public string ch_type { get; set; }
        public string qtyflag { get; set; }
        public string ch_memotypeno { get; set; }
        public string ch_memotypename { get; set; }
        public bool multiflag { get; set; }
        /// <summary>
        /// Defaults to Guid.Empty until set.
        /// </summary>
        public Guid guid { get; set; }
    }
}
