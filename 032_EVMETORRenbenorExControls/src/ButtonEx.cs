using System.ComponentModel;
using System.Drawing;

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

        /// <summary>
        /// The forms set ForeColor to Transparent, which hides the stock Button caption; this
        /// button draws its caption itself, in the control text colour then.
        /// </summary>
        public override Color ForeColor
        {
            get { return base.ForeColor.A == 0 ? SystemColors.ControlText : base.ForeColor; }
            set { base.ForeColor = value; }
        }
    }
}
