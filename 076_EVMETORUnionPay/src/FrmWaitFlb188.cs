/*
 * Runs one card-payment, query, cancel or refund exchange with a remote unified-order web API
 * while a borderless, top-most wait window shows the elapsed seconds. The Load handler builds a
 * fresh request serial number and starts one of the static workers (Pay, QPay, cancel or Refund),
 * which run on a background delegate thread. Each worker signs its form fields with createSign,
 * posts them, and reports back only through the callback, with codes 0 (progress), 1 (success), 2
 * (failure) and 3 (operator cancel). PayCallBack moves those reports onto the UI thread, sets the
 * status in Ret and closes the form on any final code. The static RetParam carries the platform
 * transaction id and amount from the worker thread to the form.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 交易等待窗体
    /// </summary>
    public partial class FrmWaitFlb188 : Form
    {

        #region 属性及变量

        /// <summary>
        /// Seconds since the form loaded, raised by one on each one-second timer tick and shown in
        /// lblTick.
        /// </summary>
        private int countDown;
        /// <summary>
        /// Result handed to the caller through Ret; its status starts as "03" in the constructor
        /// and is then set by PayCallBack.
        /// </summary>
        private SelreNorMis.RetParam ret;
        /// <summary>
        /// Static, so it is shared by every instance of this form; the workers write trxidNo (and,
        /// in QPay, trxamt) into it from the background thread, and PayCallBack copies those into
        /// ret on success.
        /// </summary>
        private static readonly SelreNorMis.RetParam RetParam = new SelreNorMis.RetParam();
        private string _payCode;

        /// <summary>
        /// 返回处理结果
        /// </summary>
        public SelreNorMis.RetParam Ret
        {
            // Returns the same object the callbacks update, so its status stays "03" unless a
            // callback arrives before the form closes.
            get { return ret; }
            set { ret = value; }
        }

        /// <summary>
        /// 银联付款码
        /// </summary>
        public string PayCode
        {
            get { return _payCode; }
            set { _payCode = value; }
        }

        /// <summary>
        /// 退款实际金额（消费撤销时用）
        /// </summary>
        public decimal returnPayAmt { get; set; }
        /// <summary>
        /// 支付状态
        /// </summary>
        public string trade_status { get; set; }

        /// <summary>
        /// Replaced by the constructor argument; Load reads TransType from it and writes the new
        /// FlowNo back into it before a worker is started.
        /// </summary>
        public BankParm input = new BankParm();

        #endregion

        #region 构造函数

        /// <summary>
        /// Only stores the inputs; no request is made until the Load event, so the form must be
        /// shown for anything to happen.
        /// </summary>
        public FrmWaitFlb188(BankParm bankParm, string paycode)
        {
            InitializeComponent();
            input = bankParm;
            _payCode = paycode;
            this.ret = new SelreNorMis.RetParam();
            // "03" means the run was interrupted, per the status comments below; a form closed
            // without any callback therefore reports that status.
            this.ret.status = "03";
        }
        #endregion

        #region 事务

        /// <summary>
        /// Does not stop anything directly; it only sets a shared flag that the polling loops in
        /// Pay and QPay check once per round, so the cancel takes effect at the next check.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            lblMsg.Text = "正在尝试取消交易，请稍等...";
            // Static flag read by the worker threads; cancel and Refund never check it, so it only
            // affects Pay and QPay.
            Config.IsCancelPay = true;
        }

        /// <summary>
        /// Fires every 1000 ms (the interval set on timer1), so countDown counts whole seconds.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            countDown++;
            this.DisplayLblMsg();
        }
        private void DisplayLblMsg()
        {
            lblTick.Text = countDown.ToString();
            // The cancel button is enabled only from the 31st tick onward, e.g. countDown 31 after
            // about 31 seconds.
            if (countDown > 30)
            {
                btnExit.Enabled = true;
            }
        }

        /// <summary>
        /// 窗体显示时开始进行交易
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmWaitFlb188_Load(object sender, EventArgs e)
        {
            // Started before the worker so the elapsed-seconds display covers the whole request;
            // PayCallBack disables it again on a final result.
            timer1.Enabled = true;
            // A TransType outside these four cases starts no worker, so the form stays open with
            // Ret status "03".
            switch (input.TransType)
            {
                case TransType.Pay:
                    string LinkIdStr = string.Empty;
                    Random RndLink = new Random();
                    // Each Next(9) result is one digit from 0 to 8, so ten passes give a
                    // ten-character suffix.
                    while (LinkIdStr.Length < 10)
                    {
                        LinkIdStr += RndLink.Next(9);
                    }
                    // A 14-digit timestamp plus the ten-digit suffix gives a 24-character serial;
                    // Pay sends it as both reqsn and randomstr.
                    string orderNo = DateTime.Now.ToString("yyyyMMddHHmmss") + LinkIdStr;
                    ret.orderNo_SX = orderNo;
                    ret.parCode = _payCode;
                    // Must be set before the call, because Pay reads input.FlowNo on its worker
                    // thread to build reqsn and randomstr.
                    input.FlowNo = orderNo;
                    // Returns at once; the result arrives later through PayCallBack on another
                    // thread.
                    FrmWaitFlb188.Pay(_payCode, input, PayCallBack);
                    break;
                case TransType.QueryLast:
                    string LinkIdStr0 = string.Empty;
                    Random RndLink0 = new Random();
                    while (LinkIdStr0.Length < 10)
                    {
                        LinkIdStr0 += RndLink0.Next(9);
                    }
                    string queryOrderNo = DateTime.Now.ToString("yyyyMMddHHmmss") + LinkIdStr0;

                    ret.orderNo_SX = queryOrderNo;
                    ret.parCode = _payCode;
                    input.FlowNo = queryOrderNo;
                    // QPay looks up an existing trade by the code passed as payCode; the new
                    // serial here only becomes its randomstr.
                    FrmWaitFlb188.QPay(_payCode, input, PayCallBack);
                    break;
                // Both reversal types share the same label texts and serial number generation and
                // only differ in the worker they start.
                case TransType.Return:
                case TransType.Cancel:
                    lblMsg.Text = "退款正在进行中，请耐心等待...";
                    lblCloseWhenPay.Text = "(退款完成后，本窗口会自动关闭！)";
                    btnExit.Visible = false;

                    string LinkIdStr1 = string.Empty;
                    Random RndLink1 = new Random();
                    while (LinkIdStr1.Length < 10)
                    {
                        LinkIdStr1 += RndLink1.Next(9);
                    }
                    string tDate = DateTime.Now.ToString("yyyyMMddHHmmss");
                    string SerialNoAfter = tDate + LinkIdStr1;
                    // Becomes reqsn and randomstr of the reversal request; the trade being
                    // reversed is identified from input.Memo instead.
                    input.FlowNo = SerialNoAfter;

                    // Chosen on TransType again because the shared case above covers both values.
                    if (input.TransType == TransType.Cancel)
                        FrmWaitFlb188.cancel(input, PayCallBack);
                    else if (input.TransType == TransType.Return)
                        FrmWaitFlb188.Refund(input, PayCallBack);
                    break;
            }
        }
        #endregion

        #region 通联支付

        /// <summary>
        /// Sends one pay request with the scanned code and, when the platform reports the trade as
        /// still pending, polls the query endpoint until it reaches a final state, the operator
        /// cancels or twelve rounds pass. All work happens on a background delegate thread, so the
        /// method returns before any network call is made.
        /// </summary>
        public static void Pay(string payCode, BankParm input, Act callBackAction)
        {
            // Checked on the calling thread, so a missing callback fails immediately instead of
            // inside the worker.
            if (callBackAction == null) throw new ArgumentNullException("callBackAction");
            Action<string> acTest = (str) =>
            {
                try
                {
                    // Settings are read from an ini section "info" on every call; only the URL has
                    // a non-empty default, so a missing key, appid or cusid becomes an empty
                    // string.
                    string merchantUrl = BankIniFileHelper.GetLocalSysParam("info", "url", "https://vsp.allinpay.com/apiweb/unitorder", @"D:\ALLINPAY\bankinfos.ini");
                    string apiKey = BankIniFileHelper.GetLocalSysParam("info", "key", "", @"D:\ALLINPAY\bankinfos.ini");
                    string appid = BankIniFileHelper.GetLocalSysParam("info", "appid", "", @"D:\ALLINPAY\bankinfos.ini");
                    string cusid = BankIniFileHelper.GetLocalSysParam("info", "cusid", "", @"D:\ALLINPAY\bankinfos.ini");
                    string device = BankIniFileHelper.GetLocalSysParam("info", "device", "", @"D:\ALLINPAY\bankinfos.ini");
                    string subbranch = BankIniFileHelper.GetLocalSysParam("info", "subbranch", "", @"D:\ALLINPAY\bankinfos.ini");


                    PayParam payParam = new PayParam();
                    payParam.appid = appid;
                    payParam.authcode = payCode;                    
                    payParam.cusid = cusid;
                    payParam.device = device;
                    payParam.reqsn = input.FlowNo;
                    // Amount is sent in cents: 12.34 becomes 1234; Convert.ToInt32 rounds any
                    // fraction of a cent and throws on overflow, which lands in the catch below as
                    // code 2.
                    payParam.trxamt = Convert.ToInt32(input.Amount * 100).ToString();


                    // Substring(0, 2) throws if payCode has fewer than two characters; that
                    // exception is caught below and reported as a failure.
                    if ((payCode.Substring(0, 2) == "10") || (payCode.Substring(0, 2) == "11") || (payCode.Substring(0, 2) == "12") || (payCode.Substring(0, 2) == "13") || (payCode.Substring(0, 2) == "14") || (payCode.Substring(0, 2) == "15"))
                    {
                        payParam.paytype = "W04";
                    }
                    else if (payCode.Substring(0, 2) == "28")
                    {
                        payParam.paytype = "A04";
                    }
                    else
                    {
                        payParam.paytype = "U04";
                    }

                    // randomstr reuses the serial number rather than a separate random value.
                    payParam.randomstr = input.FlowNo;
                    // Holds the same fields as the request body plus "key"; only this dictionary
                    // is hashed, so the secret key enters the signature but is never sent.
                    Dictionary<string, string> signParams = new Dictionary<string, string>();
                    signParams.Add("appid", payParam.appid);
                    signParams.Add("cusid", payParam.cusid);
                    signParams.Add("body", "商品内容");
                    signParams.Add("remark", input.PosID + "|" + input.OperID);
                    signParams.Add("version", "11");
                    signParams.Add("paytype", payParam.paytype);
                    signParams.Add("trxamt", payParam.trxamt);
                    signParams.Add("reqsn", payParam.reqsn);
                    signParams.Add("randomstr", payParam.randomstr);
                    signParams.Add("authcode", payParam.authcode);
                    signParams.Add("subbranch", subbranch);
                    signParams.Add("notify_url", "http://baidu.com");
                    signParams.Add("key", apiKey);
                    payParam.sign = createSign(signParams);
                    // Added after signing, so the signature does not cover itself.
                    signParams.Add("sign", payParam.sign);

                    // Field order here does not matter for the signature, which createSign
                    // computes from sorted keys.
                    StringBuilder requestBody = new StringBuilder();
                    requestBody.Append("appid=").Append(payParam.appid);
                    requestBody.Append("&cusid=").Append(payParam.cusid);
                    requestBody.Append("&body=").Append("商品内容");
                    requestBody.Append("&remark=").Append(input.PosID + "|" + input.OperID);
                    requestBody.Append("&version=").Append("11");
                    requestBody.Append("&paytype=").Append(payParam.paytype);
                    requestBody.Append("&trxamt=").Append(payParam.trxamt);
                    requestBody.Append("&reqsn=").Append(payParam.reqsn);
                    requestBody.Append("&randomstr=").Append(payParam.randomstr);
                    requestBody.Append("&authcode=").Append(payParam.authcode);
                    requestBody.Append("&subbranch=").Append(subbranch);
                    requestBody.Append("&notify_url=").Append("http://baidu.com");
                    requestBody.Append("&sign=").Append(payParam.sign);


                    string url = merchantUrl + "/pay";
                    GLog.WriteLog("调用的接口地址：" + url);
                    GLog.WriteLog("传入参数：" + requestBody.ToString());
                    // Any network or parse exception escapes to the catch block and is reported as
                    // code 2.
                    string response = HttpClient.Post(url, requestBody.ToString());
                    RetInfo retInfo = HttpClient.DeserializeObject<RetInfo>(response);
                    GLog.WriteLog("传出参数" + response);
                    GLog.WriteLog("返回码：" + retInfo.retcode + ",返回码说明：" + retInfo.retmsg);


                    // retcode only says the request was accepted; trxstatus below carries the
                    // trade state.
                    if (retInfo.retcode == "SUCCESS")
                    {
                        // "2000" and "2008" are the in-progress states described on
                        // RetInfo.trxstatus, so the trade is polled instead of finished.
                        if (retInfo.trxstatus == "2000" || retInfo.trxstatus == "2008")
                        {
                            // Twelve rounds with a five-second sleep each give roughly one minute
                            // of polling before the timeout message.
                            for (int i = 0; i < 12; i++)
                            {
                                // Sleeps before each query so the customer has time to act on the
                                // first pending response.
                                System.Threading.Thread.Sleep(5000);


                                GLog.WriteLog("需要进行轮询，开始组装查询接口数据");

                                string LinkIdStr = string.Empty;
                                Random RndLink = new Random();
                                while (LinkIdStr.Length < 10)
                                {
                                    LinkIdStr += RndLink.Next(9).ToString();
                                }
                                string tDate = DateTime.Now.ToString("yyyyMMddHHmmss");

                                string QueryFlowNo = tDate + LinkIdStr;

                                // Code 0 only updates the label text and sets status "01"; the
                                // form stays open.
                                callBackAction(0, "正在等待用户支付...");


                                string queryurl = merchantUrl + "/query";

                                Dictionary<string, string> querysPara = new Dictionary<string, string>();
                                querysPara.Add("appid", payParam.appid);
                                querysPara.Add("cusid", payParam.cusid);
                                // Queries by the same reqsn as the pay request, so the platform
                                // matches the trade this method just created.
                                querysPara.Add("reqsn", payParam.reqsn);
                                querysPara.Add("randomstr", payParam.randomstr);
                                querysPara.Add("key", apiKey);
                                payParam.sign = createSign(querysPara);
                                querysPara.Add("sign", payParam.sign);

                                StringBuilder queryPara = new StringBuilder();
                                queryPara.Append("appid=").Append(payParam.appid);
                                queryPara.Append("&cusid=").Append(payParam.cusid);
                                queryPara.Append("&reqsn=").Append(payParam.reqsn);
                                queryPara.Append("&randomstr=").Append(payParam.randomstr);
                                queryPara.Append("&sign=").Append(payParam.sign);


                                GLog.WriteLog("调用的接口地址：" + queryurl);
                                GLog.WriteLog("传入参数：" + queryPara.ToString());
                                response = HttpClient.Post(queryurl, queryPara.ToString());
                                retInfo = HttpClient.DeserializeObject<RetInfo>(response);
                                GLog.WriteLog("传出参数" + response);
                                GLog.WriteLog("返回码：" + retInfo.retcode + ",返回码说明：" + retInfo.retmsg);

                                if (retInfo.retcode == "SUCCESS")
                                {
                                    // Only "0000" ends in success; any state other than the two
                                    // pending ones ends the poll with a failure.
                                    switch (retInfo.trxstatus)
                                    {
                                        case "0000":
                                            RetParam.trxidNo = retInfo.trxid;
                                            callBackAction(1, "交易成功！");
                                            return;
                                        case "2000":
                                        case "2008":
                                            callBackAction(0, "待支付!" + retInfo.retmsg);
                                            // Leaves the switch only, so the loop goes on to the
                                            // cancel check and the next round.
                                            break;
                                        default:
                                            callBackAction(2, "支付失败！" + retInfo.retmsg);
                                            return;
                                    }
                                }
                                else
                                {
                                    callBackAction(2, "支付失败！" + retInfo.retmsg);
                                    return;
                                }

                                // Checked after the query, so a cancel during the sleep still
                                // waits for the next query to finish first.
                                if (Config.IsCancelPay)
                                {
                                    callBackAction(0, "正在尝试取消交易，请稍等...");
                                    GLog.WriteLog("操作员取消交易.");
                                    callBackAction(3, "用户取消了付款");
                                    return;
                                }
                            }
                            // Reached only when all twelve rounds stayed pending; retInfo.retmsg
                            // is from the last query.
                            callBackAction(2, "支付超时！" + retInfo.retmsg);
                        }
                        else if (retInfo.trxstatus == "0000")
                        {
                            // Immediate success: the transaction id goes into the shared static so
                            // PayCallBack can copy it into ret.
                            RetParam.trxidNo = retInfo.trxid;
                            callBackAction(1, "交易成功！");
                        }
                        else
                        {
                            // Any other state returned by the first pay request is final and is
                            // not polled.
                            callBackAction(2, "支付失败！" + retInfo.retmsg);
                        }
                    }
                    else
                    {
                        // The platform rejected the request itself, so no trade state is
                        // available.
                        callBackAction(2, "付款失败！" + retInfo.retmsg);
                        GLog.WriteLog("付款失败！" + retInfo.retmsg);
                    }
                }
                catch (Exception ex)
                {
                    // Logged to two logs; the user-facing text carries the exception message after
                    // code 2.
                    GLog.WriteLog("付款失败！" + ex.Message);
                    callBackAction(2, "付款失败！" + ex.Message);
                    LogWriter.WriteErrLog("执行[FrmWaitFlb188.Pay]时出错", ex);
                }
            };
            // Runs the lambda asynchronously on a thread-pool thread; the string argument is
            // unused by the lambda.
            acTest.BeginInvoke("", null, null);
        }

        /// <summary>
        /// Polls the query endpoint for an existing trade, passing payCode as the platform
        /// transaction id, until it is paid, fails, is cancelled or twelve rounds pass. Unlike Pay
        /// it sends no pay request and also copies the returned amount into the shared static.
        /// </summary>
        public static void QPay(string payCode, BankParm input, Act callBackAction)
        {
            if (callBackAction == null) throw new ArgumentNullException("callBackAction");
            Action<string> acTest = (str) =>
            {
                try
                {
                    string merchantUrl = BankIniFileHelper.GetLocalSysParam("info", "url", "https://vsp.allinpay.com/apiweb/unitorder", @"D:\ALLINPAY\bankinfos.ini");
                    string apiKey = BankIniFileHelper.GetLocalSysParam("info", "key", "", @"D:\ALLINPAY\bankinfos.ini");
                    string appid = BankIniFileHelper.GetLocalSysParam("info", "appid", "", @"D:\ALLINPAY\bankinfos.ini");
                    string cusid = BankIniFileHelper.GetLocalSysParam("info", "cusid", "", @"D:\ALLINPAY\bankinfos.ini");
                    string device = BankIniFileHelper.GetLocalSysParam("info", "device", "", @"D:\ALLINPAY\bankinfos.ini");


                    PayParam payParam = new PayParam();
                    payParam.appid = appid;
                    payParam.authcode = payCode;
                    payParam.cusid = cusid;
                    payParam.device = device;
                    // trxamt is computed but not part of the query fields sent below.
                    payParam.trxamt = Convert.ToInt32(input.Amount * 100).ToString();
                    payParam.randomstr = input.FlowNo;


                    //查询
                    for (int i = 0; i < 12; i++)
                    {
                        // Each round queries first and sleeps afterwards, so the first query is
                        // sent without delay.
                        GLog.WriteLog("需要进行轮询，开始组装查询接口数据");

                        string LinkIdStr = string.Empty;
                        Random RndLink = new Random();
                        while (LinkIdStr.Length < 10)
                        {
                            LinkIdStr += RndLink.Next(9).ToString();
                        }
                        string tDate = DateTime.Now.ToString("yyyyMMddHHmmss");

                        string QueryFlowNo = tDate + LinkIdStr;

                        // Code 0 keeps the form open and shows this text in lblMsg.
                        callBackAction(0, "正在查询用户支付...");


                        string queryurl = merchantUrl + "/query";


                        Dictionary<string, string> querysPara = new Dictionary<string, string>();

                        querysPara = new Dictionary<string, string>();
                        querysPara.Add("appid", payParam.appid);
                        querysPara.Add("cusid", payParam.cusid);
                        // The trade is looked up by trxid, taken from the code passed in, rather
                        // than by reqsn as in Pay.
                        querysPara.Add("trxid", payParam.authcode);
                        querysPara.Add("randomstr", payParam.randomstr);
                        querysPara.Add("key", apiKey);

                        payParam.sign = createSign(querysPara);
                        querysPara.Add("sign", payParam.sign);

                        StringBuilder queryPara = new StringBuilder();
                        queryPara = new StringBuilder();
                        queryPara.Append("appid=").Append(payParam.appid);
                        queryPara.Append("&cusid=").Append(payParam.cusid);
                        queryPara.Append("&trxid=").Append(payParam.authcode);
                        queryPara.Append("&randomstr=").Append(payParam.randomstr);
                        queryPara.Append("&sign=").Append(payParam.sign);

                        GLog.WriteLog("调用的接口地址：" + queryurl);
                        GLog.WriteLog("传入参数：" + queryPara.ToString());
                        string response = HttpClient.Post(queryurl, queryPara.ToString());
                        RetInfo retInfo = HttpClient.DeserializeObject<RetInfo>(response);
                        GLog.WriteLog("传出参数" + response);
                        GLog.WriteLog("返回码：" + retInfo.retcode + ",返回码说明：" + retInfo.retmsg);


                        // Success returns early with the amount, which PayCallBack copies into
                        // ret.trxamt.
                        if (retInfo.retcode == "SUCCESS")
                        {
                            switch (retInfo.trxstatus)
                            {
                                case "0000":
                                    RetParam.trxidNo = retInfo.trxid;
                                    RetParam.trxamt = retInfo.trxamt;
                                    callBackAction(1, "交易成功！");
                                    return;
                                case "2000":
                                case "2008":
                                    callBackAction(0, "待支付!" + retInfo.retmsg);
                                    break;
                                default:
                                    callBackAction(2, "支付失败！" + retInfo.retmsg);
                                    return;
                            }
                        }
                        else
                        {
                            callBackAction(2, "支付失败！" + retInfo.retmsg);
                        }
                        // The five-second wait comes after the query, so twelve rounds also take
                        // about one minute.
                        System.Threading.Thread.Sleep(5000);
                        // Cancel is reported as code 3, which PayCallBack handles like a failure
                        // but with this text.
                        if (Config.IsCancelPay)
                        {
                            callBackAction(0, "正在尝试取消交易，请稍等...");
                            GLog.WriteLog("操作员取消交易.");
                            callBackAction(3, "用户取消了付款");
                            return;
                        }
                    }
                    // Reached only after twelve rounds without a final state.
                    callBackAction(2, "查询超时！");
                }
                catch (Exception ex)
                {
                    GLog.WriteLog("付款失败！" + ex.Message);
                    callBackAction(2, "付款失败！" + ex.Message);
                    LogWriter.WriteErrLog("执行[FrmWaitFlb188.Pay]时出错", ex);
                }
            };
            acTest.BeginInvoke("", null, null);
        }

        /// <summary>
        /// Reverses an earlier trade through the cancel endpoint in one request, with no polling.
        /// The original request serial number comes from input.Memo, and the result goes back
        /// through the callback as code 1 or 2.
        /// </summary>
        public static void cancel(BankParm input, Act callBackAction)
        {
            if (callBackAction == null) throw new ArgumentNullException("callBackAction");
            Action<string> acTest = (str) =>
            {
                try
                {
                    // Memo must hold at least four '/'-separated parts; only the second, the
                    // original serial number, is sent, e.g. "a/2023XYZ/b/c" gives oldreqsn
                    // "2023XYZ".
                    string[] tDate = input.Memo.Split('/');
                    string trace = string.Empty;
                    string tFlowNo = string.Empty;
                    string tLogTime = string.Empty;
                    string tLogDate = string.Empty;
                    // Fewer than four parts ends the request with code 2 before any setting is
                    // read or request sent.
                    if (tDate.Length >= 4)
                    {
                        trace = tDate[0];
                        tFlowNo = tDate[1];
                        tLogTime = tDate[2];
                        tLogDate = tDate[3];
                    }
                    else
                    {
                        callBackAction(2, "退款信息有误！");
                        return;
                    }
                    // Code 0 here just updates the label before the network call.
                    callBackAction(0, "正在进行退款操作...");

                    string merchantUrl = BankIniFileHelper.GetLocalSysParam("info", "url", "https://vsp.allinpay.com/apiweb/unitorder", @"D:\ALLINPAY\bankinfos.ini");
                    string apiKey = BankIniFileHelper.GetLocalSysParam("info", "key", "", @"D:\ALLINPAY\bankinfos.ini");
                    string appid = BankIniFileHelper.GetLocalSysParam("info", "appid", "", @"D:\ALLINPAY\bankinfos.ini");
                    string cusid = BankIniFileHelper.GetLocalSysParam("info", "cusid", "", @"D:\ALLINPAY\bankinfos.ini");
                    string device = BankIniFileHelper.GetLocalSysParam("info", "device", "", @"D:\ALLINPAY\bankinfos.ini");

                    RefParam payParam = new RefParam();
                    payParam.appid = appid;
                    payParam.cusid = cusid;
                    payParam.device = device;
                    payParam.reqsn = input.FlowNo;
                    // The amount in cents, e.g. 5.00 becomes 500; reqsn is the new serial built in
                    // Load.
                    payParam.trxamt = Convert.ToInt32(input.Amount * 100).ToString();
                    payParam.randomstr = input.FlowNo;

                    Dictionary<string, string> signParams = new Dictionary<string, string>();
                    signParams.Add("appid", payParam.appid);
                    signParams.Add("cusid", payParam.cusid);
                    signParams.Add("trxamt", payParam.trxamt);
                    signParams.Add("reqsn", payParam.reqsn);
                    // The original serial from Memo identifies the trade to reverse.
                    signParams.Add("oldreqsn", tFlowNo);
                    // An empty value is left out of the signature by createSign, yet still appears
                    // as an empty field in the body below.
                    signParams.Add("oldtrxid", "");
                    signParams.Add("randomstr", payParam.randomstr);
                    signParams.Add("key", apiKey);
                    payParam.sign = createSign(signParams);
                    signParams.Add("sign", payParam.sign);

                    StringBuilder requestBody = new StringBuilder();
                    requestBody.Append("appid=").Append(payParam.appid);
                    requestBody.Append("&cusid=").Append(payParam.cusid);
                    requestBody.Append("&trxamt=").Append(payParam.trxamt);
                    requestBody.Append("&reqsn=").Append(payParam.reqsn);
                    requestBody.Append("&oldreqsn=").Append(tFlowNo);
                    requestBody.Append("&oldtrxid=").Append("");
                    requestBody.Append("&randomstr=").Append(payParam.randomstr);
                    requestBody.Append("&sign=").Append(payParam.sign);


                    // Posted once; a pending answer is not polled but reported as a failure with a
                    // "query later" text.
                    string url = merchantUrl + "/cancel";
                    GLog.WriteLog("调用的接口地址：" + url);
                    GLog.WriteLog("传入参数：" + requestBody.ToString());
                    string response = HttpClient.Post(url, requestBody.ToString());
                    RetInfo retInfo = HttpClient.DeserializeObject<RetInfo>(response);
                    GLog.WriteLog("传出参数" + response);
                    GLog.WriteLog("返回码：" + retInfo.retcode + ",返回码说明：" + retInfo.retmsg);


                    if (retInfo.retcode == "SUCCESS")
                    {
                        // Only "0000" gives code 1; pending states also give code 2, so the form
                        // closes either way.
                        switch (retInfo.trxstatus)
                        {
                            case "0000":
                                RetParam.trxidNo = retInfo.trxid;
                                callBackAction(1, "交易成功！");
                                break;
                            case "2000":
                            case "2008":
                                callBackAction(2, "退款处理中，请稍后查询！" + retInfo.retmsg);
                                break;
                            default:
                                callBackAction(2, "退款失败！" + retInfo.retmsg);
                                break;
                        }
                    }
                    else
                    {
                        callBackAction(2, "失败！" + retInfo.retmsg);
                        GLog.WriteLog("付款失败！" + retInfo.retmsg);
                    }
                }
                catch (Exception ex)
                {
                    GLog.WriteLog("付款失败！" + ex.Message);
                    callBackAction(2, "失败！" + ex.Message);
                    LogWriter.WriteErrLog("执行[FrmWaitFlb188.Refund]时出错", ex);
                }
            };
            acTest.BeginInvoke("", null, null);
        }

        /// <summary>
        /// Same flow as cancel, but posts to the refund endpoint and adds the POS and operator ids
        /// as remark. Memo must again hold at least four '/'-separated parts, the second being the
        /// original serial number.
        /// </summary>
        public static void Refund(BankParm input, Act callBackAction)
        {
            if (callBackAction == null) throw new ArgumentNullException("callBackAction");
            Action<string> acTest = (str) =>
            {
                try
                {
                    string[] tDate = input.Memo.Split('/');
                    string trace = string.Empty;
                    string tFlowNo = string.Empty;
                    string tLogTime = string.Empty;
                    string tLogDate = string.Empty;
                    if (tDate.Length >= 4)
                    {
                        trace = tDate[0];
                        tFlowNo = tDate[1];
                        tLogTime = tDate[2];
                        tLogDate = tDate[3];
                    }
                    else
                    {
                        callBackAction(2, "退款信息有误！");
                        return;
                    }


                    callBackAction(0, "正在进行退款操作...");

                    string merchantUrl = BankIniFileHelper.GetLocalSysParam("info", "url", "https://vsp.allinpay.com/apiweb/unitorder", @"D:\ALLINPAY\bankinfos.ini");
                    string apiKey = BankIniFileHelper.GetLocalSysParam("info", "key", "", @"D:\ALLINPAY\bankinfos.ini");
                    string appid = BankIniFileHelper.GetLocalSysParam("info", "appid", "", @"D:\ALLINPAY\bankinfos.ini");
                    string cusid = BankIniFileHelper.GetLocalSysParam("info", "cusid", "", @"D:\ALLINPAY\bankinfos.ini");
                    string device = BankIniFileHelper.GetLocalSysParam("info", "device", "", @"D:\ALLINPAY\bankinfos.ini");


                    RefParam payParam = new RefParam();
                    payParam.appid = appid;
                    payParam.cusid = cusid;
                    payParam.device = device;
                    payParam.reqsn = input.FlowNo;
                    payParam.trxamt = Convert.ToInt32(input.Amount * 100).ToString();
                    payParam.randomstr = input.FlowNo;

                    Dictionary<string, string> signParams = new Dictionary<string, string>();
                    signParams.Add("appid", payParam.appid);
                    signParams.Add("cusid", payParam.cusid);
                    signParams.Add("trxamt", payParam.trxamt);
                    signParams.Add("reqsn", payParam.reqsn);
                    signParams.Add("oldreqsn", tFlowNo);
                    signParams.Add("oldtrxid", "");
                    // remark joins PosID and OperID with '|', and is both signed and sent.
                    signParams.Add("remark", input.PosID + "|" + input.OperID);
                    signParams.Add("randomstr", payParam.randomstr);
                    signParams.Add("key", apiKey);
                    payParam.sign = createSign(signParams);
                    signParams.Add("sign", payParam.sign);

                    StringBuilder requestBody = new StringBuilder();
                    requestBody.Append("appid=").Append(payParam.appid);
                    requestBody.Append("&cusid=").Append(payParam.cusid);
                    requestBody.Append("&trxamt=").Append(payParam.trxamt);
                    requestBody.Append("&reqsn=").Append(payParam.reqsn);
                    requestBody.Append("&oldreqsn=").Append(tFlowNo);
                    requestBody.Append("&oldtrxid=").Append("");
                    requestBody.Append("&remark=").Append(input.PosID + "|" + input.OperID);
                    requestBody.Append("&randomstr=").Append(payParam.randomstr);
                    requestBody.Append("&sign=").Append(payParam.sign);


                    // One request only; status "2000" or "2008" is reported as code 2 with a
                    // "query later" message.
                    string url = merchantUrl + "/refund";
                    GLog.WriteLog("调用的接口地址：" + url);
                    GLog.WriteLog("传入参数：" + requestBody.ToString());
                    string response = HttpClient.Post(url, requestBody.ToString());
                    RetInfo retInfo = HttpClient.DeserializeObject<RetInfo>(response);
                    GLog.WriteLog("传出参数" + response);
                    GLog.WriteLog("返回码：" + retInfo.retcode + ",返回码说明：" + retInfo.retmsg);


                    if (retInfo.retcode == "SUCCESS")
                    {
                        switch (retInfo.trxstatus)
                        {
                            case "0000":
                                RetParam.trxidNo = retInfo.trxid;
                                callBackAction(1, "交易成功！");
                                break;
                            case "2000":
                            case "2008":
                                callBackAction(2, "退款处理中，请稍后查询！" + retInfo.retmsg);
                                break;
                            default:
                                callBackAction(2, "退款失败！" + retInfo.retmsg);
                                break;
                        }
                    }
                    else
                    {
                        callBackAction(2, "失败！" + retInfo.retmsg);
                        GLog.WriteLog("付款失败！" + retInfo.retmsg);
                    }
                }
                catch (Exception ex)
                {
                    GLog.WriteLog("付款失败！" + ex.Message);
                    callBackAction(2, "失败！" + ex.Message);
                    LogWriter.WriteErrLog("执行[FrmWaitFlb188.Refund]时出错", ex);
                }
            };
            acTest.BeginInvoke("", null, null);
        }

        #endregion
        #region C#发送请求参数****************************************************************

        /** 
         * 生成签名 
         */
        public static string createSign(Dictionary<String, String> paramsMap)
        {
            // Builds the signature over the given fields: keys are sorted, pairs with null or
            // empty values are dropped, the rest are joined as "k=v" with '&', and the text is
            // MD5-hashed as UTF-8 and upper-cased. For {appid:"a", oldtrxid:"", key:"k"} the
            // hashed text is "appid=a&key=k".
            StringBuilder sb = new StringBuilder();
            ArrayList akeys = new ArrayList(paramsMap.Keys);
            // Sorted with the default comparer, so the signed order is independent of the order
            // the fields were added.
            akeys.Sort();
            foreach (string k in akeys)
            {

                string v = paramsMap[k];
                // Empty values are skipped, so a field sent empty in the body does not appear in
                // the signed text.
                if (v != null && "".CompareTo(v) != 0)
                {
                    sb.Append(k + "=" + v + "&");
                }
            }
            // Removes the trailing '&' left by the last appended pair; an empty map yields an
            // empty string.
            string content = sb.ToString().TrimEnd('&'); ;
            // The upper-cased hex digest is what all callers send as the sign field.
            string sign = MD5Util.GetMD5(content.ToString(), "utf-8").ToUpper();
            return sign;
        }
        /// <summary>
        /// Fields of a pay or query request; they are copied into the signature map and body by
        /// hand, not serialized.
        /// </summary>
        public class PayParam
        {

            #region Fields

            public string cusid { get; set; }//商户号,8位整数
            public string appid { get; set; }//应用id
            public string device { get; set; }//设备号
            public string trxamt { get; set; }//交易金额
            public string reqsn { get; set; }//商户平台唯一订单号
            public string paytype { get; set; }//实际用户支付方式（根据授权码类型填写）
            public string randomstr { get; set; }//随机字符串，我们建议与reqsn相同
            public string authcode { get; set; }//授权码
            public string sign { get; set; }//签名
            #endregion
        }
        /// <summary>
        /// 查询返回
        /// </summary>
        public class RetInfo
        {
            public string retcode { get; set; }//返回码（固定值）：SUCCESS/FAIL，此字段表示通道处理结果，如果为SUCCESS表示正常提交，为FAIL则直接返回上游错误返回
            public string retmsg { get; set; }//返回的错误原因
            public string cusid { get; set; }//商户号
            public string appid { get; set; }//应用ID
            public string trxid { get; set; }//平台交易单号
            public string reqsn { get; set; }//商户交易单号
            public string randomstr { get; set; }//随机字符串
            public string trxamt { get; set; }//交易金额：退款时应与原交易订单金额一致
            /// <summary>
            /// The methods above treat "0000" as final success, "2000" and "2008" as pending and
            /// every other value as failure.
            /// </summary>
            public string trxstatus { get; set; }//交易状态:  ( 0000成功,1999其它错误,2000处理中(等待用户付款,明确状态), 2008(交易处理中(还在排队),最终状态未知),3014交易失败，4002无此交易  ）目前有以下2种可能： 情况 1：交易成功，交易失败，交易处理中，交易处理中(支付结果未明);  情况2： 交易取消成功，交易取消失败，交易取消处理中.针对隔夜退款，会统一返回退款成功。
            public string fintime { get; set; }//结算日（如：20210715，银联有些代理商会需要此字段）
            public string errmsg { get; set; }//错误描述
            public string sign { get; set; }//请求签名
        }
        /// <summary>
        /// Fields of a cancel or refund request; the original trade is given separately as
        /// oldreqsn.
        /// </summary>
        public class RefParam
        {

            #region Fields

            public string cusid { get; set; }//商户号,8位整数
            public string appid { get; set; }//应用id
            public string device { get; set; }//设备号
            public string trxamt { get; set; }//交易金额
            public string reqsn { get; set; }//商户平台唯一订单号
            public string randomstr { get; set; }//随机字符串，我们建议与reqsn相同
            public string sign { get; set; }//签名
            #endregion
        }
        #endregion
        /// <summary>
        /// 交易回调过程，回写交易状态和结果
        /// </summary>
        private void PayCallBack(int result, string msg)
        {
            // Drops callbacks that arrive before the handle exists or after the form was closed,
            // since the worker thread can outlive the form.
            if (this.Created && !this.IsDisposed)
            {
                // Workers call this from a background thread, so it re-enters itself on the UI
                // thread through a synchronous Invoke.
                if (InvokeRequired)
                {
                    Invoke(new Act(PayCallBack), new object[] { result, msg });
                }
                else
                {
                    // Progress only: shows the text and marks the run as started with status "01".
                    if (result == 0)
                    {
                        lblMsg.Text = msg;
                        //返回03表示：写流水中断，01表示交易初始状态，02表示交易正常结束需清空交易数据。
                        this.ret.status = "01";
                    }
                    else if (result == 1)
                    {
                        // Success: status "02" and the message are set before closing, so the
                        // caller sees them once the form is gone.
                        ret.status = "02";
                        this.ret.Msg = msg;

                        timer1.Enabled = false;
                        // Copied from the shared static written by the worker; only QPay writes
                        // trxamt, so after other operations that field keeps whatever the static
                        // already held.
                        ret.trxidNo = RetParam.trxidNo;
                        ret.trxamt = RetParam.trxamt;
                        this.Close();
                    }
                    else if (result == 2 || result == 3)
                    {
                        //返回03表示：写流水中断，01表示交易初始状态，02表示交易正常结束需清空交易数据。
                        this.ret.status = "03";
                        // Codes 2 and 3 both finish with status "03" and the message, which is the
                        // only way the caller can tell them apart.
                        this.ret.Msg = msg;
                        // Stopping the timer before Close keeps the tick from touching controls of
                        // a closing form.
                        timer1.Enabled = false;
                        this.Close();
                    }
                }
            }
        }

    }
}
