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
        End
    }
}
