/*
 * Serializable holder of an amount and an integer point count, keyed by member type, series and
 * parent series numbers.
 */
using System;

namespace EVMETOR.Middleware.Models.Vip
{
    [Serializable]
    public class DishSeriesPointCalcModel
    {
        public string MemberTypeNo { get; set; }
        public string SeriesNo { get; set; }
        public string ParentSeriesNo { get; set; }
        public decimal Amount { get; set; }
        public int Point { get; set; }
    }
}
