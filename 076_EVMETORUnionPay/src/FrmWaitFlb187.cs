/*
 * Runs a barcode payment or refund against a JSON payment gateway while showing a borderless
 * waiting window. On load, the form chooses Pay or Refund from input.TransType. Both static
 * methods read the gateway URL, key, merchant and terminal numbers from payinfos.ini, build a
 * PayData request, sign its sorted non-empty fields through getSignData, post it, and report back
 * through an Act callback with code 0 (in progress), 1 (success) or 2 (failure). PayCallBack moves
 * those calls onto the UI thread, records the outcome in Ret, and closes the form on a final
 * result. Meanwhile a one-second timer shows the elapsed seconds.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Newtonsoft.Json;
using System.Collections;
using System.Text;

namespace EVMETOR.UnionPay
{
    public partial class FrmWaitFlb187 : Form
    {
        /// <summary>
        /// Seconds elapsed since load, incremented by timer1_Tick and shown in lblTick.
        /// </summary>
        private int countDown = 0;
        private EVMETOR.UnionPay.SelreNorMis.RetParam ret;
        public EVMETOR.UnionPay.SelreNorMis.RetParam Ret
        {
            get { return this.ret; }
            set { ret = value; }
        }
        private string _payCode;
        public string PayCode
        {
            get { return _payCode; }
            set { _payCode = value; }
        }

        public decimal returnPayAmt { get; set; }
        public string trade_status { get; set; }
        /// <summary>
        /// Transaction input; for a payment, FrmWaitFlb187_Load overwrites its FlowNo with a
        /// generated order number before Pay reads it.
        /// </summary>
        public BankParm input = default(BankParm);
        /// <summary>
        /// Stores the input and the scanned code only; nothing is sent until the Load event fires.
        /// </summary>
        public FrmWaitFlb187(BankParm bankParm, string paycode)
        {
            InitializeComponent();
            input = bankParm;
            _payCode = paycode;
            this.ret = new EVMETOR.UnionPay.SelreNorMis.RetParam();
            // "03" is the failure value PayCallBack also uses, so Ret reads as failed unless a
            // callback sets "01" or "02".
            this.ret.status = "03";
        }

        /// <summary>
        /// Request body shared by payment, query and refund; each request sets a different
        /// requestBranchCode and fills only the members it needs, leaving the rest null.
        /// </summary>
        public class PayData
        {
            /// <summary> 接入产品,0200000000032表示扫码支付,0200410000032表示交易查询接口</summary>
            public string requestBranchCode { get; set; }
            /// <summary> 商户号 </summary>
            public string mchtNo { get; set; }
            /// <summary> 终端号 </summary>
            public string termNo { get; set; }
            /// <summary> 二级商户号 </summary>
            public string secMchtNo { get; set; }
            /// <summary> 签名类型 </summary>
            public string signType { get; set; }
            /// <summary> 签名 md5超级签(通过rsa的私匙加密后的值) </summary>
            public string sign { get; set; }
            /// <summary> 外部订单号 </summary>
            public string outOrderNo { get; set; }
            /// <summary> 订单名称 </summary>
            public string orderName { get; set; }
            /// <summary> 下单时间HHmmss </summary>
            public string orderTime { get; set; }
            /// <summary> 下单日期MMdd </summary>
            public string orderDate { get; set; }
            /// <summary> 交易金额 </summary>
            public string txnAmt { get; set; }
            /// <summary> 条码 </summary>
            public string codeNo { get; set; }
            /// <summary> 原外部交易日期</summary>
            public string oriTxnDate { get; set; }
            /// <summary> 原外部交易订单号 </summary>
            public string oriOrderNo { get; set; }
        }

        /// <summary>
        /// Gateway response envelope; Pay treats code "00" as approved and "A2" as a pending
        /// payment that must be polled.
        /// </summary>
        public class RetDate
        {
            /// <summary> "00"表示成功,其他失败 </summary>
            public string code { get; set; }
            /// <summary> code的描述 </summary>
            public string msg { get; set; }
            /// <summary> 返回对应的值 </summary>
            public PosRetData data { get; set; }
        }

        /// <summary>
        /// Payload of a query response; only tradeState is read, in Pay's polling loop.
        /// </summary>
        public class PosRetData
        {
            /// <summary> 商户号 </summary>
            public string mchtNo { get; set; }
            /// <summary> 终端号 </summary>
            public string termNo { get; set; }
            /// <summary> 二级商户号 </summary>
            public string secMchtNo { get; set; }
            /// <summary> 签名类型 </summary>
            public string signType { get; set; }
            /// <summary> 签名 md5超级签(通过rsa的私匙加密后的值) </summary>
            public string sign { get; set; }
            /// <summary> 外部订单号 </summary>
            public string outOrderNo { get; set; }
            /// <summary> 下单时间HHmmss </summary>
            public string orderTime { get; set; }
            /// <summary> 下单日期MMdd </summary>
            public string orderDate { get; set; }
            /// <summary> 支付订单号 </summary>
            public string payNumber { get; set; }
            /// <summary> 查询状态(query_state)明码查询状态， 0成功， 1失败,2系统出错 </summary>
            public string queryState { get; set; }
            /// <summary> 支付类型(pay_type)钱包类型，00-现金支付  10-微信  20-支付宝，30-京东，40-云闪付 </summary>
            public string payType { get; set; }
            /// <summary> 交易状态(transaction_status)  00 支付成功 ，04 支付中（改、查），01 支付失败 ,14 交易已撤销或已关闭, 24 无此交易 </summary>
            public string tradeState { get; set; }
            /// <summary> 交易状态描述(transaction_description) </summary>
            public string txnMsgDesc { get; set; }

        }


        /// <summary>
        /// Starts the payment on a pooled thread and returns at once. Each path through the worker
        /// ends with a callback carrying 1 or 2, and tradeState 04 answers add code 0 calls before
        /// that.
        /// </summary>
        public static void Pay(string payCode, BankParm input, Act callBackAction)
        {
            // Checked before going async so a missing callback fails on the caller's thread
            // instead of inside the worker.
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            // Delegate BeginInvoke runs the lambda on the thread pool; the string argument is not
            // used.
            new Action<string>((str) =>
            {
                try
                {
                    // Settings come from section info of payinfos.ini next to the executable; only
                    // url has a non-empty default.
                    string apiurl = BankIniFileHelper.GetLocalSysParam("info", "url", "http://pospJson.eqianjin.com.cn/", Application.StartupPath + "\\payinfos.ini");
                    string key = BankIniFileHelper.GetLocalSysParam("info", "key", "", Application.StartupPath + "\\payinfos.ini");
                    string mchtNo = BankIniFileHelper.GetLocalSysParam("info", "mchtNo", "", Application.StartupPath + "\\payinfos.ini");
                    string termNo = BankIniFileHelper.GetLocalSysParam("info", "termNo", "", Application.StartupPath + "\\payinfos.ini");
                    // Captured once so the later query requests send the same date, as oriTxnDate.
                    var orderDatetime = DateTime.Now;
                    PayData pd = new PayData();
                    pd.requestBranchCode = "0200000000032";
                    pd.mchtNo = mchtNo;
                    pd.termNo = termNo;
                    pd.secMchtNo = mchtNo;
                    pd.signType = "RSA";
                    pd.outOrderNo = input.FlowNo;
                    pd.orderName = "思迅商品";
                    pd.orderTime = orderDatetime.ToString("HHmmss");
                    pd.orderDate = orderDatetime.ToString("MMdd");
                    // Amount in cents, zero-padded to 12 digits: an Amount of 12.34 becomes 1234
                    // and then "000000001234".
                    pd.txnAmt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    // The code is prefixed with "A3" and its length as three digits; an
                    // 18-character code yields "A3018" followed by the code.
                    pd.codeNo = "A3" + payCode.Length.ToString().PadLeft(3, '0') + payCode;

                    // Fields to sign; signType and sign themselves are left out, and secMchtNo
                    // carries mchtNo just as pd does.
                    Dictionary<string, string> paramsMap = new Dictionary<string, string>();
                    paramsMap.Add("requestBranchCode", pd.requestBranchCode);
                    paramsMap.Add("mchtNo", pd.mchtNo);
                    paramsMap.Add("termNo", pd.termNo);
                    paramsMap.Add("secMchtNo", pd.mchtNo);
                    paramsMap.Add("outOrderNo", pd.outOrderNo);
                    paramsMap.Add("orderName", pd.orderName);
                    paramsMap.Add("orderTime", pd.orderTime);
                    paramsMap.Add("orderDate", pd.orderDate);
                    paramsMap.Add("txnAmt", pd.txnAmt);
                    paramsMap.Add("codeNo", pd.codeNo);
                    // Signed after every other field is final; changing pd after this line would
                    // make the signature no longer match the body.
                    pd.sign = getSignData(paramsMap, key);
                    string jsonPD = EVMETOR.UnionPay.HttpClient.SerializeObject(pd);
                    EVMETOR.UnionPay.GLog.WriteLog("支付接口传入数据：" + jsonPD);
                    // The Unix timestamp goes into the URL's t value; the body and the expected
                    // response are JSON.
                    var jsonRet = EVMETOR.UnionPay.HttpClient.SendData_Ex(apiurl + "?Content-Type=application/json?t=" + UnixStamp(), jsonPD, null, "application/json", "application/json", true, 30000, 60000);
                    var retData = EVMETOR.UnionPay.HttpClient.DeserializeObject<RetDate>(jsonRet);
                    EVMETOR.UnionPay.GLog.WriteLog("支付接口传出参数" + jsonRet);
                    EVMETOR.UnionPay.GLog.WriteLog("返回码：" + retData.code + ",返回码说明：" + retData.msg);
                    // "00" means the gateway approved the scan without further polling.
                    if (retData.code =="00")
                    {
                        callBackAction(1, "付款成功！");
                        return;
                    }
                    else if (retData.code == "A2")
                    {
                        // Pending payment: polls the query interface up to 12 times, 5 seconds
                        // apart, so roughly a minute plus request time before giving up.
                        for (int i = 0; i < 12; i++)
                        {
                            Thread.Sleep(1000 * 5);
                            // A fresh request each round with the query product code; it
                            // identifies the order by the same outOrderNo and the original order
                            // date in yyyyMMdd, and carries no orderTime, orderDate or codeNo.
                            pd = new PayData();
                            pd.requestBranchCode = "0200410000032";
                            pd.mchtNo = mchtNo;
                            pd.termNo = termNo;
                            pd.secMchtNo = mchtNo;
                            pd.signType = "RSA";
                            pd.outOrderNo = input.FlowNo;
                            pd.orderName = "思迅商品";
                            pd.oriTxnDate = orderDatetime.ToString("yyyyMMdd");
                            pd.txnAmt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                            paramsMap = new Dictionary<string, string>();
                            paramsMap.Add("requestBranchCode", pd.requestBranchCode);
                            paramsMap.Add("mchtNo", pd.mchtNo);
                            paramsMap.Add("termNo", pd.termNo);
                            paramsMap.Add("secMchtNo", pd.mchtNo);
                            paramsMap.Add("outOrderNo", pd.outOrderNo);
                            paramsMap.Add("orderName", pd.orderName);
                            paramsMap.Add("oriTxnDate", pd.oriTxnDate);
                            paramsMap.Add("txnAmt", pd.txnAmt);
                            pd.sign = getSignData(paramsMap, key);
                            jsonPD = EVMETOR.UnionPay.HttpClient.SerializeObject(pd);
                            EVMETOR.UnionPay.GLog.WriteLog("查询接口传入数据：" + jsonPD);
                            // Only the send and the parse are guarded here, so a failed round is
                            // logged and skipped while later rounds still run.
                            try
                            {
                                jsonRet = EVMETOR.UnionPay.HttpClient.SendData_Ex(apiurl + "?Content-Type=application/json?t=" + UnixStamp(), jsonPD, null, "application/json", "application/json", true, 30000, 60000);
                                retData = EVMETOR.UnionPay.HttpClient.DeserializeObject<RetDate>(jsonRet);
                            }
                            catch (Exception qex)
                            {
                                EVMETOR.UnionPay.GLog.WriteLog("查询接口异常：" + qex.Message);
                                // On the twelfth round (i == 11) a failed request ends the payment
                                // instead of continuing.
                                if (i >= 11)
                                {
                                    EVMETOR.UnionPay.GLog.WriteLog("查询多次异常无结果,取消交易!");
                                    callBackAction(2, "查询多次异常无结果,取消交易!");
                                    return;
                                }
                                continue;
                            }
                            EVMETOR.UnionPay.GLog.WriteLog("查询接口传出参数" + jsonRet);
                            EVMETOR.UnionPay.GLog.WriteLog("返回码：" + retData.code + ",返回码说明：" + retData.msg);
                            // A successful query decides by tradeState: 00 succeeds, 01 and 14
                            // fail, and 04 reports progress and keeps polling; any other value
                            // also keeps polling.
                            if (retData.code == "00")
                            {
                                var result = retData.data;
                                if (result.tradeState == "00")
                                {
                                    callBackAction(1, "成功");
                                    return;
                                }
                                else if (result.tradeState == "04")
                                {
                                    // No return here: the form shows this text with status "01",
                                    // and the loop waits for the next round.
                                    callBackAction(0, "支付中");
                                }
                                else if (result.tradeState == "01")
                                {
                                    callBackAction(2, "交易失败");
                                    return;
                                }
                                else if (result.tradeState == "14")
                                {
                                    callBackAction(2, "支交易已撤销或已关闭付中");
                                    return;
                                }
                            }
                            // Reached when the query code is not "00" or the trade is still open;
                            // after the twelfth such round the payment is reported as failed.
                            if (i >= 11)
                            {
                                EVMETOR.UnionPay.GLog.WriteLog("查询多次异常无结果,取消交易!");
                                callBackAction(2, "查询多次异常无结果,取消交易!");
                                return;
                            }
                        }
                    }
                    // Reached only when the first response code is neither "00" nor "A2", since
                    // every path out of the polling loop returns.
                    callBackAction(2, "付款失败！" + retData.msg);
                    EVMETOR.UnionPay.GLog.WriteLog("付款失败！" + retData.msg);
                }
                catch (Exception ex)
                {
                    // Any other exception, including a malformed response or a query result
                    // without data, ends as a failure carrying the exception message.
                    EVMETOR.UnionPay.GLog.WriteLog("付款失败！" + ex.Message);
                    callBackAction(2, "付款失败！" + ex.Message);
                    LogWriter.WriteErrLog("执行[FrmWaitFlb187.Pay]时出错", ex);
                }

            }).BeginInvoke("", null, null);

        }

        /// <summary>
        /// Refunds an earlier payment on a pooled thread using the original transaction details
        /// packed into input.Memo; it reports 0 once the request is about to be sent, then 1 or 2.
        /// </summary>
        public static void Refund(BankParm input, Act callBackAction)
        {
            if (callBackAction == null)
            {
                throw new ArgumentNullException("callBackAction");
            }
            new Action<string>((str) =>
            {
                try
                {
                    // Memo must hold at least five '/'-separated parts: original trade number,
                    // gateway order number, a third part read into out_request_no, pay type and
                    // original trade date. For "T/O/R/02/D" the refund uses T in codeNo, O as
                    // oriOrderNo and D as oriTxnDate.
                    string[] para = input.Memo.Split(new char[] { '/' });
                    string out_trade_no = string.Empty;
                    string tradeNo = string.Empty;
                    string payType = string.Empty;
                    string out_request_no = string.Empty;
                    string tradeDate = string.Empty;
                    if (para.Length >= 5)
                    {
                        out_trade_no = para[0];
                        tradeNo = para[1];
                        out_request_no = para[2];
                        payType = para[3];
                        tradeDate = para[4];
                        // Only pay type "02" is accepted; any other value, or a Memo with fewer
                        // than five parts, ends with code 2 before any request is made.
                        if (payType != "02")
                        {
                            callBackAction(2, "退款信息有误！");
                            return;
                        }
                    }
                    else
                    {
                        callBackAction(2, "退款信息有误！");
                        return;
                    }
                    // This progress call comes only after validation, so the window shows it only
                    // for refunds that will be sent.
                    callBackAction(0, "正在进行退款操作...");
                    string apiurl = BankIniFileHelper.GetLocalSysParam("info", "url", "http://pospJson.eqianjin.com.cn/", Application.StartupPath + "\\payinfos.ini");
                    string key = BankIniFileHelper.GetLocalSysParam("info", "key", "", Application.StartupPath + "\\payinfos.ini");
                    string mchtNo = BankIniFileHelper.GetLocalSysParam("info", "mchtNo", "", Application.StartupPath + "\\payinfos.ini");
                    string termNo = BankIniFileHelper.GetLocalSysParam("info", "termNo", "", Application.StartupPath + "\\payinfos.ini");
                    var orderDatetime = DateTime.Now;
                    PayData pd = new PayData();
                    // Refund product code; unlike Pay, the refund also sends oriTxnDate,
                    // oriOrderNo and a codeNo built from the original trade number.
                    pd.requestBranchCode = "0220200000032";
                    pd.mchtNo = mchtNo;
                    pd.termNo = termNo;
                    pd.secMchtNo = mchtNo;
                    pd.signType = "RSA";
                    pd.outOrderNo = input.FlowNo;
                    pd.orderName = "思迅商品";
                    pd.orderTime = orderDatetime.ToString("HHmmss");
                    pd.orderDate = orderDatetime.ToString("MMdd");
                    pd.txnAmt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    pd.oriTxnDate = tradeDate;
                    // Same length-prefixed format as Pay but with "A4": a 20-character number
                    // gives "A4020" followed by the number.
                    pd.codeNo = "A4" + out_trade_no.Length.ToString().PadLeft(3, '0') + out_trade_no;
                    pd.oriOrderNo = tradeNo;

                    // The signed set includes the three original-transaction fields, so the Memo
                    // parts reach the gateway exactly as they were signed.
                    Dictionary<string, string> paramsMap = new Dictionary<string, string>();
                    paramsMap.Add("requestBranchCode", pd.requestBranchCode);
                    paramsMap.Add("mchtNo", pd.mchtNo);
                    paramsMap.Add("termNo", pd.termNo);
                    paramsMap.Add("secMchtNo", pd.mchtNo);
                    paramsMap.Add("outOrderNo", pd.outOrderNo);
                    paramsMap.Add("orderName", pd.orderName);
                    paramsMap.Add("orderTime", pd.orderTime);
                    paramsMap.Add("orderDate", pd.orderDate);
                    paramsMap.Add("txnAmt", pd.txnAmt);
                    paramsMap.Add("oriTxnDate", pd.oriTxnDate);
                    paramsMap.Add("codeNo", pd.codeNo);
                    paramsMap.Add("oriOrderNo", pd.oriOrderNo);
                    pd.sign = getSignData(paramsMap, key);
                    string jsonPD = EVMETOR.UnionPay.HttpClient.SerializeObject(pd);
                    EVMETOR.UnionPay.GLog.WriteLog("支付接口传入数据：" + jsonPD);
                    var jsonRet = EVMETOR.UnionPay.HttpClient.SendData_Ex(apiurl + "?Content-Type=application/json?t=" + UnixStamp(), jsonPD, null, "application/json", "application/json", true, 30000, 60000);
                    var retData = EVMETOR.UnionPay.HttpClient.DeserializeObject<RetDate>(jsonRet);
                    EVMETOR.UnionPay.GLog.WriteLog("传出参数" + jsonRet);
                    EVMETOR.UnionPay.GLog.WriteLog("返回码：" + retData.code + ",返回码说明：" + retData.msg);
                    // The refund is judged by the envelope code alone; no query follows.
                    if (retData.code == "00")
                    {
                        callBackAction(1, "付款成功！");
                        return;
                    }
                    callBackAction(2, "失败！" + retData.msg);
                    EVMETOR.UnionPay.GLog.WriteLog("付款失败！" + retData.msg);
                }
                catch (Exception ex)
                {
                    EVMETOR.UnionPay.GLog.WriteLog("付款失败！" + ex.Message);
                    callBackAction(2, "失败！" + ex.Message);
                    LogWriter.WriteErrLog("执行[FrmWaitFlb187.Refund]时出错", ex);
                }

            }).BeginInvoke("", null, null);

        }

        /// <summary>
        /// Callback target for both Pay and Refund; it ignores calls that arrive before the window
        /// handle exists or after the form is disposed.
        /// </summary>
        private void PayCallBack(int result, string msg)
        {
            if (this.Created && !this.IsDisposed)
            {
                // Worker threads arrive here first; Invoke reruns this method on the UI thread and
                // blocks the worker until it finishes.
                if (this.InvokeRequired)
                {
                    this.Invoke(new Act(PayCallBack), new object[] { result, msg });
                    return;
                }
                // Code 0 only updates the message and marks the result "01"; the form stays open.
                if (result == 0)
                {
                    lblMsg.Text = msg;
                    this.ret.status = "01";
                }
                else if (result == 1)
                {
                    // Success sets status "02", keeps the message for the caller, stops the timer
                    // and closes the form.
                    this.ret.status = "02";
                    this.ret.Msg = msg;
                    timer1.Enabled = false;
                    this.Close();
                }
                else if (result == 2 || result == 3)
                {
                    // Codes 2 and 3 share status "03", the same value the constructor set; any
                    // other code changes nothing.
                    this.ret.status = "03";
                    this.ret.Msg = msg;
                    timer1.Enabled = false;
                    this.Close();
                }
            }

        }

        /// <summary>
        /// Builds the signing string: keys sorted with ArrayList's default comparer, null or empty
        /// values dropped, and pairs joined as k=v with '&amp;'. For {b:"2", a:"1", c:""} that
        /// gives "a=1&amp;b=2", which md5withRsa.Sign then signs with key.
        /// </summary>
        private static string getSignData(Dictionary<string, string> paramsMap, string key)
        {
            StringBuilder s = new StringBuilder();
            ArrayList akeys = new ArrayList(paramsMap.Keys);
            akeys.Sort();//字段名排序 
            foreach (string k in akeys)
            {
                string v = paramsMap[k];
                if (v != null && "".CompareTo(v) != 0)
                {
                    s.Append(k + "=" + v + "&");
                }
            }
            // TrimEnd removes the '&' left after the last pair; if every value is empty, the
            // string passed on is empty.
            string newStr = s.ToString().TrimEnd('&');
            return EVMETOR.UnionPay.md5withRsa.Sign(newStr.ToString(), key);
        }

        /// <summary>
        /// Whole seconds from the 1970-01-01 epoch, converted through the current time zone, up to
        /// now; used only as the t value in request URLs.
        /// </summary>
        public static uint UnixStamp()
        {
            return Convert.ToUInt32((DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1))).TotalSeconds);
        }

        private void FrmWaitFlb187_Load(object sender, EventArgs e)
        {
            // The timer starts before any request, so the elapsed time counts from load.
            timer1.Enabled = true;
            switch (input.TransType)
            {
                case TransType.Pay:
                    {
                        // Builds a 24-character order number: the 14-digit yyyyMMddHHmmss time
                        // followed by ten digits from Random.Next(9), each between 0 and 8.
                        string str = string.Empty;
                        Random ran = new Random();
                        while (str.Length < 10)
                        {
                            str = str + ran.Next(9).ToString();
                        }
                        string dateTime = DateTime.Now.ToString("yyyyMMddHHmmss");
                        string paySn = dateTime + str;
                        // Stored in Ret and in input.FlowNo before Pay runs, because Pay sends
                        // input.FlowNo as outOrderNo and Ret exposes the same number to the
                        // caller.
                        ret.orderNo_SX = paySn;
                        ret.parCode = _payCode;
                        input.FlowNo = paySn;
                        Pay(_payCode, input, PayCallBack);
                    }
                    break;
                // Refund only changes the labels; no order number is generated, and whatever
                // input.FlowNo already holds is sent as outOrderNo. Other TransType values start
                // nothing and leave the form open with the timer running.
                case TransType.Return:

                    {
                        lblMsg.Text = "退款正在进行中，请耐心等待...";
                        lblCloseWhenPay.Text = "(退款完成后，本窗口会自动关闭！)";
                        btnExit.Visible = false;
                        Refund(input, PayCallBack);
                    }
                    break;
            }

        }

        /// <summary>
        /// Fires once a second, the Interval set in the designer.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            countDown++;
            DisplayLblMsg();
        }

        private void DisplayLblMsg()
        {
            lblTick.Text = countDown.ToString();
            // From the eleventh tick onward the cancel button is enabled; its visibility is not
            // changed here.
            if (countDown > 10)
            {
                this.btnExit.Enabled = true; //10秒后 ，关闭可用
            }
        }
    }
}
