using System.Windows.Forms;

namespace EVMETOR.AutoOrder.Forms
{
    /// <summary>
    /// The kiosk's message box: a prompt with an OK button.
    /// </summary>
    public static class MessageBoxEX
    {
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
