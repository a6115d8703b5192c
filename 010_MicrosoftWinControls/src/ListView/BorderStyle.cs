/*
 * Border styles None (0), Solid and Dot. System.Windows.Forms also defines the name BorderStyle.
 */
namespace Microsoft.WinControls.Default.ListView
{
    public enum BorderStyle
    {
        None,
        Solid,
        Dot
    }
}
