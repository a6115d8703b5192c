/*
 * Two column filter panel kinds: ListSelectOne (0), the unset value, and TimeSpan (1).
 */
using System;

namespace Microsoft.WinControls.Default.DataGrid
{
    public enum ColumnFilterPanelType
    {
        ListSelectOne,
        TimeSpan
    }
}
