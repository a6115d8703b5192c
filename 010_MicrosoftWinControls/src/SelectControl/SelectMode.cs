/*
 * Selection count: One (0), the unset value, or Mutil (1).
 */
namespace Microsoft.WinControls.Default.SelectControl
{
    public enum SelectMode
    {
        One,
        Mutil
    }
}
