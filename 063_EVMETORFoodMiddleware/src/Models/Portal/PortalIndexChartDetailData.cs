/*
 * Flat row for portal chart detail queries. It holds operation and business dates, nullable real
 * and received amounts, pay mode code and name, company, origin, a date string and one extra text
 * field.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.Portal
{
    public class PortalIndexChartDetailData
    {
        public DateTime dt_operdate { get; set; }
        public DateTime dt_date { get; set; }
        public decimal? num_realamount { get; set; }
        public decimal? num_received { get; set; }
        public string ch_paymodeno { get; set; }
        public string vch_company { get; set; }
        public string paymodeName { get; set; }
        public string origin { get; set; }
        public string datestr { get; set; }
        public string otner1 { get; set; }
    }
}
