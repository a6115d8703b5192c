using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Pay-mode chooser of the card adapters. Without an argument (adapter 037) it offers normal
    /// or points consumption ("普通消费01", "积分消费02"). With the pay flag (adapters 371, 372) it
    /// offers a bank card ("银行卡") or a scanned pay code ("扫码", code in QrCode). The caller
    /// reads bankNo after the dialog closes; Escape leaves bankNo and QrCode empty.
    /// </summary>
    public class FrmBankchoose : Form
    {
        public string bankNo = "";
        public string QrCode = "";

        private readonly RadioButton[] _modes;
        private readonly TextBox txtQRCode = new TextBox();

        public FrmBankchoose()
            : this(new[] { "普通消费01", "积分消费02" }, false)
        {
        }

        public FrmBankchoose(bool isPay)
            : this(new[] { "银行卡", "扫码" }, isPay)
        {
        }

        private FrmBankchoose(string[] modes, bool withCode)
        {
            Text = "选择交易方式";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            KeyPreview = true;
            ClientSize = new Size(300, 90 + modes.Length * 30);
            _modes = new RadioButton[modes.Length];
            for (int i = 0; i < modes.Length; i++)
            {
                _modes[i] = new RadioButton { Text = "F" + (i + 1) + " " + modes[i], Tag = modes[i], Location = new Point(20, 12 + i * 30), Size = new Size(260, 24) };
                Controls.Add(_modes[i]);
            }
            _modes[0].Checked = true;
            int y = 12 + modes.Length * 30;
            txtQRCode.Location = new Point(20, y);
            txtQRCode.Size = new Size(260, 22);
            txtQRCode.Visible = withCode;
            Controls.Add(txtQRCode);
            Button btnEnter = new Button { Text = "确定", Location = new Point(110, y + 32) };
            Button btnEsc = new Button { Text = "取消", Location = new Point(200, y + 32) };
            btnEnter.Click += (s, e) => Choose();
            btnEsc.Click += (s, e) => Cancel();
            Controls.Add(btnEnter);
            Controls.Add(btnEsc);
            KeyDown += FrmBankchoose_KeyDown;
        }

        private void FrmBankchoose_KeyDown(object sender, KeyEventArgs e)
        {
            int index = e.KeyCode - Keys.F1;
            if (index >= 0 && index < _modes.Length)
            {
                _modes[index].Checked = true;
                if (txtQRCode.Visible) txtQRCode.Focus();
            }
            else if (e.KeyCode == Keys.Enter)
            {
                Choose();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                Cancel();
            }
        }

        private void Choose()
        {
            foreach (RadioButton mode in _modes)
            {
                if (!mode.Checked) continue;
                string chosen = (string)mode.Tag;
                // A scanned pay code is needed for every mode of the pay list but the bank card.
                if (txtQRCode.Visible && chosen != "银行卡")
                {
                    if (txtQRCode.Text.Trim().Length == 0)
                    {
                        MessageBox.Show("请扫付款码!", "银联接口");
                        txtQRCode.Focus();
                        return;
                    }
                    QrCode = txtQRCode.Text.Trim();
                }
                bankNo = chosen;
                Close();
                return;
            }
            MessageBox.Show("请选择交易方式！", "银联接口");
        }

        private void Cancel()
        {
            bankNo = string.Empty;
            QrCode = string.Empty;
            Close();
        }
    }
}
