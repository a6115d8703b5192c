/*
 * Adapts a point-of-sale bank interface to an HTTP payment service that signs form-style requests
 * and returns key=value text. Request turns each transaction type into a one-letter code. CallMeth
 * uses that code to build parameters, sign them with RSA-SHA1 from a PFX certificate, post them,
 * and turn the reply into JSON for the response classes at the end. A pay, refund or recovery
 * query that succeeds then hands off to a FrmWait307 dialog, whose result decides the outcome.
 * CallMeth writes the pay type and order number into Memo, and a later cancel or return reads the
 * original order number back from it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;
using System.Text;
using System.Net;
using System.Net.Sockets;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Bank adapter registered under code "307". The constructor fills the identification fields
    /// inherited from BankBase, and MerchantNo and TerminalNo from the base class are sent in every
    /// request.
    /// </summary>
    public class Bank307 : BankBase
    {
        /// <summary>
        /// Native INI writer, used only through SetLocalSysParam.
        /// </summary>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string strSection, string strKey, string strVal, string strFilePath);
		/// <summary>
		/// Native INI reader, used only through GetLocalSysParam.
		/// </summary>
		[DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, System.Text.StringBuilder retVal, int iSize, string strfilePath);

        /// <summary>
        /// Chooses the endpoint on every read. Key pos_bank_test in section pos of eShop5POS.ini
        /// beside the executable must equal "1" to select the url field. Any other value, a missing
        /// key or a missing file (which yields the default "0") selects the fixed address below.
        /// </summary>
        public string _url
        {
            get
            {
                var isTest = (GetLocalSysParam("pos", "pos_bank_test", "0", Application.StartupPath + "\\eShop5POS.ini")) == "1" ? true : false;
                if (isTest)
                {
                    return url;
                }
                else
                {
                    return "https://mybank.jsbchina.cn:577/eis/merchant/merchantServices.htm";
                }
            }
        }

        ClientResponseHandler resHandler = new ClientResponseHandler();
        PayHttpClient_305 pay = new PayHttpClient_305();
        Dictionary<string, string> cfg = new Dictionary<string, string>(1);

        /// <summary>
        /// Endpoint returned by _url only when the test flag is "1". It is public, so callers can
        /// replace it before a request.
        /// </summary>
        public string url = "https://epaytest.jsbchina.cn:9999/eis/merchant/merchantServices.htm";

        public Bank307()
        {
            BankCode = "307";
            BankName = "江苏银行聚合支付";
            NeedRefNo = false;
        }

        /// <summary>
        /// Maps Pay to C, Cancel to D, Return to R, Query to I, SignIn to A, both reprint types to
        /// P and Settle to "0". Any other type returns a BankParm whose Response keeps its default
        /// and whose message says the interface is missing.
        /// </summary>
        public override BankParm Request(BankParm input) //参数,返回
        {

            switch (input.TransType)
            {
                case TransType.Pay: //消费

                    return CallMeth(input, "C");

                case TransType.Cancel: //撤销

                    return CallMeth(input, "D");

                case TransType.Return: //退货

                    return CallMeth(input, "R");

                case TransType.Query:

                    return CallMeth(input, "I");
                case TransType.SignIn:

                    return CallMeth(input, "A");

                case TransType.PrintLast: //重印上笔

                // This empty case label falls through, so PrintLast and PrintTheTrans both send
                // code "P".
                case TransType.PrintTheTrans: //重印交易

                    return CallMeth(input, "P");

                case TransType.Settle: //结算交易

                    return CallMeth(input, "0");

                default:
                    BankParm bankParm = new BankParm
                    {
                        MessageText = "没有此接口"
                    };
                    return bankParm;
            }
        }
        /// <summary>
        /// Runs one transaction by code. ResCode starts as "00" for success, and a failed step sets
        /// it to "01" plus the service or dialog message. The block at the end turns that into
        /// Response 1 or 0. Early returns skip that block and leave Response at 0 with only
        /// MessageText set. The method changes input.FlowNo, Memo, PayCode and VoucherNo, so the
        /// caller's object is altered.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            var bankParm = new BankParm();
            bankParm.Response = 0;
            string ResCode = "";
            ResCode = "00";
            // Keeps the caller's flow number before input.FlowNo is replaced by a generated order
            // number, so failure logs still carry the original receipt number.
            var FlowNo1 = input.FlowNo;
            string strPath = "eShop5POS.ini";
            string strConfigFile = Application.StartupPath + "\\" + strPath;
            string yhsPayType = "";
            string nextBank = "银联卡";

            // For a pay with AutoFlag "2", the cashier picks a method in a dialog. An empty choice
            // cancels the sale. The "银行卡" choice clears PayCode, which makes the pay branch below
            // return the scan instruction. Any other choice takes the QR code read by the dialog.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                var _bankchoose = new FrmBankchoose146(ls_transType == "C");
                _bankchoose.ShowDialog();
                nextBank = _bankchoose.bankNo;
                if (string.IsNullOrEmpty(nextBank))
                {
                    bankParm.MessageText = "收银员取消交易!";
                    return bankParm;
                }

                if (nextBank == "银行卡")
                {
                    nextBank = "银联卡";
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = _bankchoose.QrCode;
                }


            }

            // PayCode "11" on a pay looks for a history file named after the receipt number under
            // log\UnionPayHistoryOrder beside the assembly. If the file is missing, processing
            // continues as an ordinary pay with PayCode "11".
            if (input.PayCode == "11" && ls_transType == "C")
            {
                string path = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string Path_HisOrder = path + "\\log\\UnionPayHistoryOrder\\" + input.FlowNo + ".txt";
                if (File.Exists(Path_HisOrder))
                {
                    GLog.WriteLog("银联接口查询结果,小票号:" + input.FlowNo);

                    // The file holds pipe-separated fields: index 0 is the original order number,
                    // 1 is the amount, and 3 is the original QR code. Fewer than four fields makes
                    // the indexing below throw, and nothing in this method catches it.
                    string data = BankIniFileHelper.Read(Path_HisOrder).ToString();
                    var arr = data.Split('|');
                    // The amount must match the stored text exactly after F2 formatting: 12.5
                    // becomes "12.50". A match switches to code "M", a recovery query on the
                    // stored order. A mismatch returns a failure without any request.
                    if (input.Amount.ToString("F2") == arr[1])
                    {
                        ls_transType = "M"; //发起查询

                        input.Memo = arr[0]; //原交易订单号赋值给银联

                        input.PayCode = arr[3]; //原交易二维码

                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);

                    }
                    else
                    {
                        bankParm.MessageText = "金额不一样，无需异常订单查询！";
                        return bankParm;
                    }
                }
            }



            // A pay needs a scanned code. Util.confirmPayType classifies it, and an empty result
            // rejects the sale. A non-empty result becomes yhsPayType, which is later written into
            // Memo ahead of the order number.
            if (ls_transType == "C")
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    yhsPayType = "银联卡";
                    bankParm.MessageText = "请在结算界面按银联卡键直接扫码！";
                    return bankParm;
                }
                else
                {
                    yhsPayType = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(yhsPayType) || yhsPayType == "")
                    {
                        bankParm.MessageText = "只支持微信支付宝银联二维码！";
                        return bankParm;
                    }
                }

            }
            // Builds a four-character suffix. Next(9) returns 0 through 8, so the digit 9 never
            // appears, for example "3071".
            string randomNum = string.Empty;
            Random ran = new Random();
            while (randomNum.Length < 4)
            {
                randomNum += ran.Next(9);
            }

            // The 16-character timestamp of date, time and ten-thousandths of a second plus the
            // four-digit suffix gives a 20-character order number.
            string outTradeNo = System.DateTime.Now.ToString("yyMMddHHmmssffff");

            string FlowNo = string.Empty; //订单号

            // Pay, cancel and return get a fresh order number. A cancel or return then reads Memo
            // as "payType/originalOrderNo", the shape this method returns on success, and puts the
            // original number in VoucherNo for the refund request.
            if (ls_transType == "C")
            {
                input.FlowNo = outTradeNo + randomNum;
            }
            else if (ls_transType == "D" || ls_transType == "R") //撤销或退货
            {
                input.FlowNo = outTradeNo + randomNum;

                string[] sArray = input.Memo.Split('/');
                // A Memo without "/" leaves yhsPayType empty and VoucherNo unchanged. A null Memo
                // would throw at the Split above.
                if (sArray.Length >= 2)
                {
                    yhsPayType = sArray[0];
                    input.VoucherNo = sArray[1];
                }
            }
            else
            {
                // Every other code reuses Memo as the order number. For "M" this is the original
                // order number loaded from the history file.
                input.FlowNo = input.Memo;
            }

            if (ls_transType == "C") //付款
            {
                bankParm.TransType = TransType.Pay;
                // Memo now carries the new order number, so the wait dialog and the failure log
                // both see the order actually sent.
                input.Memo = input.FlowNo;
                try
                {


                    // The endpoint is read once, so the INI flag is checked afresh on each
                    // transaction.
                    string _tUrl = _url;
                    SortedDictionary<string, Object> payParm = GetPayParameter(input.PayCode, input);
                    // The signature covers exactly the joined, sorted parameter string. signType
                    // and sign are appended after signing, so they are not part of the signed
                    // content. The Base64 signature is appended without URL encoding.
                    var ParamterNull = Getparam(payParm);
                    var sign1 = sign(Application.StartupPath + "\\evmetor.pfx", "<PFX_PASSWORD>", ParamterNull);
                    string sign2 = string.Format("&signType=RSA&sign={0}", sign1);
                    string Url = ParamterNull + sign2;
                    GLog.WriteLog("请求报文:" + Url);

                    string strBack = HttpPost(_tUrl, Url);

                    GLog.WriteLog("返回报文1:" + strBack);

                    // The service replies in key=value form. GetJsonStr turns it into a flat JSON
                    // object so Newtonsoft can fill ReturnPayInfo307 by property name.
                    string strBack2 = GetJsonStr(strBack);

                    GLog.WriteLog("返回报文2:" + strBack2);
                    ReturnPayInfo307 retPay = JsonConvert.DeserializeObject<ReturnPayInfo307>(strBack2);
                    // Only a respMsg containing "交易成功" counts as accepted, and respCode is not
                    // checked. Acceptance then waits on FrmWait307, and any result other than OK
                    // becomes a failure carrying the dialog's returnMsg.
                    if (retPay != null && retPay.respMsg != null && retPay.respMsg.Contains("交易成功"))
                    {
                        FrmWait307 fw = new FrmWait307(input, this, TransType.Pay);
                        if (fw.ShowDialog() == DialogResult.OK)
                        {

                        }
                        else
                        {
                            ResCode = "01" + fw.returnMsg;
                        }
                    }
                    else
                    {
                        // A rejected or unparsable reply fails with the service message, or with
                        // just "01" when nothing was deserialized.
                        ResCode = "01" + (retPay != null ? retPay.respMsg : "");

                    }
                }
                catch (Exception e2)
                {
                    // When HttpClient.ContainsSpecMsg accepts the exception message, the sale is
                    // treated as possibly completed and goes to the same wait dialog rather than
                    // failing at once.
                    if (HttpClient.ContainsSpecMsg(e2.Message))
                    {
                        GLog.WriteLog("执行[Bank307]时出错!" + e2.Message + "转入异常查询！");
                        FrmWait307 fw = new FrmWait307(input, this, TransType.Pay);
                        if (fw.ShowDialog() == DialogResult.OK)
                        {

                        }
                        else
                        {
                            ResCode = "01" + fw.returnMsg;
                        }
                    }
                    else
                    {
                        //写日志 交易失败
                        GLog.WriteLog_error(FlowNo1, input.PayCode, input.Memo, input.Amount.ToString("F2"));
                        // Any other exception logs the failure with the original receipt number,
                        // then returns directly with the exception text, skipping the shared
                        // result block.
                        GLog.WriteLog(e2.Message);
                        bankParm.MessageText = "付款异常:" + e2.Message;
                        return bankParm;
                    }
                }
            }
            else if (ls_transType == "D" || ls_transType == "R") //撤销或退货
            {
                // Both cancel and return send the payRefund request built by
                // GetOrderRefundParameter. This branch has no try, so network or signing
                // exceptions pass up to the caller of Request.
                string _tUrl = _url;
                SortedDictionary<string, Object> payParm = GetOrderRefundParameter(input);
                var ParamterNull = Getparam(payParm);
                var sign1 = sign(Application.StartupPath + "\\evmetor.pfx", "<PFX_PASSWORD>", ParamterNull);
                string sign2 = string.Format("&signType=RSA&sign={0}", sign1);
                string Url = ParamterNull + sign2;
                GLog.WriteLog("请求报文:" + Url);


                string strBack = HttpPost(_tUrl, Url);
                GLog.WriteLog("返回报文1:" + strBack);

                string strBack2 = GetJsonStr(strBack);

                GLog.WriteLog("返回报文2:" + strBack2);
                ReturnOrderRefundInfo retPay = JsonConvert.DeserializeObject<ReturnOrderRefundInfo>(strBack2);
                if (retPay != null && retPay.respMsg != null && retPay.respMsg.Contains("交易成功"))
                {
                    if (retPay != null)
                    {
                        // The dialog is opened with TransType.Return for both cancel and return.
                        FrmWait307 fw = new FrmWait307(input, this, TransType.Return);
                        if (fw.ShowDialog() == DialogResult.OK)
                        {
                        }
                        else
                        {
                            ResCode = "01" + fw.returnMsg;
                        }
                    }
                   
                }
                else
                {
                    ResCode = "01" + (retPay != null ? retPay.respMsg : "");
                }

            }
            else if (ls_transType == "I") //查询
            {
                // Query, settle, print and sign-in send no request. They fall through to the
                // shared result block and report success with zero amount and empty Memo.
                bankParm.TransType = TransType.Query;

            }
            else if (ls_transType == "0") //结算
            {
                bankParm.TransType = TransType.Settle;

            }
            else if (ls_transType == "P") //重印上一笔
            {
                bankParm.TransType = TransType.PrintLast;

                if (input.ReferenceNo.Length > 0)
                {
                }
                else
                {

                }
            }
            else if (ls_transType == "A") //签到
            {
                bankParm.TransType = TransType.SignIn;

            }
            else if (ls_transType == "M")
            {
                // Recovery query for an earlier pay whose history file matched. It uses the
                // original order number as FlowNo and lets the wait dialog check it.
                bankParm.TransType = TransType.Query;
                input.TransType = TransType.Query;
                input.FlowNo = input.Memo;
                FrmWait307 fw = new FrmWait307(input, this, TransType.Pay);
                if (fw.ShowDialog() == DialogResult.OK)
                {

                }
                else
                {
                    ResCode = "01" + fw.returnMsg;
                }
                // Resetting the code to "C" makes the result block report the sale amount and Memo
                // like a normal pay, and log failures as pay failures.
                ls_transType = "C";

            }
            else
            {
                bankParm.MessageText = "没有此交易类型";
                return bankParm;
            }

            if (ResCode == "00")
            {
                // Pay, cancel and return return Memo as payType plus "/" plus order number, for
                // example "X/" followed by the 20-character number. This is the format the
                // cancel/return branch above splits when reversing the sale.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    bankParm.Response = 1;
                    bankParm.CardNo = "";
                    bankParm.Amount = input.Amount;
                    bankParm.ReferenceNo = "";
                    bankParm.PrintFile = "";
                    bankParm.OperID = input.OperID;
                    bankParm.OperName = input.OperName;
                    bankParm.Memo = yhsPayType + "/" + input.FlowNo;
                    bankParm.MessageText = "";
                }
                else
                {
                    bankParm.Response = 1;
                    bankParm.CardNo = "";
                    bankParm.Amount = 0;
                    bankParm.ReferenceNo = "";
                    bankParm.PrintFile = "";
                    bankParm.OperID = input.OperID;
                    bankParm.OperName = input.OperName;
                    bankParm.Memo = "";
                    bankParm.MessageText = "";
                }
            }
            else
            {
                // Only pay failures, including recovered "M" queries now relabeled "C", are
                // written to the error log.
                if (ls_transType == "C")
                {
                    //写日志 交易失败
                    GLog.WriteLog_error(FlowNo1, input.PayCode, input.Memo, input.Amount.ToString("F2"));
                }
                bankParm.Response = 0;
                bankParm.MessageText = "交易失败，响应码：" + ResCode;
            }
            return bankParm;
        }

        /// <summary>
        /// Thin wrapper that returns the native call's result unchanged.
        /// </summary>
        public static long SetLocalSysParam(string section, string key, string value, string filePath)
        {
            return WritePrivateProfileString(section, key, value, filePath);
        }
        /// <summary>
        /// A missing file returns def without calling the native reader. The 32767-character buffer
        /// caps how much of a value can be read.
        /// </summary>
        public static string GetLocalSysParam(string section, string key, string def, string filePath)
        {
            if (!File.Exists(filePath)) //如果文件不存在
                return def;
            StringBuilder temp = new StringBuilder(32767);
            int i = GetPrivateProfileString(section, key, def, temp, 32767, filePath);
            return temp.ToString();
        }

        #region 非自动签到使用此方法返回报文
        /// <summary>
        /// 获取公共参数
        /// </summary>
        /// <returns></returns>
        public SortedDictionary<string, Object> GetCommonParameter()
        {
            // Fields shared by every request. SortedDictionary keeps keys ordered by its default
            // string comparer, and Getparam emits them in that order. The sign is computed over
            // that exact text, so adding or renaming a key changes the signed content. msgID is a
            // GUID with its hyphens removed, giving 32 hex digits per request.
            SortedDictionary<string, Object> sortedParam = new SortedDictionary<string, Object>();
            sortedParam["createDate"] = DateTime.Now.ToString("yyyyMMdd");
            sortedParam["createTime"] = DateTime.Now.ToString("HHmmss");
            sortedParam["bizDate"] = DateTime.Now.ToString("yyyyMMdd");
            sortedParam["msgID"] = Guid.NewGuid().ToString().Replace("-", "");
            sortedParam["svrCode"] = "";
            sortedParam["partnerId"] = MerchantNo;
            sortedParam["channelNo"] = "m";
            sortedParam["publicKeyCode"] = "00";
            sortedParam["field1"] = "";
            sortedParam["field2"] = "";
            sortedParam["field3"] = "";


            sortedParam["version"] = "v1.0.0";
            sortedParam["charset"] = "utf-8";


            return sortedParam;
        }


        /// <summary>
        /// 获取条码支付参数
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public SortedDictionary<string, Object> GetPayParameter(string QrCode,BankParm param)
        {
            // Pay request. totalFee uses the amount's default ToString, unlike the fixed "0.00"
            // used for refunds. timeExpire is 60 seconds after timeStart. PosID fills both
            // branched and shopId.
            SortedDictionary<string, Object> sortedParam = GetCommonParameter();
            sortedParam["service"] = "ePay";
            sortedParam["outTradeNo"] = param.FlowNo;
            sortedParam["authCode"] = QrCode;
            sortedParam["totalFee"] = param.Amount.ToString();
            sortedParam["tradeType"] = "";
            sortedParam["proInfo"] = "思迅支付";
            sortedParam["attach"] = "";
            sortedParam["deviceNo"] = TerminalNo;
            sortedParam["mchIp"] = GetLocalIp();
            sortedParam["branched"] = param.PosID;
            sortedParam["shopId"] = param.PosID;
            sortedParam["operatorId"] = param.OperID;
            sortedParam["timeStart"] = DateTime.Now.ToString("yyyyMMddHHmmss");
            sortedParam["timeExpire"] = DateTime.Now.AddSeconds(60).ToString("yyyyMMddHHmmss");
            sortedParam["extfld1"] = "";
            sortedParam["extfld2"] = "";
            sortedParam["extfld3"] = "";

            return sortedParam;
        }

        /// <summary>
        /// 获取订单查询参数
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public SortedDictionary<string, Object> GetOrderQueryParameter(BankParm param)
        {
            // Status query for the order number in FlowNo.
            SortedDictionary<string, Object> sortedParam = GetCommonParameter();
            sortedParam["service"] = "payCheck";
            sortedParam["outTradeNo"] = param.FlowNo;
            sortedParam["orderNo"] = "";
            sortedParam["tradeType"] = "";
            sortedParam["deviceNo"] = TerminalNo;
            sortedParam["mchIp"] = GetLocalIp();


            return sortedParam;
        }
        /// <summary>
        /// 获取订单退款查询参数
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public SortedDictionary<string, Object> GetOrderRefundQueryParameter(BankParm param)
        {
            // Status query for a refund, keyed by VoucherNo, the original payment's order number.
            SortedDictionary<string, Object> sortedParam = GetCommonParameter();
            sortedParam["service"] = "payCheck";
            sortedParam["outTradeNo"] = param.VoucherNo; //***退款专用的outTradeNo为支付的outTradeNo
            sortedParam["orderNo"] = "";
            sortedParam["tradeType"] = "";
            sortedParam["deviceNo"] = TerminalNo;
            sortedParam["mchIp"] = GetLocalIp();


            return sortedParam;
        }

        /// <summary>
        /// 获取撤销参数
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public SortedDictionary<string, Object> GetOrderCancelParameter(BankParm param)
        {
            // Cancel request keyed by FlowNo.
            SortedDictionary<string, Object> sortedParam = GetCommonParameter();
            sortedParam["service"] = "payCancel";
            sortedParam["outTradeNo"] = param.FlowNo;
            sortedParam["orderNo"] = "";
            sortedParam["tradeType"] = "";
            sortedParam["deviceNo"] = TerminalNo;
            sortedParam["mchIp"] = GetLocalIp();


            return sortedParam;
        }

        /// <summary>
        /// 获取退款参数
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public SortedDictionary<string, Object> GetOrderRefundParameter(BankParm param)
        {
            // Refund request. outTradeNo names the original payment through VoucherNo, and
            // outRefundNo is the freshly generated FlowNo. The amount is fixed to two decimals, so
            // 8.5 is sent as "8.50".
            SortedDictionary<string, Object> sortedParam = GetCommonParameter();
            sortedParam["service"] = "payRefund";
            sortedParam["outTradeNo"] = param.VoucherNo; // ***退款专用的outTradeNo为支付的outTradeNo
            sortedParam["orderNo"] = "";
            sortedParam["outRefundNo"] = param.FlowNo;  // ***outRefundNo为退款的订单号
            sortedParam["tradeType"] = "";
            sortedParam["refundAmt"] = param.Amount.ToString("0.00");
            sortedParam["refundReason"] = "按单退货";
            sortedParam["deviceNo"] = TerminalNo;
            sortedParam["mchIp"] = GetLocalIp();
            sortedParam["extfld1"] = "";
            sortedParam["extfld2"] = "";
            sortedParam["extfld3"] = "";

            return sortedParam;
        }

        /// <summary>
        /// 模拟http表单提交发送post请求
        /// </summary>
        public string HttpPost(string url, string body)
        {
            // Sends the body as UTF-8 with a 20-second timeout. A timeout or an error status makes
            // GetResponse throw a WebException, which in the pay branch reaches the catch that may
            // start the recovery dialog.
            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
            request.ContentType = "text/html";
            request.Method = "POST";
            request.Timeout = 20000;
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            request.ContentLength = bytes.Length;
            using (Stream requestStream = request.GetRequestStream())
            {
                requestStream.Write(bytes, 0, bytes.Length);
            }
            using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
            using (StreamReader sr = new StreamReader(response.GetResponseStream()))
            {
                // The reply is read as text with StreamReader's default encoding detection.
                string repXml = sr.ReadToEnd();
                return repXml;
            }
        }

        /// <summary>
        /// SortedDictionary转字符串
        /// 
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        public string Getparam(SortedDictionary<string, Object> dic)
        {
            // Joins entries as key=value pairs separated by "&" without URL encoding, and a null
            // value becomes empty text. For example, {a:1, b:""} gives "a=1&b=". An empty
            // dictionary yields an empty string.
            string parameter = "";
            foreach (KeyValuePair<string, Object> kv in dic)
            {
                parameter += kv.Key + "=" + kv.Value + "&";
            }
            // TrimEnd removes every trailing "&", so a last value that itself ends in "&" loses
            // those characters too.
            parameter = parameter.TrimEnd('&');
            return parameter;
        }

        /// <summary>
        /// 证书签名
        /// </summary>
        /// <returns></returns>
        public string sign(string certPath, string certPwd, string content)
        {
            
            //rsa-sha1签名 
            byte[] _byte = Encoding.GetEncoding("utf-8").GetBytes(content);
            // The content is hashed with SHA-1 over its UTF-8 bytes, and the hash is signed below
            // with PKCS#1 v1.5.
            SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();

            byte[] hash = sha1.ComputeHash(_byte);
            X509Certificate2 cert = null;

            // A non-empty password opens the PFX with an exportable key, which the XML export
            // below needs. An empty or null password loads the file without one.
            if (certPwd != null && certPwd.Length > 0)
            {
                cert = new X509Certificate2(certPath, certPwd, X509KeyStorageFlags.Exportable);
            }
            else
            {
                cert = new X509Certificate2(certPath);
            }

            using (RSACryptoServiceProvider RSA = new RSACryptoServiceProvider())
            {
                // The certificate's private key is copied into a new provider through its XML
                // form. A certificate without a private key makes PrivateKey null and this line
                // throws.
                RSA.FromXmlString(cert.PrivateKey.ToXmlString(true));
                RSAPKCS1SignatureFormatter Formatter = new RSAPKCS1SignatureFormatter(RSA);
                Formatter.SetHashAlgorithm("SHA1");

                byte[] SignData = Formatter.CreateSignature(hash);
                // The signature bytes are returned as Base64, the form appended to the request
                // after "sign=".
                return Convert.ToBase64String(SignData);
            }
        }

        /// <summary>
        /// 获取本地ip地址
        /// </summary>
        /// <returns></returns>
        public string GetLocalIp()
        {
            // Resolves the host name and scans its addresses. Each IPv4 address overwrites the
            // previous one, so the last one listed wins. A host with no IPv4 address yields an
            // empty string, which is sent as mchIp.
            string HostName = Dns.GetHostName(); //得到主机名
            IPHostEntry IpEntry = Dns.GetHostEntry(HostName);
            string ipAddress = string.Empty;
            for (int i = 0; i < IpEntry.AddressList.Length; i++)
            {
                //从IP地址列表中筛选出IPv4类型的IP地址
                //AddressFamily.InterNetwork表示此IP为IPv4,
                //AddressFamily.InterNetworkV6表示此地址为IPv6类型
                if (IpEntry.AddressList[i].AddressFamily.ToString() == "InterNetwork")
                {
                    ipAddress = IpEntry.AddressList[i].ToString();
                }
            }
            return ipAddress;
        }
        #endregion
        /// <summary>
        /// Turns "a=1&amp;b=x=y" into {"a":"1","b":"x=y"}: each piece splits at its first "=", and
        /// every value stays a string. Pieces without "=" are dropped. Double quotes are escaped
        /// but backslashes are not. A value containing "&amp;" is split into separate pieces. Empty
        /// or null input returns an empty string rather than "{}".
        /// </summary>
        public string GetJsonStr(string strOutParam)
        {
            string str = "";

            if (string.IsNullOrEmpty(strOutParam))
            {
                return str;
            }

            string[] KVs = strOutParam.Split('&');

            int pos;

            foreach (string kv in KVs)
            {
                if (!string.IsNullOrEmpty(kv) && kv.Contains("="))
                {
                    pos = kv.IndexOf("=");

                    str = str + "\"" + kv.Substring(0, pos).Replace("\"", "\\\"")

                        + "\":\"" + kv.Substring(pos + 1).Replace("\"", "\\\"") + "\",";
                }

            }
            str = str.TrimEnd(',');
            str = "{" + str + "}";
            return str;
        }
    }

    /// <summary>
    /// Response fields shared by every reply. Property names match the keys GetJsonStr produces, so
    /// Newtonsoft maps them directly. The subclasses add per-service fields such as order status
    /// and amounts.
    /// </summary>
    public class ReturnCommonInfo
    {
        /// <summary>
        /// 合作商ID
        /// </summary>
        public string partnerId { get; set; }

        /// <summary>
        /// 业务扩展域1
        /// </summary>
        public string field1 { get; set; }

        /// <summary>
        /// 业务扩展域2
        /// </summary>
        public string field2 { get; set; }

        /// <summary>
        /// 业务扩展域3
        /// </summary>
        public string field3 { get; set; }

        /// <summary>
        /// 响应时间
        /// </summary>
        public string respBizDate { get; set; }

        /// <summary>
        /// 响应码
        /// </summary>
        public string respCode { get; set; }

        /// <summary>
        /// 响应信息
        /// </summary>
        public string respMsg { get; set; }

        /// <summary>
        /// 签名方式
        /// </summary>
        public string signType { get; set; }

        /// <summary>
        /// 签名数据
        /// </summary>
        public string sign { get; set; }

    }

    /// <summary>
    /// 支付受理返回信息
    /// </summary>
    public class ReturnPayInfo307 : ReturnCommonInfo
    {
        /// <summary>
        /// 订单状态
        /// </summary>
        public string orderStatus { get; set; }

        /// <summary>
        /// 外部订单号
        /// </summary>
        public string outTradeNo { get; set; }

        /// <summary>
        /// 江苏银行内部订单号
        /// </summary>
        public string orderNo { get; set; }

        /// <summary>
        /// 交易类型
        /// </summary>
        public string tradeType { get; set; }

        /// <summary>
        /// 设备号
        /// </summary>
        public string deviceNo { get; set; }

        /// <summary>
        /// 总金额
        /// </summary>
        public decimal totalFee { get; set; }

        /// <summary>
        /// 错误码
        /// </summary>
        public string errCode { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string errMsg { get; set; }
    }

    /// <summary>
    /// 订单查询返回信息
    /// </summary>
    public class ReturnOrderQueryInfo : ReturnCommonInfo
    {
        /// <summary>
        /// 订单状态
        /// </summary>
        public string orderStatus { get; set; }

        /// <summary>
        /// 外部订单号
        /// </summary>
        public string outTradeNo { get; set; }

        /// <summary>
        /// 江苏银行内部订单号
        /// </summary>
        public string orderNo { get; set; }

        /// <summary>
        /// 设备号
        /// </summary>
        public string deviceNo { get; set; }

        /// <summary>
        /// 总金额
        /// </summary>
        public decimal totalFee { get; set; }

        /// <summary>
        /// 错误码
        /// </summary>
        public string errCode { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string errMsg { get; set; }
    }

    /// <summary>
    /// 订单撤销返回信息
    /// </summary>
    public class ReturnOrderCancelInfo : ReturnCommonInfo
    {
        /// <summary>
        /// 订单状态
        /// </summary>
        public string orderStatus { get; set; }

        /// <summary>
        /// 外部订单号
        /// </summary>
        public string outTradeNo { get; set; }

        /// <summary>
        /// 江苏银行内部订单号
        /// </summary>
        public string orderNo { get; set; }

        /// <summary>
        /// 错误码
        /// </summary>
        public string errCode { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string errMsg { get; set; }
    }

    /// <summary>
    /// 退款返回信息
    /// </summary>
    public class ReturnOrderRefundInfo : ReturnCommonInfo
    {
        /// <summary>
        /// 退款状态
        /// </summary>
        public string orderStatus { get; set; }

        /// <summary>
        /// 退款金额
        /// </summary>
        public decimal refundAmt { get; set; }

        /// <summary>
        /// 江苏银行内部订单号
        /// </summary>
        public string orderNo { get; set; }

        /// <summary>
        /// 江苏银行内部退款订单号
        /// </summary>
        public string refundNo { get; set; }

        /// <summary>
        /// 外部退款订单号
        /// </summary>
        public string outRefundNo { get; set; }
    }
}
