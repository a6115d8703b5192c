using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway
{
    /// <summary>
    /// 接口返回的业务错误（Code不为0），消息为接口的Message
    /// </summary>
    public class CustomException : Exception
    {
        public CustomException(string message) : base(message)
        {
        }
    }
}
