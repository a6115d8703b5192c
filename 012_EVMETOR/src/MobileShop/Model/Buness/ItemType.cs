/*
 * Holds one item type record as plain properties; intorder is a string, so ordinal sorting on it
 * puts "10" before "9", while ch_type is an int.
 */
using System;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
namespace MobileShop.Model.Buness
{
    public class ItemType
    {
        public string shopid { get; set; }
        public string branch_no { get; set; }
        public string type_no { get; set; }
        public string type_name { get; set; }
        public string seriesno { get; set; }
        public string seriesname { get; set; }
        public string useflag { get; set; }
        public string intorder { get; set; }
        public int ch_type { get; set; }
        public Guid guid { get; set; }
    }
}
