namespace Microsoft.WinControls.Default.Numeric
{
    /// <summary>
    /// 按键风格
    /// </summary>
    public enum NumeriButtonStyle
    {
        /// <summary>
        /// None applies no button style.
        /// </summary>
        None,

        /// <summary>
        /// 普通
        /// </summary>
        Default,

        /// <summary>
        /// 圆形
        /// </summary>
        Circle
    }
}
