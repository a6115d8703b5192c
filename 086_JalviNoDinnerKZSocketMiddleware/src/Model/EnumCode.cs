/*
 * Lists result codes: the negative values mark empty input or member lookup and verification
 * failures, and NotNull is zero.
 */
namespace JalviNo.Dinner.KZSocketMiddleware.Model
{
    public enum EnumCode
    {
        传入参数不能为空 =-10000,
        获取用户unionid失败 = -10001,
        用户unionid未绑定会员 = -10002,
        用户手机号不存在 = -10003,
        验证码错误 = -10004,
        用户密码错误 = -10005,
        NotNull=0,
    }
}
