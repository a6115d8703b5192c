/*
 * Data holder for one table type of a branch, identified by typeno and guid.
 */
using System;

namespace JalviNo.Dinner.KZSocketMiddleware
{
    public class TableType
    {
        public string shopid { get; set; }
        public string branch_no { get; set; }
        public string typeno { get; set; }
        public string typename { get; set; }
        public Guid guid { get; set; }
    }
}
