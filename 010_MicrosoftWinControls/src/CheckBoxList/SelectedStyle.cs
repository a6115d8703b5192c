namespace Microsoft.WinControls.Default.CheckBoxList
{
    /// <summary>
    /// Selection look for check-box lists; Default is the first member and so the zero value.
    /// </summary>
    public enum SelectedStyle
    {
        Default,
        BottomLine
    }
}
