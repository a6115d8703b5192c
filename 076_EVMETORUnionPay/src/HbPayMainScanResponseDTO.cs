namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 统一下单——消费返回
    /// </summary>
    public class HbPayMainScanResponseDTO
    {
        /// <summary>
        /// 商户代码
        /// </summary>
        public string merchantId { get; set; }
        /// <summary>
        /// 商户请求流水号
        /// </summary>
        public string requestId { get; set; }

        /// <summary>
        /// 签名方法 01：数字证书方式 02：密码方式 
        /// </summary>
        public string signType { get; set; }
        /// <summary>
        /// 交易类型 01消费交易 02消费撤销 03消费冲正  17退货冲正 18退货 19 02消费 
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// 消息版本号 固定为 20140728
        /// </summary>
        public string version { get; set; }

        /// <summary>
        /// 交易返回代码
        /// </summary>
        public string returnCode { get; set; }

        /// <summary>
        /// 交易提示信息
        /// </summary>
        public string message { get; set; }
        /// <summary>
        /// 服务器证书
        /// </summary>
        public string serverCert { get; set; }

        /// <summary>
        /// 签名信息
        /// </summary>
        public string hmac { get; set; }

        /// <summary>
        /// 商户订单号
        /// </summary>
        public string orderId { get; set; }
        /// <summary>
        /// 交易订单支付金额
        /// </summary>
        public string amount { get; set; }
        /// <summary>
        /// 优惠券支付金额
        /// </summary>
        public string coupAmt { get; set; }
        /// <summary>
        /// 电子券优惠券支付金额
        /// </summary>
        public string vchAmt { get; set; }
        /// <summary>
        ///  现金支付部分
        /// </summary>
        public string cashAmt { get; set; }

        /// <summary>
        /// 商户保留信息1
        /// </summary>
        public string reserved1 { get; set; }
        /// <summary>
        /// 商户保留信息2
        /// </summary>
        public string reserved2 { get; set; }

        /// <summary>
        /// 实际销售金额 用于打印小票
        /// </summary>
        public string saleAmt { get; set; }

        /// <summary>
        /// 交易时间 yyyyMMddHHmmss
        /// </summary>
        public string payTm { get; set; }
        
    }
}
