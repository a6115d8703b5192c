namespace JalviNo.SocketBase
{
    /// <summary>
    /// 调用方式类型
    /// </summary>
    public enum CallMethod
    {
        Default,
        /// <summary>
        /// 调用客户端方法
        /// </summary>
        CallClient,
        /// <summary>
        /// 客户端回调消息
        /// </summary>
        ClientBack,
        /// <summary>
        /// 心跳指令
        /// </summary>
        HeartBeat,

        /// <summary>
        /// 黑名单 别踢
        /// </summary>
        Ban,

        CallServer,

        // The names the socket client (095) uses for the same bytes.
        CallMethod_Server_Response = CallClient,
        DistributeMessage = ClientBack,
        CallMethod_HeartBeat_Accept = HeartBeat,
        Server_Ban = Ban,
        CallMethod = CallServer
    }
}
