namespace Microsoft.WinControls.ListView
{
    /// <summary>
    /// None is the zero value and is separate from Left.
    /// </summary>
    public enum TextHorizontalAlign
    {
        None,
        Left,
        Center,
        Right
    }
}
