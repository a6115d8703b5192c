using System.Windows.Forms;

namespace Microsoft.WinControls.Browser
{
    /// <summary>
    /// A window that a BrowserObserver keeps in its client list (the browser's form container).
    /// </summary>
    public class BrowserClient : UserControl
    {
    }
}
