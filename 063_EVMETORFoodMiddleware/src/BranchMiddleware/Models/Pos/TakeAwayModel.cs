/*
 * Groups several takeaway data shapes: a generic response wrapper, a set-meal or ticket item, a
 * fee band per branch, and invoice details for an order. MTCommonResponse<T> pairs an MtError with
 * a List<T> of results, for example MTGroupSetMealAndTicket items. TakeawayFeeModel and
 * TakeAwayInvoiceModel are marked Serializable, while the response types are not.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos
{
    /// <summary>
    /// Both error and data are plain settable properties. Nothing in this class decides which of
    /// them applies to a given response.
    /// </summary>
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

        public decimal dealPrice { get; set; }

        /// <summary>
        /// dealMenu is typed object, so its shape is left to whatever fills or reads it.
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



    [Serializable]
    public class TakeawayFeeModel
    {
        public virtual int FlowId { get; set; }
        public virtual string BranchNo { get; set; }
        public virtual decimal Start { get; set; }
        /// <summary>
        /// Start and End are plain decimals, and this class does not relate them to each other.
        /// </summary>
        public virtual decimal End { get; set; }
        public virtual string Type { get; set; }
        public virtual decimal Fee { get; set; }
    }

    [Serializable]
    public class TakeAwayInvoiceModel
    {
        public String OrderId { set; get; }

        //订单类型
        public String BusinessType { set; get; }

        //发票类型
        public String InvoiceType { set; get; }

        //抬头
        public String InvoiceTitle { set; get; }

        //税号
        public String InvoiceEin { set; get; }

        /// <summary>
        /// Is_MakeInvoice is a string rather than a bool, and no set of allowed values is enforced
        /// here.
        /// </summary>
        public String Is_MakeInvoice { set; get; }

        //本地店铺id
        public String LocalBranchNo { set; get; }

    }
}
