using Newtonsoft.Json.Linq;

namespace RabbitQMClient
{
    /// <summary>
    /// Registers an RPC handler under a push type; the handler is internal so only this library
    /// invokes it.
    /// </summary>
    public class RpcPushService
    {

        /// <summary>
        /// 服务注册（客户端继承基类）
        /// </summary>
        /// <param name="_pushDataType"></param>
        /// <param name="_pushService"></param>
        public RpcPushService(int _pushDataType, BaseRpcPushProxy _pushService)
        {
            pushDataType = _pushDataType;
            pushService = _pushService;
        }

        /// <summary>
        /// 订阅类型
        /// </summary>
        public int pushDataType { get; set; }

        /// <summary>
        /// 订阅推送服务
        /// </summary>
        internal BaseRpcPushProxy pushService { get; set; }
    }
}
