/*
 * Plain data holder for an account change request: client id, name, new and old mobile numbers,
 * password and verification code.
 */
namespace SCM.MiddleWare.Models
{
    /// <summary>
    /// 修改密码对象
    /// </summary>
    public class AccountModel
    {
        public string ClientId { get; set; }

        public string Name { get; set; }

        public string Mobile { get; set; }

        /// <summary>
        /// 老手机号码
        /// </summary>
        public string OldMobile { get; set; }

        public string Pwd { get; set; }

        public string ValidCode { get; set; }
    }
}
