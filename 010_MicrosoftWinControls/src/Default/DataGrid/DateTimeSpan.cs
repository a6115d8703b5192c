using System;

namespace Microsoft.WinControls.Default.DataGrid
{
    /// <summary>
    /// The time range that the TimeSpan filter panel hands on through its Tag.
    /// </summary>
    public class DateTimeSpan
    {
        public DateTime From { get; set; }

        public DateTime To { get; set; }
    }
}
