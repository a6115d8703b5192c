/*
 * ClientBusinessException carries a message that ClientServiceContainer returns to callers as
 * '[MSG:]'. ClientServcieException marks service lookup failures, which it reports as '[ERR:]'.
 */
using System;

namespace JalviNo.SocketClient
{
    /// <summary>
    /// 客户端业务异常
    /// </summary>
    public class ClientBusinessException : Exception
    {
        public ClientBusinessException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// 客户端服务异常
    /// </summary>
    public class ClientServcieException : Exception
    {
        public ClientServcieException(string message) : base(message)
        {

        }
    }
}
