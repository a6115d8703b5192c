namespace Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace
{
    #region 属性表格枚举

    /// <summary>
    /// 设计元素的类型：过时
    /// 目前：暂时作预留
    /// </summary>
    public enum DesignerElementPresentType
    {
        /// <summary>
        /// Member names are shown as values in the property grid, so renaming them changes what
        /// users see.
        /// </summary>
        默认,

        条码,

        二维码
    }

    /// <summary>
    /// 是/否 枚举
    /// </summary>
    public enum EnumBoolEx
    {
        /// <summary>
        /// The explicit values 1 and 0 let the member convert directly to and from a boolean flag.
        /// </summary>
        是 = 1,

        否 = 0
    }

    /// <summary>
    /// 尺寸处理枚举
    /// </summary>
    public enum EnumBoolSize
    {
        /// <summary>
        /// 1 means the size is set by hand, 0 means it is calculated.
        /// </summary>
        手工调整 = 1,

        自动计算 = 0,

        /// <summary>
        /// The names the 010 designer uses for the same two values.
        /// </summary>
        可调整 = 1,

        自动 = 0,

        固定 = 0,
    }

    #endregion
}
