namespace Microsoft.WinControls.Default.SelectControl
{
    /// <summary>
    /// 文前搜索回调
    /// </summary>
    public delegate object TextSearchHandler(string _action, string _text);
}
