namespace Microsoft.WinControls.Default.PictureBrowser
{
    /// <summary>
    /// picture image保存的方式
    /// </summary>
    public enum PictureSaveMethod
    {
        /// <summary>
        /// 以文件保存
        /// </summary>
        File,
        /// <summary>
        /// 以字节保存
        /// </summary>
        Btyes
    }
}
