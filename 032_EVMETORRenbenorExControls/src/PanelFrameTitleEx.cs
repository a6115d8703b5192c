using System.ComponentModel;

namespace EVMETOR.Renbenor.ExControls
{
    /// <summary>
    /// The forms name this control here; it is EVMETOR.Win.Controls.PanelFrameTitleEx, joined by inheritance.
    /// </summary>
    public class PanelFrameTitleEx : EVMETOR.Win.Controls.PanelFrameTitleEx
    {
        public PanelFrameTitleEx()
        {
        }

        public PanelFrameTitleEx(IContainer container)
            : this()
        {
            container.Add(this);
        }
    }
}
