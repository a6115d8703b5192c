/*
 * Carries one string flag, which Newtonsoft.Json reads and writes under the JSON name
 * isCheckPayPwd.
 */
using Newtonsoft.Json;

namespace EVMETOR.Middleware.Models.Vip.KzYMember
{
    public class KzYMemberCheckPwd
    {
        /// <summary>
        /// 是否使用支付密码
        /// </summary>
        [JsonProperty("isCheckPayPwd")]
        public string IsCheckPayPwd { get; set; }
    }
}
