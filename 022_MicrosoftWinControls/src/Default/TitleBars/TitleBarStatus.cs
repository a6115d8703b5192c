namespace Microsoft.WinControls.Default.TitleBars
{
    /// <summary>
    /// Visual state of a title bar: normal or pressed.
    /// </summary>
    public enum TitleBarStatus
    {
        /// <summary>
        /// 平常
        /// </summary>
        normal,

        /// <summary>
        /// 按下
        /// </summary>
        click
    }
}
