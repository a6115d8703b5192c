using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.ConfigAction.MT_Form
{
    /// <summary>
    /// 设置订单接收地址: stand-in dialog. The form itself is not in the source and its caller only opens it,
    /// so it shows its title and closes without a result.
    /// </summary>
    public class FrmUploadUrl : Form
    {
        /// <summary>
        /// 主窗口的线上门店表
        /// </summary>
        public System.Data.DataTable _dt;

        public FrmUploadUrl()
        {
            Text = "设置订单接收地址";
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
