/*
 * Holds an HTTP response body as text together with its content-type string, with no formatting or
 * checks.
 */
using Newtonsoft.Json;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.WebApiModel
{
    public class ContentResultModel
    {
        /// <summary>
        /// Http内容
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// Http返回类型
        /// </summary>
        public string ContentType { get; set; }
    }
}
