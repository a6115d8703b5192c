namespace Microsoft.WinControls.Default.ListView
{
    /// <summary>
    /// icon在介绍momorney文本中的位置
    /// </summary>
    public enum IconAlign
    {
        /// <summary>
        /// 在前方
        /// </summary>
        Head,
        /// <summary>
        /// 在后面
        /// </summary>
        Tail
    }
}
