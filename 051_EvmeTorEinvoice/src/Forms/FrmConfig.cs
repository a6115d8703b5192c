using System;
using System.Drawing;
using System.Windows.Forms;
using EvmeTor.Einvoice.FP;

namespace EvmeTor.Einvoice.Forms
{
    /// <summary>
    /// Settings dialog of one e-invoice platform (call type 1). For "诺诺" it edits the seller
    /// fields of EinvoiceModel (Config.SaveNNSetting), for any other platform (石基) the enterprise
    /// id, check word, database name and lock number (Config.SaveSetting). Save closes it with
    /// DialogResult.Yes, which the caller reports as done; Clear empties the stored values.
    /// </summary>
    public class FrmConfig : Form
    {
        private readonly bool _isNN;
        private readonly TextBox[] _boxes;
        private readonly Button btnSave = new Button();
        private readonly Button btnClear = new Button();
        private readonly Button btnCancel = new Button();

        public FrmConfig(string einvoiceName)
        {
            _isNN = einvoiceName == "诺诺";
            string[] labels;
            string[] values;
            if (_isNN)
            {
                EinvoiceModel m = EinvoiceModel.Instance;
                labels = new[] { "接口地址", "税号", "身份认证", "密钥", "地址", "电话", "银行账号" };
                values = new[] { m.ConAdd, m.RateNo, m.Identity, m.AppSecret, m.Address, m.Tel, m.BankNo };
            }
            else
            {
                Config c = Config.Instance;
                labels = new[] { "企业标识", "验证串", "数据库名", "软件锁编号" };
                values = new[] { c.EntId, c.CheckWord, c.InitialCatalog, c.SoftKeyCode };
            }

            Text = einvoiceName + " 电子发票设置";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(420, 60 + labels.Length * 32);
            _boxes = new TextBox[labels.Length];
            for (int i = 0; i < labels.Length; i++)
            {
                Controls.Add(new Label { Text = labels[i], Location = new Point(12, 15 + i * 32), Size = new Size(90, 22), TextAlign = ContentAlignment.MiddleRight });
                _boxes[i] = new TextBox { Text = values[i] ?? string.Empty, Location = new Point(110, 15 + i * 32), Size = new Size(295, 22) };
                Controls.Add(_boxes[i]);
            }
            int y = 20 + labels.Length * 32;
            btnSave.Text = "保存";
            btnSave.Location = new Point(150, y);
            btnSave.Click += btnSave_Click;
            btnClear.Text = "清除";
            btnClear.Location = new Point(235, y);
            btnClear.Click += btnClear_Click;
            btnCancel.Text = "取消";
            btnCancel.Location = new Point(320, y);
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { btnSave, btnClear, btnCancel });
            CancelButton = btnCancel;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (_isNN)
            {
                EinvoiceModel m = new EinvoiceModel
                {
                    ConAdd = _boxes[0].Text.Trim(),
                    RateNo = _boxes[1].Text.Trim(),
                    Identity = _boxes[2].Text.Trim(),
                    AppSecret = _boxes[3].Text.Trim(),
                    Address = _boxes[4].Text.Trim(),
                    Tel = _boxes[5].Text.Trim(),
                    BankNo = _boxes[6].Text.Trim()
                };
                Config.Instance.SaveNNSetting(m);
            }
            else
            {
                if (_boxes[0].Text.Trim().Length == 0 || _boxes[1].Text.Trim().Length == 0)
                {
                    MessageBox.Show("企业标识和验证串不能为空", Text);
                    return;
                }
                Config.Instance.SaveSetting(_boxes[0].Text.Trim(), _boxes[1].Text.Trim(), _boxes[2].Text.Trim(), _boxes[3].Text.Trim());
            }
            FPLog.Info("设置保存：" + Text);
            DialogResult = DialogResult.Yes;
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            if (_isNN)
            {
                Config.Instance.ClearNNSetting();
            }
            else
            {
                Config.Instance.ClearSetting();
            }
            foreach (TextBox box in _boxes)
            {
                box.Text = string.Empty;
            }
            if (_isNN)
            {
                _boxes[0].Text = EinvoiceModel.Instance.ConAdd;
            }
        }
    }
}
