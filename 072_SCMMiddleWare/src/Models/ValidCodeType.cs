/*
 * Purpose of a verification code passed to SendSmS; Default is 0.
 */
namespace SCM.MiddleWare.Models
{
    /// <summary>
    /// 验证码类型
    /// </summary>
    public enum ValidCodeType
    {
        Default,
        Login,
        Bind,
        Regist,
        ChangeAccount,
        FoundPwd
    }
}
