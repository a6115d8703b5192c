/*
 * Login request: the shared ApiRequest fields plus the operator code and login password.
 */
namespace Evmetor.Client.WinApps.POS.ServiceMode.Login
{
    public class LoginRequest : Evmetor.Client.WinApps.POS.ServiceMode.Common.ApiRequest
    { 

        /// <summary>
        /// 操作员代码
        /// </summary>
        public string OperatorCode { get; set; }
        /// <summary>
        /// 操作员登录密码
        /// </summary>
        public string Password { get; set; }
    }
}
