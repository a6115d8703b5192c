using System.ComponentModel;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.ExControls
{
    /// <summary>
    /// The forms' ToolStrip; the designer hands it the form's component container.
    /// </summary>
    public class ToolStripEx : ToolStrip
    {
        public ToolStripEx()
        {
        }

        public ToolStripEx(IContainer container)
            : this()
        {
            container.Add(this);
        }
    }
}
