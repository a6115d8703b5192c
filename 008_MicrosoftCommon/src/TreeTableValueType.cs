namespace Microsoft.Common
{
    /// <summary>
    /// 树表数据值类型
    /// </summary>
    public enum TreeTableValueType
    {
        /// <summary>
        /// 常量
        /// </summary>
        Constant = 0,
        /// <summary>
        /// 关系
        /// </summary>
        Join = 1,
        /// <summary>
        /// 表达式
        /// </summary>
        Expression = 2
    }
}
