/*
 * Refund record shape: one refund carries scalar identifiers, an int status and type, reason
 * strings, and a list of per-product refund lines, each with its own decimal prices and quantity.
 */
using System.Collections.Generic;

namespace EVMETOR.DeliveryService.Models
{
    public  class CanDaoPushRefund
    {
        public int orderId { get; set; }
        public string extOrderId { get; set; } 

        public string refundId { get; set; }

        public string storeId { get; set; }

        public string subStoreId { get; set; }

        public int status { get; set; }

        public string refundReason { get; set; }

        public string refuseReason { get; set; }

        public string agreeReason { get; set; }

        /// <summary>
        /// Held as a string, while each product line's refundPrice is decimal, so comparing it with
        /// line sums needs parsing first.
        /// </summary>
        public string refundPrice { get; set; }


        public int refundType { get; set; }

        public List<OrderRefundProducts> orderRefundProducts { get; set; }
    }

    public class OrderRefundProducts
    {
       
        public string pid { get; set; }

        public string skuId { get; set; }

        public string pname { get; set; }

        public decimal price { get; set; }

        public decimal refundPrice { get; set; }
        /// <summary>
        /// Decimal rather than int, so fractional quantities fit.
        /// </summary>
        public decimal num { get; set; }

    }
}
