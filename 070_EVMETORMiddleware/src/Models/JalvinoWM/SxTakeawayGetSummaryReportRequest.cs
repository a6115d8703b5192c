/*
 * Defines a paged summary report query and its response rows. Request dates, status and group are
 * free strings. Each row holds one branch, channel and date with nullable decimal amounts.
 */
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.JalvinoWM
{
    /// <summary>
    /// 查询汇总报表请求类
    /// </summary>
    public class SxTakeawayGetSummaryReportRequest
    {
        public int page { get; set; }
        public int pageSize { get; set; }
        /// <summary>
        /// begin and end are strings with no format or order check here.
        /// </summary>
        public string begin { get; set; }
        public string end { get; set; }
        public string branchno { get; set; }
        public string status { get; set; }
        public string group { get; set; }
    }

    /// <summary>
    /// 响应类
    /// </summary>
    public class SxTakeawayGetSummaryReportResponse
    {
        public int code { get; set; }
        public string message { get; set; }
        /// <summary>
        /// total counts all matches, while rows is one page.
        /// </summary>
        public int total { get; set; }
        public List<SxTakeawayGetSummaryReportDataModel> rows { get; set; }
    }

    public class SxTakeawayGetSummaryReportDataModel
    {
        /// <summary>
        /// A long here, while the request filters by a string branchno.
        /// </summary>
        public long branchId { get; set; }

        public string channel { get; set; }

        /// <summary>
        /// Nullable, so a missing amount stays null instead of 0; LINQ Sum over decimal? skips
        /// nulls, so summing two rows where one is null gives the other value, not null.
        /// </summary>
        public decimal? total_amt { get; set; }

        public decimal? box_amt { get; set; }

        /// <summary>
        /// A string here, so sorting by it is textual unless parsed.
        /// </summary>
        public string oper_date { get; set; }

        public string address { get; set; }

        /// <summary>
        /// 菜品金额
        /// </summary>
        public decimal? food_amt { get; set; }
        public decimal? business_shipingfee { get; set; }
        public decimal? platform_shipingfee { get; set; }
        public decimal? no_shippingFee { get; set; }
        /// <summary>
        /// total is a row amount, distinct from the response-level total count.
        /// </summary>
        public decimal? total { get; set; }
        /// <summary>
        /// 平台优惠
        /// </summary>
        public decimal? pre_amt { get; set; }
        public decimal? business_sub { get; set; }
        public decimal? platform_sub { get; set; }
        public decimal? gift_fee { get; set; }
        public decimal? unknown_fee { get; set; }
        public decimal? platform_comm { get; set; }
        public decimal? part_refund { get; set; }
        public decimal? business_paid { get; set; }
        public decimal? technicalServiceFee { get; set; }
        /// <summary>
        /// num is also a nullable decimal, so counts can hold fractions and null.
        /// </summary>
        public decimal? num { get; set; }
    }
}
