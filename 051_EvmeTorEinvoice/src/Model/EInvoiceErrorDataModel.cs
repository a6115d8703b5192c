/*
 * Holds an error code and message read from JSON whose properties are named code and message.
 */
using Newtonsoft.Json;

namespace EvmeTor.Einvoice.Model
{
    public class EInvoiceErrorDataModel
    {
        /// <summary>
        /// 错误代码
        /// </summary>
        [JsonProperty("code")]
        public string Code { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        [JsonProperty("message")]
        public string Error { get; set; }
    }
}
