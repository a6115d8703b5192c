/*
 * A generic reply envelope and the body of a member revoke reply, both mapped by JsonProperty
 * keys.
 */
using Newtonsoft.Json;

namespace EVMETOR.Middleware.Models.Vip.KzYMember
{
    /// <summary>
    /// T fixes the type Newtonsoft builds from "result". For example, with T set to
    /// KzYMemberReturnResult, a result object fills PayKey and the money fields, while a missing
    /// result leaves Result as null.
    /// </summary>
    public class KzYMemberResult<T>
    {
        [JsonProperty("result")]
        public T Result { get; set; }
        /// <summary>
        /// RetCode is a string, so callers must compare it as text.
        /// </summary>
        [JsonProperty("retCode")]
        public string RetCode { get; set; }
        [JsonProperty("resultMsg")]
        public string ResultMsg { get; set; }
    }
    /// <summary>
    /// 会员撤销返回。
    /// </summary>
    public class KzYMemberReturnResult
    {
        /// <summary>
        /// 退款操作码。30分钟内有效。
        /// </summary>
        [JsonProperty("payKey")]
        public string PayKey { get; set; }
        /// <summary>
        /// 手续费
        /// </summary>
        [JsonProperty("repealFee")]
        public decimal RepealFee { get; set; }
        /// <summary>
        /// 可退-可退合并
        /// </summary>
        [JsonProperty("kzCanReturnAllMoney")]
        public decimal KzCanReturnAllMoney { get; set; }
        /// <summary>
        /// 可退
        /// </summary>
        [JsonProperty("kzCanReturnMoney")]
        public decimal KzCanReturnMoney { get; set; }
        /// <summary>
        /// 不可退
        /// </summary>
        [JsonProperty("kzNotCanReturnMoney")]
        public decimal KzNotCanReturnMoney { get; set; }
    }
}
