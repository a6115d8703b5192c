namespace Microsoft.WinControls.Default.PictureBrowser
{
    /// <summary>
    /// 图片保存模式
    /// </summary>
    public enum PictureSaveMethod
    {
        /// <summary>
        /// 文件
        /// </summary>
        File,
        /// <summary>
        /// 二进制流
        /// </summary>
        Btyes
    }

    /// <summary>
    /// Mouse action that opens the full-size picture; None disables it.
    /// </summary>
    public enum ShowOrginalTriggerMode
    {
        /// <summary>
        /// No action opens the full-size picture.
        /// </summary>
        None,

        /// <summary>
        /// 单击
        /// </summary>
        Click,

        /// <summary>
        /// 双击
        /// </summary>
        DoubleClick
    }
}
