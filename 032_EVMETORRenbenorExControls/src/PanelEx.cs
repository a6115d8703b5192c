using System.ComponentModel;

namespace EVMETOR.Renbenor.ExControls
{
    /// <summary>
    /// The forms name this control here; it is EVMETOR.ExControls.PanelEx, joined by inheritance.
    /// </summary>
    public class PanelEx : EVMETOR.ExControls.PanelEx
    {
        public PanelEx()
        {
        }

        public PanelEx(IContainer container)
            : this()
        {
            container.Add(this);
        }
    }
}
