// Stand-in for the Miniblink wrapper's WinForms browser control (namespace Miniblink), which the
// online order editor (018 Wct/ComfirmOrder/EditBrowser/FrmEdit) hosts. The native renderer is
// not had here, so the control loads nothing: it keeps the address it was given and shows it.
using System.Drawing;
using System.Windows.Forms;

namespace Miniblink
{
    public class MiniblinkBrowser : Control
    {
        /// <summary>
        /// The address last given to LoadUri.
        /// </summary>
        public string Url { get; private set; }

        public void LoadUri(string uri)
        {
            Url = uri;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Url ?? string.Empty, Font, ClientRectangle, ForeColor, TextFormatFlags.WordBreak);
        }
    }
}
