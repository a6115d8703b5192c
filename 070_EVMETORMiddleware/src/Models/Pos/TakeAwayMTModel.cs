/*
 * Shapes for deserializing external takeaway responses: MTCommonResponse<T> pairs an MtError with
 * a list of T, and MTGroupSetMealAndTicket describes one deal with its times, value, title,
 * status, price and voucher flag.
 */
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.Pos
{
    public class MTCommonResponse<T>
    {
        public MtError error { get; set; }
        public List<T> data { get; set; }
    }

    public class MTGroupSetMealAndTicket
    {
        public string dealEndTime { get; set; }
        public string dealId { get; set; }
        public string dealValue { get; set; }
        public string dealTitle { get; set; }
        public int dealStatus { get; set; }
        public string beginTime { get; set; }
        /// <summary>
        /// 价格单位 分(要处理)
        /// </summary>
        public decimal dealPrice { get; set; }
        /// <summary>
        /// Typed as object, so its structure is left to whatever reads or deserializes it.
        /// </summary>
        public object dealMenu { get; set; }
        public bool isVoucher { get; set; }
    }

    public class MtError
    {
        public int errorno { get; set; }
        public string type { get; set; }
        public string message { get; set; }
    }
}
