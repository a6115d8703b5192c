/*
 * Runs one UnionPay code-scan transaction behind a borderless, topmost wait window. A positive
 * amount is paid; a zero or negative amount is cancelled or refunded, as the refundtype key in
 * bankinfos.ini chooses. Load starts a one-second timer and a BackgroundWorker whose DoWork calls
 * FlbPay, Flbcancel or Flbretrun. A payment whose reply is lost goes on to InovkeQuery, which
 * polls every three seconds. Results land in str_output, trade_status, returnPayAmt and
 * LabelReturnMsg for the caller to read after the form closes. timer1.Enabled doubles as the
 * shared "still running" flag that btnExit_Click clears.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Net;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace EVMETOR.UnionPay
{
    public partial class FrmWaitFlb252 : Form
    {
        /// <summary>
        /// Seconds since Load. timer1_Tick adds one per tick (the designer sets Interval to 1000
        /// ms), lblTick shows the value, and DisplayLblMsg uses it to decide when the cancel button
        /// unlocks.
        /// </summary>
        private int countDown = 0;
        /// <summary>
        /// Counts query attempts for the log line in InovkeQuery. It is post-incremented inside the
        /// message, so the first attempt logs as 1, the second as 2, and so on for the life of the
        /// form.
        /// </summary>
        public int kk=1;
        /// <summary>
        /// Holds "pay" by default; bwTrans_DoWork sets it to "refund" when the amount is zero or
        /// negative.
        /// </summary>
        public string ls_flag = "pay";
        /// <summary>
        /// Merchant order id that FlbPay builds from the terminal code and seven random digits.
        /// InovkeQuery receives it as its order parameter and Flbreverse sends it as
        /// merchantOrderId. Until FlbPay reaches that step it is the empty string.
        /// </summary>
        public string ls_orderno = "";
        public string lspayurl = "";
        public string lscancelurl = "";
        public string lsrefundurl = "";
        public string lsqueryurl = "";
        public string lsreverseurl = "";
        /// <summary>
        /// AppId loaded by FlbPay and used for the signature in FlbPay and InovkeQuery. Flbcancel,
        /// Flbretrun and Flbreverse declare locals of the same name, so they sign with their own
        /// copy and leave this field as it was.
        /// </summary>
        public string lssysid = "";
        /// <summary>
        /// AppKey, the HMAC secret for FlbPay and InovkeQuery. It is shadowed by a local in the
        /// other three operations, just like lssysid.
        /// </summary>
        public string lskey = "";
        public string ActiveterminalUrl = "";
        public string TokenaccessUrl = "";
        /// <summary>
        /// Refund mode taken from the refundtype key: "1" picks Flbcancel and "2" picks Flbretrun.
        /// It stays "0" on the payment path, and btnExit_Click relies on that to decide whether a
        /// reversal must be sent.
        /// </summary>
        public string ls_flagnew = "0";
        /// <summary>
        /// Every success branch sets this to "success", and Flbreverse sets it to "false" before
        /// doing anything else. On any other path it keeps its default null.
        /// </summary>
        public string trade_status
        {
            get; set;
        }

        /// <summary>
        /// Explains why the transaction ended without success. Configuration checks, error replies,
        /// exceptions and the cancel button all write it, and most failure paths copy it into
        /// str_output.returnmsg as well.
        /// </summary>
        public string LabelReturnMsg
        {
            get; set;
        }

        public int timeout
        {
            get; set;
        }

        /// <summary>
        /// Set equal to _payAmt on every success path, so it is in hundredths and keeps its sign.
        /// For example, "12.34" gives 1234, and a refund of "-5" gives -500.
        /// </summary>
        public decimal returnPayAmt
        {
            get; set;
        }

        /// <summary>
        /// Amount in hundredths of the unit passed to the constructor. Its sign alone decides
        /// between payment and the cancel/refund path in bwTrans_DoWork.
        /// </summary>
        private decimal _payAmt;
        /// <summary>
        /// Reads and writes the hundredths value directly. Assigning it after Load has no effect on
        /// a request that has already been built.
        /// </summary>
        public decimal PayAmt
        {
            get { return _payAmt; }
            set { _payAmt = value; }
        }

        /// <summary>
        /// Code scanned from the customer. FlbPay derives the wallet type from its first two
        /// characters and sends it unchanged as payCode.
        /// </summary>
        private string _paycode;

        /// <summary>
        /// Result record for the caller. On success rescode is "00" and orderno is filled; FlbPay
        /// and InovkeQuery also fill type. On failure only returnmsg is filled.
        /// </summary>
        public retInfor str_output = new retInfor();
        /// <summary>
        /// Goods lines in the form id^name^quantity^price, with lines joined by '|'. Only FlbPay
        /// reads it.
        /// </summary>
        public string ls_goodlist = "";
        /// <summary>
        /// Read from bankinfos.ini by each operation; the merchant and terminal codes below go into
        /// every request body.
        /// </summary>
        private string ls_token="";
        private string ls_merchantCode="";
        private string ls_terminalCode="";

        /// <summary>
        /// Expects payAmt to parse with Convert.ToDecimal under the current culture; otherwise the
        /// constructor throws before the window shows. Example: "12.34" becomes 1234 and "-5"
        /// becomes -500.
        /// </summary>
        public FrmWaitFlb252(string paycode, string payAmt,string goodlist)
        {
            InitializeComponent();
            // This static switch turns off the WinForms cross-thread check for every control in
            // the process. The operation methods run on the BackgroundWorker thread but still set
            // lblLoading.Text, timer1.Enabled and call Close directly.
            Control.CheckForIllegalCrossThreadCalls = false;
            // ToString on a string returns the same text, so the value parsed is exactly the
            // caller's argument.
            this._payAmt = Convert.ToDecimal(payAmt.ToString()) * 100;
            this._paycode = paycode;
            ls_goodlist = goodlist;
        }

        /// <summary>
        /// Runs once when the form first loads, on the UI thread.
        /// </summary>
        private void FrmWaitFlb_Load(object sender, EventArgs e)
        {
            // Starting the timer before the worker lets the elapsed counter cover the whole
            // request. The enabled timer is also the flag that every success branch checks later.
            timer1.Enabled = true;
            bwTrans.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a thread-pool thread, so each operation method below blocks only this thread
        /// while it waits on the network. Any exception that escapes them ends DoWork without
        /// closing the form.
        /// </summary>
        private void bwTrans_DoWork(object sender, DoWorkEventArgs e)
        {
            // Strictly positive amounts pay, so zero also takes the refund path.
            if (_payAmt > 0)
            {
                FlbPay();
            }
            else
            {
                ls_flag = "refund";
                // The ini path is built from Application.StartupPath, the folder of the
                // executable, just like every other INI access in this class.
                ls_flagnew = IniReadValue("info", "refundtype", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                // If refundtype is neither "1" nor "2", no request is sent. The window stays open
                // with the timer running until the operator presses cancel.
                if (ls_flagnew == "1")
                {
                    Flbcancel();
                }
                else if (ls_flagnew == "2")
                {
                    Flbretrun();
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread while the worker may still be blocked in GetResponse or in a
        /// polling sleep. Disabling timer1 first is what InovkeQuery's entry test and the success
        /// checks watch for, so a late success reply is not reported after the reversal.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            btnExit.Enabled = false;
            lblLoading.Text = "正在关闭交易，请稍等……";
            // This text differs from the one InovkeQuery compares against, so polling stops
            // because of the disabled timer, not because of this message.
            LabelReturnMsg = "操作员手动取消了查询。";
            // Writes the text to the returnmsg key of bankinfos.ini so it can be read outside this
            // form.
            IniWriteValue("info", "returnmsg", LabelReturnMsg);
            // ls_flagnew is still "0" on the payment path, so a payment, or a refund whose
            // refundtype was not recognised, gets a reversal. A cancel or refund started as "1" or
            // "2" just closes the window.
            if (ls_flagnew != "1" && ls_flagnew != "2")
            {
                Flbreverse();
            }
            // Flbreverse already closes the form on every path it can take, so this is the second
            // Close call on the reversal path.
            this.Close();
        }

        delegate void CloseWith();
        /// <summary>
        /// Despite its name it calls Close directly on whatever thread invokes it. Every reply
        /// branch in the operation methods ends here.
        /// </summary>
        private void CloseWithInvoke()
        {
            this.Close();
        }

        /// <summary>
        /// Fires on the UI thread once a second while timer1 is enabled.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            countDown += 1;
            DisplayLblMsg();

        }

        /// <summary>
        /// Shows the elapsed seconds and unlocks cancel. With the check countDown &gt; 15, the
        /// button becomes usable on the 16th tick, about 16 seconds after Load. Before that the
        /// operator cannot trigger a reversal.
        /// </summary>
        private void DisplayLblMsg()
        {

            lblTick.Text = countDown.ToString();

            // After btnExit_Click disables the timer no more ticks arrive, so the button it just
            // disabled stays disabled.
            if (countDown > 15)
            {
                btnExit.Enabled = true;
            }
        }



        
        #region 微信
        #region 微信支付，请求返回类
        /// <summary>
        /// JSON envelope with code and msg and a payOutInfo payload. None of the operation methods
        /// below deserialize into it.
        /// </summary>
        public class outputInfo
        {
            public payOutInfo data { get; set; }
            public string code { get; set; }
            public string msg { get; set; }
        }
        #endregion

        #region 微信支付，返回值类
        /// <summary>
        /// Payload fields of that envelope. Only total_fee is numeric; every other field is a
        /// string.
        /// </summary>
        public class payOutInfo
        {
            public string attach { get; set; }
            public string device_info { get; set; }
            public string item_desc { get; set; }
            public string item_detail { get; set; }
            public string item_tag { get; set; }
            public string member_id { get; set; }
            public string mer_trade_code { get; set; }
            public string merchant_id { get; set; }
            public string pay_time { get; set; }
            public string payment_code { get; set; }
            public string rand_str { get; set; }
            public string sign { get; set; }
            public string status { get; set; }
            public string status_desc { get; set; }
            /// <summary>
            /// An integer amount; Json.NET throws when the JSON holds text that cannot convert to
            /// int.
            /// </summary>
            public int total_fee { get; set; }
        }
        #endregion
        #endregion

        #region 收单支付，返回类
        /// <summary>
        /// Envelope with sign, code and msg, plus a nested data1 that holds tradeNo and payTime.
        /// </summary>
        public class ReturnPayInfo
        {
            public string sign { get; set; }
            public string code { get; set; }
            public string msg { get; set; }
            public data1 data { get; set; }
            public class data1
            {
                public string tradeNo { get; set; }
                public string payTime { get; set; }
            }
        }
        #endregion

        #region 收单支付，查询返回类
        /// <summary>
        /// Query-reply shape with code, msg, subCode and sign. Its nested data2 carries status,
        /// msg, ordAmt, prdOrdNo and payTime, all as strings.
        /// </summary>
        public class queryPayInfo
        {
            public string code { get; set; }
            public string msg { get; set; }
            public string subCode { get; set; }
            public string sign { get; set; }
            public data2 data { get; set; }
            public class data2
            {
                public string status { get; set; }
                public string msg { get; set; }
                public string ordAmt { get; set; }
                public string prdOrdNo { get; set; }
                public string payTime { get; set; }
            }
        }
        #endregion

        #region 付款，撤消支付
        /// <summary>
        /// Cancel-reply shape whose nested data3 holds reverseTime, prdOrdNo and revNo.
        /// </summary>
        public class cancelPayInfo
        {
            public string code { get; set; }
            public string msg { get; set; }
            public string subCode { get; set; }
            public string sign { get; set; }
            public data3 data { get; set; }
            public class data3
            {
                public string reverseTime { get; set; }
                public string prdOrdNo { get; set; }
                public string revNo { get; set; }
            }
        }
        #endregion

        #region 收单支付，退款返回类
        /// <summary>
        /// Refund-reply shape whose nested data4 holds refTime, the amount as a string, prdOrdNo
        /// and refNo.
        /// </summary>
        public class refPayInfo
        {
            public string code { get; set; }
            public string msg { get; set; }
            public string subCode { get; set; }
            public string sign { get; set; }
            public data4 data { get; set; }
            public class data4
            {
                public string refTime { get; set; }
                public string amt { get; set; }
                public string prdOrdNo { get; set; }
                public string refNo { get; set; }
            }
        }
        #endregion

        #region 银联接口
        /// <summary>
        /// Token request of appId, timestamp, nonce and signature. The matching retgettokeninfo
        /// returns accessToken with an integer expiresIn.
        /// </summary>
        public class datagettokeninfo
        {
            public string appId { get; set; }
            public string timestamp { get; set; }
            public string nonce { get; set; }
            public string signature { get; set; }
        }
        public class retgettokeninfo
        {
            public string errCode { get; set; }
            public string errInfo { get; set; }
            public string accessToken { get; set; }
            public int expiresIn { get; set; }
        }
        /// <summary>
        /// Body carrying only the merchant and terminal codes.
        /// </summary>
        public class dataupinfo
        {
            public string merchantCode { get; set; }
            public string terminalCode { get; set; }
        }
        
        /// <summary>
        /// Body of the code-scan payment. Json.NET writes property names exactly as declared, so
        /// renaming a property renames the wire field. Unset strings go out as JSON null, because
        /// the default NullValueHandling includes nulls. limitCreditCard is sent as false unless
        /// set.
        /// </summary>
        public class datapayinfo
        {
            public string merchantCode { get; set; }
            public string terminalCode { get; set; }
            public int transactionAmount { get; set; }
            public string transactionCurrencyCode { get; set; }
            public string merchantOrderId { get; set; }
            public string merchantRemark { get; set; }
            public string payMode { get; set; }
            public string payCode { get; set; }
            public List<ali_goods_detail_new> goods { get; set; }
            public string srcReserved { get; set; }
            public string storeId { get; set; }
            public bool limitCreditCard { get; set; }
            public string operatorId { get; set; }
        }
        /// <summary>
        /// One goods line. quantity and price are strings copied as-is from ls_goodlist, and
        /// discount is sent as 0 because FlbPay never sets it.
        /// </summary>
        public class ali_goods_detail_new
        {
            public string goodsId { get; set; }
            public string goodsName { get; set; }
            public string quantity { get; set; }
            public string price { get; set; }
            public string goodsCategory { get; set; }
            public string body { get; set; }
            public int discount { get; set; }
        }
        /// <summary>
        /// Payment reply. FlbPay decides the outcome only from errCode, errInfo and orderId. The
        /// two integer amount fields make deserialization throw if the reply carries text that
        /// cannot convert to int.
        /// </summary>
        public class datapayretinfo
        {
            public string errCode { get; set; }
            public string errInfo { get; set; }
            public string transactionTime { get; set; }
            public string transactionDate { get; set; }
            public string settlementDate { get; set; }
            public string retrievalRefNum { get; set; }
            public int transactionAmount { get; set; }
            public int actualTransactionAmount { get; set; }
            public string amount { get; set; }
            public string orderId { get; set; }
            public string marketingAllianceDiscountInstruction { get; set; }
            public string thirdPartyDiscountInstruction { get; set; }
            public string thirdPartyName { get; set; }
            public string thirdPartyBuyerId { get; set; }
            public string thirdPartyBuyerUserName { get; set; }
            public string thirdPartyOrderId { get; set; }
            public string thirdPartyPayInformation { get; set; }
        }

        /// <summary>
        /// Query body. InovkeQuery fills merchantOrderId and sends originalOrderId as an empty
        /// string.
        /// </summary>
        public class dataqueryinfo
        {
            public string merchantCode { get; set; }
            public string terminalCode { get; set; }
            public string merchantOrderId { get; set; }
            public string originalOrderId { get; set; }
        }

        /// <summary>
        /// Query reply. Every field is a string, so queryResCode is compared as text: "0", "1" or
        /// anything else.
        /// </summary>
        public class dataqueryretinfo
        {
            public string errCode { get; set; }
            public string errInfo { get; set; }
            public string originalTransactionTime { get; set; }
            public string queryResCode { get; set; }
            public string queryResDesc { get; set; }
            public string originalPayCode { get; set; }
            public string originalBatchNo { get; set; }
            public string originalSystemTraceNum { get; set; }
            public string origialRetrievalRefNum { get; set; }
            public string originalTransactionAmount { get; set; }
            public string orderId { get; set; }
            public string refundedAmount { get; set; }
            public string actualTransactionAmount { get; set; }
            public string amount { get; set; }
            public string marketingAllianceDiscountInstruction { get; set; }
            public string thirdPartyDiscountInstruction { get; set; }
            public string thirdPartyName { get; set; }
            public string thirdPartyBuyerId { get; set; }
            public string thirdPartyBuyerUserName { get; set; }
            public string thirdPartyOrderId { get; set; }
            public string thirdPartyPayInformation { get; set; }
        }
        /// <summary>
        /// Cancel body. limitCrossDevice is a string here, unlike the bool of the same name in
        /// datarefundinfo, and Flbcancel leaves it null.
        /// </summary>
        public class datacancelinfo
        {
            public string merchantCode { get; set; }
            public string terminalCode { get; set; }
            public string originalOrderId { get; set; }
            public string limitCrossDevice { get; set; }
        }
        /// <summary>
        /// Cancel reply. Flbcancel reports retrievalRefNum as the result order number.
        /// </summary>
        public class datacancelretinfo
        {
            public string errCode { get; set; }
            public string errInfo { get; set; }
            public string transactionTime { get; set; }
            public string transactionDate { get; set; }
            public string settlementDate { get; set; }
            public string retrievalRefNum { get; set; }
            public int transactionAmount { get; set; }
            public int actualTransactionAmount { get; set; }
            public string thirdPartyName { get; set; }
        }
        /// <summary>
        /// Refund body. goods is a single nested object rather than a list, and Flbretrun leaves
        /// it, storeId, operatorId and srcReserved null while sending merchantOrderId as an empty
        /// string.
        /// </summary>
        public class datarefundinfo
        {
            public string merchantCode { get; set; }
            public string terminalCode { get; set; }
            public string merchantOrderId { get; set; }
            public string originalOrderId { get; set; }
            public string refundRequestId { get; set; }
            public int transactionAmount { get; set; }
            public bool limitCrossDevice { get; set; }
            public string srcReserved { get; set; }
            public goodsinfo goods { get; set; }
            public string storeId { get; set; }
            public string operatorId { get; set; }
            public class goodsinfo
            {
                public string goodsId { get; set; }
                public string goodsName { get; set; }
                public int quantity { get; set; }
                public int price { get; set; }
                public string goodsCategory { get; set; }
                public string body { get; set; }
                public int discount { get; set; }
            }
        }
        /// <summary>
        /// Refund reply. Flbretrun uses errCode, errInfo and retrievalRefNum.
        /// </summary>
        public class datarefundretinfo
        {
            public string errCode { get; set; }
            public string errInfo { get; set; }
            public string transactionTime { get; set; }
            public string transactionDate { get; set; }
            public string settlementDate { get; set; }
            public string retrievalRefNum { get; set; }
            public string thirdPartyName { get; set; }
        }
        /// <summary>
        /// Reversal body. It names the order by merchantOrderId and repeats the amount and
        /// currency.
        /// </summary>
        public class datareverseinfo
        {
            public string merchantCode { get; set; }
            public string terminalCode { get; set; }
            public string merchantOrderId { get; set; }
            public int transactionAmount { get; set; }
            public string transactionCurrencyCode { get; set; }
        }
        /// <summary>
        /// Reversal reply. Only errCode decides success.
        /// </summary>
        public class datareverseretinfo
        {
            public string errCode { get; set; }
            public string errInfo { get; set; }
        }
        #endregion
        #region 银联支付
        /// <summary>
        /// Loads and checks the configuration, builds and signs the payment, posts it and maps the
        /// reply to the output fields. A definite reply (success, an error code, or a null body)
        /// ends the transaction. A WebException while waiting for the reply hands the same order id
        /// to InovkeQuery, so polling settles the result instead of assuming a failure.
        /// </summary>
        public void FlbPay()
        {
             // Stays empty when the code prefix matches none of the checks below. That empty value
             // is what str_output.type receives on success.
             string type = "";
             // A missing key reads as an empty string through IniReadValue. The checks then run in
             // order, and the first empty required value sets LabelReturnMsg and closes the form
             // before any request is made.
             if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini"))
             {
                 lssysid = IniReadValue("info", "AppId", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                 lskey = IniReadValue("info", "AppKey", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                 ls_merchantCode = IniReadValue("info", "merchantCode", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                 ls_terminalCode = IniReadValue("info", "terminalCode", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                 lspayurl = IniReadValue("info", "PayUrl", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                 lsqueryurl = IniReadValue("info", "QueryUrl", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                 ActiveterminalUrl = IniReadValue("info", "ActiveterminalUrl", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                 TokenaccessUrl = IniReadValue("info", "TokenaccessUrl", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                 ls_token = IniReadValue("info", "token", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                 string ls_tokentime = IniReadValue("info", "tokentime", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                 string ls_isactiveterminal = IniReadValue("info", "isactiveterminal", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                 // The checks cover AppId, AppKey, merchantCode, terminalCode, PayUrl, QueryUrl,
                 // ActiveterminalUrl and TokenaccessUrl. QueryUrl is required here because a lost
                 // reply falls back to InovkeQuery.
                 if (string.IsNullOrEmpty(lssysid))
                 {
                     LabelReturnMsg = "接口配置文件bankinfos.ini未配置AppId!";
                     timer1.Enabled = false;
                     Close();
                     return;
                 }
                 if (string.IsNullOrEmpty(lskey))
                 {
                     LabelReturnMsg = "接口配置文件bankinfos.ini未配置AppKey!";
                     timer1.Enabled = false;
                     Close();
                     return;
                 }
                 if (string.IsNullOrEmpty(ls_merchantCode))
                 {
                     LabelReturnMsg = "接口配置文件bankinfos.ini未配置merchantCode!";
                     timer1.Enabled = false;
                     Close();
                     return;
                 }
                 if (string.IsNullOrEmpty(ls_terminalCode))
                 {
                     LabelReturnMsg = "接口配置文件bankinfos.ini未配置terminalCode!";
                     timer1.Enabled = false;
                     Close();
                     return;
                 }
                 if (string.IsNullOrEmpty(lspayurl))
                 {
                     LabelReturnMsg = "接口配置文件bankinfos.ini未配置支付网络地址PayUrl!";
                     timer1.Enabled = false;
                     Close();
                     return;
                 }
                 if (string.IsNullOrEmpty(lsqueryurl))
                 {
                     LabelReturnMsg = "接口配置文件bankinfos.ini未配置查询网络地址QueryUrl!";
                     timer1.Enabled = false;
                     Close();
                     return;
                 }
                 if (string.IsNullOrEmpty(ActiveterminalUrl))
                 {
                     LabelReturnMsg = "接口配置文件bankinfos.ini未配置激活网络地址ActiveterminalUrl!";
                     timer1.Enabled = false;
                     Close();
                     return;
                 }
                 if (string.IsNullOrEmpty(TokenaccessUrl))
                 {
                     LabelReturnMsg = "接口配置文件bankinfos.ini未配置token获取网络地址TokenaccessUrl!";
                     timer1.Enabled = false;
                     Close();
                     return;
                 }
             }
             else
             {
                LabelReturnMsg = "无接口配置文件bankinfos.ini!";
                timer1.Enabled = false;
                 Close();
                 return;
             }
            // Maps the first two characters of the code: 10 to 15 give "mcpay", 28 gives "alipay",
            // 91 gives "qqpay" and 62 gives "ylpay"; any other prefix leaves type empty and still
            // pays. This runs outside the try, so a code under two characters throws out of
            // DoWork.
            if ((_paycode.Substring(0, 2) == "10") || (_paycode.Substring(0, 2) == "11") || (_paycode.Substring(0, 2) == "12") ||
                (_paycode.Substring(0, 2) == "13") || (_paycode.Substring(0, 2) == "14") || (_paycode.Substring(0, 2) == "15"))
            {
                type = "mcpay";
            }
            else if (_paycode.Substring(0, 2) == "28")
            {
                type = "alipay";
            }
            else if (_paycode.Substring(0, 2) == "91")
            {
                type = "qqpay";
            }
            else if (_paycode.Substring(0, 2) == "62")
            {
                type = "ylpay";
            }
            //时间戳
            DateTime tHeaderNow = DateTime.Now;
            // Local time as 14 digits in yyyyMMddHHmmss form. It is the Timestamp header value and
            // also the first part of the Nonce.
            string SysTimeStamp = tHeaderNow.ToString("yyyyMMddHHmmss");
            try
            {
                // An invalid PayUrl throws UriFormatException here, which the outer catch reports
                // as a payment failure.
                HttpWebRequest requestExpress = (HttpWebRequest)HttpWebRequest.Create(lspayurl);
                requestExpress.Method = "POST";
                requestExpress.ContentType = "application/json";
                // The callback is process-wide on ServicePointManager. It is removed before it is
                // added, so it is registered only once: only certificates with no policy errors
                // are accepted.
                ServicePointManager.ServerCertificateValidationCallback -= new System.Net.Security.RemoteCertificateValidationCallback(RemoteCertificateValidate);
                ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback(RemoteCertificateValidate);
                // Timeout (30 s) limits GetRequestStream and GetResponse. ReadWriteTimeout (60 s)
                // limits the reads and writes on the streams.
                requestExpress.Timeout = 30000;
                requestExpress.ReadWriteTimeout = 60000;
                string tmpServiceDataStr =   "";
                string SysTimeGuid = "";
                // A Random created with no seed is seeded from the clock, so two instances created
                // in quick succession may produce the same digits.
                System.Random lsRandom = new Random();
                // Fills a seven-digit suffix. Next(9) returns 0 to 8, so each character is one of
                // those nine digits, for example "0358172".
                while (SysTimeGuid.Length < 7)
                    SysTimeGuid += lsRandom.Next(9).ToString();

                // Example: terminal code T001 with suffix 0358172 gives the order id T0010358172.
                // The same suffix also becomes part of the Nonce.
                ls_orderno = ls_terminalCode + SysTimeGuid;

                // Required fields are set here; storeId, operatorId and srcReserved stay null.
                datapayinfo paydata = new datapayinfo();
                paydata.merchantCode = ls_merchantCode;
                paydata.terminalCode = ls_terminalCode;
                // Convert.ToInt32 rounds a fractional decimal to the nearest integer, ties to
                // even, so 1234.5 becomes 1234. Values beyond the int range throw
                // OverflowException, which the outer catch reports.
                paydata.transactionAmount = System.Convert.ToInt32(_payAmt);
                // ISO 4217 numeric code for the Chinese yuan.
                paydata.transactionCurrencyCode = "156";
                paydata.merchantOrderId = ls_orderno;
                paydata.merchantRemark = ls_merchantCode;
                // Tells the service that the customer's code was scanned, with _paycode carried in
                // payCode.
                paydata.payMode = "CODE_SCAN";
                paydata.payCode = _paycode;

                // Sent as a JSON array in the order the entries appear in ls_goodlist.
                List<ali_goods_detail_new> detail_datalist = new List<ali_goods_detail_new>();
                string[] ls_goodarry;
                // Each '|' entry must have at least four '^' fields. An empty ls_goodlist splits
                // into one empty entry, and reading its second field throws
                // IndexOutOfRangeException, which the outer catch turns into a failed payment. A
                // trailing '|' has the same effect.
                foreach (string a in ls_goodlist.Split('|'))
                {
                    // Fields after the fourth are ignored; extra '^' separators in a name would
                    // shift the following fields.
                    ls_goodarry = a.Split('^');

                    // quantity and price keep whatever text the caller supplied; this method does
                    // not check that they add up to the transaction amount.
                    detail_datalist.Add(new ali_goods_detail_new
                    {
                        goodsId = ls_goodarry[0],
                        goodsName = ls_goodarry[1],
                        quantity = ls_goodarry[2],
                        price =  ls_goodarry[3]
                    });
                }
                paydata.goods = detail_datalist;

                // The signature covers exactly this string. It is encoded as UTF-8 both for the
                // hash and for the request body, so the bytes sent match the bytes hashed.
                tmpServiceDataStr = JsonConvert.SerializeObject(paydata);

                // Signing string: AppId, Timestamp, then the Nonce (timestamp plus the seven
                // digits), then the lowercase hex SHA-256 of the body, joined with no separators.
                // With AppId A, timestamp T and digits D it is A+T+T+D+hex(sha256(body)).
                string tmpServiceKey = lssysid;
                tmpServiceKey = tmpServiceKey + SysTimeStamp;
                tmpServiceKey = tmpServiceKey + SysTimeStamp + SysTimeGuid;
                tmpServiceKey = tmpServiceKey + SHA256(tmpServiceDataStr);

                // HMAC-SHA256 of that string, keyed with AppKey and Base64-encoded, which is 44
                // characters.
                string ecryptString = HmacSHA256(tmpServiceKey, lskey);

                // The header repeats the pieces that were hashed. The Nonce here must be the same
                // timestamp-plus-digits text, or the header no longer matches the signed string.
                requestExpress.Headers.Add("Authorization", "OPEN-BODY-SIG AppId=\""+ lssysid + "\",Timestamp=\"" + SysTimeStamp + "\",Nonce=\""+ SysTimeStamp + SysTimeGuid + "\",Signature=\"" + ecryptString + "\"");
                GLog.WriteLog("发起二维码支付请求:" + tmpServiceDataStr.ToString());
                GLog.WriteLog("发起二维码支付请求,商户订单号：" + ls_orderno);
                //POST请求
                byte[] tpRequestBytes = System.Text.Encoding.UTF8.GetBytes(tmpServiceDataStr.ToString());
                // ContentLength must be the UTF-8 byte count, not the character count. A Chinese
                // character in a goods name takes three bytes.
                requestExpress.ContentLength = tpRequestBytes.Length;
                // GetRequestStream sits outside the inner try that catches WebException. A
                // connection failure here therefore reaches the outer catch and fails the payment
                // without querying.
                Stream requestStream = requestExpress.GetRequestStream();
                try
                {
                    // The explicit Close and the Dispose in finally both end the stream; the body
                    // is only complete once the stream is closed, before GetResponse.
                    requestStream.Write(tpRequestBytes, 0, tpRequestBytes.Length);
                    requestStream.Close();
                }
                finally
                {
                    if (requestStream != null)
                        ((IDisposable)requestStream).Dispose();
                }
                try
                {
                    // GetResponse throws WebException for HTTP error statuses as well as for
                    // timeouts and dropped connections; all of these go to the query fallback
                    // below.
                    HttpWebResponse responseFirst = (HttpWebResponse)requestExpress.GetResponse();

                    System.IO.Stream getDataStream = responseFirst.GetResponseStream();
                    string lsmsg = "";

                    using (StreamReader reader = new StreamReader(getDataStream, System.Text.Encoding.UTF8))
                    {
                        lsmsg = reader.ReadToEnd();
                        GLog.WriteLog("支付请求返回：\r\n" + lsmsg.ToString());
                    }

                    // Json.NET ignores JSON fields the class does not declare and leaves missing
                    // ones null. A body of literal null yields null and takes the else branch,
                    // while malformed JSON throws to the outer catch.
                    datapayretinfo retpayinfoExpress = JsonConvert.DeserializeObject<datapayretinfo>(lsmsg.ToString());
                    // Success needs errCode "00" and a non-empty orderId together. A "00" reply
                    // without orderId goes to the failure branch.
                    if (retpayinfoExpress != null)
                    {
                        /// OK ,一切正常！
                        if ((retpayinfoExpress.errCode == "00") && (string.IsNullOrEmpty(retpayinfoExpress.orderId) == false))
                        {
                            // The operator has already cancelled and reversed this order.
                            if (!timer1.Enabled)
                            {
                                // In this state only the response is closed; no output field is
                                // written, and the method returns without calling CloseWithInvoke.
                                if (responseFirst != null)
                                {
                                    responseFirst.Close();
                                }
                                return;
                            }
                            // orderno takes the orderId the service returned, not ls_orderno, and
                            // type is the prefix result, which can be empty.
                            lblLoading.Text = "交易成功";
                            str_output.rescode = "00";
                            str_output.orderno = retpayinfoExpress.orderId;
                             str_output.type = type;
                            // Same hundredths value that was sent, for example 1234.
                            returnPayAmt = _payAmt;
                            trade_status = "success";
                            // Stopping the timer freezes the counter and marks the transaction as
                            // finished for the checks in InovkeQuery and for btnExit_Click's
                            // reversal guard.
                            timer1.Enabled = false;
                            if (responseFirst != null)
                            {
                                responseFirst.Close();
                            }
                            if (requestExpress != null)
                            {
                                requestExpress.Abort();
                            }
                            CloseWithInvoke();
                            return;

                        }
                        else
                        {
                            // Code and info are joined with no separator, so errCode "E1" with
                            // errInfo "bad" reads as "...E1bad".
                            LabelReturnMsg = "支付请求失败,错误代码：" + retpayinfoExpress.errCode + retpayinfoExpress.errInfo;
                            GLog.WriteLog(LabelReturnMsg);
                            str_output.returnmsg = LabelReturnMsg;
                            timer1.Enabled = false;
                            if (responseFirst != null)
                            {
                                responseFirst.Close();
                            }
                            if (requestExpress != null)
                            {
                                requestExpress.Abort();
                            }
                            CloseWithInvoke();
                            return;
                        }
                    }
                    else
                    {
                        // Reached only when deserialization returned null; this branch writes no
                        // log entry.
                        LabelReturnMsg = "支付请求失败,错误代码：无返回信息!";
                        str_output.returnmsg = LabelReturnMsg;
                        timer1.Enabled = false;
                        if (responseFirst != null)
                        {
                            responseFirst.Close();
                        }
                        if (requestExpress != null)
                        {
                            requestExpress.Abort();
                        }
                        CloseWithInvoke();
                        return;
                    }
                }
                catch (WebException we)
                {
                    // The outcome of the payment is unknown at this point, so the order is polled
                    // by its merchant id rather than reported as failed.
                    lblLoading.Text = "支付请求异常,自动查询中...";
                    GLog.WriteLog("支付请求异常,原因：" + we.Message);
                    // Blocks this worker thread until the query returns a final answer or the
                    // operator disables the timer. Exceptions that InovkeQuery does not catch
                    // propagate out of this catch block to the outer catch.
                    InovkeQuery(type,ls_orderno);
                    return;
                }
            }
            catch (Exception e)
            {
                // Catches anything not handled above: a bad URL, a goods-list parse error, amount
                // overflow, a connection failure, or malformed JSON.
                LabelReturnMsg = "支付请求异常,错误代码：" + e.Message;
                GLog.WriteLog(LabelReturnMsg);
                str_output.returnmsg = LabelReturnMsg;
                timer1.Enabled = false;
                Close();
                CloseWithInvoke();
                return;
            }
        }
        #endregion
        #region 银联撤消
        /// <summary>
        /// Cancels the earlier transaction whose id is stored under the refundno key. There is no
        /// query fallback: every exception counts as a cancel failure, and success reports the
        /// retrieval reference number.
        /// </summary>
        public void Flbcancel()
        {
            // Clears jg, orderno and type in bankinfos.ini before validation, so those keys are
            // empty afterwards even when a check below stops the cancel.
            IniWriteValue("info", "jg", "");
            IniWriteValue("info", "orderno", "");
            IniWriteValue("info", "type", "");
            // These locals shadow the fields of the same name. The cancel reads its own
            // credentials and does not change what FlbPay or InovkeQuery would use.
            string lssysid = "";
            string lskey = "";
            string lsPayurl = "";
            string lsCancelpayurl = "";
            string ls_refundno = "";
            string ls_isactiveterminal = "";
            if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini"))
            {
                lssysid = IniReadValue("info", "AppId", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                lskey = IniReadValue("info", "AppKey", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                ls_merchantCode = IniReadValue("info", "merchantCode", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                ls_terminalCode = IniReadValue("info", "terminalCode", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                lsPayurl = IniReadValue("info", "PayUrl", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                lsCancelpayurl = IniReadValue("info", "CancelUrl", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                ActiveterminalUrl = IniReadValue("info", "ActiveterminalUrl", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                TokenaccessUrl = IniReadValue("info", "TokenaccessUrl", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                ls_token = IniReadValue("info", "token", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                string ls_tokentime = IniReadValue("info", "tokentime", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                 ls_isactiveterminal = IniReadValue("info", "isactiveterminal", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                 // Original transaction id to cancel. Unlike FlbPay, this operation depends on it.
                 ls_refundno = IniReadValue("info", "refundno", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                 if (string.IsNullOrEmpty(lssysid))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置AppId!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }
                if (string.IsNullOrEmpty(lskey))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置AppKey!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }
                if (string.IsNullOrEmpty(ls_merchantCode))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置merchantCode!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }
                if (string.IsNullOrEmpty(ls_terminalCode))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置terminalCode!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }
                if (string.IsNullOrEmpty(lsPayurl))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置支付网络地址PayUrl!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }
                if (string.IsNullOrEmpty(lsCancelpayurl))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置撤销网络地址CancelUrl!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }
                if (string.IsNullOrEmpty(ActiveterminalUrl))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置激活网络地址ActiveterminalUrl!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }
                if (string.IsNullOrEmpty(TokenaccessUrl))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置token获取网络地址TokenaccessUrl!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }
                // An empty refundno stops the cancel here, after all the URL checks have passed,
                // with a message sending the operator to support.
                if (string.IsNullOrEmpty(ls_refundno))
                {
                    LabelReturnMsg = "退货异常,请联系北辰研发!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }
            }
            else
            {
                LabelReturnMsg = "无接口配置文件bankinfos.ini!";
                timer1.Enabled = false;
                Close();
                return;
            }

            // Unlike FlbPay, GetResponse is not wrapped in its own WebException handler here, so a
            // timeout or HTTP error becomes an ordinary failure.
            try
            {
                HttpWebRequest requestExpress = (HttpWebRequest)HttpWebRequest.Create(lsCancelpayurl);
                requestExpress.Method = "POST";
                requestExpress.ContentType = "application/json";
                ServicePointManager.ServerCertificateValidationCallback -= new System.Net.Security.RemoteCertificateValidationCallback(RemoteCertificateValidate);
                ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback(RemoteCertificateValidate);
                requestExpress.Timeout = 30000;
                requestExpress.ReadWriteTimeout = 60000;

                // Here the random digits serve only as the Nonce suffix; no order id is built from
                // them.
                string SysTimeGuid = "";
                System.Random lsRandom = new Random();
                while (SysTimeGuid.Length < 7)
                    SysTimeGuid += lsRandom.Next(9).ToString();

                // Only merchantCode, terminalCode and originalOrderId are set; limitCrossDevice
                // goes out as null.
                datacancelinfo canceldataup = new datacancelinfo();
                canceldataup.merchantCode = ls_merchantCode;
                canceldataup.terminalCode = ls_terminalCode;
                canceldataup.originalOrderId = ls_refundno;
            

                string  tmpServiceDataStr = JsonConvert.SerializeObject(canceldataup);

                // The timestamp is taken after the body is serialized. It must still be the same
                // value used in both the signing string and the header.
                DateTime tHeaderNow = DateTime.Now;
                string SysTimeStamp = tHeaderNow.ToString("yyyyMMddHHmmss");

                string tmpServiceKey = lssysid;
                tmpServiceKey = tmpServiceKey + SysTimeStamp;
                tmpServiceKey = tmpServiceKey + SysTimeStamp + SysTimeGuid;
                tmpServiceKey = tmpServiceKey + SHA256(tmpServiceDataStr);

                string ecryptString = HmacSHA256(tmpServiceKey, lskey);

                requestExpress.Headers.Add("Authorization", "OPEN-BODY-SIG AppId=\"" + lssysid + "\",Timestamp=\"" + SysTimeStamp + "\",Nonce=\"" + SysTimeStamp + SysTimeGuid + "\",Signature=\"" + ecryptString + "\"");
                GLog.WriteLog("发起支付撤销请求:" + tmpServiceDataStr.ToString());
                GLog.WriteLog("发起支付撤销请求,被撤销交易的订单号：" + ls_refundno);
                //POST请求
                byte[] tpRequestBytes = System.Text.Encoding.UTF8.GetBytes(tmpServiceDataStr.ToString());
                requestExpress.ContentLength = tpRequestBytes.Length;
                Stream requestStream = requestExpress.GetRequestStream();
                try
                {
                    requestStream.Write(tpRequestBytes, 0, tpRequestBytes.Length);
                    requestStream.Close();
                }
                finally
                {
                    if (requestStream != null)
                        ((IDisposable)requestStream).Dispose();
                }
                // HTTP error statuses throw WebException here and go straight to the catch, with
                // no retry or query.
                HttpWebResponse responseFirst = (HttpWebResponse)requestExpress.GetResponse();

                System.IO.Stream getDataStream = responseFirst.GetResponseStream();
                string lsmsg = "";

                using (StreamReader reader = new StreamReader(getDataStream, System.Text.Encoding.UTF8))
                {
                    lsmsg = reader.ReadToEnd();
                    GLog.WriteLog("支付撤销请求返回：" + lsmsg.ToString());
                }

                // Null-result and malformed-JSON handling is the same as in FlbPay.
                var retpayinfoClear = JsonConvert.DeserializeObject<datacancelretinfo>(lsmsg.ToString());
                if (retpayinfoClear != null)
                {
                    /// OK ,一切正常！
                    if (retpayinfoClear.errCode == "00")
                    {
                        // orderno receives retrievalRefNum, and returnPayAmt keeps the negative
                        // hundredths amount, for example -500.
                        lblLoading.Text = "交易成功";
                        str_output.rescode = "00";
                        str_output.orderno = retpayinfoClear.retrievalRefNum;
                        returnPayAmt = _payAmt;
                        trade_status = "success";
                        timer1.Enabled = false;
                        if (responseFirst != null)
                        {
                            responseFirst.Close();
                        }
                        if (requestExpress != null)
                        {
                            requestExpress.Abort();
                        }
                        CloseWithInvoke();
                        return;
                    }
                    else
                    {
                        // Reports the service's code and info joined together, like the other
                        // failure messages.
                        LabelReturnMsg = "支付撤销失败,错误代码：" + retpayinfoClear.errCode + retpayinfoClear.errInfo;
                        GLog.WriteLog(LabelReturnMsg);
                        str_output.returnmsg = LabelReturnMsg;
                        timer1.Enabled = false;
                        if (responseFirst != null)
                        {
                            responseFirst.Close();
                        }
                        if (requestExpress != null)
                        {
                            requestExpress.Abort();
                        }
                        CloseWithInvoke();
                        return;
                    }
                }
                else
                {
                    LabelReturnMsg = "支付撤销失败,错误代码：无返回信息!";
                    GLog.WriteLog(LabelReturnMsg);
                    str_output.returnmsg = LabelReturnMsg;
                    timer1.Enabled = false;
                    if (responseFirst != null)
                    {
                        responseFirst.Close();
                    }
                    if (requestExpress != null)
                    {
                        requestExpress.Abort();
                    }
                    CloseWithInvoke();
                    return;
                }

            }
            catch (Exception e)
            {
                // Every exception ends the cancel; the form closes with this message and rescode
                // left unset.
                LabelReturnMsg = "支付撤销失败,错误代码：" + e.Message;
                GLog.WriteLog(LabelReturnMsg);
                str_output.returnmsg = LabelReturnMsg;
                timer1.Enabled = false;
                CloseWithInvoke();
                return;
            }

        }
        #endregion
        #region 银联退货
        /// <summary>
        /// Refunds the transaction named by refundno for the absolute value of the amount. The INI
        /// reset, validation and signing match Flbcancel, with RefundUrl also required. As in
        /// Flbcancel, there is no query fallback, and success reports the retrieval reference
        /// number.
        /// </summary>
        public void Flbretrun()
        {
            // As in Flbcancel, these keys are cleared before any check can stop the refund.
            IniWriteValue("info", "jg", "");
            IniWriteValue("info", "orderno", "");
            IniWriteValue("info", "type", "");
            string lssysid = "";
            string lskey = "";
            string lsrefundUrl = "";
            string lsCancelpayurl = "";
            string lsPayurl = "";
            string ls_refundno = "";
            string ls_isactiveterminal = "";

            if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini"))
            {
                lssysid = IniReadValue("info", "AppId", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                lskey = IniReadValue("info", "AppKey", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                ls_merchantCode = IniReadValue("info", "merchantCode", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                ls_terminalCode = IniReadValue("info", "terminalCode", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                lsPayurl = IniReadValue("info", "PayUrl", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                lsCancelpayurl = IniReadValue("info", "CancelUrl", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                // RefundUrl is the endpoint actually called; PayUrl and CancelUrl are checked as
                // required but not called.
                lsrefundUrl = IniReadValue("info", "RefundUrl", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                ActiveterminalUrl = IniReadValue("info", "ActiveterminalUrl", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                TokenaccessUrl = IniReadValue("info", "TokenaccessUrl", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                ls_token = IniReadValue("info", "token", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                string ls_tokentime = IniReadValue("info", "tokentime", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                 ls_isactiveterminal = IniReadValue("info", "isactiveterminal", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                 ls_refundno = IniReadValue("info", "refundno", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                if (string.IsNullOrEmpty(lssysid))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置AppId!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }
                if (string.IsNullOrEmpty(lskey))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置AppKey!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }
                if (string.IsNullOrEmpty(ls_merchantCode))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置merchantCode!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }
                if (string.IsNullOrEmpty(ls_terminalCode))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置terminalCode!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }
                if (string.IsNullOrEmpty(lsPayurl))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置支付网络地址PayUrl!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }
                if (string.IsNullOrEmpty(lsCancelpayurl))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置撤销网络地址CancelUrl!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }
                if (string.IsNullOrEmpty(lsrefundUrl))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置退货网络地址RefundUrl!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }
                if (string.IsNullOrEmpty(ActiveterminalUrl))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置激活网络地址ActiveterminalUrl!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }
                if (string.IsNullOrEmpty(TokenaccessUrl))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置token获取网络地址TokenaccessUrl!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }
                // A missing original id ends the refund with the same support message as
                // Flbcancel.
                if (string.IsNullOrEmpty(ls_refundno))
                {
                    LabelReturnMsg = "退货异常,请联系北辰研发!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }
            }
            else
            {
                LabelReturnMsg = "无接口配置文件bankinfos.ini!";
                timer1.Enabled = false;
                Close();
                return;
            }

            try
            {
                HttpWebRequest requestExpress = (HttpWebRequest)HttpWebRequest.Create(lsrefundUrl);
                requestExpress.Method = "POST";
                requestExpress.ContentType = "application/json";
                ServicePointManager.ServerCertificateValidationCallback -= new System.Net.Security.RemoteCertificateValidationCallback(RemoteCertificateValidate);
                ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback(RemoteCertificateValidate);
                requestExpress.Timeout = 30000;
                requestExpress.ReadWriteTimeout = 60000;

                string SysTimeGuid = "";
                System.Random lsRandom = new Random();
                while (SysTimeGuid.Length < 7)
                    SysTimeGuid += lsRandom.Next(9).ToString();

                // Named canceldataup but built as a refund body.
                datarefundinfo canceldataup = new datarefundinfo();
                canceldataup.merchantCode = ls_merchantCode;
                canceldataup.terminalCode = ls_terminalCode;
                // Sent as an empty string rather than null, so the JSON carries
                // "merchantOrderId":"".
                canceldataup.merchantOrderId = "";
                canceldataup.originalOrderId = ls_refundno;
                // The refund request id reuses the seven digits of the Nonce suffix. With nine
                // possible digits per place that gives 9^7 = 4,782,969 values.
                canceldataup.refundRequestId = SysTimeGuid;
                // Example: input "-5.00" gives _payAmt -500, and this sends 500. A zero amount
                // also reaches this point and sends 0.
                canceldataup.transactionAmount = System.Convert.ToInt32(Math.Abs(_payAmt));


                string tmpServiceDataStr = JsonConvert.SerializeObject(canceldataup);

                DateTime tHeaderNow = DateTime.Now;
                string SysTimeStamp = tHeaderNow.ToString("yyyyMMddHHmmss");

                string tmpServiceKey = lssysid;
                tmpServiceKey = tmpServiceKey + SysTimeStamp;
                tmpServiceKey = tmpServiceKey + SysTimeStamp + SysTimeGuid;
                tmpServiceKey = tmpServiceKey + SHA256(tmpServiceDataStr);

                string ecryptString = HmacSHA256(tmpServiceKey, lskey);

                requestExpress.Headers.Add("Authorization", "OPEN-BODY-SIG AppId=\"" + lssysid + "\",Timestamp=\"" + SysTimeStamp + "\",Nonce=\"" + SysTimeStamp + SysTimeGuid + "\",Signature=\"" + ecryptString + "\"");
                GLog.WriteLog("发起支付退款请求:" + tmpServiceDataStr.ToString());
                GLog.WriteLog("发起交易退款请求,被退款交易的订单号：" + ls_refundno);
                //POST请求
                byte[] tpRequestBytes = System.Text.Encoding.UTF8.GetBytes(tmpServiceDataStr.ToString());
                requestExpress.ContentLength = tpRequestBytes.Length;
                Stream requestStream = requestExpress.GetRequestStream();
                try
                {
                    requestStream.Write(tpRequestBytes, 0, tpRequestBytes.Length);
                    requestStream.Close();
                }
                finally
                {
                    if (requestStream != null)
                        ((IDisposable)requestStream).Dispose();
                }
                HttpWebResponse responseFirst = (HttpWebResponse)requestExpress.GetResponse();

                System.IO.Stream getDataStream = responseFirst.GetResponseStream();
                string lsmsg = "";

                using (StreamReader reader = new StreamReader(getDataStream, System.Text.Encoding.UTF8))
                {
                    lsmsg = reader.ReadToEnd();
                    GLog.WriteLog("交易退货请求返回：" + lsmsg.ToString());
                }
                // A null result takes the no-reply branch; malformed JSON throws to the catch.
                datarefundretinfo retpayinfoClear = JsonConvert.DeserializeObject<datarefundretinfo>(lsmsg.ToString());
                if (retpayinfoClear != null)
                {
                    /// OK ,一切正常！
                    if (retpayinfoClear.errCode == "00")
                    {
                        // Same outputs as a cancel: orderno is retrievalRefNum and returnPayAmt
                        // stays negative.
                        lblLoading.Text = "交易成功";
                        str_output.rescode = "00";
                        str_output.orderno = retpayinfoClear.retrievalRefNum;
                        returnPayAmt = _payAmt;
                        trade_status = "success";
                        timer1.Enabled = false;
                        if (responseFirst != null)
                        {
                            responseFirst.Close();
                        }
                        if (requestExpress != null)
                        {
                            requestExpress.Abort();
                        }
                        CloseWithInvoke();
                        return;

                    }
                    else
                    {
                        LabelReturnMsg = "交易退货失败,错误代码：" + retpayinfoClear.errCode + retpayinfoClear.errInfo;
                        GLog.WriteLog(LabelReturnMsg);
                        str_output.returnmsg = LabelReturnMsg;
                        timer1.Enabled = false;
                        if (responseFirst != null)
                        {
                            responseFirst.Close();
                        }
                        if (requestExpress != null)
                        {
                            requestExpress.Abort();
                        }
                        CloseWithInvoke();
                        return;
                    }
                }
                else
                {
                    LabelReturnMsg = "交易退货失败,错误代码：无返回信息!";
                    GLog.WriteLog(LabelReturnMsg);
                    str_output.returnmsg = LabelReturnMsg;
                    timer1.Enabled = false;
                    if (responseFirst != null)
                    {
                        responseFirst.Close();
                    }
                    if (requestExpress != null)
                    {
                        requestExpress.Abort();
                    }
                    CloseWithInvoke();
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including WebException from GetResponse, is a final refund
                // failure.
                LabelReturnMsg = "交易退货失败,错误代码：" + ex.Message;
                GLog.WriteLog(LabelReturnMsg);
                str_output.returnmsg = LabelReturnMsg;
                timer1.Enabled = false;
                CloseWithInvoke();
                return;
            }
        }
        #endregion
        #region 银联查询
        /// <summary>
        /// Polls the order status by merchant order id. A pending reply sleeps three seconds and
        /// calls this method again, so each pending attempt adds a stack frame. Apart from a final
        /// reply, only the timer flag stops it. It signs with the lssysid and lskey fields, so
        /// FlbPay must have loaded them first.
        /// </summary>
        public void InovkeQuery(string aa,string lstradeno)
        {
            // Checked at the start of each attempt. After the operator cancels, polling ends at
            // the next attempt, at most one sleep plus one request later.
            if (LabelReturnMsg == "用户手动取消了付款。" || timer1.Enabled == false)
            {
                timer1.Enabled = false;
                return;
            }

            //收单支付查订单状态
            HttpWebRequest requestGet = (HttpWebRequest)HttpWebRequest.Create(lsqueryurl);
            // QueryUrl was checked as non-empty by FlbPay, which is the only caller outside this
            // method.
            requestGet.Method = "POST";
            requestGet.ContentType = "application/json";
            ServicePointManager.ServerCertificateValidationCallback -= new System.Net.Security.RemoteCertificateValidationCallback(RemoteCertificateValidate);
            ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback(RemoteCertificateValidate);
            // The same 30 s and 60 s limits as the payment request apply to each attempt.
            requestGet.Timeout = 30000;
            requestGet.ReadWriteTimeout = 60000;
         //merchantCode    商户编号    是    String    35
         //terminalCode    终端编号    是    String    20
         //merchantOrderId    商户订单号    与系统订单号二选    String    64
         //originalOrderId    原始交易流水号    与商户订单号二选    String    64
        
         dataqueryinfo queryrequirment = new dataqueryinfo();
         // Merchant and terminal codes come from the fields that FlbPay loaded.
         queryrequirment.merchantCode = ls_merchantCode;
         queryrequirment.terminalCode = ls_terminalCode;
         // lstradeno is the id FlbPay generated. If it is the empty string, the query names no
         // order.
         queryrequirment.merchantOrderId = lstradeno;
         queryrequirment.originalOrderId = "";
         

        // The signature covers this exact serialized text, as in FlbPay.
        string tmpServiceDataStr = JsonConvert.SerializeObject(queryrequirment);

        //时间戳
            DateTime tHeaderNow = DateTime.Now;
            string SysTimeStamp = tHeaderNow.ToString("yyyyMMddHHmmss");
            // Each attempt gets a fresh timestamp and digits, so every query carries its own Nonce
            // and Signature.
            string SysTimeGuid = "";
            System.Random lsRandom = new Random();
            while (SysTimeGuid.Length < 7)
                SysTimeGuid += lsRandom.Next(9).ToString();
            // Signing string layout as in FlbPay: AppId, timestamp, timestamp plus digits, then
            // the body hash.
            string tmpServiceKey = lssysid;
            tmpServiceKey = tmpServiceKey + SysTimeStamp;
            tmpServiceKey = tmpServiceKey + SysTimeStamp + SysTimeGuid;
            tmpServiceKey = tmpServiceKey + SHA256(tmpServiceDataStr);

            string ecryptString = HmacSHA256(tmpServiceKey, lskey);

            requestGet.Headers.Add("Authorization", "OPEN-BODY-SIG AppId=\"" + lssysid + "\",Timestamp=\"" + SysTimeStamp + "\",Nonce=\"" + SysTimeStamp + SysTimeGuid + "\",Signature=\"" + ecryptString + "\"");
        GLog.WriteLog("发起支付查询请求:" + tmpServiceDataStr.ToString());
        // The counter is incremented inside the string expression, so the log shows the attempt
        // number before it is advanced.
        GLog.WriteLog("第" + kk++ + "次发起查询请求,被查询交易商户订单号：" + lstradeno);
         byte[] tpRequestBytes = System.Text.Encoding.UTF8.GetBytes(tmpServiceDataStr.ToString());
            requestGet.ContentLength = tpRequestBytes.Length;
            // GetRequestStream is outside the try below. Its exceptions leave this attempt and are
            // caught by the calling frame: an outer InovkeQuery attempt or FlbPay's outer catch.
            Stream requestStreamQry = requestGet.GetRequestStream();
            try
            {
                requestStreamQry.Write(tpRequestBytes, 0, tpRequestBytes.Length);
                requestStreamQry.Close();
            }
            finally
            {
                if (requestStreamQry != null)
                    ((IDisposable)requestStreamQry).Dispose();
            }
            // Only WebException is caught here. A JSON parse error in a reply propagates up to
            // FlbPay's outer catch.
            try
            {
                HttpWebResponse responseSecond = (HttpWebResponse)requestGet.GetResponse();
                System.IO.Stream getDataSteamSecond = responseSecond.GetResponseStream();
                string lsmsgmySecond = "";

                using (StreamReader reader = new StreamReader(getDataSteamSecond, System.Text.Encoding.UTF8))
                {
                    lsmsgmySecond = reader.ReadToEnd();
                    GLog.WriteLog("查询请求返回:" + lsmsgmySecond.ToString());
                }
               // A null result takes the no-reply branch below and ends polling as a failure.
               dataqueryretinfo retpayinfoExpress = JsonConvert.DeserializeObject<dataqueryretinfo>(lsmsgmySecond.ToString());
                if (retpayinfoExpress != null)
                {
                    if ((retpayinfoExpress.errCode == "00"))
                    {
                        // With errCode "00", queryResCode "0" is the only value treated as paid.
                        if (retpayinfoExpress.queryResCode == "0")
                        {
                            // The operator has already cancelled and reversed this order.
                            if (!timer1.Enabled)
                            {
                                if (responseSecond != null)
                                {
                                    responseSecond.Close();
                                }
                                return;
                            }
                            // Same outputs as a direct payment success; type is the prefix result
                            // passed down as aa.
                            lblLoading.Text = "交易成功";
                            str_output.rescode = "00";
                            str_output.orderno = retpayinfoExpress.orderId;
                            str_output.type = aa;
                            returnPayAmt = _payAmt;
                            trade_status = "success";
                            timer1.Enabled = false;
                           
                            if (responseSecond != null)
                            {
                                responseSecond.Close();
                            }
                            if (requestGet != null)
                            {
                                requestGet.Abort();
                            }
                            CloseWithInvoke();
                            return;

                        }
                        else if (retpayinfoExpress.queryResCode == "1")
                        {
                            // 继续查
                            System.Threading.Thread.Sleep(3000);
                            // The sleep runs on the worker thread. The label shows the last reply
                            // before the next attempt, and after the recursive call returns, this
                            // frame simply leaves the method.
                            lblLoading.Text = "查询返回:" + retpayinfoExpress.errCode+retpayinfoExpress.errInfo + "|交易查询中,请等待";
                            // Passes the same type and order id. The nested call decides the
                            // outcome and closes the form itself.
                            InovkeQuery(aa,lstradeno);
                        }
                        else
                        {
                            // Any queryResCode other than "0" or "1" ends polling as a failure,
                            // even when errCode is "00".
                            LabelReturnMsg = "查询失败,错误代码：" + retpayinfoExpress.errCode + retpayinfoExpress.errInfo;
                            GLog.WriteLog(LabelReturnMsg);
                            str_output.returnmsg = LabelReturnMsg;
                            timer1.Enabled = false;
                            if (responseSecond != null)
                            {
                                responseSecond.Close();
                            }
                            if (requestGet != null)
                            {
                                requestGet.Abort();
                            }
                            CloseWithInvoke();
                            return;

                        }
                    }
                    else
                    {
                        // A non-"00" errCode ends polling at once, with no further attempt.
                        LabelReturnMsg = "查询失败,错误代码：" + retpayinfoExpress.errCode + retpayinfoExpress.errInfo;
                        GLog.WriteLog(LabelReturnMsg);
                        str_output.returnmsg = LabelReturnMsg;
                        timer1.Enabled = false;
                        if (responseSecond != null)
                        {
                            responseSecond.Close();
                        }
                        if (requestGet != null)
                        {
                            requestGet.Abort();
                        }
                        CloseWithInvoke();
                        return;
                    }
                }
                else
                {
                    // A null reply ends polling as a failure.
                    LabelReturnMsg = "查询失败,错误代码：无返回信息!";
                    GLog.WriteLog(LabelReturnMsg);
                    str_output.returnmsg = LabelReturnMsg;
                    timer1.Enabled = false;
                    if (responseSecond != null)
                    {
                        responseSecond.Close();
                    }
                    if (requestGet != null)
                    {
                        requestGet.Abort();
                    }
                    CloseWithInvoke();
                    return;
                }
           }
            catch (WebException webEx)
            {
                // A timeout or HTTP error during an attempt is final: it is not retried, and the
                // order's real state stays unknown to the caller.
                LabelReturnMsg = "查询失败,错误代码：" + webEx.Message;
                GLog.WriteLog(LabelReturnMsg);
                str_output.returnmsg = LabelReturnMsg;
                timer1.Enabled = false;
                if (requestGet != null)
                {
                     requestGet.Abort();
                }
                CloseWithInvoke();
                return;
            }
        }
        #endregion
        #region 银联冲正
        /// <summary>
        /// Reverses the payment FlbPay started, naming it by ls_orderno with the same amount. It is
        /// called from btnExit_Click on the UI thread, so the window waits while it runs. Every
        /// path ends by closing the form.
        /// </summary>
        public void Flbreverse()
        {
            string lssysid = "";
            string lskey = "";
            string lsCancelpayurl = "";
            string lsPayurl = "";
            string ls_refundno = "";
            string ls_isactiveterminal = "";
            // Set first, so the caller sees a non-success status even if a configuration check
            // stops the reversal.
            trade_status = "false";
            // Beyond the keys FlbPay requires, CancelUrl and ReverseUrl must also be present;
            // QueryUrl is not checked here.
            if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini"))
            {
                lssysid = IniReadValue("info", "AppId", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                lskey = IniReadValue("info", "AppKey", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                ls_merchantCode = IniReadValue("info", "merchantCode", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                ls_terminalCode = IniReadValue("info", "terminalCode", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                lsPayurl = IniReadValue("info", "PayUrl", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                lsCancelpayurl = IniReadValue("info", "CancelUrl", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                ActiveterminalUrl = IniReadValue("info", "ActiveterminalUrl", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                TokenaccessUrl = IniReadValue("info", "TokenaccessUrl", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                // Stored in the field rather than in a local, unlike the other URLs read here.
                lsreverseurl = IniReadValue("info", "ReverseUrl", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                ls_token = IniReadValue("info", "token", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                string ls_tokentime = IniReadValue("info", "tokentime", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                 ls_isactiveterminal = IniReadValue("info", "isactiveterminal", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                 ls_refundno = IniReadValue("info", "refundno", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                if (string.IsNullOrEmpty(lssysid))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置AppId!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }
                if (string.IsNullOrEmpty(lskey))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置AppKey!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }
                if (string.IsNullOrEmpty(ls_merchantCode))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置merchantCode!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }
                if (string.IsNullOrEmpty(ls_terminalCode))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置terminalCode!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }
                if (string.IsNullOrEmpty(lsPayurl))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置支付网络地址PayUrl!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }
                if (string.IsNullOrEmpty(lsCancelpayurl))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置撤销网络地址CancelUrl!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }
                if (string.IsNullOrEmpty(ActiveterminalUrl))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置激活网络地址ActiveterminalUrl!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }
                if (string.IsNullOrEmpty(TokenaccessUrl))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置token获取网络地址TokenaccessUrl!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }
                 // ReverseUrl is checked last, so an earlier missing key is the one reported.
                 if (string.IsNullOrEmpty(lsreverseurl))
                {
                    LabelReturnMsg = "接口配置文件bankinfos.ini未配置冲正网络地址ReverseUrl!";
                    timer1.Enabled = false;
                    Close();
                    return;
                }
            }
            else
            {
                LabelReturnMsg = "无接口配置文件bankinfos.ini!";
                timer1.Enabled = false;
                Close();
                return;
            }

            try
            {
                // Like FlbPay, the reversal has no query fallback; its result is final.
                HttpWebRequest requestExpress1 = (HttpWebRequest)HttpWebRequest.Create(lsreverseurl);
                requestExpress1.Method = "POST";
                requestExpress1.ContentType = "application/json";
                ServicePointManager.ServerCertificateValidationCallback -= new System.Net.Security.RemoteCertificateValidationCallback(RemoteCertificateValidate);
                ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback(RemoteCertificateValidate);
                // 5 s instead of 30 s; this limit applies to GetRequestStream and GetResponse
                // while the UI thread is blocked.
                requestExpress1.Timeout = 5000;
                requestExpress1.ReadWriteTimeout = 60000;

                string SysTimeGuid = "";
                System.Random lsRandom = new Random();
                while (SysTimeGuid.Length < 7)
                    SysTimeGuid += lsRandom.Next(9).ToString();

                datareverseinfo canceldataup = new datareverseinfo();
                canceldataup.merchantCode = ls_merchantCode;
                canceldataup.terminalCode = ls_terminalCode;
                // If FlbPay stopped before building an order id, for example at a configuration
                // check, this sends the empty string.
                canceldataup.merchantOrderId = ls_orderno;
                // Math.Abs gives the same positive figure that FlbPay sent, for example 1234.
                canceldataup.transactionAmount = System.Convert.ToInt32(Math.Abs(_payAmt));
                canceldataup.transactionCurrencyCode = "156";


                string tmpServiceDataStr = JsonConvert.SerializeObject(canceldataup);

                DateTime tHeaderNow = DateTime.Now;
                string SysTimeStamp = tHeaderNow.ToString("yyyyMMddHHmmss");

                string tmpServiceKey = lssysid;
                tmpServiceKey = tmpServiceKey + SysTimeStamp;
                tmpServiceKey = tmpServiceKey + SysTimeStamp + SysTimeGuid;
                tmpServiceKey = tmpServiceKey + SHA256(tmpServiceDataStr);

                string ecryptString = HmacSHA256(tmpServiceKey, lskey);

                requestExpress1.Headers.Add("Authorization", "OPEN-BODY-SIG AppId=\"" + lssysid + "\",Timestamp=\"" + SysTimeStamp + "\",Nonce=\"" + SysTimeStamp + SysTimeGuid + "\",Signature=\"" + ecryptString + "\"");
                GLog.WriteLog("发起支付冲正请求:" + tmpServiceDataStr.ToString());
                GLog.WriteLog("发起支付冲正请求,商户订单号：" + ls_orderno);
                //POST请求
                byte[] tpRequestBytes1 = System.Text.Encoding.UTF8.GetBytes(tmpServiceDataStr.ToString());
                requestExpress1.ContentLength = tpRequestBytes1.Length;
                Stream requestStream1 = requestExpress1.GetRequestStream();
                try
                {
                    requestStream1.Write(tpRequestBytes1, 0, tpRequestBytes1.Length);
                    requestStream1.Close();
                }
                finally
                {
                    if (requestStream1 != null)
                        ((IDisposable)requestStream1).Dispose();
                }
                // Any WebException here, including HTTP error statuses and the 5 s timeout, goes
                // to the catch and is reported as a failed reversal.
                HttpWebResponse responseFirst1 = (HttpWebResponse)requestExpress1.GetResponse();

                System.IO.Stream getDataStream1 = responseFirst1.GetResponseStream();
                string lsmsg1 = "";

                using (StreamReader reader = new StreamReader(getDataStream1, System.Text.Encoding.UTF8))
                {
                    lsmsg1 = reader.ReadToEnd();
                    GLog.WriteLog("支付冲正返回:" + lsmsg1.ToString());
                }
                // Only errCode is read from the reply.
                datareverseretinfo retpayinfoClear = JsonConvert.DeserializeObject<datareverseretinfo>(lsmsg1.ToString());
                if (retpayinfoClear != null)
                {
                    /// OK ,一切正常！
                    if (retpayinfoClear.errCode == "00")
                    {
                        // This message takes the place of the operator-cancel text for the caller;
                        // rescode stays unset.
                        LabelReturnMsg = "手工取消交易(冲正成功)!";
                        str_output.returnmsg = LabelReturnMsg;
                        timer1.Enabled = false;
                        if (responseFirst1 != null)
                        {
                            responseFirst1.Close();
                        }
                        if (requestExpress1 != null)
                        {
                            requestExpress1.Abort();
                        }
                        CloseWithInvoke();
                        return;

                    }
                    else
                    {
                        // The service's errCode and errInfo are logged with the raw reply above,
                        // not in this message.
                        LabelReturnMsg = "支付冲正失败,错误代码：手工取消交易(冲正失败)!";
                        GLog.WriteLog(LabelReturnMsg);
                        str_output.returnmsg = LabelReturnMsg;
                        timer1.Enabled = false;
                        if (responseFirst1 != null)
                        {
                            responseFirst1.Close();
                        }
                        if (requestExpress1 != null)
                        {
                            requestExpress1.Abort();
                        }
                        CloseWithInvoke();
                        return;
                    }
                }
                else
                {
                    LabelReturnMsg = "支付冲正失败,错误代码：无返回信息!";
                    GLog.WriteLog(LabelReturnMsg);
                    str_output.returnmsg = LabelReturnMsg;
                    timer1.Enabled = false;
                    if (responseFirst1 != null)
                    {
                        responseFirst1.Close();
                    }
                    if (requestExpress1 != null)
                    {
                        requestExpress1.Abort();
                    }
                    CloseWithInvoke();
                    return;
                }
            }
            catch (Exception e)
            {
                // Exceptions also close the form, after which btnExit_Click calls Close again.
                LabelReturnMsg = "支付冲正失败,错误代码：" + e.Message;
                GLog.WriteLog(LabelReturnMsg);
                str_output.returnmsg = LabelReturnMsg;
                timer1.Enabled = false;
                CloseWithInvoke();
                return;
            }

        }
        #endregion

        #region token
        /// <summary>
        /// Uppercase hex of the SHA-1 hash of the UTF-8 bytes, 40 characters.
        /// </summary>
        public static string Sha1(string str)
        {
            byte[] cleanBytes = Encoding.UTF8.GetBytes(str);
            byte[] hashedBytes = System.Security.Cryptography.SHA1.Create().ComputeHash(cleanBytes);
            StringBuilder sb = new StringBuilder();

            foreach (var item in hashedBytes)
            {
                sb.Append(item.ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// MD5
        /// </summary>
        /// <param name="encryptString"></param>
        /// <returns></returns>
        public static string MD5(string encryptString)
        {
            // Uppercase hex of the MD5 hash of the UTF-8 bytes, 32 characters with the dashes from
            // BitConverter removed.
            byte[] bytValue = System.Text.Encoding.UTF8.GetBytes(encryptString);
            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] bytHash = md5.ComputeHash(bytValue);
            string sTemp = BitConverter.ToString(bytHash).Replace("-", "");

            return sTemp;
        }
        /// <summary>
        /// MD5
        /// </summary>
        /// <param name="encryptString"></param>
        /// <returns></returns>
        public static string MD5new(string encryptString)
        {
            // Same digest as MD5 above, but in lowercase hex, with the hash object disposed by
            // using.
            byte[] hash;
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                hash = md5.ComputeHash(Encoding.UTF8.GetBytes(encryptString));
            }
            StringBuilder sb = new StringBuilder();
            foreach (var b in hash)
            {
                // Formats as uppercase and then lowercases; the result is identical to formatting
                // with "x2".
                sb.Append(b.ToString("X2").ToLower());
            }

            return sb.ToString();

        }
        /// <summary>
        /// Lowercase hex SHA-256 of the UTF-8 bytes, 64 characters. This is the body hash inside
        /// every signing string, so its case and encoding are part of the signature.
        /// </summary>
        public static string SHA256(string str)
        {
            byte[] SHA256Data = System.Text.Encoding.UTF8.GetBytes(str);
            System.Security.Cryptography.SHA256Managed Sha256 = new System.Security.Cryptography.SHA256Managed();
            byte[] Result = Sha256.ComputeHash(SHA256Data);

            // BitConverter gives pairs like "AB-CD"; removing the dashes and lowercasing yields
            // "abcd".
            return System.BitConverter.ToString(Result).Replace("-", "").ToLower();
        }
       
        /// <summary>
        /// Keyed HMAC used for every request signature. Both the key and the message are UTF-8
        /// encoded.
        /// </summary>
        private static string HmacSHA256(string message, string secret)
        {
            // A null AppKey becomes an empty key instead of throwing. The configuration checks
            // stop an empty AppKey before any signing.
            secret = secret ?? "";
            var encode = new UTF8Encoding();
            byte[] keyByte = encode.GetBytes(secret);
            byte[] messageBytes = encode.GetBytes(message);

            using (var hmacsha256 = new HMACSHA256(keyByte))
            {
                byte[] hashmessage = hmacsha256.ComputeHash(messageBytes);
                // A 32-byte MAC in Base64 is 44 characters ending in a single '='.
                return Convert.ToBase64String(hashmessage); //这里是将哈希方法加密后的字节数组重新转化成字符串然后再返回接收值
            }
        }
        /// <summary>
        /// Accepts a server certificate only when SslPolicyErrors is None. A name mismatch, chain
        /// error or missing certificate rejects the connection, which shows up as a WebException.
        /// </summary>
        private static bool RemoteCertificateValidate(object sender, X509Certificate cert, X509Chain chain, System.Net.Security.SslPolicyErrors error)
        {
            return error == System.Net.Security.SslPolicyErrors.None;
        }
        #endregion

        #region 读写INI文件
        /// <summary>
        /// Win32 INI reader. It copies the value into retVal, bounded by intSize, and returns the
        /// number of characters copied.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef,
        System.Text.StringBuilder retVal, int intSize, string strfilePath);
        /// <summary>
        /// Win32 INI writer. It creates the file, section or key when absent, and a null value
        /// removes the key.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// Reads from any INI path, with the empty string as the default for a missing key or file.
        /// That is why callers test only for emptiness.
        /// </summary>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            // The buffer holds 255 characters including the terminator, so a longer value comes
            // back cut to 254 characters.
            System.Text.StringBuilder temp = new System.Text.StringBuilder(255);
            int i = GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
            return temp.ToString();
        }
        /// <summary>
        /// Always writes to bankinfos.ini beside the executable and ignores the Win32 result, so a
        /// failed write goes unnoticed.
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
        }
        #endregion
    }
}
