using System.ComponentModel;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.ExControls
{
    /// <summary>
    /// The forms' GroupBox; the designer hands it the form's component container.
    /// </summary>
    public class GroupBoxEx : GroupBox
    {
        public GroupBoxEx()
        {
        }

        public GroupBoxEx(IContainer container)
            : this()
        {
            container.Add(this);
        }
    }
}
