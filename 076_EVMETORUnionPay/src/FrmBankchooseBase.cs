using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// What the pay-mode choosers of the card adapters share (FrmBankchoose and the
    /// FrmBankchooseNNN built on it): a list of modes picked with the mouse or F1..Fn, a
    /// pay-code box and a coupon box for the modes that need them, Enter to confirm and Escape to
    /// cancel. The adapter reads bankNo (empty when cancelled), QrCode and Prefer after the dialog
    /// closes.
    /// </summary>
    public class FrmBankchooseBase : Form
    {
        public string bankNo = "";
        public string QrCode = "";
        public string Prefer = "";

        /// <summary>
        /// One mode: its label, the bankNo it gives, whether it needs a scanned pay code or a
        /// coupon, and whether the pay code is appended to bankNo as "bankNo/code".
        /// </summary>
        protected class PayMode
        {
            public string Label;
            public string Value;
            public bool NeedsCode;
            public bool NeedsCoupon;
            public bool CodeInValue;
        }

        private readonly PayMode[] _modes;
        private readonly RadioButton[] _buttons;
        private readonly TextBox txtQRCode = new TextBox();
        private readonly TextBox txtPrefer = new TextBox();

        protected FrmBankchooseBase(params PayMode[] modes)
        {
            _modes = modes;
            Text = "选择交易方式";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            KeyPreview = true;
            ClientSize = new Size(320, 130 + modes.Length * 30);
            _buttons = new RadioButton[modes.Length];
            for (int i = 0; i < modes.Length; i++)
            {
                _buttons[i] = new RadioButton { Text = "F" + (i + 1) + " " + modes[i].Label, Location = new Point(20, 12 + i * 30), Size = new Size(280, 24) };
                _buttons[i].CheckedChanged += (s, e) => Enable();
                Controls.Add(_buttons[i]);
            }
            int y = 12 + modes.Length * 30;
            Controls.Add(new Label { Text = "付款码", Location = new Point(20, y + 3), AutoSize = true });
            txtQRCode.Location = new Point(80, y);
            txtQRCode.Size = new Size(220, 22);
            Controls.Add(txtQRCode);
            Controls.Add(new Label { Text = "优惠券", Location = new Point(20, y + 33), AutoSize = true });
            txtPrefer.Location = new Point(80, y + 30);
            txtPrefer.Size = new Size(220, 22);
            Controls.Add(txtPrefer);
            Button btnEnter = new Button { Text = "确定", Location = new Point(130, y + 65) };
            Button btnEsc = new Button { Text = "取消", Location = new Point(220, y + 65) };
            btnEnter.Click += (s, e) => Choose();
            btnEsc.Click += (s, e) => Cancel();
            Controls.Add(btnEnter);
            Controls.Add(btnEsc);
            KeyDown += FrmBankchooseBase_KeyDown;
            _buttons[0].Checked = true;
            Enable();
        }

        private PayMode Current
        {
            get
            {
                for (int i = 0; i < _buttons.Length; i++)
                {
                    if (_buttons[i].Checked) return _modes[i];
                }
                return null;
            }
        }

        private void Enable()
        {
            PayMode mode = Current;
            txtQRCode.Enabled = mode != null && mode.NeedsCode;
            txtPrefer.Enabled = mode != null && mode.NeedsCoupon;
        }

        private void FrmBankchooseBase_KeyDown(object sender, KeyEventArgs e)
        {
            int index = e.KeyCode - Keys.F1;
            if (index >= 0 && index < _buttons.Length)
            {
                _buttons[index].Checked = true;
                if (_modes[index].NeedsCoupon) txtPrefer.Focus();
                else if (_modes[index].NeedsCode) txtQRCode.Focus();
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
            PayMode mode = Current;
            if (mode == null)
            {
                MessageBox.Show("请选择交易方式！", "银联接口");
                return;
            }
            if (mode.NeedsCoupon && txtPrefer.Text.Trim().Length == 0)
            {
                MessageBox.Show("请扫优惠券!", "银联接口");
                txtPrefer.Focus();
                return;
            }
            if (mode.NeedsCode && txtQRCode.Text.Trim().Length == 0)
            {
                MessageBox.Show("请扫付款码!", "银联接口");
                txtQRCode.Focus();
                return;
            }
            QrCode = mode.NeedsCode ? txtQRCode.Text.Trim() : string.Empty;
            Prefer = mode.NeedsCoupon ? txtPrefer.Text.Trim() : string.Empty;
            bankNo = mode.CodeInValue ? mode.Value + "/" + QrCode : mode.Value;
            Close();
        }

        private void Cancel()
        {
            bankNo = string.Empty;
            QrCode = string.Empty;
            Prefer = string.Empty;
            Close();
        }
    }
}
