/*
 * Data holder for one item type of a branch; intorder is a string, so comparing it orders by text,
 * not by number.
 */
using System;

namespace JalviNo.Dinner.KZSocketMiddleware
{
    public class ItemType
    {
        public string shopid { get; set; }
        public string branch_no { get; set; }
        public string type_no { get; set; }
        public string type_name { get; set; }
        public string useflag { get; set; }
        public string intorder { get; set; }
        public Guid guid { get; set; }

    }
}
