/*
 * Data holder pairing an item (shopid, branch_no, item_no) with a memo entry and its type; every
 * value except guid is a string, so callers parse any numbers themselves.
 */
using System;

namespace JalviNo.Dinner.KZSocketMiddleware
{
    public class ItemOperationMethod
    {
        public string shopid { get; set; }
        public string item_no { get; set; }
        public string item_name { get; set; }
        public string branch_no { get; set; }
        public string ch_typeno { get; set; }
        public string ch_typename { get; set; }
        public string ch_memono { get; set; }
        public string vch_memo { get; set; }
        /// <summary>
        /// num_price is text rather than decimal, so empty or non-numeric text is not rejected
        /// here.
        /// </summary>
        public string num_price { get; set; }
        public string ch_type { get; set; }
        public string qtyflag { get; set; }
        public Guid guid { get; set; }
        public string fCookSign { get; set; }
        public string fCookSingle { get; set; }
        public string ch_memotypeno { get; set; }
        public string ch_memotypename { get; set; }
    }
}
