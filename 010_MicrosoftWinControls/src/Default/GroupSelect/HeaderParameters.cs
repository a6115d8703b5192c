namespace Microsoft.WinControls.Default.GroupSelect
{
    /// <summary>
    /// Widths of the group headers' title and tail, grown while the groups are measured so every
    /// header gets the widest.
    /// </summary>
    public class HeaderParameters
    {
        public int TitleWidth { get; set; }

        public int TailWidth { get; set; }
    }
}
