/*
 * Runs one UnionPay transaction (pay, cancel, refund or query) behind a small waiting window. On
 * load the labels are set for the transaction type, a one-second timer starts, and a background
 * worker builds an ACPParam request and passes it to ACPRequest together with PayCallBack.
 * PayCallBack may arrive on another thread, so it moves itself onto the UI thread, records Result
 * and Message, and closes the window on a final code. After 15 ticks the cancel button is enabled,
 * and clicking it sends an undo request through the overridable Undo, whose answer also comes back
 * through PayCallBack.
 */
using System;
using System.Windows.Forms;
using Callback = EVMETOR.UnionPay.Act;

namespace EVMETOR.UnionPay.UPACP
{

    public partial class FrmACPManager : Form
    {
        public FrmACPManager(BankParm _input, string qrcode)
        {
            InitializeComponent();
            input = _input;
            this.qrCode = qrcode;
        }

        //交易返回结果
        public bool Result
        {
            get { return result; }
            set { result = value; }
        }

        protected BankParm input = new BankParm();

        /// <summary>
        /// Stays false until PayCallBack receives code 0 or 1; code 2 sets it back to false.
        /// </summary>
        bool result = false;

        protected string qrCode = string.Empty;
        private string message = "";
        public string Message
        {
            get { return this.message; }
            set { this.message = value; }
        }

        /// <summary>
        /// Set by the worker when it builds its request; undoing a payment in btnExit_Click refers
        /// back to this id.
        /// </summary>
        protected string orderId = "";

        /// <summary>
        /// Seconds since load, one per 1000 ms tick, shown in lblTick.
        /// </summary>
        private int cnt = 0;

        /// <summary>
        /// Static, so one flag is shared by every instance of this form; Load resets it and the
        /// cancel click sets it.
        /// </summary>
        private static Boolean isCancel = false;

        private void FrmACPManager_Load(object sender, EventArgs e)
        {
            isCancel = false;
            switch (input.TransType)
            {
                case TransType.Pay:
                    lblMsg.Text = "交易正在进行中，请耐心等待...";
                    lblCloseWhenPay.Text = "(顾客在手机上完成付款后，本窗口会自动关闭！)";
                    break;
                case TransType.Cancel:
                    lblMsg.Text = "撤销正在进行中，请耐心等待...";
                    lblCloseWhenPay.Text = "(撤销完成后，本窗口会自动关闭！)";
                    break;
                case TransType.Return:
                    lblMsg.Text = "退款正在进行中，请耐心等待...";
                    lblCloseWhenPay.Text = "(退款完成后，本窗口会自动关闭！)";
                    break;
                case TransType.Query:
                    lblMsg.Text = "查询正在进行中，请耐心等待...";
                    lblCloseWhenPay.Text = "(查询完成后，本窗口会自动关闭！)";
                    break;
                default:
                    lblMsg.Text = "没有此交易类型";
                    lblCloseWhenPay.Text = "(本窗口会自动关闭！)";
                    break;
            }

            timer1.Enabled = true;
            btnExit.Visible = true;

            // Cancellation must be allowed before btnExit_Click calls CancelAsync, or that call
            // throws InvalidOperationException.
            bwTrans.WorkerSupportsCancellation = true;
            //启动后台进程，发起交易请求
            this.bwTrans.RunWorkerAsync();
        }

        private void FrmACPManager_FormClosed(object sender, FormClosedEventArgs e)
        {
            timer1.Enabled = false;
            timer1.Dispose();
            // The worker is disposed only when it is not running; a busy worker is left as it is.
            if (!bwTrans.IsBusy)
            {
                this.bwTrans.Dispose();
            }
        }

        /// <summary>
        /// 撤销交易
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            isCancel = true;
            // CancelAsync only sets CancellationPending; DoWork never checks it, so a request
            // already sent still reports through PayCallBack.
            this.bwTrans.CancelAsync();
            lblMsg.Text = "撤销正在进行中，请耐心等待...";
            lblCloseWhenPay.Text = "(撤销完成后，本窗口会自动关闭！)";

            ACPParam reqInput = new ACPParam();
            // The format gives an 18-digit id: 4 year digits, five 2-digit fields and 4 digits of
            // sub-second time.
            reqInput.orderId = DateTime.Now.ToString("yyyyMMddHHmmssffff");
            reqInput.txnTime = DateTime.Now.ToString("yyyyMMddHHmmss");
            reqInput.txnAmt = input.Amount;
            // A payment is undone by this window's own order id and start time; other types point
            // at the original transaction passed in through ReferenceNo and Memo.
            if (input.TransType == TransType.Pay)//交易退款
            {
                reqInput.origTxnTime = input.OperDate.ToString("yyyyMMddHHmmss");
                reqInput.origOrderId = orderId;
            }
            else//退货退款
            {
                reqInput.queryId = input.ReferenceNo;
                reqInput.origOrderId = input.Memo;
            }
            Undo(reqInput);
        }

        /// <summary>
        /// Virtual, so a subclass can replace how the undo is sent; the base sends it through
        /// ConsumptionUndo with the same callback.
        /// </summary>
        protected virtual void Undo(ACPParam reqInput)
        {
            ACPRequest.ConsumptionUndo(reqInput, PayCallBack);
        }

        /// <summary>
        /// Runs on a worker thread and touches no controls; its outcome reaches the form only
        /// through PayCallBack.
        /// </summary>
        protected virtual void bwTrans_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            ACPParam myReq = new ACPParam();
            orderId = DateTime.Now.ToString("yyyyMMddHHmmssffff");
            //公共参数
            myReq.orderId = orderId;
            myReq.txnTime = DateTime.Now.ToString("yyyyMMddHHmmss");
            //交易参数
            myReq.origTxnTime = input.OperDate.ToString("yyyyMMddHHmmss");
            myReq.txnAmt = input.Amount;
            myReq.termId = input.TerminalNo;
            myReq.qrcode = qrCode;
            switch (input.TransType)
            {
                case TransType.Pay:
                    // For a payment the original order id is the new order id itself.
                    myReq.origOrderId = orderId;
                    ACPRequest.Consumption(myReq, PayCallBack);
                    break;

                case TransType.Cancel:
                    myReq.origQryId = input.ReferenceNo;
                    myReq.origOrderId = input.Memo;
                    ACPRequest.ConsumptionUndo(myReq, PayCallBack);
                    break;

                case TransType.Return:
                    myReq.origQryId = input.ReferenceNo;
                    myReq.origOrderId = input.Memo;
                    ACPRequest.Refund(myReq, PayCallBack);
                    break;
                case TransType.Query:
                    myReq.queryId = input.ReferenceNo;
                    myReq.origOrderId = input.Memo;
                    ACPRequest.Query(myReq, PayCallBack);
                    break;
                default:
                    // Unknown types send nothing; e.Cancel makes RunWorkerCompleted see Cancelled
                    // and show the cancelling message.
                    e.Cancel = true;
                    return;

            }

        }

        private void bwTrans_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        { 
            if (e.Cancelled)
            {
                lblMsg.Text = "正在尝试取消交易，请稍等...";
            }
        }

        /// <summary>
        /// 从开始执行交易计时15秒后弹出取消交易按钮
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            cnt++;
            lblTick.Text = cnt.ToString();
            // With cnt starting at 0, the button is enabled on the 16th tick, about 16 seconds
            // after load; once isCancel is set, later ticks keep it disabled.
            if (cnt > 15 && isCancel == false)
            {
                btnExit.Enabled = true;
            }
            else if (cnt > 15 && isCancel)
            {
                btnExit.Enabled = false;
            }
        }


        /// <summary>
        /// Code 0 is an interim message shown in lblMsg with Result set true; code 1 closes with
        /// success and code 2 with failure. Other codes change nothing.
        /// </summary>
        protected void PayCallBack(int ret, string msg)
        {
            // Calls that arrive before the window's handle exists or after it is disposed are
            // dropped.
            if (this.Created && !this.IsDisposed)
            {
                if (this.InvokeRequired)
                {
                    // Calls itself again on the UI thread; Invoke blocks the calling thread until
                    // that call returns.
                    Callback func = PayCallBack;
                    Object[] args = { ret, msg };
                    this.Invoke(func, args);
                }
                else
                {
                    if (ret == 0)
                    {
                        result = true;
                        lblMsg.Text = msg;
                        this.message = msg;
                        // An interim message leaves the window and timer running.
                        return;
                    }
                    if (ret == 1)
                    {
                        result = true;
                        this.message = msg;
                        timer1.Enabled = false;
                        this.Close();
                    }
                    if (ret == 2)
                    {
                        result = false;
                        this.message = msg;
                        timer1.Enabled = false;
                        this.Close();
                    }
                }
            }
        }
    }
}
