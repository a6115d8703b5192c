/*
 * Data holder placing one table, by tableno and tablename, under a typeno of a branch, with its
 * own Guid.
 */
using System;

namespace JalviNo.Dinner.KZSocketMiddleware
{
    public class TableInfo
    {
        public string shopid { get; set; }
        public string branch_no { get; set; }
        public string typeno { get; set; }
        public string tableno { get; set; }
        public string tablename { get; set; }
        public Guid guid { get; set; }
    }
}
