namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// Mark drawn beside an item; the lower-case member names are part of the public surface.
    /// </summary>
    public enum MarkSignType
    {
        none,
        dot
    }
}
