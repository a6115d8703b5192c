using System.Drawing;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment
{
    /// <summary>
    /// 自定义支付：录入支付金额（不超过未付金额）、交易号与备注
    /// </summary>
    public class FrmNewCustom : FrmPayBase
    {
        public Label lblTitle = new Label();
        public TextBox txtPayAmount = new TextBox();
        public TextBox txtTradeNo = new TextBox();
        public TextBox txtMemo = new TextBox();
        public Label lblNote = new Label();
        public Button btnConfirm = new Button();
        public Button btnCancel = new Button();

        public FrmNewCustom()
        {
            this.Size = new Size(480, 380);
            lblTitle.Font = new Font("微软雅黑", 16F);
            lblTitle.SetBounds(20, 15, 420, 36);
            lblNote.ForeColor = Color.Red;
            lblNote.SetBounds(20, 245, 420, 24);
            btnConfirm.Text = "确认";
            btnConfirm.SetBounds(200, 280, 110, 44);
            btnConfirm.Click += (s, e) => Save();
            btnCancel.Text = "取消";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(320, 280, 110, 44);
            contentPanel.Controls.AddRange(new Control[] { lblTitle, lblNote, btnConfirm, btnCancel });
            AddField("支付金额", txtPayAmount, 70);
            AddField("交易号", txtTradeNo, 125);
            AddField("备注", txtMemo, 180);
            this.AcceptButton = btnConfirm;
            this.CancelButton = btnCancel;
        }

        private void AddField(string _text, TextBox _box, int _top)
        {
            Label label = new Label();
            label.Text = _text;
            label.SetBounds(20, _top + 4, 90, 30);
            _box.Font = new Font("微软雅黑", 14F);
            _box.SetBounds(115, _top, 320, 34);
            contentPanel.Controls.Add(label);
            contentPanel.Controls.Add(_box);
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            lblTitle.Text = PayModeCode;
            txtPayAmount.Text = MaxAmount.ToString("0.##");
            txtPayAmount.SelectAll();
        }

        /// <summary>
        /// 确认支付：金额须大于0且不超过未付金额
        /// </summary>
        public void Save()
        {
            decimal amount;
            if (!decimal.TryParse(txtPayAmount.Text.Trim(), out amount) || amount <= 0)
            {
                lblNote.Text = "提示：请输入正确的支付金额！";
                return;
            }
            if (amount > MaxAmount)
            {
                lblNote.Text = string.Format("提示：支付金额不能大于未付金额[{0}]！", MaxAmount.ToString("0.##"));
                return;
            }
            lblNote.Text = "";
            PayAmount = amount;
            TradeNo = txtTradeNo.Text.Trim();
            Memo = txtMemo.Text.Trim();
            DialogResult = DialogResult.OK;
        }
    }
}
