namespace EVMETOR.Renbenor.Model
{
    /// <summary>
    /// 括号部分
    /// </summary>
    public enum BracketPart
    {
        /// <summary>
        /// 无括号
        /// </summary>
        None,
        /// <summary>
        /// 左括号
        /// </summary>
        Begin,
        /// <summary>
        /// 右括号
        /// </summary>
        End,
        /// <summary>
        /// 左括号（Begin 的另一写法）
        /// </summary>
        OpenBracket = Begin,
        /// <summary>
        /// 右括号（End 的另一写法）
        /// </summary>
        CloseBracket = End,
        Left = Begin,
        Right = End,
        左括号 = Begin,
        右括号 = End
    }
}
