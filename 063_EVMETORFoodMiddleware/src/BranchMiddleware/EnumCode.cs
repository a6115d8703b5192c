namespace EVMETOR.Food.Middleware.BranchMiddleware
{
    /// <summary>
    /// Result codes. 0 means success and negative values mean failure. Token验证失败 is the positive
    /// exception, 401, so "negative means error" checks would miss it.
    /// </summary>
    public enum EnumCode
    {
        /// <summary>
        /// Returned when a required argument is missing. It sits at -10000, beside the other
        /// business codes.
        /// </summary>
        传入参数不能为空 = -10000,
        /// <summary>
        /// 成功完成,如果有批量数据的保存，就算指定条数因为判断原因没有保存，也认为是成功完成
        /// </summary>
        操作成功 = 0,
        /// <summary>
        /// 数据错误或系统异常，需要重试
        /// </summary>
        操作失败 = -1,
        /// <summary>
        /// 操作失败有提示，不重试，例如：数据已存在
        /// </summary>
        提示 = -9999,
        /// <summary>
        /// 操作失败提示，不重试,且在提示中显示返回到那个语句出现异常的调试提示
        /// </summary>
        调试 = -9998,

        /// <summary>
        /// The login and permission codes run downward from -10001 and must not collide with -1,
        /// -9998 or -9999.
        /// </summary>
        用户不存在或密码错误 = -10001,

        用户没有门店操作权限 = -10002,

        /// <summary>
        /// Signals an empty result, which is distinct from a failure.
        /// </summary>
        暂无数据 = -10003,

        订单已收货 = -10004,
        /// <summary>
        /// 返回到饭点后台的Token有效性状态代码.
        /// </summary>
        Token验证失败 = 401,
    }
}
