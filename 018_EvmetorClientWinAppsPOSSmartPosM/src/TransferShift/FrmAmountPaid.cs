using System.Drawing;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.TransferShift
{
    /// <summary>
    /// 交班实收金额：收银员点交的现金金额与备注。金额须为不小于 0 的数字，否则提示并留在窗体上。
    /// </summary>
    public class FrmAmountPaid : FrmConfirmDialog
    {
        public TextBox txtAmount = new TextBox();
        public TextBox txtMemo = new TextBox();

        public FrmAmountPaid()
        {
            Prompt = "请输入实收金额";
            lblPrompt.Dock = DockStyle.Top;
            lblPrompt.Height = 50;
            txtMemo.Dock = DockStyle.Top;
            txtAmount.Dock = DockStyle.Top;
            txtAmount.Font = txtMemo.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Controls.Add(txtMemo);
            this.Controls.Add(txtAmount);
            // Top-docked controls stack from the back: the amount sits under the prompt, the memo under it.
            txtAmount.BringToFront();
            txtMemo.BringToFront();
            lblNote.ForeColor = Color.Red;
            Note = "";
            this.Height = 300;
            btnConfirm.DialogResult = DialogResult.None;
            btnConfirm.Click += btnConfirm_click;
        }

        /// <summary>实收金额</summary>
        public decimal OperAmountPaid { get; private set; }

        /// <summary>备注</summary>
        public string Memo { get { return txtMemo.Text.Trim(); } }

        private void btnConfirm_click(object sender, System.EventArgs e)
        {
            decimal amount;
            if (!decimal.TryParse(txtAmount.Text.Trim(), out amount) || amount < 0)
            {
                Note = "请输入正确的实收金额";
                txtAmount.Focus();
                return;
            }
            OperAmountPaid = amount;
            this.DialogResult = DialogResult.OK;
        }
    }
}
