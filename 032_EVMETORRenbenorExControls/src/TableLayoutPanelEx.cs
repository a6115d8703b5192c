using System.ComponentModel;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.ExControls
{
    /// <summary>
    /// The forms' TableLayoutPanel; the designer hands it the form's component container.
    /// </summary>
    public class TableLayoutPanelEx : TableLayoutPanel
    {
        public TableLayoutPanelEx()
        {
        }

        public TableLayoutPanelEx(IContainer container)
            : this()
        {
            container.Add(this);
        }
    }
}
