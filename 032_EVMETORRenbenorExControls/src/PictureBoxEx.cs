using System.ComponentModel;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.ExControls
{
    /// <summary>
    /// The forms' PictureBox; the designer hands it the form's component container.
    /// </summary>
    public class PictureBoxEx : PictureBox
    {
        public PictureBoxEx()
        {
        }

        public PictureBoxEx(IContainer container)
            : this()
        {
            container.Add(this);
        }
    }
}
