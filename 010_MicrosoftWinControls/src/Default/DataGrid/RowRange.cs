/*
 * Holds a start and end row index, each -1 until assigned.
 */
namespace Microsoft.WinControls.Default.DataGrid
{
    internal class RowRange
    {
        public int FromIndex = -1;
        public int ToIndex = -1;
    }
}
