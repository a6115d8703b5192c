using System;using System.ComponentModel;

namespace SCM.MiddleWare.ProvideServices
{
    /// <summary>
    /// 本地客户端连接服务
    /// </summary>
    public interface IClientRemoteService
    {
        /// <summary>
        /// 本地验证调用
        /// </summary>
        /// <returns></returns>
        bool InvokeClient();
        /// <summary>
        /// 消息分发 主方法
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        bool SendMessage(string message);
    }
}
