using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 撤销/退货选择：当日交易撤销（Result 为 TransType.Cancel），其余为退货（TransType.Return）
    /// </summary>
    public class FrmDR : Form
    {
        public TransType Result = TransType.Return;

        public FrmDR(string bankName)
        {
            this.Text = bankName;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.KeyPreview = true;
            this.ClientSize = new Size(320, 120);
            Label lbl = new Label { Text = "请选择交易类型：", Location = new Point(20, 20), AutoSize = true };
            Button btnCancel = new Button { Text = "撤销(当日)(&1)", Location = new Point(30, 60), Size = new Size(120, 35) };
            Button btnReturn = new Button { Text = "退货(&2)", Location = new Point(170, 60), Size = new Size(120, 35) };
            btnCancel.Click += (s, e) => { Result = TransType.Cancel; this.Close(); };
            btnReturn.Click += (s, e) => { Result = TransType.Return; this.Close(); };
            this.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.D1 || e.KeyCode == Keys.NumPad1) btnCancel.PerformClick();
                else if (e.KeyCode == Keys.D2 || e.KeyCode == Keys.NumPad2) btnReturn.PerformClick();
            };
            this.Controls.AddRange(new Control[] { lbl, btnCancel, btnReturn });
        }
    }
}
