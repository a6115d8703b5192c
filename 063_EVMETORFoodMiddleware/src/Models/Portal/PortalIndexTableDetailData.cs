/*
 * Flat sales detail row keyed by branch, series and dish. It holds quantity, returns, present
 * flag, price, add-on price, discount and aggregated sale amount and count. Every numeric field is
 * a nullable decimal, so readers must handle missing values.
 */
namespace EVMETOR.Food.Middleware.Models.Portal
{
    public class PortalIndexTableDetailData
    {
        public string branch_no { get; set; }
        public string branch_name { get; set; }
        public string seriesno { get; set; }
        public string seriesname { get; set; }
        public string dishno { get; set; }
        public string dishname { get; set; }
        public decimal? num_num { get; set; }
        public decimal? num_back { get; set; }
        public string ch_presentflag { get; set; }
        public decimal? num_price { get; set; }

        public decimal? num_price_add { get; set; }
        public decimal? int_discount { get; set; }
        public decimal? saleamt { get; set; }
        public decimal? salecount { get; set; }
    }

}
