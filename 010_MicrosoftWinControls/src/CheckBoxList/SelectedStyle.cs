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
        None
    }
}
