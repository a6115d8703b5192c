/*
 * Response envelope whose result is kept as raw text for the caller to parse, alongside a success
 * flag, an error model, a targetUrl and two flags, unAuthorizedRequest and __abp.
 */
namespace EVMETOR.Food.Middleware.Models
{
    /// <summary>
    /// abp的api放回格式包括查询的内容
    /// </summary>
    public class SxEinvoiceQueryMerchantNoResponse
    {
        /// <summary>
        /// api接口数据
        /// </summary>
        public string result { get; set; }
        public string targetUrl { get; set; }
        /// <summary>
        /// API调用结果，正确（true）或错误（false）
        /// </summary>
        public bool success { get; set; }
        /// <summary>
        /// API错误信息，如果API调用结果有错误返回这个。
        /// </summary>
        public SxEinvoiceErrorModel error { get; set; }
        public bool unAuthorizedRequest { get; set; }
        public bool __abp { get; set; }

    }
}
