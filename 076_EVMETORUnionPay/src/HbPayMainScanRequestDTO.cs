namespace EVMETOR.UnionPay
{ /// <summary>
  /// 统一下单——消费 请求
  /// </summary>
    public class HbPayMainScanRequestDTO
    {
        /// <summary>
        /// 10 N Y 如果为空默认为UTF-8 编码类型，取值UTF-8
        /// </summary>
        public string characterSet { get; set; }
        /// <summary>
        /// 200 AN Y 后台通知地址，后台通知参数详见后台通知参数表。
        /// </summary>
        public string notifyUrl { get; set; }
        /// <summary>
        /// 商户代码
        /// </summary>
        public string merchantId { get; set; }

        /// <summary>
        /// 32 AN Y 标识一笔交易，商户系统内部唯一，同一个merchantId下面唯一。
        /// </summary>
        public string requestId { get; set; }

        /// <summary>
        /// 签名方法，01：数字证书方式，02：密码方式，默认密码方式
        /// </summary>
        public string signType { get; set; }
        /// <summary>
        /// 交易类型 02消费交易 
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// 消息版本号
        /// </summary>
        public string version { get; set; }
        /// <summary>
        /// 商户证书
        /// </summary>
        public string merchantCert { get; set; }

        /// <summary>
        /// 签名信息
        /// </summary>
        public string hmac { get; set; }


        /// <summary>
        /// 交易金额 	交易金额，单位：分 
        /// </summary>
        public decimal amount { get; set; }
        /// <summary>
        /// 3	C  	Y 币种,156，人民币
        /// </summary>
        public string currency { get; set; }

        /// <summary>
        /// 8	Y  	请求发起的时间，精度到天，yyyyMMdd
        /// </summary>
        public string orderDate { get; set; }
        /// <summary>
        /// 64      请在商户系统唯一，商户可利用该号查询订单状态。
        /// </summary>
        public string orderId { get; set; }

        /// <summary>
        /// 分期金额
        /// </summary>
        public string period { get; set; }

        /// <summary>
        /// 分期类型
        /// </summary>
        public string periodUnit { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string productName { get; set; }

        /// <summary>
        /// 商户保留信息1
        /// </summary>
        public string reserved1 { get; set; }
        /// <summary>
        /// 商户保留信息2
        /// </summary>
        public string reserved2 { get; set; }
        /// <summary>
        /// userToken 用户唯一标识
        /// </summary>
        public string userToken { get; set; }

        /// <summary>
        /// 补贴支付标志
        /// </summary>
        public string couFlag { get; set; }
        /// <summary>
        /// 券支付标志
        /// </summary>
        public string vchFlag { get; set; }
        /// <summary>
        /// 钱包支付标志
        /// </summary>
        public string cashFlag { get; set; }

        /// <summary>
        /// 卡闪付支付标志
        /// </summary>
        public string pikFlag { get; set; }

        /// <summary>
        /// 操作员信息
        /// </summary>
        public string oprId { get; set; }
    }
}
