using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Base;

namespace Evmetor.Client.WinApps.POS.SysBase.Child.Refund
{
    /// <summary>
    /// 退款原因：从预设原因（RefundDescriptionNote）中选择，或录入说明
    /// </summary>
    public class FrmRefundDescription : FlatDialogBase
    {
        public TextBox txtDescription = new TextBox();
        public RefundDescriptionNote noteView;
        public Button btnConfirm = new Button();
        public Button btnCancel = new Button();

        public FrmRefundDescription()
        {
            this.Size = new Size(640, 480);
            txtDescription.SetBounds(20, 20, 580, 30);
            noteView = new RefundDescriptionNote(this);
            noteView.SetBounds(20, 60, 580, 300);
            btnConfirm.Text = "确认";
            btnConfirm.DialogResult = DialogResult.OK;
            btnConfirm.SetBounds(360, 380, 110, 44);
            btnCancel.Text = "取消";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(490, 380, 110, 44);
            contentPanel.Controls.AddRange(new Control[] { txtDescription, noteView, btnConfirm, btnCancel });
            this.AcceptButton = btnConfirm;
            this.CancelButton = btnCancel;
        }
    }
}
