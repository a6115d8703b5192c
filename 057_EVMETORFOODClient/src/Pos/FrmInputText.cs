using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Client.Pos
{
    /// <summary>
    /// A plain text entry (the micro-order query's key button): OK hands the text back as
    /// InputText; Esc or Cancel leaves IsCancel true.
    /// </summary>
    public class FrmInputText : Form
    {
        private readonly TextBox txtInput = new TextBox();

        public FrmInputText()
        {
            IsCancel = true;
            Text = "输入";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(320, 90);
            txtInput.Location = new Point(20, 15);
            txtInput.Size = new Size(280, 21);
            Button btnOK = new Button { Text = "确定(&O)", Location = new Point(130, 52) };
            Button btnCancel = new Button { Text = "取消(&C)", Location = new Point(220, 52), DialogResult = DialogResult.Cancel };
            btnOK.Click += (s, e) =>
            {
                IsCancel = false;
                Close();
            };
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { txtInput, btnOK, btnCancel });
        }

        public bool IsCancel { get; private set; }

        public string InputText
        {
            get { return txtInput.Text.Trim(); }
        }
    }
}
