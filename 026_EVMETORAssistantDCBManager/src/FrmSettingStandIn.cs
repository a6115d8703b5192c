using System.Windows.Forms;

namespace EVMETOR.Assistant.DCBManager
{
    /// <summary>
    /// Stand-in for the monitor's settings dialogs: their own layout and settings are not in the source;
    /// FrmDCBMain only opens them modally, so each shows its title and closes.
    /// </summary>
    public class FrmSettingStandIn : Form
    {
        public FrmSettingStandIn(string _title)
        {
            Text = _title;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(320, 160);
            var btnClose = new Button { Text = "关闭", DialogResult = DialogResult.Cancel, Size = new System.Drawing.Size(90, 32) };
            btnClose.Location = new System.Drawing.Point(ClientSize.Width - btnClose.Width - 12, ClientSize.Height - btnClose.Height - 12);
            Controls.Add(btnClose);
            CancelButton = btnClose;
        }
    }
}
