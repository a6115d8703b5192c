/*
 * Reads a scanned payment QR code, keeps it trimmed in QrCode, and classifies it by its first two
 * digits into a payment label in bankNo. Text box and form key presses, and both buttons through
 * synthetic key events, reach one handler. Enter validates, classifies and closes, and Escape
 * clears bankNo and closes.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public partial class FrmBankchoose175 : System.Windows.Forms.Form
    {

        /// <summary>
        /// 支付方式
        /// </summary>
        public string bankNo = string.Empty;
        /// <summary>
        /// 聚合支付二维码
        /// </summary>
        public string QrCode = string.Empty;

        public FrmBankchoose175()
        {
            this.InitializeComponent();
        }

        private void FrmBankchoose175_Load(object sender, EventArgs e)
        {
            this.ControlBox = false;
        }

        private void FrmBankchoose175_Shown(object sender, EventArgs e)
        {
            // Focusing the text box once the form is shown makes scanner keystrokes land there.
            txtQRCode.Focus();
            txtQRCode.Select();
        }


        private void FrmBankchoose175_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Return)
            {
				QrCode = txtQRCode.Text.Trim();
				if (string.IsNullOrEmpty(QrCode))
				{
                    // Overrides the OK result the Enter button assigns before its Click runs, so
                    // the modal form stays open for another scan.
                    this.DialogResult = DialogResult.None;
                    MessageBox.Show("请扫支付二维码!", "银联接口");
					txtQRCode.Focus();
					txtQRCode.Select();
					return;
				}
				// Codes shorter than two characters skip the prefix tests, where Substring(0, 2)
				// would throw. For example, "13…" maps to 微信, "28…" to 支付宝, "62…" to 银联码 and "99…"
				// to 其它.
				if (QrCode.Length < 2)
				{
					bankNo = "其它";
				}
				else if (QrCode.Substring(0, 2) == "10" || QrCode.Substring(0, 2) == "11" || QrCode.Substring(0, 2) == "12" || QrCode.Substring(0, 2) == "13" || QrCode.Substring(0, 2) == "14" || QrCode.Substring(0, 2) == "15")
				{
					bankNo = "微信"; 
				}
				else if (QrCode.Substring(0, 2) == "28")
				{
					bankNo = "支付宝";
				}
				else if (QrCode.Substring(0, 2) == "62")
				{
					bankNo = "银联码";
				}
				else
				{
					bankNo = "其它";
				}
				
				this.Close();
                if (string.IsNullOrEmpty(bankNo))
                {
                    MessageBox.Show("请选择交易方式！", "银联接口");
                    return;
                }
            }
            if (e.KeyCode == Keys.Escape)
            {
                bankNo = string.Empty;
                this.Close();
            }
        }


		private void btnEnter_Click(object sender, EventArgs e)
        {
            FrmBankchoose175_KeyDown(null, new KeyEventArgs(Keys.Return));
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            FrmBankchoose175_KeyDown(null, new KeyEventArgs(Keys.Escape));
        }

        private void txtQRCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and backspace (char 8) reach the box, and any other typed character is
            // discarded.
            if (!(e.KeyChar == 8 || Char.IsDigit(e.KeyChar)))
                e.Handled = true;
        }
    }
}
