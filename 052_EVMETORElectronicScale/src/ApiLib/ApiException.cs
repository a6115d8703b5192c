using System;

namespace EVMETOR.ElectronicScale.ApiLib
{
    /// <summary>
    /// Api调用异常
    /// </summary>
    public class ApiException : Exception
    {
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="message">消息</param>
        /// <param name="url">请求路径</param>
        public ApiException(string message, string url, string _extMsg = "")
            : base(message)
        {
            this.Message = message;
            this.Url = url;
            this.extMessage = _extMsg;
        }


        /// <summary>
        /// Api请求路径
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// 异常消息
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 请求的数据
        /// </summary>
        public string poseData { get; set; }

        /// <summary>
        /// 额外消息
        /// </summary>
        public string extMessage { get; set; }

    }
}
