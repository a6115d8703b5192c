namespace Microsoft.WinControls.ComModel
{
    /// <summary>
    /// Which members of the bound data a list control reads: the text (DisplayMember), the value
    /// (ValueMemeber), the child list (ListName) and the text appended after each child
    /// (TailMemeber).
    /// </summary>
    public class BindConfig
    {
        public string DisplayMember { get; set; }

        public string ValueMemeber { get; set; }

        public string ListName { get; set; }

        public string TailMemeber { get; set; }
    }
}
