/*
 * Two view modes for a checked set: Default (0), which is also the unset value, and List (1).
 */
using System.Collections.Generic;

namespace Microsoft.WinControls.CheckedSet
{
    public enum CheckedSetViewMode
    {
        Default,
        List
    }
}
