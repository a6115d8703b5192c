/*
 * Holds one special price record as plain properties. Price is decimal while WMPrice, PlusPrice
 * and PlusWMPrice are strings, so those three need parsing before arithmetic; the weekday values
 * are strings too.
 */
using System;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
namespace MobileShop.Model.Buness
{
    public class ItemSpecialPrice
    {
        public string WMPrice { get; set; }
        /// <summary>
        /// Non-nullable, so an unset OperDate reads as DateTime.MinValue, as do the begin and end
        /// dates below.
        /// </summary>
        public DateTime OperDate { get; set; }
        public Guid Guid { get; set; }
        public DateTime SEnd { get; set; }
        public DateTime SBegin { get; set; }
        public DateTime DEnd { get; set; }
        public DateTime DBegin { get; set; }
        public string Sat { get; set; }
        public string Fri { get; set; }
        public string Thu { get; set; }
        public string Wed { get; set; }
        public string Tue { get; set; }
        public string Mon { get; set; }
        public string Sun { get; set; }
        public decimal Price { get; set; }
        public string Spec { get; set; }
        public string ItemNo { get; set; }
        public string BranchNo { get; set; }
        public string ShopId { get; set; }
        public string PlusPrice { get; set; }

        public string PlusWMPrice { get; set; }
    }
}
