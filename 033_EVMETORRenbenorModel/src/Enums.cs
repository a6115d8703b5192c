namespace EVMETOR.Renbenor.Model 
{
    /// <summary>
    /// 条件表达式比较符枚举
    /// </summary>
    public enum ComparOperators
    {
        /// <summary>
        /// 等于(=)
        /// </summary>
        Equal,
        /// <summary>
        /// 大于(>)
        /// </summary>
        Greater,
        /// <summary>
        /// 小于(<)
        /// </summary>
        Less,
        /// <summary>
        /// 大于等于(>=)
        /// </summary>
        GreaterAndEqual,
        /// <summary>
        /// 小于等于(<=)
        /// </summary>
        LessAndEqual,
        /// <summary>
        /// 包含(like)
        /// </summary>
        Like,
        /// <summary>
        /// 属于(in)
        /// </summary>
        In,
        /// <summary>
        /// 不属于(not in)
        /// </summary>
        NotIn,
        /// <summary>
        /// 是(is)空值
        /// </summary>
        Is,
        /// <summary>
        /// 不等于(<>)
        /// </summary>
        NotEqual,
        /// <summary>
        /// 不含有（not like）
        /// </summary>
        NotInclude,
        /// <summary>
        /// Equal 的另一写法
        /// </summary>
        Eq = Equal,
        /// <summary>
        /// In 的另一写法
        /// </summary>
        IN = In,
        /// <summary>
        /// GreaterAndEqual 的另一写法
        /// </summary>
        MoreOrEqual = GreaterAndEqual,
        /// <summary>
        /// LessAndEqual 的另一写法
        /// </summary>
        LessOrEqual = LessAndEqual,
        等于 = Equal,
        NotLike = 10,
        EqualTo = Equal,
        GreaterEqual = GreaterAndEqual,
        LessEqual = LessAndEqual,
        // 值里已带通配符（如 “编码%”）
        LIKE = Like,
        Contain = Like,
        StartWith = Like
    }
    /// <summary>
    /// 条件表达式的逻辑运算符
    /// </summary>
    public enum LogicalOperator
    {
        /// <summary>
        /// 并且(and)
        /// </summary>
        And,
        /// <summary>
        /// 或者(or)
        /// </summary>
        Or,
        /// <summary>
        /// 第一个条件前不加逻辑运算符（与 And 相同处理）
        /// </summary>
        Nothing = And,
        AND = And,
        OR = Or
    }
}
