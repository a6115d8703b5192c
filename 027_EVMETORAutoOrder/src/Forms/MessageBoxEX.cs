using System.Windows.Forms;

namespace EVMETOR.AutoOrder.Forms
{
    /// <summary>
    /// The kiosk's message box: a prompt with an OK button, or with the buttons asked for.
    /// </summary>
    public static class MessageBoxEX
    {
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult Show(string text, MessageBoxButtons buttons)
        {
            return MessageBox.Show(text, "提示", buttons, MessageBoxIcon.Question);
        }
    }
}
