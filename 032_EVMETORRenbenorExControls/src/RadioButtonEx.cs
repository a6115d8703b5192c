using System.ComponentModel;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.ExControls
{
    /// <summary>
    /// The forms' RadioButton; the designer hands it the form's component container.
    /// </summary>
    public class RadioButtonEx : RadioButton
    {
        public RadioButtonEx()
        {
        }

        public RadioButtonEx(IContainer container)
            : this()
        {
            container.Add(this);
        }
    }
}
