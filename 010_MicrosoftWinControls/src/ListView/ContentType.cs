namespace Microsoft.WinControls.Default.ListView
{
    /// <summary>
    /// 产品支持使用的多种控件
    /// </summary>
    public enum ContentType
    {
        /// <summary>
        /// 文本
        /// </summary>
        Text,
        /// <summary>
        /// 图像
        /// </summary>
        Picture,
        /// <summary>
        /// 图标，可在图像边角上角
        /// </summary>
        Icon,
        /// <summary>
        /// 增加或减少数据
        /// </summary>
        NumericAddSub
    }
}
