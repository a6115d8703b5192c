using System;
using System.Windows.Forms;

namespace EVMETOR.Assistant.DCBManager
{
    /// <summary>
    /// 临时菜类别及厨打设置: stand-in dialog. The form's own layout and settings are not in the source; FrmDCBMain
    /// only opens it modally, so it shows its title and closes.
    /// </summary>
    public class FrmTmpDishSetting : Form
    {
        public FrmTmpDishSetting()
        {
            Text = "临时菜类别及厨打设置";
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
