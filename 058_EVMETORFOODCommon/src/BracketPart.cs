namespace EVMETOR.FOOD.Common
{
    /// <summary>
    /// 条件括号类型
    /// </summary>
    public enum BracketPart
    {
        /// <summary>
        /// 无操作
        /// </summary>
        None,
        /// <summary>
        /// 左括号
        /// </summary>
        Begin,
        /// <summary>
        /// 右括号
        /// </summary>
        End

    }
}
