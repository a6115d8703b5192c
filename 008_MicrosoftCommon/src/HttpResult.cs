using System;

namespace Microsoft.Common
{
    /// <summary>
    /// HTTP请求结果：Data为响应正文，ErrorMessage/Error在请求失败时给出
    /// </summary>
    public class HttpResult
    {
        public string Data { get; set; }

        public string ErrorMessage { get; set; }

        public Exception Error { get; set; }
    }
}
