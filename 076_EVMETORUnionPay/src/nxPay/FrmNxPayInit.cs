/*
 * Cashier dialog that shows the amount due and waits for a payment code. It hands the code to
 * FrmNxPayManager, which runs the payment modally and returns an NxPayRetParam. Escape cancels
 * with status "03". Enter with a code calls PayAction, which closes this form when the result
 * status is "02"; otherwise it shows the message and clears the box for another attempt. The
 * caller reads RetInfo once the form has closed.
 */
using System;
using System.Windows.Forms;

namespace EVMETOR.UnionPay.nxPay
{
    public partial class FrmNxPayInit : Form
    {
        public NxPayRetParam RetInfo
        {
            get { return retInfo; }
            set { retInfo = value; }
        }
        BankParm input = new BankParm();
        string qrCode = string.Empty;
        NxPayRetParam retInfo = new NxPayRetParam();
        
        public FrmNxPayInit( BankParm _input )
        {
           
            InitializeComponent();

            this.input = _input;
            
            // Filled once and disabled, so the amount cannot be edited while the dialog is open.
            this.txtNeedPay.Text = input.Amount.ToString();
            this.txtNeedPay.Enabled = false;
        }

        private void FrmNxPayInit_Load(object sender, EventArgs e)
        {
            TopMost = true;

            this.txtPayCode.Focus();
        }

        /// <summary>
        /// KeyPreview is on, so Escape and Enter reach this handler even while txtPayCode has
        /// focus.
        /// </summary>
        private void FrmNxPayInit_KeyDown(object sender, KeyEventArgs e)
        {
            
            string payCode = this.txtPayCode.Text.Trim();
            switch (e.KeyCode)
            {
                case Keys.Escape:

                    this.retInfo.status = "03";
                    this.retInfo.Msg = "用户手动取消了付款";
                    this.Close();

                    break;
                case Keys.Return:

                    if (string.IsNullOrEmpty(payCode))
                    {
                        this.lblMessage.Visible = true;
                        this.lblMessage.Text = "请扫描付款码!";
                        return;
                    }

                    PayAction(payCode);

                    break;
                default:
                    break;
            }


        }

            /// <summary>
            /// 执行支付
            /// </summary>
            /// <param name="paycode"></param>
        public void PayAction(string paycode)
        {
            FrmNxPayManager frmPay = new FrmNxPayManager(input, paycode);
            frmPay.ShowDialog();

            // ShowDialog blocks until the manager closes; its Ret then replaces retInfo, and
            // Escape later marks that same object "03".
            retInfo = frmPay.Ret;
            frmPay.Dispose();
            //支付成功
            if ( retInfo.status == "02")
            {
                Close();
                return;
            }
             this.lblMessage.Visible = true;
             this.lblMessage.Text = retInfo.Msg;
             this.txtPayCode.Text = "";
             this.txtPayCode.Focus();
        }
    }
}
