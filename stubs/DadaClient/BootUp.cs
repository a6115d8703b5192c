// Stand-in for the Dada delivery platform client (JalviNo.Dinner.WCT3.DadaClient), a vendor cloud
// that cannot be had here. No courier platform answers: registration gives no mobile, and every
// quote, dispatch or status query comes back as a failed reply in the platform's JSON shape
// (status, code, msg, result), so the till records the delivery as not sent.
namespace JalviNo.Dinner.WCT3.DadaClient
{
    /// <summary>
    /// 达达配送平台客户端（替身）
    /// </summary>
    public class BootUp
    {
        private const string NotConnected = "{\"status\":\"fail\",\"code\":\"-1\",\"msg\":\"达达配送平台未连接\",\"result\":null}";

        /// <summary>
        /// 商家注册手机号
        /// </summary>
        public string Mobile { get; private set; }

        /// <summary>
        /// 以注册手机号初始化
        /// </summary>
        public void Init(string mobile)
        {
            Mobile = mobile;
        }

        /// <summary>
        /// 注册商家:无平台时不返回手机号
        /// </summary>
        public string RegShop()
        {
            return string.Empty;
        }

        /// <summary>
        /// 查询运费
        /// </summary>
        public string QueryDeliverFee(string receiverPhone, string receiverName, string receiverAddress, string lat, string lng, string cargoPrice, string originId)
        {
            return NotConnected;
        }

        /// <summary>
        /// 查询运费后发单
        /// </summary>
        public string AddAfterQuery(string deliveryNo)
        {
            return NotConnected;
        }

        /// <summary>
        /// 查询配送状态
        /// </summary>
        public string OrderStatusQuery(string originId)
        {
            return NotConnected;
        }
    }
}
