namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// Horizontal placement of a form; Left is the zero default.
    /// </summary>
    public enum FormHorizontalAlign
    {
        Left,
        Right
    }
}
