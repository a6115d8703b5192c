using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.POS
{
    /// <summary>
    /// The customer-facing second screen: the sale's totals (amount, still to pay, paid, change,
    /// quantity) and the member's card and name.
    /// </summary>
    public class FrmDoubleDisplay : Form
    {
        private readonly Label lblInfo = new Label { Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericSansSerif, 24f), TextAlign = ContentAlignment.MiddleCenter };

        public FrmDoubleDisplay()
        {
            FormBorderStyle = FormBorderStyle.None;
            BackColor = Color.Black;
            ForeColor = Color.White;
            Controls.Add(lblInfo);
        }

        public string vipName { get; set; }

        public void SetDoubleDisplay(string state, string totalAmt, string remainAmt, string paidAmt, string changeAmt, string totalQty, string cardId)
        {
            lblInfo.Text = string.Format("合计 {0}    数量 {1}\r\n应付 {2}    已付 {3}    找零 {4}{5}",
                totalAmt, totalQty, remainAmt, paidAmt, changeAmt, string.IsNullOrEmpty(cardId) ? "" : "\r\n会员 " + cardId + " " + vipName);
        }

        public void SetCardDisplay(string cardId)
        {
            lblInfo.Text = "会员 " + cardId + " " + vipName;
        }
    }
}
