/*
 * Modal progress dialog that starts a payment or refund as soon as it loads and reports the
 * outcome through Ret. Load builds a fresh order number, stores it in Ret and input.FlowNo, then
 * calls PayOperation.NXPay or XNRefund with PayCallBack. The callback may arrive on another
 * thread; it maps the result code to a status and closes the form on a final result. Ret starts at
 * "03", so closing before any callback reports "03".
 */
using System;
using System.Windows.Forms;

namespace EVMETOR.UnionPay.nxPay
{
    public partial class FrmNxPayManager : Form
    {
        /// <summary>
        /// 支付结果
        /// </summary>
        public NxPayRetParam Ret
        {
            get { return ret; }
            set { ret = value; }
        }

        private NxPayRetParam ret;
        private string _payCode;
        /// <summary>
        /// 付款码
        /// </summary>
        public string PayCode
        {
            get { return _payCode; }
            set { _payCode = value; }
        }

        BankParm input = new BankParm();
        int cnt = 0;
        public FrmNxPayManager(BankParm bankParm, string paycode)
        {
            InitializeComponent();
            input = bankParm;
            _payCode = paycode;

            this.ret = new NxPayRetParam();
            this.ret.status = "03";//自动缺省为放弃支付
        }

        private void FrmNxPayManager_Load(object sender, EventArgs e)
        {
            TopMost = true;

            this.timer1.Enabled = true;

            switch (input.TransType)
            {
                //做支付
                case TransType.Pay:

                    //随机生成一个订单号

                    String orderNo = string.Empty;

                    // Builds a 24-character number: the 14-digit yyyyMMddHHmmss timestamp followed
                    // by 10 random digits, each Rnd.Next(10) adding one digit 0–9. Ret and
                    // input.FlowNo then both carry it.
                    Random Rnd = new Random();
                    while (orderNo.Length < 10)
                    {
                        orderNo += Rnd.Next(10).ToString();
                    }

                    string TimePart = DateTime.Now.ToString("yyyyMMddHHmmss");

                    string orderNoSX = TimePart + orderNo;

                    this.ret.orderNo_SX = orderNoSX;
                    this.ret.parCode = _payCode;

                    this.input.FlowNo = orderNoSX;       //重置bankParm的流水号

                    PayOperation.NXPay(_payCode, input, PayCallBack);

                    break;

                case TransType.Return:
                case TransType.Cancel:

                    // Refund and cancel share this path. The exit button is hidden, so the dialog
                    // has no on-screen cancel and waits for a final callback.
                    this.lblMsg.Text = "退款正在进行中，请耐心等待...";

                    this.lblCloseWhenPay.Text = "(退款完成后，本窗口会自动关闭！)";

                    this.btnExit.Visible = false;

                    //随机生成一个订单号

                    String orderNo2 = string.Empty;

                    Random Rnd2 = new Random();
                    while (orderNo2.Length < 10)
                    {
                        orderNo2 += Rnd2.Next(10).ToString();
                    }

                    string TimePart2 = DateTime.Now.ToString("yyyyMMddHHmmss");

                    string orderNoSX2 = TimePart2 + orderNo2;

                    this.ret.orderNo_SX = orderNoSX2;
                    this.ret.parCode = _payCode;

                    this.input.FlowNo = orderNoSX2;       //重置bankParm的流水号

                    PayOperation.XNRefund(input, PayCallBack);

                    break;

            }
        }

        /// <summary>
        /// 回调函数
        /// </summary>
        private void PayCallBack(int result, string msg)
        {
            // Drops callbacks that arrive before the form exists or after it is disposed;
            // otherwise Invoke reruns this method on the UI thread. Result 0 is interim: it shows
            // msg, sets "01" and leaves the form open. Result 1 sets "02", and results 2 or 3 set
            // "03"; each of these stops the timer and closes. Any other code changes nothing.
            if (this.Created && !this.IsDisposed)
            {
                if (InvokeRequired)
                {
                    this.Invoke(new Act(PayCallBack), new object[] { result, msg });
                }
                else
                {
                    if (result == 0)
                    {
                        lblMsg.Text = msg;
                        ret.status = "01";
                    }
                    else if (result == 1)
                    {
                        ret.status = "02";
                        ret.Msg = msg;
                        timer1.Enabled = false;
                        Close();
                    }
                    else if (result == 2 || result == 3)
                    {
                        ret.status = "03";
                        ret.Msg = msg;
                        timer1.Enabled = false;
                        Close();
                    }

                }
            }

        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            this.cnt++;
            this.lblTick.Text = this.cnt.ToString();
            // The designer sets Interval to 1000 ms, so the button unlocks on the 16th tick, about
            // 16 seconds in.
            if (this.cnt > 15)
            {
                this.btnExit.Enabled = true;
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.lblMsg.Text = "正在尝试取消交易，请稍等...";
            // Only sets the shared flag. Because the button's DialogResult is Cancel and the form
            // is modal, the click also ends the dialog with Ret as it stands.
            Config.IsCancelPay = true;
        }
    }
}
