using System.Collections.Generic;

namespace Microsoft.WinControls.SelectControl.Config
{
    /// <summary>
    /// Kind of search dialog layout.
    /// </summary>
    public enum SearchDialogType
    {
        List,
        Tree,
        TreeList
    }
}
