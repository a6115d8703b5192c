/*
 * Result wrapper holding data, a status code and a message. The parameterless constructor defaults
 * code to HttpState.Error, and code can only be set through a constructor. IsError depends on
 * message alone, never on code, and is left out of JSON.
 */
using Newtonsoft.Json;

namespace SCM.MiddleWare.Models
{
    /// <summary>
    /// 中间对象数据返回值封装类
    /// </summary>
    public class ChildData
    {
        public ChildData()
        {
            this.code = HttpState.Error;
        }

        public ChildData(HttpState state)
        {
            this.code = state;
        }
        /// <summary>
        /// 数据集
        /// </summary>
        public virtual object data { get; set; }

        /// <summary>
        /// 状态码
        /// </summary>
        public HttpState code { get; private set; }

        /// <summary>
        /// 返回消息
        /// </summary>
        public string message { get; set; }

        /// <summary>
        /// 表示当前对象是否出错
        /// </summary>
        [JsonIgnore]
        public bool IsError { get { return !string.IsNullOrEmpty(this.message); } }

    }
}
