using System.ComponentModel;

namespace EVMETOR.Renbenor.ExControls
{
    /// <summary>
    /// The forms name this control here; it is Microsoft.WinControls.Default.Buttons.ButtonEx, joined by inheritance.
    /// </summary>
    public class ButtonEx : Microsoft.WinControls.Default.Buttons.ButtonEx
    {
        public ButtonEx()
        {
        }

        public ButtonEx(IContainer container)
            : this()
        {
            container.Add(this);
        }
    }
}
