using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalriNex
{
    /// <summary>
    /// 扫码支付窗口：有退款金额时直接退款；否则顾客出示付款码，扫入（回车）后条码支付。
    /// 结果写进调用方的 rt；失败时显示原因，可重扫或取消。
    /// </summary>
    public class FrmMain : Form
    {
        /// <summary>最近一笔交易的支付方式（等待窗口查询到后写入）</summary>
        public static string _EvmetorMobilePayWay;

        private readonly ZalreNoInfo payinfo;
        private readonly PayReturnToProduct rt;
        private readonly TextBox txtAuthCode = new TextBox();
        private readonly Label lblMsg = new Label();
        private readonly Button btnCancel = new Button();

        public FrmMain(ZalreNoInfo payinfo, PayReturnToProduct rt)
        {
            this.payinfo = payinfo;
            this.rt = rt;
            Text = payinfo.order_title;
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(420, 200);
            TopMost = true;
            Label lblAmount = new Label { Location = new Point(20, 15), AutoSize = true, Font = new Font(Font.FontFamily, 14f),
                Text = (string.IsNullOrEmpty(payinfo.refund_amount) ? "付款金额：" + payinfo.total_amount : "退款金额：" + payinfo.refund_amount) };
            Label lblCode = new Label { Location = new Point(20, 55), AutoSize = true, Text = "请扫描顾客付款码：" };
            txtAuthCode.Location = new Point(20, 78);
            txtAuthCode.Width = 380;
            txtAuthCode.KeyDown += TxtAuthCode_KeyDown;
            lblMsg.Location = new Point(20, 110);
            lblMsg.Size = new Size(380, 40);
            lblMsg.ForeColor = Color.Red;
            btnCancel.Text = "取消";
            btnCancel.Location = new Point(320, 160);
            btnCancel.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { lblAmount, lblCode, txtAuthCode, lblMsg, btnCancel });
            Shown += FrmMain_Shown;
        }

        private void FrmMain_Shown(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(payinfo.refund_amount))
            {
                txtAuthCode.Focus();
                // A caller that already holds the scanned code asks (BarcodeAutoEnter "1") to have it entered at once.
                if (payinfo.BarcodeAutoEnter == "1" && !string.IsNullOrEmpty(payinfo.auth_code))
                {
                    txtAuthCode.Text = payinfo.auth_code;
                    TxtAuthCode_KeyDown(txtAuthCode, new KeyEventArgs(Keys.Enter));
                }
                return;
            }
            txtAuthCode.Enabled = false;
            lblMsg.Text = "正在退款…";
            Refresh();
            new PayMain().RefundNoUI(payinfo, rt);
            if (rt.tradeflag == 1)
            {
                Close();
                return;
            }
            lblMsg.Text = rt.msg;
        }

        private void TxtAuthCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter || txtAuthCode.Text.Trim().Length == 0)
            {
                return;
            }
            payinfo.auth_code = MU.ToBj(txtAuthCode.Text.Trim());
            lblMsg.Text = "正在支付…";
            Refresh();
            new PayMain().BarcodePay(payinfo, rt);
            if (rt.tradeflag == 1)
            {
                Close();
                return;
            }
            lblMsg.Text = rt.msg;
            txtAuthCode.SelectAll();
        }
    }

    /// <summary>核销窗口：输入订单号，查询该单的支付结果（写进 rt）</summary>
    public class FrmVerification : Form
    {
        public FrmVerification(ZalreNoInfo payinfo, PayReturnToProduct rt)
        {
            Text = "核销";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 130);
            TextBox txtNo = new TextBox { Location = new Point(20, 20), Width = 320 };
            Label lblMsg = new Label { Location = new Point(20, 50), Size = new Size(320, 36) };
            Button btnOk = new Button { Text = "确定", Location = new Point(180, 92) };
            Button btnCancel = new Button { Text = "取消", Location = new Point(265, 92) };
            btnOk.Click += (s, e) =>
            {
                payinfo.out_trade_no = txtNo.Text.Trim();
                new PayMain().OrderQuery(payinfo, rt);
                if (rt.tradeflag == 1)
                {
                    Close();
                    return;
                }
                lblMsg.Text = rt.msg;
            };
            btnCancel.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { txtNo, lblMsg, btnOk, btnCancel });
        }
    }
}
