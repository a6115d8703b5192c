/*
 * Drop-down content kinds: List (0), the unset value, or Tree (1).
 */
using System.Collections.Generic;

namespace Microsoft.WinControls.Default.SelectControl.Config
{
    public enum DropDownType
    {
        List,
        Tree
    }
}
