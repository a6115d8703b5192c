using System;
using Newtonsoft.Json;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.WebApiModel
{
	/// <summary>
	/// Success defaults to true through its backing field, so a new response reports success until
	/// a failure is set explicitly.
	/// </summary>
	[Serializable]
    public class WebResponseModel
    {
        /// <summary>
		/// 服务器请求是否成功
		/// </summary>
		private bool _sucess = true;
        /// <summary>
		/// 服务器请求是否成功
		/// </summary>
        public bool Success
        {
            get { return _sucess; }
            set { _sucess = value; }
        }

        /// <summary>
        /// 服务器行为信息（成功或者失败）
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 服务器返回对象
        /// </summary>
        public object Data { get; set; }
        /// <summary>
        /// 服务器返回对象2
        /// </summary>
        public object Data2 { get; set; }

        /// <summary>
        /// 格式化为JSON字符串
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Serializes the whole object, including Data and Data2, with default Json.NET
            // settings. Any object placed in Data must therefore be serializable.
            return JsonConvert.SerializeObject(this);
        }
    }
}
