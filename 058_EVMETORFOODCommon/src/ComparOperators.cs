namespace EVMETOR.FOOD.Common
{
    /// <summary>
    /// 条件操作符类型
    /// </summary>
    public enum ComparOperators
    {
        /// <summary>
        /// 等于（=）
        /// </summary>
        Equal,
        /// <summary>
        /// 大于（>）
        /// </summary>
        Greater,
        /// <summary>
        /// 小于（<）
        /// </summary>
        Less,
        /// <summary>
        /// 大于等于（>=）
        /// </summary>
        GreaterAndEqual,
        /// <summary>
        /// 小于等于（<=）
        /// </summary>
        LessAndEqual,
        /// <summary>
        /// 相似（like）
        /// </summary>
        Like,
        /// <summary>
        /// 包含（in）
        /// </summary>
        In,
        /// <summary>
        /// 不包含（not in）
        /// </summary>
        NotIn,
        /// <summary>
        /// 是（is）
        /// </summary>
        Is,
        /// <summary>
        /// 不等于（!=）
        /// </summary>
        NotEqual,
    }
}
