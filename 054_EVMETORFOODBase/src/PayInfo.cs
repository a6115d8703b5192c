using System.Data.SqlClient;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// Carries one online payment request: the merchant's platform credentials, the amount, the
    /// order title and the authorization code scanned from the customer.
    /// </summary>
    public class PayInfo
    {
        /// <summary>
        /// 加密狗编码
        /// </summary>
        public string softdog_id
        {
            get;
            set;
        }
        /// <summary>
        /// 支付机构支付平台分配的合作身份标识
        /// </summary>
        public string partner
        {
            get;
            set;
        }
        /// <summary>
        /// 支付机构支付平台分配的秘钥
        /// </summary>
        public string md5key
        {
            // md5key is the secret issued by the payment platform. It is held here as plain text,
            // so this object should not be logged or serialized where others can read it.
            get;
            set;
        }
        /// <summary>
        /// 交易流水
        /// </summary>
        public string flow_no
        {
            get;
            set;
        }
        /// <summary>
        /// 交易金额
        /// </summary>
        public decimal pay_amt
        {
            // pay_amt is a non-nullable decimal, so an unset amount reads as 0.
            get;
            set;
        }
        /// <summary>
        /// 订单名称
        /// </summary>
        public string order_title
        {
            get;
            set;
        }
        /// <summary>
        /// 扫条码支付 支付授权码
        /// </summary>
        public string bar_code
        {
            get;
            set;
        }
        public string app_name
        {
            get;
            set;
        }
        /// <summary>
        /// 支付机构交易请求流水
        /// </summary>
        public string out_request_no
        {
            get;
            set;
        }
        /// <summary>
        /// 支付宝版本
        /// </summary>
        public string version { get; set; }
        /// <summary>
        /// 通过API获取的数据
        /// </summary>
        public string request_data { get; set; }
    }
}
