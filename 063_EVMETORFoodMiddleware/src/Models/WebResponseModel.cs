using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using EVMETOR.Food.Middleware.Utils;
namespace EVMETOR.Food.Middleware.Models
{
    /// <summary>
    /// 接口回传消息实体
    /// </summary>
    [Serializable]
    public class WebResponseModel
    {
        /// <summary>
        /// 操作是否成功
        /// </summary>
        /// <value></value>
        public bool Success { get { return _sucess; } set { this._sucess = value; } }

        /// <summary>
        /// 成功时回传值
        /// </summary>
        /// <value></value>
        public string Message { get; set; }

        /// <summary>
        /// 成功时回传值
        /// </summary>
        /// <value></value>
        public object Data { get; set; }

        /// <summary>
        /// 成功时回传值
        /// </summary>
        /// <value></value>
        public object Data2 { get; set; }

        public object Data3 { get; set; }
        public object Data4 { get; set; }

        /// <summary>
        /// Serializes the whole response, except CacheKeys, to JSON.
        /// </summary>
        public override string ToString()
        {
            return Utility.ToJson(this);
        }

        /// <summary>
        /// 数据缓存KEY
        /// </summary>
        /// <value></value>
        [JsonIgnore]
        public IList<string> CacheKeys { get; set; }

        /// <summary>
        /// Success defaults to true, so a reply only needs to set it on failure.
        /// </summary>
        private bool _sucess = true;
    }
}
