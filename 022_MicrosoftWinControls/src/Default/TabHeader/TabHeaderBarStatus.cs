namespace Microsoft.WinControls.Default.TabHeader
{
    /// <summary>
    /// Visual state of a tab header: normal or pressed.
    /// </summary>
    public enum TabHeaderBarStatus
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
