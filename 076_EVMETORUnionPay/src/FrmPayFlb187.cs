using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 扫码支付（接口187）：显示金额，扫入顾客付款码，确定后由 FrmWaitFlb187 发起交易；
    /// RetInfo 为 FrmWaitFlb187 的结果（未扫码或取消时 status 为 "03"）
    /// </summary>
    public class FrmPayFlb187 : Form
    {
        public SelreNorMis.RetParam RetInfo = new SelreNorMis.RetParam { status = "03", Msg = "取消交易" };

        private readonly BankParm _input;
        private readonly TextBox txtPayCode = new TextBox();
        private readonly Button btnOk = new Button { Text = "确定" };
        private readonly Button btnCancel = new Button { Text = "取消" };

        public FrmPayFlb187(BankParm input)
        {
            _input = input;
            this.Text = "扫码支付";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ClientSize = new Size(340, 150);
            this.Controls.Add(new Label { Text = "金  额：" + Math.Abs(input.Amount).ToString("0.00"), Location = new Point(30, 22), AutoSize = true });
            this.Controls.Add(new Label { Text = "付款码：", Location = new Point(30, 60), AutoSize = true });
            txtPayCode.Location = new Point(100, 56);
            txtPayCode.Width = 200;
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
            if (payCode.Length < 2)
            {
                MessageBox.Show("请扫入付款码！", "提示");
                txtPayCode.Focus();
                return;
            }
            ShowWait(_input, payCode);
            this.Close();
        }

        /// <summary>
        /// 打开发起交易的等待窗体（接口159 为 FrmWaitFlb159）
        /// </summary>
        protected virtual void ShowWait(BankParm input, string payCode)
        {
            using (FrmWaitFlb187 wait = new FrmWaitFlb187(input, payCode))
            {
                wait.ShowDialog();
                RetInfo = wait.Ret;
            }
        }
    }
}
