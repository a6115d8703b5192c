using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 扫码支付（接口125/218）：显示金额，收款时扫入顾客付款码，确定后由 FrmWaitFlb125 发起交易；
    /// 金额为负时为退款，不需付款码。交易结果由 FrmWaitFlb125 写入 bankinfos.ini
    /// </summary>
    public class FrmPayFlb125 : Form
    {
        private readonly decimal _amount;
        private readonly TextBox txtPayCode = new TextBox();
        private readonly Button btnOk = new Button { Text = "确定" };
        private readonly Button btnCancel = new Button { Text = "取消" };

        public FrmPayFlb125(decimal amount)
        {
            _amount = amount;
            this.Text = amount > 0 ? "扫码支付" : "扫码退款";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ClientSize = new Size(340, 150);
            this.Controls.Add(new Label { Text = "金  额：" + Math.Abs(amount).ToString("0.00"), Location = new Point(30, 22), AutoSize = true });
            this.Controls.Add(new Label { Text = "付款码：", Location = new Point(30, 60), AutoSize = true });
            txtPayCode.Location = new Point(100, 56);
            txtPayCode.Width = 200;
            txtPayCode.Enabled = amount > 0;
            btnOk.Location = new Point(130, 100);
            btnCancel.Location = new Point(220, 100);
            btnOk.Click += btnOk_Click;
            btnCancel.Click += (s, e) => this.Close();
            this.Controls.AddRange(new Control[] { txtPayCode, btnOk, btnCancel });
            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string payCode = txtPayCode.Text.Trim();
            if (_amount > 0 && payCode.Length < 2)
            {
                MessageBox.Show("请扫入付款码！", "提示");
                txtPayCode.Focus();
                return;
            }
            ShowWait(payCode, _amount.ToString());
            this.Close();
        }

        /// <summary>
        /// 打开发起交易的等待窗体（接口225 为 FrmWaitFlb225）
        /// </summary>
        protected virtual void ShowWait(string payCode, string amount)
        {
            using (FrmWaitFlb125 wait = new FrmWaitFlb125(payCode, amount))
            {
                wait.ShowDialog();
            }
        }
    }
}
