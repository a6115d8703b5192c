/*
 * Declares which dimension a size adjustment changes, and the four alignment directions.
 */
using System.Windows.Forms;
using Microsoft.WinControls.Designers.Element;

namespace Microsoft.WinControls.Designers
{
    /// <summary>
    /// Component adjusting mode
    /// </summary>
    public enum AdjustSizeType
    {
        Width,

        Height,

        Size
    }

    public enum AlignDirection
    {
        Top, Bottom, Left, Right
    }
}
