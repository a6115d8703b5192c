namespace EVMETOR.DeliveryService.Models
{
    /// <summary>
    /// 订单发票对象类
    /// </summary>
    public class TakeAwayInvoiceModel
    {
        /// <summary>
        /// 构造
        /// </summary>
        public TakeAwayInvoiceModel()
        {
            // Every string starts empty rather than null, so a new instance can be compared or
            // concatenated without null checks.
            OrderId = "";
            LocalBranchNo = "";
            BusinessType = "";
            InvoiceType = "";
            InvoiceTitle = "";
            InvoiceEin = "";
            // Defaults to N, meaning no invoice. Per the property comment, only Y requests one.
            Is_MakeInvoice = "N";
        }

        /// <summary>
        /// 订单ID
        /// </summary>
        public string OrderId { get; set; }


        /// <summary>
        /// 门店编码
        /// </summary>
        public string LocalBranchNo { get; set; }


        /// <summary>
        /// 平台类型
        /// </summary>
        public string BusinessType { get; set; }


        /// <summary>
        /// 发票类型
        /// </summary>
        public string InvoiceType { get; set; }


        /// <summary>
        /// 发票抬头
        /// </summary>
        public string InvoiceTitle { get; set; }


        /// <summary>
        /// 纳税人识别号
        /// </summary>
        public string InvoiceEin { get; set; }


        /// <summary>
        /// 开发票标识【Y开发票，N不开发票】
        /// </summary>
        public string Is_MakeInvoice { get; set; }
    }

    /// <summary>
    /// 异常订单
    /// </summary>
    public class ExceptionOrder
    {
        /// <summary>
        /// 门店编码
        /// </summary>
        public string ShopId { get; set; }

        /// <summary>
        /// 订单类型
        /// </summary>
        public string OrderType { get; set; }

        /// <summary>
        /// 在线订单号
        /// </summary>
        public string OrderId { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string Message { get; set; }


        /// <summary>
        /// 平台类型
        /// </summary>
        public string BusinessType { get; set; }

    }

}
