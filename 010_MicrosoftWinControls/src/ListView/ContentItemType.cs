namespace Microsoft.WinControls.Default.ListView{
    /// <summary>
    /// 项目支持使用的多种控件
    /// </summary>
    public enum ContentItemType{
        /// <summary>
        /// 文本
        /// </summary>
        Label,
        /// <summary>
        /// 图片
        /// </summary>
        Picture,
        /// <summary>
        /// 数字的 +/- 符号
        /// </summary>
        Numeric_Add_Sub
    }
}
