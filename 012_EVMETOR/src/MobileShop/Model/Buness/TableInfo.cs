/*
 * Holds one table record as four plain properties; guid defaults to Guid.Empty until set.
 */
using System;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
namespace MobileShop.Model.Buness
{
    public class TableInfo
    {
        public string typeno { get; set; }
        public string tableno { get; set; }
        public string tablename { get; set; }
        public Guid guid { get; set; }
    }
}
