namespace Microsoft.WinControls.Default.CheckBoxList
{
    /// <summary>
    /// Selection look for check-box lists; Default is the first member and so the zero value.
    /// </summary>
    public enum SelectedStyle
    {
        Default,
        BottomLine,
        /// <summary>
        /// 选中时不改变外观（不填背景色，不画底线）
        /// </summary>
        None,
        /// <summary>
        /// 选中时填背景色并画底线
        /// </summary>
        Both,
        /// <summary>
        /// 选中时换外观（Default 的另一名称）
        /// </summary>
        Changed = Default,
        /// <summary>
        /// 选中时只改前景色（None 的另一名称）
        /// </summary>
        OnlyFore = None,
        /// <summary>
        /// 文字下画线（BottomLine 的另一名称）
        /// </summary>
        TextBottom = BottomLine,
        /// <summary>
        /// 默认外观（Default 的另一名称）；横向底色加底线（Both 的另一名称）
        /// </summary>
        Normal = Default,
        HorizontalBackdrop = Both
    }
}
