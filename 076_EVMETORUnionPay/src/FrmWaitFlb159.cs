/*
 * Shows a borderless, topmost waiting window while a card-less payment or refund runs against an
 * HTTP payment gateway on a background thread. On load the form starts a one-second timer and,
 * depending on the transaction type, calls the static Pay or Refund worker with PayCallBack as the
 * progress sink. The workers read gateway settings from bankinfos.ini, sign each request with
 * createSign, post it and translate the reply into result codes 0 to 3. PayCallBack marshals those
 * codes onto the UI thread, records the outcome in Ret and closes the form on any final code. The
 * shared static Config.IsCancelPay flag is how the operator's cancel stops the polling loop in
 * Pay.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using System.Collections;
namespace EVMETOR.UnionPay
{
    public partial class FrmWaitFlb159 : Form
    {
        /// <summary>
        /// Seconds elapsed since the form loaded, one step per timer tick; cancelling by button or
        /// Escape is allowed only once it passes 10.
        /// </summary>
        private int countDown = 0;
        /// <summary>
        /// Outcome handed back to the caller through Ret: status "01" while waiting, "02" on
        /// success, "03" on failure or cancel.
        /// </summary>
        private XinHeMis.RetParam ret;
        private string _payCode;


        public string PayCode
        {
            get { return _payCode; }
            set { _payCode = value; }
        }

        /// <summary>
        /// Read after the form closes to learn the result; it is created in the constructor, so it
        /// is never null.
        /// </summary>
        public XinHeMis.RetParam Ret { get { return ret; } set { ret = value; } }

        public decimal returnPayAmt { get; set; }
        public string trade_status { get; set; }

        /// <summary>
        /// Transaction data; for a payment, Load overwrites its FlowNo with the generated order
        /// number before Pay reads it.
        /// </summary>
        public BankParm input = default(BankParm);

        /// <summary>
        /// Status starts at "03", so if the form closes with no final callback (for example after a
        /// manual cancel), the caller sees a failure.
        /// </summary>
        public FrmWaitFlb159(BankParm bankParm, string paycode)
        {
            InitializeComponent();
            input = bankParm;
            _payCode = paycode;
            ret = new XinHeMis.RetParam();
            ret.status = "03";
        }

        /// <summary>
        /// Escape mirrors the cancel button but is checked against countDown itself, because
        /// KeyPreview sends keys here whatever the button's enabled state.
        /// </summary>
        private void FrmWaitFlb159_KeyDown(object sender, KeyEventArgs e)
        {
            if (countDown > 10)
            {
                switch (e.KeyCode)
                {
                    case Keys.Escape:
                        // Cancel order matters: stop the timer, disable the button, then raise
                        // Config.IsCancelPay so the Pay polling loop sees it on its next check and
                        // exits without a callback.
                        lblMsg.Text = "正在尝试取消交易，请稍等...";
                        timer1.Enabled = false;
                        btnExit.Enabled = false;
                        Config.IsCancelPay = true;
                        GLog.WriteLog("操作员手动取消了查询。");
                        Close();
                        break;
                    default:
                        break;
                }
            }
            else
            {
                if (e.KeyCode == Keys.Escape)
                {
                    // Before 11 ticks Escape only shows a wait message and nothing is cancelled.
                    lblMsg.Text = "需10秒才能取消交易，请稍等后再次取消...";
                }

            }

        }

        /// <summary>
        /// Only reachable after DisplayLblMsg enables the button, which happens once countDown
        /// exceeds 10; the refund path hides the button entirely.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            lblMsg.Text = "正在尝试取消交易，请稍等...";
            timer1.Enabled = false;
            btnExit.Enabled = false;
            Config.IsCancelPay = true;
            GLog.WriteLog("操作员手动取消了查询。");
            Close();
        }

        /// <summary>
        /// Fires every 1000 ms once Load enables the timer, so countDown counts seconds.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            countDown++;
            DisplayLblMsg();
        }

        /// <summary>
        /// On the 11th tick countDown becomes 11, passing the "&gt; 10" test, and the cancel button
        /// is enabled; later ticks enable it again harmlessly.
        /// </summary>
        private void DisplayLblMsg()
        {
            lblTick.Text = countDown.ToString();
            if (countDown > 10)
            {
                btnExit.Enabled = true;
            }
        }

        /// <summary>
        /// Starts the timer before the worker so the elapsed-time label runs for the whole wait;
        /// transaction types other than Pay and Return do nothing.
        /// </summary>
        private void FrmWaitFlb159_Load(object sender, EventArgs e)
        {
            timer1.Enabled = true;
            switch (input.TransType)
            {
                case TransType.Pay:
                    string nonce_str = string.Empty;
                    Random ran = new Random();
                    // Appends one random digit per pass (ran.Next(9) gives 0 to 8) until the
                    // string holds exactly 10 digits.
                    while (nonce_str.Length < 10)
                    {
                        nonce_str += ran.Next(9).ToString();
                    }
                    // A 14-character timestamp plus the 10 digits gives a 24-character order
                    // number.
                    string outTrde_no = DateTime.Now.ToString("yyyyMMddHHmmss");
                    string orderid_x = outTrde_no + nonce_str;
                    ret.orderNo_SX = orderid_x;
                    ret.parCode = _payCode;
                    // Pay reads input.FlowNo as both reqsn and randomstr, so this assignment must
                    // come before the Pay call.
                    input.FlowNo = orderid_x;
                    Pay(_payCode, input, PayCallBack);
                    break;
                case TransType.Return:
                    lblMsg.Text = "退款正在进行中，请耐心等待...";
                    lblCloseWhenPay.Text = "(退款完成后，本窗口会自动关闭！)";
                    // Refund offers no cancel button; the form waits for Refund's callback, which
                    // is always final.
                    btnExit.Visible = false;
                    Refund(input, PayCallBack);

                    break;
                default:
                    break;
            }

        }


        /// <summary>
        /// Runs the whole payment on a thread-pool thread through the delegate's BeginInvoke and
        /// returns at once; every result reaches the caller only through callBackAction as (code,
        /// message). Codes are 0 progress, 1 success, 2 request error, 3 transaction failure.
        /// </summary>
        public static void Pay(string payCode, BankParm input, Act callBackAction)
        {
            if (callBackAction == null) throw new ArgumentNullException("callBackAction");
            new Action<string>(str =>
            {
                try
                {
                    // All gateway settings come from section "info" of bankinfos.ini beside the
                    // executable; only the URL has a non-empty default.
                    string basedata = BankIniFileHelper.GetLocalSysParam("info", "url", "http://wctest.payhost.example", Application.StartupPath + "\\bankinfos.ini");
                    string keydata = BankIniFileHelper.GetLocalSysParam("info", "key", "", Application.StartupPath + "\\bankinfos.ini");
                    string appid = BankIniFileHelper.GetLocalSysParam("info", "appid", "", Application.StartupPath + "\\bankinfos.ini");
                    string cusid = BankIniFileHelper.GetLocalSysParam("info", "cusid", "", Application.StartupPath + "\\bankinfos.ini");
                    string tdevice = BankIniFileHelper.GetLocalSysParam("info", "device", "", Application.StartupPath + "\\bankinfos.ini");
                    FrmWaitFlb159.PayParam payRequest = new FrmWaitFlb159.PayParam();
                    payRequest.appid = appid;
                    payRequest.authcode = payCode;
                    payRequest.cusid = cusid;
                    payRequest.device = tdevice;
                    payRequest.reqsn = input.FlowNo;
                    payRequest.trxamt = input.Amount.ToString();
                    // Chooses paytype from the first two characters of the scanned code: prefixes
                    // "10" to "15" map to "W04", "28" to "A04", and any other prefix to "Y04". A
                    // code shorter than two characters throws here and is reported as code 2 by
                    // the catch.
                    if (payCode.Substring(0, 2) == "10" || payCode.Substring(0, 2) == "11" || payCode.Substring(0, 2) == "12" || payCode.Substring(0, 2) == "13" || payCode.Substring(0, 2) == "14" || payCode.Substring(0, 2) == "15")
                    {
                        payRequest.paytype = "W04";
                    }
                    else if (payCode.Substring(0, 2) == "28")
                    {
                        payRequest.paytype = "A04";
                    }
                    else
                    {
                        payRequest.paytype = "Y04";
                    }

                    // randomstr reuses the order number, so it is the same value on the initial
                    // request and on every later query.
                    payRequest.randomstr = input.FlowNo;

                    Dictionary<string, string> parms = new Dictionary<string, string>();
                    parms.Add("appid", payRequest.appid);
                    parms.Add("cusid", payRequest.cusid);
                    parms.Add("paytype", payRequest.paytype);
                    parms.Add("trxamt", payRequest.trxamt);
                    parms.Add("reqsn", payRequest.reqsn);
                    parms.Add("randomstr", payRequest.randomstr);
                    parms.Add("device", payRequest.device);
                    parms.Add("authcode", payRequest.authcode);
                    // The key goes into the map only so createSign covers it; it is not appended
                    // to the posted body below.
                    parms.Add("key", keydata);
                    // Sign is added after computing so it is not part of its own signature.
                    payRequest.sign = createSign(parms);
                    parms.Add("sign", payRequest.sign);
                    // Builds the form-encoded body by hand with the same values that were signed;
                    // values are appended as they are, with no URL encoding.
                    StringBuilder sb = new StringBuilder();
                    sb.Append("appid=").Append(payRequest.appid);
                    sb.Append("&cusid=").Append(payRequest.cusid);
                    sb.Append("&paytype=").Append(payRequest.paytype);
                    sb.Append("&trxamt=").Append(payRequest.trxamt);
                    sb.Append("&reqsn=").Append(payRequest.reqsn);
                    sb.Append("&randomstr=").Append(payRequest.randomstr);
                    sb.Append("&device=").Append(payRequest.device);
                    sb.Append("&authcode=").Append(payRequest.authcode);
                    sb.Append("&sign=").Append(payRequest.sign);

                    string payUrl = basedata + "/webservice/unitorder/scanPay";
                    GLog.WriteLog("调用的接口地址：" + payUrl);
                    GLog.WriteLog("传入参数：" + sb.ToString());
                    // A failed post or unreadable reply throws and lands in the catch, which
                    // reports code 2.
                    string retJosn = HttpClient.Post(payUrl, sb.ToString());
                    FrmWaitFlb159.RetInfo rik = HttpClient.DeserializeObject<FrmWaitFlb159.RetInfo>(retJosn);
                    GLog.WriteLog("传出参数" + retJosn);

                    GLog.WriteLog("返回码：" + rik.retcode + ",返回码说明：" + rik.retmsg);
                    // retcode only says the request was accepted; trxstatus then decides the
                    // payment state.
                    if (rik.retcode == "SUCCESS")
                    {
                        //受理成功后开始进行复检
                        if (rik.trxstatus == "3008")
                        {
                            // Status "3008" in the first reply means the customer still has to
                            // confirm, so the order is queried every 3 seconds until a final
                            // status arrives or Config.IsCancelPay is set; a cancel ends the loop
                            // with no callback.
                            while (!Config.IsCancelPay)
                            {
                                // The wait comes first, so the first query is sent 3 seconds after
                                // the scan reply.
                                System.Threading.Thread.Sleep(3000);

                                GLog.WriteLog("需要进行轮询，开始组装查询接口数据");
                                callBackAction.Invoke(0, "正在等待用户支付...");
                                payUrl = basedata + "/webservice/unitorder/query";
                                parms = new Dictionary<string, string>();
                                parms.Add("appid", payRequest.appid);
                                parms.Add("cusid", payRequest.cusid);
                                // The query names the order by the same reqsn and randomstr and is
                                // signed afresh with the same key.
                                parms.Add("positive", "1");
                                parms.Add("reqsn", payRequest.reqsn);
                                parms.Add("randomstr", payRequest.randomstr);
                                parms.Add("key", keydata);
                                payRequest.sign = createSign(parms);
                                parms.Add("sign", payRequest.sign);
                                sb = new StringBuilder();
                                sb.Append("appid=").Append(payRequest.appid);
                                sb.Append("&cusid=").Append(payRequest.cusid);
                                sb.Append("&positive=").Append("1");
                                sb.Append("&reqsn=").Append(payRequest.reqsn);
                                sb.Append("&randomstr=").Append(payRequest.randomstr);
                                sb.Append("&sign=").Append(payRequest.sign);

                                GLog.WriteLog("调用的接口地址：" + payUrl);
                                GLog.WriteLog("传入参数：" + sb.ToString());
                                retJosn = HttpClient.Post(payUrl, sb.ToString());
                                rik = HttpClient.DeserializeObject<FrmWaitFlb159.RetInfo>(retJosn);
                                GLog.WriteLog("传出参数" + retJosn);

                                GLog.WriteLog("返回码：" + rik.retcode + ",返回码说明：" + rik.retmsg);
                                // Re-checking IsCancelPay here drops a reply that arrives after
                                // the operator cancelled, so no success or failure is reported
                                // then.
                                if (rik.retcode == "SUCCESS" && !Config.IsCancelPay)
                                {
                                    switch (rik.trxstatus)
                                    {
                                        case "0000":
                                            callBackAction.Invoke(1, "交易成功！");
                                            return;
                                        // Inside the loop "3045" and "3008" are only progress
                                        // (code 0) and polling goes on, unlike the first reply,
                                        // where "3045" is final.
                                        case "3045":
                                            callBackAction.Invoke(0, "交易超时!");
                                            continue;
                                        case "3008":
                                            callBackAction.Invoke(0, "待支付!");
                                            continue;
                                        case "3999":
                                            callBackAction.Invoke(3, "交易失败!" + rik.errmsg);
                                            return;
                                        // Any other status keeps polling without a message.
                                        default:
                                            continue;
                                    }
                                }
                                else
                                {
                                    // A rejected query is reported as progress and the loop tries
                                    // again after the next 3-second wait.
                                    callBackAction.Invoke(0, "支付失败,需继续查询!");
                                }

                            }
                        }
                        else
                        {
                            // Non-pending first replies are final: "0000" gives code 1 and every
                            // other status gives code 3, with errmsg appended except for "3045".
                            if (rik.trxstatus == "0000")
                            {
                                callBackAction.Invoke(1, "交易成功！");
                                return;
                            }
                            else if (rik.trxstatus == "3045")
                            {
                                callBackAction.Invoke(3, "交易超时!");
                                return;
                            }
                            else if (rik.trxstatus == "3999")
                            {
                                callBackAction.Invoke(3, "交易失败!" + rik.errmsg);
                                return;
                            }
                            else
                            {
                                callBackAction.Invoke(3, "交易失败!" + rik.errmsg);
                                return;
                            }
                        }
                    }
                    else
                    {
                        // The gateway rejected the request itself, reported as code 2, which
                        // PayCallBack treats like a failure.
                        callBackAction.Invoke(2, "付款失败！" + rik.retmsg);
                        GLog.WriteLog("付款失败！" + rik.retmsg);
                    }

                }
                catch (Exception ex)
                {
                    // Any exception in building, posting or parsing is logged twice and reported
                    // as code 2, so the form always closes on an error.
                    GLog.WriteLog("付款失败！" + ex.Message);
                    callBackAction.Invoke(2, "付款失败！" + ex.Message);
                    LogWriter.WriteErrLog("执行[FrmWaitFlb159.Pay]时出错", ex);
                }


            }).BeginInvoke("", null, null);
        }

        /// <summary>
        /// Runs a refund on a thread-pool thread; unlike Pay it sends one request with no polling,
        /// and every path ends with a final callback code.
        /// </summary>
        public static void Refund(BankParm input, Act callBackAction)
        {

            if (callBackAction == null) throw new ArgumentNullException("callBackAction");
            new Action<string>(str =>
                    {
                        try
                        {
                            // Memo must hold at least four '/'-separated parts, and the fourth
                            // must be "02"; for example "A/B/C/02" passes, while "A/B/C" or
                            // "A/B/C/01" ends with code 2 before any request is sent.
                            string[] acMemo = input.Memo.Split('/');
                            string outTradeNo = string.Empty;
                            string transactionId = string.Empty;
                            string tType = string.Empty;
                            string author = string.Empty;
                            if (acMemo.Length >= 4)
                            {
                                outTradeNo = acMemo[0];//原交易的外部单号
                                transactionId = acMemo[1];//原交易外部流水号
                                author = acMemo[2];
                                tType = acMemo[3];

                                if (tType != "02")
                                {
                                    callBackAction.Invoke(2, "退款信息有误！");
                                    return;
                                }

                            }
                            else
                            {
                                callBackAction.Invoke(2, "退款信息有误！");
                                return;
                            }

                            // Code 0 only updates the label and sets status "01"; the form stays
                            // open.
                            callBackAction.Invoke(0, "正在进行退款操作...");
                            string basedata = BankIniFileHelper.GetLocalSysParam("info", "url", "http://wctest.payhost.example/pay", Application.StartupPath + "\\bankinfos.ini");
                            string keydata = BankIniFileHelper.GetLocalSysParam("info", "key", "", Application.StartupPath + "\\bankinfos.ini");
                            string appid = BankIniFileHelper.GetLocalSysParam("info", "appid", "", Application.StartupPath + "\\bankinfos.ini");
                            string cusid = BankIniFileHelper.GetLocalSysParam("info", "cusid", "", Application.StartupPath + "\\bankinfos.ini");
                            string tdevice = BankIniFileHelper.GetLocalSysParam("info", "device", "", Application.StartupPath + "\\bankinfos.ini");

                            FrmWaitFlb159.RefParam payRequest = new FrmWaitFlb159.RefParam();

                            payRequest.appid = appid;
                            payRequest.cusid = cusid;
                            payRequest.device = tdevice;
                            // The refund request is identified by the current FlowNo, which Load
                            // does not regenerate for refunds.
                            payRequest.reqsn = input.FlowNo;
                            payRequest.trxamt = input.Amount.ToString();

                            payRequest.randomstr = input.FlowNo;

                            Dictionary<string, string> parms = new Dictionary<string, string>();
                            parms.Add("appid", payRequest.appid);
                            parms.Add("cusid", payRequest.cusid);
                            parms.Add("trxamt", payRequest.trxamt);
                            parms.Add("reqsn", payRequest.reqsn);
                            parms.Add("randomstr", payRequest.randomstr);
                            parms.Add("device", payRequest.device);
                            parms.Add("key", keydata);
                            payRequest.sign = createSign(parms);
                            parms.Add("sign", payRequest.sign);
                            StringBuilder sb = new StringBuilder();
                            sb.Append("appid=").Append(payRequest.appid);
                            sb.Append("&cusid=").Append(payRequest.cusid);
                            sb.Append("&trxamt=").Append(payRequest.trxamt);
                            sb.Append("&reqsn=").Append(payRequest.reqsn);
                            sb.Append("&randomstr=").Append(payRequest.randomstr);
                            sb.Append("&device=").Append(payRequest.device);
                            sb.Append("&sign=").Append(payRequest.sign);

                            string payUrl = basedata + "/webservice/unitorder/refund";
                            GLog.WriteLog("调用的接口地址：" + payUrl);
                            GLog.WriteLog("传入参数：" + sb.ToString());
                            string retJosn = HttpClient.Post(payUrl, sb.ToString());
                            FrmWaitFlb159.RetInfo rik = HttpClient.DeserializeObject<FrmWaitFlb159.RetInfo>(retJosn);
                            GLog.WriteLog("传出参数" + retJosn);

                            GLog.WriteLog("返回码：" + rik.retcode + ",返回码说明：" + rik.retmsg);
                            // Every trxstatus here is final: "0000" is success (code 1); all
                            // others, "3008" included, close the form as a failure with code 3.
                            if (rik.retcode == "SUCCESS")
                            {
                                switch (rik.trxstatus)
                                {
                                    case "0000":
                                        callBackAction.Invoke(1, "交易成功！");
                                        return;
                                    case "3045":
                                        callBackAction.Invoke(3, "交易超时!");
                                        return;
                                    case "3008":
                                        callBackAction.Invoke(3, "待支付!");
                                        return;
                                    case "3999":
                                        callBackAction.Invoke(3, "交易失败!" + rik.errmsg);
                                        return;
                                    default:
                                        callBackAction.Invoke(3, "交易失败!" + rik.errmsg);
                                        return;
                                }
                            }
                            else
                            {
                                // A rejected request gives code 2; the log line uses the payment
                                // wording for refunds too.
                                callBackAction.Invoke(2, "失败！" + rik.retmsg);
                                GLog.WriteLog("付款失败！" + rik.retmsg);
                            }
                        }
                        catch (Exception ex)
                        {
                            GLog.WriteLog("付款失败！" + ex.Message);
                            callBackAction.Invoke(2, "失败！" + ex.Message);
                            LogWriter.WriteErrLog("执行[FrmWaitFlb159.Refund]时出错", ex);
                        }


                    }).BeginInvoke("", null, null);
        }



        /// <summary>
        /// Receives worker results; code 0 updates the message, 1 records success and closes, 2 and
        /// 3 record failure and close, and any other code is ignored.
        /// </summary>
        private void PayCallBack(int result, string msg)
        {
            // Results that arrive before the handle exists or after the form is closed are
            // dropped, so a late worker callback cannot touch disposed controls.
            if (!this.Created || this.IsDisposed) return;
            // Workers call from a pool thread, so the call is re-sent to the UI thread with the
            // same arguments and runs again there.
            if (this.InvokeRequired)
            {
                this.Invoke(new Act(PayCallBack), result, msg);
                return;
            }
            switch (result)
            {
                // Progress marks the order as in progress ("01"), so a manual cancel after this
                // leaves status "01" rather than the constructor's "03".
                case 0:
                    lblMsg.Text = msg;
                    ret.status = "01";
                    break;
                // Stopping the timer before Close keeps further ticks from updating the form as it
                // closes.
                case 1:
                    ret.status = "02";
                    ret.Msg = msg;
                    timer1.Enabled = false;
                    Close();
                    break;
                // Request errors (2) and transaction failures (3) both set status "03"; only the
                // message text tells them apart.
                case 2:
                case 3:
                    ret.status = "03";
                    ret.Msg = msg;
                    timer1.Enabled = false;
                    Close();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds the request signature: keys in ascending order, empty or null values skipped,
        /// joined as "k=v" with '&amp;', then the upper-case hex MD5 of its UTF-8 bytes.
        /// </summary>
        public static string createSign(Dictionary<string, string> paramsMap)
        {
            StringBuilder sb = new StringBuilder();
            // Keys are sorted with ArrayList's default comparer so the signed string has a fixed
            // order whatever order they were added in.
            ArrayList akeys = new ArrayList(paramsMap.Keys);
            akeys.Sort();
            foreach (string k in akeys)
            {
                string v = (string)paramsMap[k];
                // With {"b":"2","a":"1","c":""} only "a=1&" and "b=2&" are appended; "c" is
                // skipped because it is empty.
                if (v != null && "".CompareTo(v) != 0)
                {
                    sb.Append(k + "=" + v + "&");
                }
            }
            // Removes the trailing separator, giving "a=1&b=2" for the example above.
            string signSrc = sb.ToString().TrimEnd(new char[] { '&' });

            // Upper-casing gives the final form that is posted as the sign field.
            string sign = MD5Util.GetMD5(signSrc.ToString(), "utf-8").ToUpper();
            return sign;
        }

        /// <summary>
        /// Values of a payment request, all held as strings because they are written straight into
        /// the form body; sign is filled last, from the other fields and the key.
        /// </summary>
        public class PayParam{
    public string cusid { get; set; }
public string appid { get; set; }
public string device { get; set; }
public string trxamt { get; set; }
public string reqsn { get; set; }
public string paytype { get; set; }
public string randomstr { get; set; }
public string authcode { get; set; }
public string sign { get; set; }
	}


    /// <summary>
    /// Gateway reply shape filled by HttpClient.DeserializeObject; the workers read retcode,
    /// retmsg, trxstatus and errmsg.
    /// </summary>
    public class RetInfo
    {
        public string retcode { get; set; }
        public string retmsg { get; set; }
        public string cusid { get; set; }
        public string appid { get; set; }
        public string trxid { get; set; }
        public string reqsn { get; set; }
        public string randomstr { get; set; }
        public string trxstatus { get; set; }
        public string fintime { get; set; }
        public string errmsg { get; set; }
        public string sign { get; set; }
    }
    /// <summary>
    /// Refund request fields; like PayParam but without paytype and authcode, and signed the same
    /// way.
    /// </summary>
    public class RefParam
    {
        public string cusid { get; set; }
        public string appid { get; set; }
        public string device { get; set; }
        public string trxamt { get; set; }
        public string reqsn { get; set; }
        public string randomstr { get; set; }
        public string sign { get; set; }
    }

    }



}
