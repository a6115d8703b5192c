using System;
using System.Drawing;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.ICBCMis;

namespace Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment
{
    /// <summary>
    /// 工行聚合支付：经工行收银终端（ICBCMIS）收款；录入顾客付款码时扫码消费，否则刷卡消费；终端拒绝时提示并留在窗口
    /// </summary>
    public class FrmICBC : FrmPayBase
    {
        public Label lblAmount = new Label();
        public TextBox txtQRCode = new TextBox();
        public Label lblNote = new Label();
        public Button btnConfirm = new Button();
        public Button btnCancel = new Button();

        public FrmICBC()
        {
            this.Size = new Size(480, 300);
            Label title = new Label();
            title.Text = "工行聚合支付";
            title.Font = new Font("微软雅黑", 16F);
            title.SetBounds(20, 15, 420, 36);
            lblAmount.Font = new Font("微软雅黑", 14F);
            lblAmount.SetBounds(20, 60, 420, 30);
            Label label = new Label();
            label.Text = "付款码";
            label.SetBounds(20, 109, 90, 30);
            txtQRCode.Font = new Font("微软雅黑", 14F);
            txtQRCode.SetBounds(115, 105, 320, 34);
            lblNote.ForeColor = Color.Red;
            lblNote.SetBounds(20, 150, 420, 40);
            btnConfirm.Text = "确认";
            btnConfirm.SetBounds(200, 200, 110, 44);
            btnConfirm.Click += (s, e) => Save();
            btnCancel.Text = "取消";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(320, 200, 110, 44);
            contentPanel.Controls.AddRange(new Control[] { title, lblAmount, label, txtQRCode, lblNote, btnConfirm, btnCancel });
            this.AcceptButton = btnConfirm;
            this.CancelButton = btnCancel;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            lblAmount.Text = "支付金额：" + PayAmount.ToString("0.##");
        }

        /// <summary>
        /// 经终端收取 PayAmount；成功时记下终端的交易号、参考号、终端号与实扣金额
        /// </summary>
        public void Save()
        {
            if (PayAmount <= 0)
            {
                lblNote.Text = "提示：支付金额必须大于0！";
                return;
            }
            string qrCode = txtQRCode.Text.Trim();
            InputModel input = new InputModel()
            {
                posid = SysEnvironment.LoginData?.OperatorData?.ClientCode,
                operid = SysEnvironment.LoginData?.OperatorData?.UserId.ToString(),
                trans = string.IsNullOrEmpty(qrCode) ? TransType.Consumption : TransType.QR_Code_Consumption,
                amount = PayAmount,
                QRCode = qrCode,
                Order = SaleOrder?.OrderNo
            };
            OutputModel output;
            int code;
            try
            {
                output = ICBCMisPInvoke.BankTrans(input, out code);
            }
            catch (Exception ex)
            {
                lblNote.Text = "工行支付失败：" + ex.Message;
                return;
            }
            if (code != 0 || (output.resp_code ?? "").Trim().TrimStart('0') != "")
            {
                lblNote.Text = "工行支付失败：" + output.resp_chin;
                return;
            }
            if (output.realAmount.HasValue && output.realAmount.Value > 0)
            {
                PayAmount = output.realAmount.Value;
            }
            TradeNo = output.QRTradeNo;
            QRCode = string.IsNullOrEmpty(qrCode) ? output.card_no : qrCode;
            ReferenceNo = output.reference;
            TerminalNo = output.TerNo;
            Memo = output.resp_chin;
            DialogResult = DialogResult.OK;
        }
    }
}
