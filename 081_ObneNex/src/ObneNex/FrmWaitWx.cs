/*
 * Runs one Alipay operation, chosen by _TradeType (pay, refund, QR precreate, pay query or network
 * test), on a BackgroundWorker started from the Load handler. The form then closes itself and
 * leaves its outcome in LabelReturnMsg, trade_status, NetTestRst and the caller's
 * Ali2ReturnToProduct object. A pay attempt that comes back with an unclear outcome switches to
 * polling: bwQuery reruns itself from its own completion handler about every 5 seconds until
 * QueryRstPorc closes the form or a cancel sets _stopQueryBw. Cancel runs bwClose, which closes
 * the trade only if a query still shows WAIT_BUYER_PAY; otherwise the OK button appears for manual
 * re-queries. Workers write results into fields, and the completion handlers read them on the UI
 * thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using Newtonsoft.Json;
using System.Net;
using ObneNex.Models;
using Jalvino.V2Https;
using GalriNex;
using EVMETOR.Renbenor.Util;
using LibBarCodePay;
using RenmeTo;
using System.IO;

namespace ObneNex
{
    public partial class FrmWaitWx : Form
    {
        #region WS成员

        /// <summary>
        /// Second copy of the payment info. It is serialized unchanged as the QR precreate request
        /// body, and its out_trade_no is appended to pay failure messages.
        /// </summary>
        private AlipayV2PayInfo _copypay;

        private bool IsProc;
        /// <summary>
        /// Selects which worker the Load handler starts. The pay path rewrites it to payquery when
        /// polling begins, which makes DisplayLblMsg show the query count.
        /// </summary>
        public MyTradeType _TradeType;

        /// <summary>
        /// 返回的支付结果消息
        /// </summary>
        public string LabelReturnMsg { get; set; }

        /// <summary>
        /// 调用刷卡支付接口返回的字符串
        /// </summary>
        private string strRst;

        /// <summary>
        /// 人工强制取消
        /// </summary>
        public bool ManualCancel { get; set; }

        /// <summary>
        /// 是否只是查交易状态并关闭状态
        /// </summary>
        public bool QueryThenCloseWin { get; set; }

        /// <summary>
        /// 记录前端每次调用查询的次数，用于跳转
        /// </summary>
        private int queryCount = 0;

        /// <summary>
        /// 查询结果
        /// </summary>
        private AlipayV2QueryResult _queryretinfo = null;

        /// <summary>
        /// 括上退出标记
        /// </summary>
        private bool _exit = false;

        /// <summary>
        /// 网络测试结果
        /// </summary>
        public bool NetTestRst { get; set; }

        /// <summary>
        /// 本次交易状态
        /// </summary>
        private alipayv2_trade_state _trade_status = alipayv2_trade_state.WAIT_BUYER_PAY;
        /// <summary>
        /// 由外部获取本次交易状态
        /// </summary>
        public alipayv2_trade_state trade_status
        {
            get { return this._trade_status; }
        }

        #endregion WS成员


        #region 支付变量

        System.DateTime dtiStart = System.DateTime.Now;

        string QueryRst = String.Empty;

        string _preMsg = "顾客需要在手机上输入密码（或因余额不足，需要绑定新银行卡或选择蚂蚁花呗\r\n来支付），请提醒顾客。\r\n绑定或开通耗时较长，请耐心等待！正在查询交易";
        /// <summary>
        /// Starting value of countDown. timer1_Tick subtracts the current countDown from it to get
        /// the seconds elapsed.
        /// </summary>
        int _flagCountDown = 120;
        /// <summary>
        /// Counts down once per timer1 tick and stops at 0. It only drives the lblTick display and
        /// the elapsed-time check that enables cancel.
        /// </summary>
        int countDown = 120;

        /// <summary>
        /// Text shown in lblMsg while the form polls for the buyer's confirmation. The constructor
        /// assigns it.
        /// </summary>
        private string _queryingDetMsg = "";

        /// <summary>
        /// Stores the inputs. RT is the caller's object, and success paths write the trade numbers,
        /// amounts and QR data into it. InitializeComponent must run first, because lblTick is
        /// created there.
        /// </summary>
        public FrmWaitWx(AlipayV2PayInfo inpay, AlipayV2PayInfo copypay, MyTradeType tradeType, Ali2ReturnToProduct inrt)
        {
            InitializeComponent();
            payinfo = inpay;
            _copypay = copypay;
            _TradeType = tradeType;
            RT = inrt;
            lblTick.Text = countDown.ToString();
            _queryingDetMsg = "顾客正在支付中，可能在进行如下操作，请耐心等待！\r\n1、输入密码\r\n2、绑定新银行卡\r\n3、选择开通蚂蚁花呗\r\n4、...\r\n请与顾客确认支付结果！";
        }

        /// <summary>
        /// Source of every request body. V2MakeModel or MakeModel builds each request from it.
        /// </summary>
        AlipayV2PayInfo payinfo = null;

        private Ali2ReturnToProduct RT = null;

        #endregion 支付变量

        #region 事件处理

        private void FrmInitData_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(GParam.WindowMax))
            {
                if (GParam.WindowMax == "1")
                {
                    this.WindowState = FormWindowState.Maximized;
                    // Centers the fixed-size panel in the maximized form. Width is read after
                    // WindowState is set to Maximized. For example, with a width of 1921 and a
                    // 551-wide panel, (1921-551)/2 = 685 is formatted with "F0" and parsed back
                    // into an int.
                    int dw = int.Parse(((decimal)(this.Width - this.pnlMain.Width) / 2).ToString("F0"));
                    int dh = int.Parse(((decimal)(this.Height - this.pnlMain.Height) / 2).ToString("F0"));
                    this.pnlMain.Location = new Point(dw, dh);
                }
            }




            // Refund, precreate and network test hide the cancel button, so only pay and payquery
            // can be cancelled by the cashier.
            if (this._TradeType == MyTradeType.pay)
            {
                lblLoading.Text = "正在创建交易，请稍等";
            }
            if (this._TradeType == MyTradeType.refund)
            {
                lblLoading.Text = "正在退款，请稍等";
                btnExit.Visible = false;
            }
            if (this._TradeType == MyTradeType.precreate)
            {
                lblLoading.Text = "正在创建二维码交易，请稍等";
                btnExit.Visible = false;
            }
            if (this._TradeType == MyTradeType.payquery)
            {
                lblMsg.Text = this._queryingDetMsg;
                lblMsg.Visible = true;

                // Single-query mode: one query with no 5-second delay, then close. Cancel and its
                // 30-second countdown are hidden because there is nothing to cancel.
                if (this.QueryThenCloseWin)
                {
                    lblMsg.Text = "正在查询交易状态！";
                    lblLoading.Text = "正在查询交易状态！";
                    btnExit.Visible = false;
                    lbl30CancelCnt.Visible = false;
                    lbl30CancelTip.Visible = false;
                }

            }
            if (this._TradeType == MyTradeType.testbeforepay)
            {
                lblLoading.Text = "正在检查网络，请稍等";
                btnExit.Visible = false;
            }

            // The 1-second display timer starts before the worker so the countdown runs while the
            // request is in flight.
            timer1.Enabled = true;


            // Starts exactly one worker that matches _TradeType. Any other value starts none, and
            // only the timer keeps running.
            if (this._TradeType == MyTradeType.pay)
            {
                bwTrans.RunWorkerAsync();
            }
            if (this._TradeType == MyTradeType.refund)
            {
                bwRefund.RunWorkerAsync();
            }
            if (this._TradeType == MyTradeType.precreate)
            {
                bwPrecreate.RunWorkerAsync();
            }
            if (this._TradeType == MyTradeType.payquery)
            {
                bwQuery.RunWorkerAsync();
            }
            if (this._TradeType == MyTradeType.testbeforepay)
            {
                bwTestBeforePay.RunWorkerAsync();
            }

        }
        /// <summary>
        /// 计数器
        /// </summary>
        int _cancel30cnt = 30;
        /// <summary>
        /// 定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void timer1_Tick(object sender, EventArgs e)
        {

            #region 激活主窗口
            // Brings any window titled like this form ("支付宝") to the front on every tick. Failures
            // from the native calls are ignored.
            try
            {
                IntPtr hold = SINativeMethods.FindWindow(null, this.Text);
                SINativeMethods.SetForegroundWindow(hold);

            }
            catch
            {

            }

            #endregion 激活主窗口

            //显示倒记时
            countDown--;

            // Clamps at 0 so the label never shows a negative number.
            if (countDown <= 0)
            {
                countDown = 0;
            }

            //30秒取消按钮剩余时间
            _cancel30cnt--;
            if (_cancel30cnt <= 0)
            {
                _cancel30cnt = 0;
            }

            // Skips label updates once the form has been disposed, because a tick can still arrive
            // during teardown.
            if (!IsDisposed)//如果没有关闭窗口
            {
                DisplayLblMsg();
            }



            // Elapsed seconds are _flagCountDown minus countDown. With EnableCancelBtnTimeOut =
            // 30, the 30th tick leaves countDown at 90, and 120-90 = 30 enables the button.
            // Because countDown stops at 0, the difference never exceeds 120, so a timeout above
            // 120 never enables it here. The !Enabled check swaps the image and focus only once.
            if ((Math.Abs(this._flagCountDown) - Math.Abs(countDown)) >= GParam.EnableCancelBtnTimeOut)
            {
                if (!btnExit.Enabled)
                {
                    btnExit.Enabled = true;
                    btnExit.BackgroundImage = ObneNex.Properties.Resources.支付宝_取消_正常;
                    btnExit.Focus();
                }

            }
        }
        /// <summary>
        /// Raw response text from the refund worker, parsed by bwRefund_RunWorkerCompleted.
        /// </summary>
        string _strRefund = "";
        /// <summary>
        /// Raw response text from the precreate worker, parsed by bwPrecreate_RunWorkerCompleted.
        /// </summary>
        string _strPrecreate = "";
        /// <summary>
        /// Called every second from timer1_Tick. In payquery mode it also shows how many query
        /// rounds bwQuery_DoWork has started.
        /// </summary>
        private void DisplayLblMsg()
        {
            lblTick.Text = this.countDown.ToString();
            lbl30CancelCnt.Text = _cancel30cnt.ToString();
            if (_cancel30cnt <= 0)
            {
                lbl30CancelCnt.Visible = false;
                lbl30CancelTip.Visible = false;
            }


            if (this._TradeType == MyTradeType.payquery)
            {
                lblLoading.Text = "正在查询交易状态(" + queryCount.ToString() + "次)";
                lblLoading.Visible = true;
            }


        }

        /// <summary>
        /// KeyPreview is on, so the form sees keys before its buttons. Buttons are triggered with
        /// null arguments. Esc and N act only while cancel is visible and enabled, Y acts only
        /// while OK is visible and enabled, and Alt+F4 is marked handled.
        /// </summary>
        private void FrmWait_KeyDown(object sender, KeyEventArgs e)
        {
            GLog.WLog("按下了键：" + e.KeyCode.ToString());
            if (e.KeyCode == Keys.Escape)//取消不收款
            {
                if (btnExit.Visible && btnExit.Enabled)
                {
                    btnExit_Click(null, null);
                    return;
                }
            }
            else if (e.Alt && e.KeyCode == Keys.F4)
            {
                e.Handled = true;
                return;
            }


            // This check still runs when Esc was pressed but cancel was unavailable; in that case
            // it does nothing for Esc.
            if (e.KeyCode == Keys.N)//取消不收款
            {
                if (btnExit.Visible && btnExit.Enabled)
                {
                    btnExit_Click(null, null);
                    return;
                }
            }
            else if (e.KeyCode == Keys.Y)//确定
            {
                if (btnOK.Visible && btnOK.Enabled)
                {
                    btnOK_Click(null, null);
                }
            }

        }

        #endregion 事件处理



        #region 核心操作

        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        public AlipayV2QueryResult QueryCore()
        {
            // Uses the configured GParam.httpTimeOut. bwClose_DoWork calls the other overload with
            // 6 seconds.
            return this.QueryCore(GParam.httpTimeOut);
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        public AlipayV2QueryResult QueryCore(int httpTimeOut)
        {
            // Posts a trade query built from payinfo to the API and returns the parsed reply.
            // Unlike CreateTrans, it does not decrypt or check the random strings. Network and
            // JSON exceptions propagate, and each caller (bwQuery_DoWork, btnOK_Click,
            // bwClose_DoWork) catches them.
            string queryRst = String.Empty;
            JsonSerializerSettings st = new JsonSerializerSettings();
            st.DefaultValueHandling = DefaultValueHandling.Ignore;

            string txttp = GParam.ApiSchema;
            string ipaddress = GParam.ApiMainUrl;
            string txtpath = "/api/v2tradeQuery";

            string url = txttp + "://" + ipaddress + txtpath;

            // Fresh random values for each request: "RA"/"RB" plus 16 hex characters (18
            // characters each), and "K"/"V" plus 15 hex characters (16 characters each).
            // V2MakeModel puts them into the request.
            string txtra = "RA" + Guid.NewGuid().ToString("N").Substring(0, 16);
            string txtrb = "RB" + Guid.NewGuid().ToString("N").Substring(0, 16);

            string txtk = "K" + Guid.NewGuid().ToString("N").Substring(0, 15);
            string txtv = "V" + Guid.NewGuid().ToString("N").Substring(0, 15);

            f_req_rsp_model v = new f_req_rsp_model();

            v.k = txtk;
            v.v = txtv;
            v.r = txtra;
            v.random_str_b = txtrb;

            // auth_code and goods_detail are cleared for the query, and
            // DefaultValueHandling.Ignore then leaves them out of the JSON.
            AlipayV2PayInfo pin = AliV2Util.V2MakeModel(this.payinfo, v);
            pin.auth_code = null;
            pin.goods_detail = null;
            string jsonstr = JsonConvert.SerializeObject(pin, st);

            GLog.WLog("查询交易开始");
            System.DateTime dt = DateTime.Now;
            queryRst = MU.HttpReq(url, jsonstr, httpTimeOut);
            double sec = (DateTime.Now - dt).TotalSeconds;
            string prLogStr = " 耗时：" + sec.ToString("N2") + "秒";
            GLog.WLog("查询交易结束：" + prLogStr + " 。" + queryRst);
            // Calls that take 6 seconds or more get an extra log line, and the same threshold is
            // used in every request method.
            if (sec >= 6)
            {
                GLog.WLog("通讯耗时超过6秒" + prLogStr);
            }

            return JsonConvert.DeserializeObject<AlipayV2QueryResult>(queryRst);


        }

        /// <summary>
        /// 创建交易，当返回的代码为10003时，需要调用Query({"out_trade_no":"74"})接口查询交易状态
        /// </summary>
        private void bwTrans_DoWork(object sender, DoWorkEventArgs e)
        {

            // Runs on the worker thread. The exception is kept in _exTradePay instead of relying
            // on e.Error, so the completion handler can tell network failures apart.
            this._exTradePay = null;
            try
            {
                // Writes the order identifiers with an empty status before anything is sent, so a
                // record of the pending order exists if the outcome is never learned. DelLast
                // deletes it once the outcome is final.
                WriteLastQueryOrderIni("");
                CreateTrans();
            }
            catch (Exception ex)
            {
                _exTradePay = ex;
            }
        }
        /// <summary>
        /// Set by bwTrans_DoWork when CreateTrans throws; the completion handler reads it on the UI
        /// thread.
        /// </summary>
        private Exception _exTradePay = null;
        /// <summary>
        /// Parsed pay reply that CreateTrans stores, with its code possibly replaced by the
        /// decrypted one.
        /// </summary>
        private AlipayV2PayResult _payRes = null;
        /// <summary>
        /// 处理支付结果
        /// </summary>
        private void bwTrans_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Only a WebException other than ConnectFailure or NameResolutionFailure leads to
            // polling, since the request may have reached the server. Connection and DNS failures,
            // and all other exceptions, end the pay attempt as failed. Other exceptions include
            // the missing rsp_aes_data and random-string mismatches thrown by CreateTrans.
            if (this._exTradePay != null)
            {
                Exception ex = this._exTradePay;

                string err = string.Format("异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n", ex.GetType().Name, ex.Message, ex.StackTrace);
                if (ex.InnerException != null)
                {
                    err += string.Format("InnerException异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n", ex.InnerException.GetType().Name, ex.InnerException.Message, ex.InnerException.StackTrace);
                }

                GLog.WLog("付款时异常：" + err);

                if (ex is WebException)
                {
                    WebException we = (WebException)ex;
                    GLog.WLog("付款时Web异常：" + we.Message);
                    GLog.WLog("付款时Web异常,Status：" + we.Status.ToString());

                    if (we.Status != WebExceptionStatus.ConnectFailure
                        && we.Status != WebExceptionStatus.NameResolutionFailure)
                    {
                        GLog.WLog("准备异常处理");

                        this.PayExpProc();
                    }
                    else
                    {
                        this.DelLast();
                        this.LabelReturnMsg = "支付失败：无法连接服务器，请检查网络连接！" + we.Message;

                        // A WebException message containing "TLS" gets a hint about the system
                        // clock and the router instead of the plain connection text.
                        if (we.Message != null && we.Message.Contains("TLS"))
                        {
                            this.LabelReturnMsg = "HTTP通讯异常：1.检查系统时间是否准确。2.尝试重启路由器或猫。EX：" + we.Message;

                        }

                        GLog.WLog("bwTrans_RunWorkerCompleted:" + LabelReturnMsg);
                        this.Close();
                    }
                }
                else
                {
                    this.DelLast();
                    this.LabelReturnMsg = "支付失败" + ex.Message;
                    GLog.WLog("bwTrans_RunWorkerCompleted:" + LabelReturnMsg);
                    this.Close();
                }


                return;
            }

            AlipayV2PayResult payres = null;
            try
            {
                // Falls back to parsing strRst only when CreateTrans left _payRes null. If that
                // parse throws, the outcome is unknown, so PayExpProc polls instead of failing.
                payres = this._payRes ?? JsonConvert.DeserializeObject<AlipayV2PayResult>(this.strRst);
            }
            catch (Exception ex)
            {
                string ermsg = "支付失败:无法接收服务器消息。" + ex.Message;
                if (!string.IsNullOrEmpty(this.strRst))
                {
                    ermsg += "RST:" + this.strRst;
                }

                this.LabelReturnMsg = ermsg;

                GLog.WLog("bwTrans_RunWorkerCompleted:" + LabelReturnMsg);

                GLog.WLog(ermsg);
                this.PayExpProc();

                return;
            }


            if (payres != null && payres.alipay_trade_pay_response != null)
            {
                var payret = payres.alipay_trade_pay_response;

                // Code 10000 means paid. A failed signature check only shows a warning and does
                // not stop the success path. The response fields are copied into RT, and non-empty
                // values replace the existing ones.
                if (!string.IsNullOrEmpty(payret.code) && payret.code.Trim().ToUpper() == "10000")
                {
                    DelLast();

                    if (!payres.CheckSignSuccess)
                    {
                        MU.ShowOK_top("此提醒不影响交易！" + Environment.NewLine + "验证签名失败，可能是支付宝公钥错误。" + Environment.NewLine + "请在系统设置中检查支付宝公钥是否与支付宝网站中的支付宝公钥一致！");
                    }

                    if (!string.IsNullOrEmpty(payret.trade_no))
                    {
                        this.RT.trade_no = payret.trade_no;
                    }
                    if (!string.IsNullOrEmpty(payret.out_trade_no))
                    {
                        this.RT.out_trade_no = payret.out_trade_no;
                    }

                    this.RT.receipt_amount = payret.receipt_amount;
                    this.RT.buyer_pay_amount = payret.buyer_pay_amount;
                    this.RT.total_amount = payret.total_amount;
                    if (!string.IsNullOrEmpty(payret.gmt_payment))
                    {
                        this.RT.send_pay_date = payret.gmt_payment;
                    }

                    if (!string.IsNullOrEmpty(payret.buyer_user_id))
                    {
                        this.RT.buyer_user_id = payret.buyer_user_id;
                    }

                    this._trade_status = alipayv2_trade_state.TRADE_SUCCESS;

                    this.Close();
                    return;
                }
                else//需要查询交易状态
                {

                    if (!string.IsNullOrEmpty(payret.code))
                    {
                        // Codes 10003 and 20000 (compared after Trim and ToUpper) switch straight
                        // to polling with the buyer-confirmation message. They do not show
                        // PayExpProc's network-error text.
                        if (payret.code.Trim().ToUpper() == "10003" || payret.code.Trim().ToUpper() == "20000")
                        {

                            GLog.WLog("需要查询的交易，顾客需要在手机端确认付款才能交易成功，code:" + payret.code);
                            this._TradeType = MyTradeType.payquery;
                            this.lblMsg.Text = this._queryingDetMsg;
                            this.lblMsg.Visible = true;

                            this.bwQuery.RunWorkerAsync();

                            return;
                        }

                    }


                    if (!string.IsNullOrEmpty(payret.msg))
                    {
                        // The && binds tighter than the ||, so the last test reads (contains
                        // "time" and contains "out"). For example, "Operation timed out"
                        // lowercases to text containing both, so it polls instead of failing.
                        if (payret.msg.Contains("基础连接已经关闭") || payret.msg.Contains("超时")
                            || payret.msg.ToLower().Contains("time") && payret.msg.ToLower().Contains("out"))
                        {
                            GLog.WLog("服务端返回的特殊错误需要查询交易状态. msg:" + payret.msg);
                            PayExpProc();
                            return;
                        }
                    }


                    // Any other reply is a final failure. For example, code 40004, msg "Business
                    // Failed" and sub_code ACQ.ACCESS_FORBIDDEN give "支付失败:40004 Business Failed
                    // ACQ.ACCESS_FORBIDDEN" plus the contract hint, then sub_msg and the merchant
                    // order number.
                    DelLast();

                    string pre = "支付失败:" + payret.code + " " + payret.msg;
                    if (!string.IsNullOrEmpty(payret.sub_code))
                    {
                        pre += " " + payret.sub_code;
                    }

                    if (!string.IsNullOrEmpty(payret.sub_code) && payret.sub_code.ToUpper() == "ACQ.ACCESS_FORBIDDEN")
                    {
                        pre += " (可能是未签约当面付，请在支付宝商户平台检查)";
                    }
                    if (!string.IsNullOrEmpty(payret.sub_msg))
                    {
                        pre += " " + payret.sub_msg;
                    }
                    if (!string.IsNullOrEmpty(this._copypay.out_trade_no))
                    {
                        pre += Environment.NewLine + " 商户单号:" + this._copypay.out_trade_no;
                    }

                    this.LabelReturnMsg = pre;
                    GLog.WLog("bwTrans_RunWorkerCompleted:" + LabelReturnMsg);
                }
            }
            else
            {
                // No usable response object is treated as a failure, and the pending-order record
                // is deleted.
                DelLast();
                this.LabelReturnMsg = "支付失败:未能连接到服务。";
                GLog.WLog("bwTrans_RunWorkerCompleted:" + LabelReturnMsg);
            }

            this.Close();
        }



        /// <summary>
        /// 刷卡支付-通讯部分
        /// </summary>
        public string CreateTrans()
        {
            // Runs on the bwTrans worker thread. It posts the pay request, keeps the raw reply in
            // strRst and the parsed reply in _payRes, and throws to signal a bad reply. The exact
            // code comparisons here do not trim, while the completion handler trims and
            // uppercases.
            JsonSerializerSettings st = new JsonSerializerSettings();
            st.DefaultValueHandling = DefaultValueHandling.Ignore;

            string txttp = GParam.ApiSchema;
            string ipaddress = GParam.ApiMainUrl;
            string txtpath = "/api/V2TradePay";

            string txturl = txttp + "://" + ipaddress + txtpath;

            string txtra = "RA" + Guid.NewGuid().ToString("N").Substring(0, 16);
            string txtrb = "RB" + Guid.NewGuid().ToString("N").Substring(0, 16);

            string txtk = "K" + Guid.NewGuid().ToString("N").Substring(0, 15);
            string txtv = "V" + Guid.NewGuid().ToString("N").Substring(0, 15);

            f_req_rsp_model v = new f_req_rsp_model();

            v.k = txtk;
            v.v = txtv;
            v.r = txtra;
            v.random_str_b = txtrb;
            string prestr = JsonConvert.SerializeObject(AliV2Util.V2MakeModel(this.payinfo, v, MyTradeType.pay), st);
            GLog.WLog("创建交易，通讯开始");

            System.DateTime dt = DateTime.Now;
            strRst = MU.HttpReq(txturl, prestr);
            double sec = (DateTime.Now - dt).TotalSeconds;
            string prLogStr = " 耗时：" + sec.ToString("N2") + "秒";
            GLog.WLog("创建交易，通讯结束:" + prLogStr + " 。" + strRst);
            if (sec >= 6)
            {
                GLog.WLog("通讯耗时超过6秒" + prLogStr);
            }


            AlipayV2PayResult payres = null;
            payres = JsonConvert.DeserializeObject<AlipayV2PayResult>(strRst);
            this._payRes = payres;

            if (payres != null && payres.alipay_trade_pay_response != null)
            {
                // Replies with code 10000 or 10003 must carry rsp_aes_data. Without it the
                // exception makes the completion handler fail the payment.
                if (payres.alipay_trade_pay_response.code == "10000" || payres.alipay_trade_pay_response.code == "10003")
                {
                    if (string.IsNullOrEmpty(payres.rsp_aes_data))
                    {
                        throw new Exception("缺少rsp_aes_data！");
                    }
                }
            }




            if (payres != null && !string.IsNullOrEmpty(payres.rsp_aes_data))
            {
                rsp_aes_model tRdMdl = null;
                // Decrypts with the key and IV strings generated for this request, so only a reply
                // to this request decodes properly.
                string txtrst = SPayApply_AES.Decrypt(payres.rsp_aes_data, txtk, txtv);

                tRdMdl = JsonConvert.DeserializeObject<rsp_aes_model>(txtrst);

                // The decrypted code replaces the plain response code. Because _payRes is the same
                // object, bwTrans_RunWorkerCompleted decides on the decrypted value.
                if (!string.IsNullOrEmpty(tRdMdl.code) && payres != null && payres.alipay_trade_pay_response != null)
                {
                    payres.alipay_trade_pay_response.code = tRdMdl.code;
                }

                // The server must echo both random strings sent with this request; a mismatch
                // throws and the payment fails.
                if (tRdMdl != null && tRdMdl.random_str_a != txtra)
                {
                    throw new Exception("随机字符串A不相等！");
                }
                if (tRdMdl != null && tRdMdl.random_str_b != txtrb)
                {
                    throw new Exception("随机字符串B不相等！");
                }

            }

            return this.strRst;
        }


        /// <summary>
        /// Switches the form into polling after an unclear pay result. It runs on the UI thread
        /// from the completion handler. bwQuery must not be busy at this point, because
        /// RunWorkerAsync throws InvalidOperationException on a busy worker.
        /// </summary>
        private void PayExpProc()
        {
            lblMsg.Visible = true;
            this.lblMsg.Text = "创建交易时出现网络异常，请查看客户手机是否已付款。\r\n正在查询交易状态，请稍候";
            this._TradeType = MyTradeType.payquery;
            this.bwQuery.RunWorkerAsync();
        }

        /// <summary>
        /// 查询交易状态
        /// </summary>
        private void bwQuery_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. queryCount is incremented here and read by the timer's
            // label update.
            _exTradeQuery = null;
            try
            {
                queryCount++;

                // Waits 5 seconds before every query in polling mode, so rounds are about 5
                // seconds plus the request time apart. Single-query mode skips the wait.
                if (!this.QueryThenCloseWin)
                {
                    System.Threading.Thread.Sleep(5000);
                }

                // Checked after the wait so a cancel pressed during the 5 seconds skips the
                // network call.
                if (this._stopQueryBw)
                {
                    GLog.WLog("_stopQueryBw bwQuery_DoWork:" + this._stopQueryBw.ToString());
                    return;
                }



                // Cleared first so a query that throws leaves null, not the previous round's
                // result.
                this._queryretinfo = null;
                this._queryretinfo = this.QueryCore();


            }
            catch (Exception ex)
            {
                this._exTradeQuery = ex;
            }
        }
        private Exception _exTradeQuery = null;
        private Exception _exRefundQuery = null;
        private Exception _exTradeClose = null;
        /// <summary>
        /// Set by btnExit_Click and CloseFailDo, and nothing here resets it. Once it is set,
        /// automatic polling never resumes, and only the OK button queries.
        /// </summary>
        private bool _stopQueryBw = false;
        /// <summary>
        /// 处理查询结果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bwQuery_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Checked both before and after QueryRstPorc, because cancel can set the flag while a
            // round is in flight.
            if (this._stopQueryBw)
            {
                GLog.WLog("_stopQueryBw bwQuery_RunWorkerCompleted 1:" + this._stopQueryBw.ToString());
                return;
            }

            this.lblMsg.Text = this._queryingDetMsg;
            // After an exception, _queryretinfo is null, and QueryRstPorc then replaces
            // LabelReturnMsg with its "no result" text. lblMsg keeps the WebException text.
            if (this._exTradeQuery != null)
            {
                Exception ex = this._exTradeQuery;

                GLog.WLog("查询交易状态时异常:" + MU.GED(ex));

                this.LabelReturnMsg = "查询交易状态时异常:" + ex.Message;

                if (ex is WebException)
                {
                    this.LabelReturnMsg = "查询交易状态时异常,请检查网络:" + ex.Message;
                    this.lblMsg.Text = this.LabelReturnMsg;
                }



            }


            var retinfo = this._queryretinfo;

            // True means QueryRstPorc has reached a final state and already closed the form.
            if (QueryRstPorc(retinfo)) return;

            // _exit is set only when cancel is pressed while OK is visible.
            if (this._exit)
            {
                GLog.WLog("query 收到退出命令");
                this.Close();
                return;
            }

            if (this._stopQueryBw)
            {
                GLog.WLog("_stopQueryBw bwQuery_RunWorkerCompleted 2:" + this._stopQueryBw.ToString());
                return;
            }

            // There is no round limit. Polling goes on until QueryRstPorc closes the form, cancel
            // stops it, or _exit is set. Restarting from the completion handler works because the
            // worker is no longer busy when RunWorkerCompleted is raised.
            if (this.QueryThenCloseWin)
            {
                GLog.WLog("QueryThenCloseWin:" + this.QueryThenCloseWin.ToString());
                this.Close();
            }
            else
            {
                GLog.WLog("已查询次数：" + queryCount.ToString());
                this.bwQuery.RunWorkerAsync();
            }


        }


        private void FrmWaitWx_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {

                // Stops the display timer so no tick touches controls of a closing form. Running
                // workers are not cancelled here.
                timer1.Enabled = false;
            }
            catch (Exception ex)
            {
                GLog.WLog("FrmWaitWx_FormClosing ex:" + ex.Message);
            }
        }

        /// <summary>
        /// Builds the refund request the same way QueryCore builds a query and stores the raw reply
        /// in _strRefund. Exceptions are kept in _exTradeRefund for the completion handler.
        /// </summary>
        private void bwRefund_DoWork(object sender, DoWorkEventArgs e)
        {
            this._exTradeRefund = null;
            try
            {
                this._strRefund = "";

                JsonSerializerSettings st = new JsonSerializerSettings();
                st.DefaultValueHandling = DefaultValueHandling.Ignore;

                string txttp = GParam.ApiSchema;
                string ipaddress = GParam.ApiMainUrl;
                string txtpath = "/api/v2traderefund";

                string url = txttp + "://" + ipaddress + txtpath;

                string txtra = "RA" + Guid.NewGuid().ToString("N").Substring(0, 16);
                string txtrb = "RB" + Guid.NewGuid().ToString("N").Substring(0, 16);

                string txtk = "K" + Guid.NewGuid().ToString("N").Substring(0, 15);
                string txtv = "V" + Guid.NewGuid().ToString("N").Substring(0, 15);

                f_req_rsp_model v = new f_req_rsp_model();

                v.k = txtk;
                v.v = txtv;
                v.r = txtra;
                v.random_str_b = txtrb;

                AlipayV2PayInfo pin = AliV2Util.V2MakeModel(this.payinfo, v);
                pin.auth_code = null;
                pin.goods_detail = null;
                string jsonstr = JsonConvert.SerializeObject(pin, st);

                GLog.WLog("退款开始");
                System.DateTime dt = DateTime.Now;
                this._strRefund = MU.HttpReq(url, jsonstr);
                double sec = (DateTime.Now - dt).TotalSeconds;
                string prLogStr = " 耗时：" + sec.ToString("N2") + "秒";
                GLog.WLog("退款结束：" + prLogStr+ " 。" + this._strRefund );
                if (sec>=6)
                {
                    GLog.WLog("通讯耗时超过6秒" + prLogStr);
                }
            }
            catch (Exception ex)
            {
                this._exTradeRefund = ex;
            }
        }
        private Exception _exTradeRefund = null;
        private void bwRefund_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A WebException other than a connection or DNS failure means the refund may have
            // happened, so the cashier is told to check it elsewhere (#1). Other exceptions are
            // reported as a plain refund failure.
            if (this._exTradeRefund != null)
            {
                Exception ex = this._exTradeRefund;

                if (ex is WebException)
                {
                    WebException we = (WebException)ex;

                    if (we.Status != WebExceptionStatus.ConnectFailure
                        && we.Status != WebExceptionStatus.NameResolutionFailure)
                    {
                        string wem = "退款状态异常(#1)，请到商户后台或者顾客手机端确认是否退款成功。";
                        this.LabelReturnMsg = wem;
                        MU.ShowOK_top(wem);
                        GLog.WLog(wem);
                        this.Close();
                        return;
                    }


                }



                MU.ShowOK_top(ex.Message);
                this.LabelReturnMsg = "退款失败:" + ex.Message;
                GLog.WLog(ex.Message);

                this.Close();
                return;
            }

            AlipayV2RefundResult reres = null;

            try
            {
                // If parsing fails, the raw text is logged and the form closes without setting
                // LabelReturnMsg.
                reres = JsonConvert.DeserializeObject<AlipayV2RefundResult>(this._strRefund);

            }
            catch (Exception ex)
            {
                GLog.WLog(this._strRefund);
                MU.ShowOK_top(ex.Message);
                this.Close();
                return;
            }

            if (reres != null && reres.alipay_trade_refund_response != null)
            {
                var reret = reres.alipay_trade_refund_response;

                // Code 10000 is a completed refund, reported through trade_status TRADE_SUCCESS.
                if (!string.IsNullOrEmpty(reret.code) && reret.code.Trim().ToUpper() == "10000")
                {
                    this._trade_status = alipayv2_trade_state.TRADE_SUCCESS;
                    this.Close();
                    return;
                }

                // Code 20000 hands over to RefundQueryProc. It runs synchronously on the UI thread
                // and closes the form itself.
                if (!string.IsNullOrEmpty(reret.code) && reret.code.Trim().ToUpper() == "20000")
                {
                    this.RefundQueryProc();
                    return;
                }

                string pre = "退款失败:" + reret.code + " " + reret.msg;
                if (!string.IsNullOrEmpty(reret.sub_code))
                {
                    pre += " sub_code:" + reret.sub_code;
                }
                if (!string.IsNullOrEmpty(reret.sub_msg))
                {
                    pre += " sub_msg:" + reret.sub_msg;
                }
                // Copies the refund response into the caller's RT object through MU.CopyModel
                // before the message is finalized.
                MU.CopyModel<alipay_trade_refund_response, Ali2ReturnToProduct>(reret, this.RT);

                if (!string.IsNullOrEmpty(reret.sub_code))
                {
                    // These sub_codes replace the whole message with an amount-related
                    // explanation. A later check (ACQ.TRADE_STATUS_ERROR), and then
                    // ContainsSpecMsg, can override it again, so the last match wins.
                    if (reret.sub_code == "ACQ.REASON_TRADE_REFUND_FEE_ERR" || reret.sub_code == "ACQ.REFUND_AMT_NOT_EQUAL_TOTAL")
                    {
                        pre = "退款失败:" + reret.sub_code + " 累计退款金额大于支付金额（或退款金额无效）";
                    }
                }

                if (!string.IsNullOrEmpty(reret.sub_code) && reret.sub_code == "ACQ.TRADE_STATUS_ERROR")
                {
                    pre = "退款失败:" + reret.sub_code + " 累计退款金额大于支付金额（或交易状态非法）";
                }

                if (AliV2Util.ContainsSpecMsg(reret.msg))
                {
                    pre = "退款状态异常(#2)，请到商户后台或者顾客手机端确认是否退款成功。";
                    GLog.WLog(pre);
                }


                this.LabelReturnMsg = pre;


                MU.ShowOK_top(pre);
                GLog.WLog(pre);
            }
            else
            {
                this.LabelReturnMsg = "退款失败:未能连接到服务。";
            }

            this.Close();
        }

        /// <summary>
        /// Posts _copypay as-is, default values included, to the PayServer at payinfo.server_ip and
        /// GParam.serverPort. There is no try/catch, so any exception reaches the completion
        /// handler as e.Error.
        /// </summary>
        private void bwPrecreate_DoWork(object sender, DoWorkEventArgs e)
        {

            GLog.WLog("创建二维码开始");


            string prestr = JsonConvert.SerializeObject(this._copypay);

            string serverip = payinfo.server_ip;
            string txturl = "http://" + serverip + ":" + GParam.serverPort + "/PayServer/AlipayV2precreate";

            this._strPrecreate = MU.HttpReq(txturl, prestr);

            GLog.WLog("创建二维码结束：" + this._strPrecreate);


        }

        private void bwPrecreate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The error already carries the failure, so its message is shown and LabelReturnMsg is
            // left unset.
            if (e.Error != null)
            {
                MU.ShowOK_top(e.Error.Message);
                this.Close();
                return;
            }
            AlipayV2PrecreateResult retinfo = null;
            try
            {
                retinfo = JsonConvert.DeserializeObject<AlipayV2PrecreateResult>(this._strPrecreate);

                if (retinfo != null && retinfo.alipay_trade_precreate_response != null)
                {
                    var ret = retinfo.alipay_trade_precreate_response;

                    // On 10000, out_trade_no comes from payinfo and not from the reply. trade_no
                    // and qr_code come from the reply, and TRADE_SUCCESS here means the QR trade
                    // was created.
                    if (!string.IsNullOrEmpty(ret.code) && ret.code.Trim().ToUpper() == "10000")
                    {
                        RT.out_trade_no = this.payinfo.out_trade_no;
                        if (!string.IsNullOrEmpty(ret.trade_no))
                        { this.RT.trade_no = ret.trade_no; }
                        this.RT.qr_code = ret.qr_code;

                        // Only the exact value "1" generates the QR image file, and the file name
                        // comes back through the out parameter into RT. An exception from this
                        // step lands in the catch below.
                        if (GParam.gen_qrcode_img == "1")
                        {
                            GLog.WLog("gen_qrcode_img为1");

                            string strimgname = "";

                            FrmMain.GenQrCodeFromUrl(ret.qr_code, this.RT.out_trade_no, out strimgname);

                            this.RT.qr_code_img_full_name = strimgname;

                        }

                        this._trade_status = alipayv2_trade_state.TRADE_SUCCESS;
                        this.Close();
                        return;
                    }


                    string pre = "支付失败:" + ret.code + " " + ret.msg;
                    if (!string.IsNullOrEmpty(ret.sub_code))
                    {
                        pre += " " + ret.sub_code;
                    }

                    if (!string.IsNullOrEmpty(ret.sub_code) && ret.sub_code.ToUpper() == "ACQ.ACCESS_FORBIDDEN")
                    {
                        pre += " (可能是未签约当面付2.0，请检查)";
                    }

                    if (!string.IsNullOrEmpty(ret.sub_msg))
                    {
                        pre += " " + ret.sub_msg;
                    }

                    this.LabelReturnMsg = pre;
                    MU.ShowOK_top(pre);
                }
                else
                {
                    this.LabelReturnMsg = "支付失败:未能连接到服务。";

                    MU.ShowOK_top(this.LabelReturnMsg);
                }

                this.Close();
            }
            catch (Exception ex)
            {
                GLog.WLog(this._strPrecreate);
                MU.ShowOK_top(ex.Message);
                this.Close();
                return;
            }


        }

        /// <summary>
        /// Records the order identifiers under GParam.IniSectionName in the last-query ini file.
        /// Each key is overwritten on every call, and DelLast removes the whole file.
        /// </summary>
        public void WriteLastQueryOrderIni(string tradeStatus)
        {
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "trade_status", tradeStatus, GParam.LastQueryOrderIniFname);
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "out_trade_no", this.payinfo.out_trade_no, GParam.LastQueryOrderIniFname);
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "flow_no", this.payinfo.flow_no, GParam.LastQueryOrderIniFname);
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "total_amount", this.payinfo.total_amount, GParam.LastQueryOrderIniFname);
        }

        #endregion 核心操作







        /// <summary>
        /// Has two modes. Once OK is visible (set by CloseFailDo), cancel gives up and closes
        /// without changing trade_status. Otherwise it stops polling and the countdown, then tries
        /// to close the trade on bwClose. Disabling the button keeps a second press from starting
        /// the busy worker again.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            GLog.WLog("触发了取消事件");
            if (this.btnOK.Visible)
            {
                this._exit = true;
                this.Close();
            }
            else
            {
                this._stopQueryBw = true;
                this.timer1.Enabled = false;


                this.btnExit.Enabled = false;
                this.lblMsg.Text = "正在关闭交易，请稍等……";

                this.bwClose.RunWorkerAsync();

            }
        }

        /// <summary>
        /// Runs one synchronous query on the UI thread, so the form is unresponsive for the length
        /// of the request. A failed query is logged and treated as a null result.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            AlipayV2QueryResult retinfo = null;
            try
            {
                retinfo = this.QueryCore();
            }
            catch (Exception ex)
            {
                GLog.WLog("btnOK_Click:" + MU.GED(ex));
            }

            if (this.QueryRstPorc(retinfo)) return;
            this._btnClick++;

            // The red label counts OK presses that found no final state, for example
            // "没有查到支付成功交易2次…" after two presses.
            lblLoading.Text = string.Format("没有查到支付成功交易{0}次，可继续按确定查询支付交易", this._btnClick.ToString());

            lblLoading.ForeColor = Color.Red;
        }

        private int _btnClick = 0;
        /// <summary>
        /// 删除待查询交易记录
        /// </summary>
        private void DelLast()
        {
            try
            {
                GLog.WLog("D Last");
                System.IO.File.Delete(GParam.LastQueryOrderIniFname);
            }
            catch
            {
            }
        }


        /// <summary>
        /// Applies a query reply and returns true only when it has closed the form. Code 10000 with
        /// a blank trade_status counts as WAIT_BUYER_PAY. Code 20000, WAIT_BUYER_PAY, an
        /// unrecognized status or a null reply return false, so the caller keeps waiting.
        /// </summary>
        private bool QueryRstPorc(AlipayV2QueryResult retinfo)
        {
            string status = "WAIT_BUYER_PAY";
            if (retinfo != null && retinfo.alipay_trade_query_response != null)
            {
                var ret = retinfo.alipay_trade_query_response;
                if (!string.IsNullOrEmpty(ret.code) && ret.code.Trim().ToUpper() == "10000")
                {
                    if (!string.IsNullOrEmpty(ret.trade_status) && !string.IsNullOrEmpty(ret.trade_status.Trim()))
                        status = ret.trade_status.Trim().ToUpper();
                    // A closed trade deletes the pending record and stops the timer before
                    // closing.
                    if (status == "TRADE_CLOSED")
                    {
                        this.DelLast();
                        this.timer1.Enabled = false;
                        this._trade_status = alipayv2_trade_state.TRADE_CLOSED;
                        this.LabelReturnMsg = "交易已关闭，顾客未付款。若要收款，请重新扫码！(若顾客未绑定银行卡，请顾客先绑定银行卡再付款。)";
                        this.Close();
                        return true;
                    }
                    else if (status == "TRADE_FINISHED")
                    {
                        this.timer1.Enabled = false;
                        this._trade_status = alipayv2_trade_state.TRADE_FINISHED;
                        this.LabelReturnMsg = "交易结束，不可退款！";
                        this.Close();
                        return true;
                    }
                    else if (status == "TRADE_SUCCESS")
                    {
                        // Success copies the trade numbers, payment date, amounts and buyer id
                        // into RT. Empty strings never overwrite the existing identifiers, but the
                        // amounts are always copied.
                        this.DelLast();
                        this.timer1.Enabled = false;
                        this._trade_status = alipayv2_trade_state.TRADE_SUCCESS;

                        if (!string.IsNullOrEmpty(ret.trade_no))
                        {
                            this.RT.trade_no = ret.trade_no;
                        }

                        if (!string.IsNullOrEmpty(ret.out_trade_no))
                        {
                            this.RT.out_trade_no = ret.out_trade_no;
                        }

                        if (!string.IsNullOrEmpty(ret.send_pay_date))
                        {
                            this.RT.send_pay_date = ret.send_pay_date;
                        }
                        this.RT.receipt_amount = ret.receipt_amount;
                        this.RT.buyer_pay_amount = ret.buyer_pay_amount;
                        this.RT.total_amount = ret.total_amount;

                        if (!string.IsNullOrEmpty(ret.buyer_user_id))
                        {
                            this.RT.buyer_user_id = ret.buyer_user_id;
                        }

                        this.LabelReturnMsg = "支付成功！";
                        this.Close();
                        return true;
                    }
                    else if (status == "WAIT_BUYER_PAY")
                    {
                        // Minutes and seconds only, for example "07:42 用户支付中……". The form stays
                        // open.
                        this.LabelReturnMsg = System.DateTime.Now.ToString("mm:ss") + " 用户支付中……";
                    }
                }
                else if (string.IsNullOrEmpty(ret.code) || ret.code.Trim().ToUpper() != "20000")
                {
                    // Any other non-empty code closes the form with code, msg and sub_msg joined
                    // without separators. For example, 40004 + "Business Failed" + "交易不存在" gives
                    // "40004Business Failed交易不存在", and trade_status is left unchanged.
                    if (!string.IsNullOrEmpty(ret.code))
                    {
                        string msg = ret.code;

                        if (!string.IsNullOrEmpty(ret.msg))
                        {
                            msg += ret.msg;
                        }

                        if (!string.IsNullOrEmpty(ret.sub_msg))
                        {
                            msg += ret.sub_msg;
                        }

                        this.LabelReturnMsg = msg;
                        this.Close();
                        return true;
                    }
                    else
                    {
                        this.LabelReturnMsg = "未知结果！";
                        this.Close();
                        return true;
                    }



                }

            }
            else
            {
                this.LabelReturnMsg = "没有拿返回结果！请检查网络！";
                GLog.WLog(this.LabelReturnMsg);
            }

            return false;
        }

        /// <summary>
        /// One-shot: enables cancel on the first tick (3000 ms interval from the designer) and
        /// stops itself.
        /// </summary>
        private void tmrEnableCancelBtn_Tick(object sender, EventArgs e)
        {
            this.btnExit.Enabled = true;
            this.tmrEnableCancelBtn.Stop();
        }

        private void bwTestBeforePay_DoWork(object sender, DoWorkEventArgs e)
        {
            // Raises the network-test timeout to at least 3. For example, a value of 1 is raised
            // to 3.
            if (payinfo.TestNetTimeOut < 3)
            {
                payinfo.TestNetTimeOut = 3;
            }
            TestBeforePay tbp = new TestBeforePay();
            tbp.req_time = DateTime.Now.ToString();
            string prestr = JsonConvert.SerializeObject(tbp);

            string serverip = payinfo.server_ip;
            string txturl = "http://" + serverip + ":" + GParam.serverPort + "/PayServer/nettest";

            GLog.WLog("检查网络开始");
            // The reply content is ignored. The test passes whenever this call returns without
            // throwing, and an exception reaches the completion handler as e.Error.
            string readrst = MU.HttpReq(txturl, prestr, payinfo.TestNetTimeOut);
            GLog.WLog("检查网络结束:" + readrst);





        }

        private void bwTestBeforePay_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                NetTestRst = false;
            }
            else
            {
                NetTestRst = true;
            }

            this.Close();
        }

        /// <summary>
        /// Runs on the bwClose worker. It posts a close request built from this.payinfo and returns
        /// true only when the reply code is exactly 10000, setting trade_status to TRADE_CLOSED.
        /// Exceptions are logged and give false.
        /// </summary>
        public bool CloseProc(AlipayV2PayInfo inp)
        {
            try
            {
                JsonSerializerSettings st = new JsonSerializerSettings();
                st.DefaultValueHandling = DefaultValueHandling.Ignore;
                string prestr = JsonConvert.SerializeObject(AliV2Util.MakeModel(this.payinfo), st);
                string serverip = payinfo.server_ip;
                string readstr = String.Empty;
                GLog.WLog("开始close");
                readstr = MU.HttpReq("http://" + serverip + ":" + GParam.serverPort + "/PayServer/AlipayV2close", prestr);
                GLog.WLog("close结束，结果：" + readstr);
                AlipayV2CloseResult closeinfo = JsonConvert.DeserializeObject<AlipayV2CloseResult>(readstr);
                if (closeinfo != null && closeinfo.alipay_trade_close_response != null && closeinfo.alipay_trade_close_response.code == "10000")
                {
                    this._trade_status = alipayv2_trade_state.TRADE_CLOSED;
                    GLog.WLog("交易关闭成功");
                    return true;
                }
            }

            catch (Exception ex)
            {
                GLog.WLog("Close ex:" + MU.GED(ex));
            }
            return false;
        }

        private void tmrWaitAndClose_Tick(object sender, EventArgs e)
        {
            // One-shot: stops itself before closing so the 4000 ms tick cannot fire again.
            this.tmrWaitAndClose.Stop();

            this.Close();
        }

        /// <summary>
        /// Result stays "0" unless a 6-second query shows exactly "WAIT_BUYER_PAY" (case-sensitive,
        /// no trim) and the close succeeds. A query showing any other status, or throwing, gives
        /// "0", and the cashier then has to decide.
        /// </summary>
        private void bwClose_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {

                e.Result = "0";
                AlipayV2QueryResult retinfo = this.QueryCore(6);

                if (retinfo != null && retinfo.alipay_trade_query_response != null && retinfo.alipay_trade_query_response.trade_status == "WAIT_BUYER_PAY")
                {
                    if (this.CloseProc(this._copypay))
                    {
                        e.Result = "1";
                    }
                }


            }
            catch (Exception ex)
            {

                GLog.WLog("bwClose_DoWork:" + MU.GED(ex));
            }
        }

        /// <summary>
        /// Re-enables cancel in both outcomes. Anything but "1" leads to CloseFailDo, which changes
        /// what the buttons do.
        /// </summary>
        private void bwClose_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.btnExit.Enabled = true;
            if (e.Result != null && e.Result.ToString() == "1")
            {
                this.lblMsg.Text = "已关闭此交易，顾客未付款！\r\n请告知顾客，并与顾客确认！\r\n";
                this._trade_status = alipayv2_trade_state.TRADE_CLOSED;
                this.LabelReturnMsg = "交易已被关闭，顾客未付款！若要收款，请重新扫码！";
                this.Close();
                return;
            }
            this.CloseFailDo();
        }

        /// <summary>
        /// Switches the form to manual mode: OK runs one query per press, and cancel now exits at
        /// once (btnExit_Click checks btnOK.Visible). Automatic polling and the countdown stay
        /// stopped.
        /// </summary>
        private void CloseFailDo()
        {
            this.btnOK.Visible = true;
            this.btnOK.Focus();

            this.lblMsg.Text = "顾客正在支付中，请按以下的场景选择：\r\n\r\n1、如果确认顾客交易支付成功，请选择确定键，将继续\r\n查询当前交易。\r\n\r\n2、如果确认顾客取消了当前支付交易，请选择取消键，\r\n将回到结算界面，请再次按支付宝付款或改用其它\r\n方式付款。\r\n";
            this.timer1.Enabled = false;
            this.lblTick.Visible = false;
            this._stopQueryBw = true;
            this.btnExit.Enabled = true;
        }

        /// <summary>
        /// Called on the UI thread from the refund completion handler. It waits 1 second, queries
        /// the refund, and closes the form on every path. Exceptions become a shown and logged
        /// "退款查询失败" message.
        /// </summary>
        private void RefundQueryProc()
        {
            try
            {
                System.Threading.Thread.Sleep(1000);
                JsonSerializerSettings st = new JsonSerializerSettings();
                st.DefaultValueHandling = DefaultValueHandling.Ignore;

                string txttp = GParam.ApiSchema;
                string ipaddress = GParam.ApiMainUrl;
                string txtpath = "/api/V2TradeRefundQuery";

                string url = txttp + "://" + ipaddress + txtpath;

                string txtra = "RA" + Guid.NewGuid().ToString("N").Substring(0, 16);
                string txtrb = "RB" + Guid.NewGuid().ToString("N").Substring(0, 16);

                string txtk = "K" + Guid.NewGuid().ToString("N").Substring(0, 15);
                string txtv = "V" + Guid.NewGuid().ToString("N").Substring(0, 15);

                f_req_rsp_model v = new f_req_rsp_model();

                v.k = txtk;
                v.v = txtv;
                v.r = txtra;
                v.random_str_b = txtrb;

                AlipayV2PayInfo pin = AliV2Util.V2MakeModel(this.payinfo, v);
                pin.auth_code = null;
                pin.goods_detail = null;
                // Sends only one identifier: when trade_no is set, out_trade_no is cleared, and
                // Ignore keeps the null out of the JSON.
                if (!string.IsNullOrEmpty(pin.trade_no))
                {
                    pin.out_trade_no = null;
                }

                string jsonstr = JsonConvert.SerializeObject(pin, st);

                GLog.WLog("退款查询-开始");
                System.DateTime dt = DateTime.Now;
                string rst = MU.HttpReq(url, jsonstr);
                double sec = (DateTime.Now - dt).TotalSeconds;
                string prLogStr = " 耗时：" + sec.ToString("N2") + "秒";
                GLog.WLog("退款查询-结束：" + prLogStr + " 。" + rst);
                if (sec >= 6)
                {
                    GLog.WLog("通讯耗时超过6秒" + prLogStr);
                }

                AlipayV2RefundQueryResult rfres = JsonConvert.DeserializeObject<AlipayV2RefundQueryResult>(rst);

                if (rfres != null && rfres.alipay_trade_fastpay_refund_query_response != null)
                {
                    var rfret = rfres.alipay_trade_fastpay_refund_query_response;

                    // Code 10000 from the refund query counts as a completed refund. Any other
                    // code is reported with its sub_code and sub_msg.
                    if (!string.IsNullOrEmpty(rfret.code) && rfret.code.Trim().ToUpper() == "10000")
                    {
                        this._trade_status = alipayv2_trade_state.TRADE_SUCCESS;
                        this.Close();
                        return;
                    }

                    string pre = "退款失败:" + rfret.code + " " + rfret.msg;
                    if (!string.IsNullOrEmpty(rfret.sub_code))
                    {
                        pre += " sub_code:" + rfret.sub_code;
                    }
                    if (!string.IsNullOrEmpty(rfret.sub_msg))
                    {
                        pre += " sub_msg:" + rfret.sub_msg;
                    }

                    this.LabelReturnMsg = pre;
                    MU.ShowOK_top(pre);
                    GLog.WLog(pre);
                }
                else
                {
                    this.LabelReturnMsg = "退款失败:未能连接到服务。";
                }

            }
            catch (Exception ex)
            {
                string exerr = "退款查询失败：" + ex.Message;
                this.LabelReturnMsg = exerr;
                MU.ShowOK_top(exerr);
                GLog.WLog(exerr);


            }

            this.Close();
        }
    }
}
