namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// Vertical placement of a form; Top is the zero default.
    /// </summary>
    public enum FormVerticalAlign
    {
        Top,
        Bottom
    }
}
