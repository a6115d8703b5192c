using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Asks the original transaction's reference number (adapter 030's refunds): the caption
    /// names the number asked; OK writes it into input.ReferenceNo, Cancel leaves it.
    /// </summary>
    public class FrmSysTranno : Form
    {
        public BankParm input;

        private readonly TextBox txtNo = new TextBox();

        public FrmSysTranno(string caption, BankParm input)
        {
            this.input = input;
            Text = caption;
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(300, 110);
            Controls.Add(new Label { Text = caption, Location = new Point(20, 24), AutoSize = true });
            txtNo.Location = new Point(20, 45);
            txtNo.Width = 260;
            Controls.Add(txtNo);
            Button btnOk = new Button { Text = "确定", Location = new Point(110, 75), DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "取消", Location = new Point(200, 75), DialogResult = DialogResult.Cancel };
            btnOk.Click += (s, e) => this.input.ReferenceNo = txtNo.Text.Trim();
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }
    }
}
