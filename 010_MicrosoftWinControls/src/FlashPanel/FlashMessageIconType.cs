namespace Microsoft.WinControls.Default.FlashPanel
{
    /// <summary>
    /// 消息类型
    /// </summary>
    public enum FlashMessageIconType
    {
        /// <summary>
        /// 按字符串进行闪烁
        /// </summary>
        Tip
    }
}
