using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Pos
{
    /// <summary>
    /// 称重凑整 (weigh-rounding of a weighed line): shows the line's item, weight and amount; the
    /// cashier enters the round amount wanted. OK hands back Amt and the line's Weight (the caller
    /// works the unit price out as Amt / Weight); an amount not above 0, Esc or Cancel leaves
    /// IsCancel true.
    /// </summary>
    public class FrmWeighRounding : Form
    {
        private readonly TextBox txtAmt = new TextBox();

        public FrmWeighRounding(t_rm_saleflow sale, FrmMain frmMain)
        {
            IsCancel = true;
            Weight = sale.sale_qnty;
            Text = "称重凑整";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(320, 130);
            Label lbInfo = new Label
            {
                AutoSize = true,
                Location = new Point(20, 12),
                Text = string.Format("{0}  重量 {1}  金额 {2}", SIString.TryStr(sale.item_name).Trim(),
                    sale.sale_qnty.ToString(GParam.FormatQty), sale.sale_money.ToString(GParam.FormatMoney))
            };
            Label lbAmt = new Label { AutoSize = true, Location = new Point(20, 50), Text = "凑整金额" };
            txtAmt.Location = new Point(90, 46);
            txtAmt.Size = new Size(210, 21);
            Button btnOK = new Button { Text = "确定(&O)", Location = new Point(130, 92) };
            Button btnCancel = new Button { Text = "取消(&C)", Location = new Point(220, 92), DialogResult = DialogResult.Cancel };
            btnOK.Click += (s, e) =>
            {
                decimal amt = SIString.TryDec(txtAmt.Text.Trim());
                if (amt <= 0 || Weight == 0)
                {
                    return;
                }
                Amt = amt;
                IsCancel = false;
                Close();
            };
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lbInfo, lbAmt, txtAmt, btnOK, btnCancel });
        }

        public bool IsCancel { get; private set; }

        /// <summary>The round amount entered.</summary>
        public decimal Amt { get; private set; }

        /// <summary>The line's weight, kept as it is.</summary>
        public decimal Weight { get; private set; }
    }
}
