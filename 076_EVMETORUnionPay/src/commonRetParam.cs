/*
 * Carries a payment request's result as plain strings: parCode is "0" on success, along with order
 * numbers, a message and a status. All properties start as null.
 */
namespace EVMETOR.UnionPay
{
    public class commonRetParam
    {
        /// <summary>
        /// 请求缴费结果标识 0成功，非0失败
        /// </summary>
        public string parCode
        {
            get; set;
        }

        /// <summary>
        /// 订单号
        /// </summary>
        public string orderNo
        {
            get; set;
        }

        /// <summary>
        /// 返回支付信息
        /// </summary>
        public string Msg
        {
            get; set;
        }

        public string status
        {
            get;set;
        }

        public string orderNo_SX {
            get; set;
        }
    }
}
