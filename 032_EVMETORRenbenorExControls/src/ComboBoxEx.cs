using System.ComponentModel;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.ExControls
{
    /// <summary>
    /// The forms' ComboBox; the designer hands it the form's component container.
    /// </summary>
    public class ComboBoxEx : ComboBox
    {
        public ComboBoxEx()
        {
        }

        public ComboBoxEx(IContainer container)
            : this()
        {
            container.Add(this);
        }
    }
}
