using System.ComponentModel;

namespace EVMETOR.Renbenor.ExControls
{
    /// <summary>
    /// The forms name this control here; it is EVMETOR.Win.Controls.ButtonForPos, joined by inheritance.
    /// </summary>
    public class ButtonForPos : EVMETOR.Win.Controls.ButtonForPos
    {
        public ButtonForPos()
        {
        }

        public ButtonForPos(IContainer container)
            : this()
        {
            container.Add(this);
        }
    }
}
