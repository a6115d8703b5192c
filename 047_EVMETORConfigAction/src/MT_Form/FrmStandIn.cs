using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.ConfigAction.MT_Form
{
    /// <summary>
    /// Stand-in for the store dialogs that are not in the source: their callers only open them, so each
    /// shows its title and closes without a result.
    /// </summary>
    public class FrmStandIn : Form
    {
        public FrmStandIn(string _title)
        {
            Text = _title;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(320, 160);
            var btnClose = new Button { Text = "关闭", DialogResult = DialogResult.Cancel, Size = new Size(90, 32) };
            btnClose.Location = new Point(ClientSize.Width - btnClose.Width - 12, ClientSize.Height - btnClose.Height - 12);
            Controls.Add(btnClose);
            CancelButton = btnClose;
        }
    }
}
