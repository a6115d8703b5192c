using System.Drawing;
using System.Windows.Forms;

namespace JalviNo.Dinner.WCT3.Client
{
    /// <summary>
    /// 快捷设置向导: shown at start while the shop has no quick setup stored; it points at the
    /// guide page of the main window (OnlineViewType.Guide).
    /// </summary>
    public class GuideDialog : Form
    {
        public GuideDialog()
        {
            Text = "快捷设置";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(340, 130);
            Controls.Add(new Label { Text = "门店尚未完成快捷设置，请在助手主界面的“新手引导”中完成设置。", Location = new Point(20, 20), Size = new Size(300, 50) });
            var btnOk = new Button { Text = "确定", Location = new Point(130, 85), Width = 80, DialogResult = DialogResult.OK };
            Controls.Add(btnOk);
            AcceptButton = btnOk;
        }
    }
}
