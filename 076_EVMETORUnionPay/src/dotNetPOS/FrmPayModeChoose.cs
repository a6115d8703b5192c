using System;
using System.Drawing;
using System.Windows.Forms;

namespace dotNetPOS
{
    /// <summary>
    /// 交易方式选择：银行卡（bankNo 为 cardValue）或扫码支付（扫入顾客付款码，bankNo 为 codePrefix + 付款码）；
    /// 未选择时 bankNo 为空
    /// </summary>
    public class FrmPayModeChoose : Form
    {
        public string bankNo = string.Empty;
        private readonly TextBox txtCode = new TextBox();

        protected FrmPayModeChoose(string cardValue, string codePrefix)
        {
            this.Text = "交易方式选择";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.KeyPreview = true;
            this.TopMost = true;
            this.ClientSize = new Size(360, 150);
            Button btnCard = new Button { Text = "银行卡(F1)", Location = new Point(20, 20), Size = new Size(150, 35) };
            Label lbl = new Label { Text = "扫码支付，请扫顾客付款码：", Location = new Point(20, 70), AutoSize = true };
            txtCode.Location = new Point(20, 95);
            txtCode.Width = 230;
            Button btnCode = new Button { Text = "确认(Enter)", Location = new Point(260, 93), Size = new Size(80, 26) };
            btnCard.Click += (s, e) => { bankNo = cardValue; this.Close(); };
            btnCode.Click += (s, e) =>
            {
                if (txtCode.Text.Trim().Length == 0)
                {
                    txtCode.Focus();
                    return;
                }
                bankNo = CodeValue(codePrefix, txtCode.Text.Trim());
                this.Close();
            };
            this.AcceptButton = btnCode;
            this.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.F1) btnCard.PerformClick();
                else if (e.KeyCode == Keys.Escape) { bankNo = string.Empty; this.Close(); }
            };
            this.Shown += (s, e) => txtCode.Focus();
            this.Controls.AddRange(new Control[] { btnCard, lbl, txtCode, btnCode });
        }

        /// <summary>
        /// 扫码支付的返回值
        /// </summary>
        protected virtual string CodeValue(string codePrefix, string code)
        {
            return codePrefix + code;
        }
    }

    /// <summary>
    /// 银行卡为 "银行卡01"，扫码为 "POS/付款码"
    /// </summary>
    public class FrmBankchoose064 : FrmPayModeChoose
    {
        public FrmBankchoose064() : base("银行卡01", "POS/") { }
    }

    /// <summary>
    /// 银行卡为 "普通支付01"，扫码为 "扫码支付/付款码"
    /// </summary>
    public class FrmBankchoose029 : FrmPayModeChoose
    {
        public FrmBankchoose029() : base("普通支付01", "扫码支付/") { }
    }

    /// <summary>
    /// 银行卡为 "银行卡"，扫码按付款码类型为 "WX/付款码"（微信）、"ZF/付款码"（支付宝）或 "YL/付款码"（银联等）
    /// </summary>
    public class FrmBankchoose073 : FrmPayModeChoose
    {
        public FrmBankchoose073() : base("银行卡", string.Empty) { }

        protected override string CodeValue(string codePrefix, string code)
        {
            string type = EVMETOR.UnionPay.Util.confirmPayType(code);
            return (type == "微信" ? "WX/" : type == "支付宝" ? "ZF/" : "YL/") + code;
        }
    }
}
