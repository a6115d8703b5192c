namespace Microsoft.WinControls.ListView
{
    /// <summary>
    /// Direction of a page move.
    /// </summary>
    public enum PageDiction
    {
        Up,
        Down
    }
}
