using System.ComponentModel;

namespace EVMETOR.Renbenor.ExControls
{
    /// <summary>
    /// The forms name this control here; it is EVMETOR.Win.Controls.LabelEx, joined by inheritance.
    /// </summary>
    public class LabelEx : EVMETOR.Win.Controls.LabelEx
    {
        public LabelEx()
        {
        }

        public LabelEx(IContainer container)
            : this()
        {
            container.Add(this);
        }
    }
}
