/*
 * Data holder for one special price of an item spec in a branch, with one string per weekday and
 * two DateTime begin/end pairs.
 */
using System;

namespace JalviNo.Dinner.KZSocketMiddleware
{
    public class ItemSpecialPrice
    {
        public string ShopId { get; set; }
        public string BranchNo { get; set; }
        public string ItemNo { get; set; }
        public string Spec { get; set; }
        public decimal Price { get; set; }
        public string Sun { get; set; }
        public string Mon { get; set; }
        public string Tue { get; set; }
        public string Wed { get; set; }
        public string Thu { get; set; }
        public string Fri { get; set; }
        public string Sat { get; set; }

        /// <summary>
        /// These four dates and OperDate are non-nullable, so unset ones read DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime DBegin { get; set; }
        public DateTime DEnd { get; set; }
        public DateTime SBegin { get; set; }
        public DateTime SEnd { get; set; }
        public Guid Guid { get; set; }

        public DateTime OperDate { get; set; }
    }
}
