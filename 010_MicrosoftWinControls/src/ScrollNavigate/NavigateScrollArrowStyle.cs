/*
 * Two scroll arrow styles: Char (0), the unset value, and LargeArrow (1).
 */
using System;

namespace Microsoft.WinControls.Default.ScrollNavigate
{
    public enum NavigateScrollArrowStyle
    {
        Char,
        LargeArrow
    }
}
