namespace EVMETOR.FOOD.Common
{
    /// <summary>
    /// 性别枚举
    /// </summary>
    public enum Sex
    {
        /// <summary>
        /// 男
        /// </summary>
        Male=1,
        /// <summary>
        /// 女
        /// </summary>
        Female=2
    }
}
