using System.ComponentModel;

namespace EVMETOR.Renbenor.ExControls
{
    /// <summary>
    /// The member-card number box of the card dialogs (FrmInputVip, FrmSavPay, FrmSerialInput): a
    /// TextBoxEx, added to the form's components.
    /// </summary>
    public class TextBoxExx : TextBoxEx
    {
        public TextBoxExx()
        {
        }

        public TextBoxExx(IContainer container)
            : base(container)
        {
        }
    }
}
