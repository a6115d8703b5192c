/*
 * Search dialog kinds: List (0), the unset value, Tree, or TreeList.
 */
using System.Collections.Generic;

namespace Microsoft.WinControls.Default.SelectControl.Config
{
    public enum SearchDialogType
    {
        List,
        Tree,
        TreeList
    }
}
