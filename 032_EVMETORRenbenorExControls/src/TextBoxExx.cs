using System.ComponentModel;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.ExControls
{
    /// <summary>
    /// The card-number box of the till's member and serial-number dialogs; the designer hands it
    /// the form's component container.
    /// </summary>
    public class TextBoxExx : TextBox
    {
        public TextBoxExx()
        {
        }

        public TextBoxExx(IContainer container)
            : this()
        {
            container.Add(this);
        }
    }
}
