using Newtonsoft.Json;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip.KzYMember
{
    /// <summary>
    /// 校验支付密码
    /// </summary>
    public class KzYMemberCheckPwd
    {
        /// <summary>
        /// 0不需要校验支付密码1需要校验支付密码
        /// </summary>
        [JsonProperty("isCheckPayPwd")]
        public string IsCheckPayPwd { get; set; }
    }
}
