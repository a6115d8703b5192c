namespace JalviNo.Dinner.SocketMiddleware.Model
{
    /// <summary>
    /// Result codes for common request errors; all error codes are negative.
    /// </summary>
    public enum EnumCode
    {
        
        /// <summary>
        /// 传入参数NULL
        /// </summary>
        传入参数不能为空 = -10000,
        /// <summary>
        /// 获取用户unionid失败
        /// </summary>
        获取用户unionid失败 = -10001,
        /// <summary>
        /// 用户unionid未绑定会员
        /// </summary>
        用户unionid未绑定会员 = -10002,
        /// <summary>
        /// 用户手机号不存在
        /// </summary>
        用户手机号不存在 = -10003,
        /// <summary>
        /// 验证码错误
        /// </summary>
        验证码错误 = -10004,
        /// <summary>
        /// 用户密码错误
        /// </summary>
        用户密码错误 = -10005,

        /// <summary>
        /// NotNull is zero, the only non-negative member, unlike every error code; it sits in the
        /// middle of the list, so adding codes must not depend on declaration order.
        /// </summary>
        NotNull = 0,
        /// <summary>
        /// 签名错误
        /// </summary>
        签名错误 = -10006,
        /// <summary>
        /// 时间戳无效
        /// </summary>
        时间戳无效 = -10007


    }
}
