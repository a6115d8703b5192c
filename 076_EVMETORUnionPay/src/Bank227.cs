/*
 * Routes a cashier's bank request to one of three channels: a card trade sent as a
 * separator-delimited byte string to a native function, a QR payment run by launching an external
 * program that reports back through an ini file, or a QR refund sent as GB2312 XML over TCP to a
 * gateway. Request maps each TransType to a one-letter code, and CallMeth builds the matching
 * request. The QR paths return early, while card requests fall through to the shared native call
 * and response parsing. The memo written on success holds what a later refund needs:
 * reference/batch/date for card trades, or the order number followed by "/999" for QR trades,
 * which is what sends a refund down the TCP path. WritePrintFiles writes a receipt file for the QR
 * paths.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace EVMETOR.UnionPay {
    /// <summary>
    /// Sets its bank code and display name in the constructor. Request is the entry point callers
    /// use.
    /// </summary>
    public class Bank227 : BankBase {
        /// <summary>
        /// Native trade function. It takes the config path, the request bytes and a response
        /// buffer, and returns 0 on success or a status code that CallMeth maps to a message. It
        /// writes its reply into the buffer passed in, so that buffer must be large enough;
        /// CallMeth supplies 2048 bytes.
        /// </summary>
        [DllImport("c:\\gmc\\Proxydll.DLL", EntryPoint = "ccbDoTradeSingle", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern int ccbDoTradeSingle(byte[] configfile, byte[] str_input, byte[] str_output);

        /// <summary>
        /// Both print kinds share code "P", so the native side gets the same request either way.
        /// Any other TransType returns a fresh BankParm with only a message set, and nothing is
        /// sent.
        /// </summary>
        public override BankParm Request(BankParm input) {
            switch (input.TransType) {
                case TransType.Pay:
                    return this.CallMeth(input, "C");
                case TransType.Cancel:
                    return this.CallMeth(input, "D");
                case TransType.Return:
                    return this.CallMeth(input, "R");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return this.CallMeth(input, "P");
                case TransType.SignIn:
                    return this.CallMeth(input, "A");
                case TransType.Settle:
                    return this.CallMeth(input, "0");
                case TransType.Query:
                    return this.CallMeth(input, "Q");
                default:
                    return new BankParm {
                        MessageText = "没有此接口"
                    };
            }
        }

        public Bank227() {
            base.BankCode = "227";
            base.BankName = "建行MISPOS(2016-04-07)";
        }

        private static byte[] GetBytes(string str) {
            byte[] array = new byte[str.Length * 2];
            Buffer.BlockCopy(str.ToCharArray(), 0, array, 0, array.Length);
            return array;
        }

        /// <summary>
        /// Starts with Response = 0, so every early return reports failure with at most a
        /// MessageText. Only the branches that set Response = 1 report success. Card codes (C
        /// without QR, D/R outside the QR path, P, A, 0, Q) fill request and break out of the
        /// switch to the shared native call below. The QR branches return from inside the switch.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType) {
            BankParm result = new BankParm();
            result.Response = 0;
            // Pads the trimmed id with spaces to four characters, so "12" becomes "12  ". An id
            // longer than four characters gives Space a negative count, which throws
            // ArgumentOutOfRangeException; the same holds for OperID past twenty.
            string posId = input.PosID.Trim() + this.Space(4 - input.PosID.Trim().Length);
            string operId = input.OperID.Trim() + this.Space(20 - input.OperID.Trim().Length);
            string configFile = "c:\\gmc\\config.ini";
            string printFile = "c:\\gmc\\toprint.txt";
            // Left-pads the trimmed flow number with zeros to 20 characters, so "123" becomes
            // seventeen zeros followed by "123".
            string flowNo = input.FlowNo.Trim().PadLeft(20, '0');
            // Defaults to twelve zeros for codes that carry no amount; C, D and R overwrite it
            // with the real amount.
            string amountText = "".PadRight(12, '0');
            // Both buffers start zero-filled. The request carries only the bytes copied in below,
            // so the zero tail marks where the request ends. Unused response bytes remain zero
            // after the call.
            byte[] request = new byte[2048];
            byte[] response = new byte[2048];
            // The single byte 28 goes between request fields, and the response parser below splits
            // on the same byte.
            byte[] separator = new byte[] {
        28
      };
            string transCode;
            string field2;
            string field3;
            switch (ls_transType) {
                case "C": {
                    result.TransType = TransType.Pay;
                    // Converts the amount to whole cents, left-padded to twelve digits, so 12.34
                    // becomes "000000001234". Convert.ToInt32 rounds half-cents to the nearest
                    // even value, and an amount beyond the int range throws OverflowException.
                    amountText = Convert.ToInt32(input.Amount * 100m).ToString().PadLeft(12, '0');
                    result.TransType = TransType.Pay;
                    // A modal dialog lets the cashier choose card or QR payment. An empty choice
                    // is treated as the cashier cancelling.
                    FrmBankchoose141 frmBankchoose = new FrmBankchoose141();
                    frmBankchoose.ShowDialog();
                    string payMethod = frmBankchoose.bankNo;
                    if (string.IsNullOrEmpty(payMethod)) {
                        result.MessageText = "收银员取消交易!";
                        return result;
                    }
                    // Card payment layout: code "01" at 0–1, separator, "1" at 3, separator, "1"
                    // at 5, separators at 6–8, the 12-digit amount at 9–20, then nine separators
                    // at 21–29. Bytes from 30 on stay zero.
                    if (payMethod == "银行卡") {
                        transCode = "01";
                        field2 = "1";
                        field3 = "1";
                        byte[] codeBytes = Encoding.ASCII.GetBytes(transCode);
                        byte[] field2Bytes = Encoding.ASCII.GetBytes(field2);
                        byte[] field3Bytes = Encoding.ASCII.GetBytes(field3);
                        byte[] amountBytes = Encoding.ASCII.GetBytes(amountText);
                        Array.Copy(codeBytes, 0, request, 0, 2);
                        Array.Copy(separator, 0, request, 2, 1);
                        Array.Copy(field2Bytes, 0, request, 3, 1);
                        Array.Copy(separator, 0, request, 4, 1);
                        Array.Copy(field3Bytes, 0, request, 5, 1);
                        Array.Copy(separator, 0, request, 6, 1);
                        Array.Copy(separator, 0, request, 7, 1);
                        Array.Copy(separator, 0, request, 8, 1);
                        Array.Copy(amountBytes, 0, request, 9, 12);
                        Array.Copy(separator, 0, request, 21, 1);
                        Array.Copy(separator, 0, request, 22, 1);
                        Array.Copy(separator, 0, request, 23, 1);
                        Array.Copy(separator, 0, request, 24, 1);
                        Array.Copy(separator, 0, request, 25, 1);
                        Array.Copy(separator, 0, request, 26, 1);
                        Array.Copy(separator, 0, request, 27, 1);
                        Array.Copy(separator, 0, request, 28, 1);
                        Array.Copy(separator, 0, request, 29, 1);
                        break;
                    }
                    // A choice other than the two known values leaves request empty and still
                    // falls through to the native call.
                    if (!(payMethod == "扫码支付")) {
                        break;
                    }
                    // Clears the four result keys before launching the payment program. Values
                    // read after it exits can then only come from this run, not from an earlier
                    // payment.
                    BankIniFileHelper.SetLocalSysParam("info", "jg", "", Application.StartupPath + "\\bankinfos.ini");
                    BankIniFileHelper.SetLocalSysParam("info", "orderno", "", Application.StartupPath + "\\bankinfos.ini");
                    BankIniFileHelper.SetLocalSysParam("info", "type", "", Application.StartupPath + "\\bankinfos.ini");
                    BankIniFileHelper.SetLocalSysParam("info", "returnmsg", "", Application.StartupPath + "\\bankinfos.ini");
                    // Turns off WinForms cross-thread call checking for the whole application, not
                    // just this call.
                    Control.CheckForIllegalCrossThreadCalls = false;
                    string payExe = Application.StartupPath + "\\sissylpay.exe";
                    if (!File.Exists(payExe)) {
                        result.MessageText = "缺少sissylpay.exe文件";
                        return result;
                    }
                    // Passes the amount with two decimals as the only argument, so 12.5 becomes
                    // "12.50".
                    ProcessStartInfo startInfo = new ProcessStartInfo {
                        FileName = payExe,
                        Arguments = input.Amount.ToString("0.00")
                    };

                    using (Process process = new Process {
                        StartInfo = startInfo
                    }) {
                        process.Start();
                        // Blocks the calling thread, including the UI thread if called from there,
                        // until the payment program exits. No timeout is applied.
                        process.WaitForExit();
                    }
                    string payResult = BankIniFileHelper.GetLocalSysParam("info", "jg", "", Application.StartupPath + "\\bankinfos.ini");
                    string orderNo = BankIniFileHelper.GetLocalSysParam("info", "orderno", "", Application.StartupPath + "\\bankinfos.ini");
                    BankIniFileHelper.GetLocalSysParam("info", "type", "", Application.StartupPath + "\\bankinfos.ini");
                    string returnMsg = BankIniFileHelper.GetLocalSysParam("info", "returnmsg", "", Application.StartupPath + "\\bankinfos.ini");
                    // The result code must begin with "00". A missing or shorter value is a
                    // failure, and the program's return message becomes the MessageText.
                    if (payResult.Length < 2 || payResult.Substring(0, 2) != "00") {
                        result.MessageText = returnMsg;
                        return result;
                    }
                    // ls_transType is always "C" inside this case, so this branch sets the result.
                    if (ls_transType == "C") {
                        result.Response = 1;
                        // QR payments have no card, so a fixed run of nines fills the card number.
                        result.CardNo = "99999999999999999999";
                        result.Amount = input.Amount;
                        result.ReferenceNo = orderNo;
                        result.PrintFile = "";
                        result.OperID = input.OperID;
                        result.OperName = input.OperName;
                        // Adds "/999" after the order number. A later refund checks
                        // GetLastStr(Memo, 3) for "999" to send the refund to the TCP gateway
                        // instead of the native card call.
                        result.Memo = orderNo + "/" + 999;
                        result.MessageText = "";
                        // PrintFile is set only if the receipt was written. Otherwise it stays
                        // empty and the payment still succeeds.
                        if (this.WritePrintFiles(input, result.Memo)) {
                            result.PrintFile = "BankPrint.txt";
                        }
                    } else {
                        result.Response = 1;
                        result.CardNo = "9999999999999999999";
                        result.Amount = input.Amount;
                        result.ReferenceNo = "";
                        result.PrintFile = "";
                        result.OperID = input.OperID;
                        result.OperName = input.OperName;
                        result.Memo = "";
                        result.MessageText = "";
                    }
                    return result;
                }
                case "D":
                case "R": {
                    // QR trades are recognised by the last three characters of the saved memo. For
                    // "ORD1/999", GetLastStr returns "999". The card memo format
                    // reference/batch/date goes on to the native cancel/return logic below.
                    if (this.GetLastStr(input.Memo.Trim(), 3) == "999") {
                        result.TransType = TransType.Return;
                        TcpClient tcpClient = new TcpClient();
                        try {
                            GLog.WriteLog("----------外联平台扫码退款开始----------------");
                            string memo = input.Memo;
                            // Only the part before the first '/' is used, which for a QR memo is
                            // the order number saved at payment time.
                            string[] memoParts = memo.Split('/');
                            string orderNo = memoParts[0].ToString().Trim();
                            // Reads the gateway address, port and credentials from the properties
                            // file. A missing key throws inside the try and is reported as a
                            // refund error.
                            Dictionary<string, string> settings = Util.loadCfg("Settings.properties");
                            tcpClient.Connect(settings["ip"].ToString().Trim(), Convert.ToInt32(settings["port"].ToString().Trim()));
                            if (!tcpClient.Connected) {
                                GLog.WriteLog("建立Socket通信失败！");
                                result.MessageText = "建立Socket通信失败！";
                                GLog.WriteLog("----------外联平台扫码退款结束----------------");
                                return result;
                            }
                            NetworkStream sendStream = tcpClient.GetStream();
                            NetworkStream receiveStream = tcpClient.GetStream();
                            string password = settings["PASSWORD"].ToString().Trim();
                            StringBuilder requestXml = new StringBuilder();
                            requestXml.Append("<?xml version=\"1.0\" encoding=\"GB2312\" standalone=\"yes\" ?>");
                            requestXml.Append("<TX>");
                            // The request serial is the local time to the second, so two refunds
                            // started in the same second get the same value.
                            requestXml.Append("<REQUEST_SN>" + DateTime.Now.ToString("yyyyMMddHHmmss") + "</REQUEST_SN>");
                            requestXml.Append("<CUST_ID>" + settings["CUST_ID"].ToString().Trim() + "</CUST_ID>");
                            requestXml.Append("<USER_ID>" + settings["USER_ID"].ToString().Trim() + "</USER_ID>");
                            requestXml.Append("<PASSWORD>" + password + "</PASSWORD>");
                            requestXml.Append("<TX_CODE>5W1004</TX_CODE>");
                            requestXml.Append("<LANGUAGE>CN</LANGUAGE>");
                            requestXml.Append("<TX_INFO>");
                            // The refund amount is the caller's Amount with two decimals, so a
                            // partial refund can be less than the original order.
                            requestXml.Append("<MONEY>" + input.Amount.ToString("F2") + "</MONEY>");
                            requestXml.Append("<ORDER>" + orderNo + "</ORDER>");
                            requestXml.Append("</TX_INFO>");
                            requestXml.Append("</TX>");
                            // Logs the request with the password element replaced by asterisks, so
                            // the credential never reaches the log file.
                            GLog.WriteLog("向服务发送消息：" + requestXml.ToString().Replace("<PASSWORD>" + password + "</PASSWORD>", "<PASSWORD>******</PASSWORD>"));
                            byte[] requestBytes = Encoding.GetEncoding("GB2312").GetBytes(requestXml.ToString());
                            // Sends fail after one second, and each read below fails after ten.
                            // Either timeout throws an IOException, which the catch turns into a
                            // refund error.
                            tcpClient.SendTimeout = 1000;
                            sendStream.Write(requestBytes, 0, requestBytes.Length);
                            byte[] buffer = new byte[1024];
                            receiveStream.ReadTimeout = 10000;
                            // Reads until the closing </TX> tag arrives or the gateway closes the
                            // connection, waiting up to 10 seconds for each read.
                            MemoryStream received = new MemoryStream();
                            int count;
                            while ((count = receiveStream.Read(buffer, 0, 1024)) > 0) {
                                received.Write(buffer, 0, count);
                                // Decodes everything received so far on each pass. This catches a
                                // "</TX>" tag split across two reads, at the cost of decoding the
                                // whole buffer again each time.
                                if (Encoding.GetEncoding("GB2312").GetString(received.ToArray()).Contains("</TX>")) {
                                    break;
                                }
                            }
                            tcpClient.Close();
                            string responseText = Encoding.GetEncoding("GB2312").GetString(received.ToArray());
                            GLog.WriteLog("服务响应数据：" + responseText);
                            XmlDocument xmlDocument = new XmlDocument();
                            // Turning off the resolver stops LoadXml from fetching external DTDs
                            // or entities named in the gateway's reply.
                            xmlDocument.XmlResolver = null;
                            xmlDocument.LoadXml(responseText);
                            XmlNode xmlNode = xmlDocument.SelectSingleNode("TX/RETURN_CODE");
                            // "000000" is the only success code accepted. A missing RETURN_CODE or
                            // RETURN_MSG node makes InnerText throw NullReferenceException, which
                            // the catch reports.
                            if (xmlNode.InnerText != "000000") {
                                xmlNode = xmlDocument.SelectSingleNode("TX/RETURN_MSG");
                                GLog.WriteLog("单笔退款失败，原因：" + xmlNode.InnerText);
                                result.MessageText = "单笔退款失败，原因：" + xmlNode.InnerText;
                                GLog.WriteLog("----------外联平台扫码退款结束----------------");
                                return result;
                            }
                            // The reference becomes the order number the gateway returns, which
                            // may differ from the one sent.
                            xmlNode = xmlDocument.SelectSingleNode("TX/TX_INFO/ORDER_NUM");
                            orderNo = xmlNode.InnerText;
                            result.Response = 1;
                            result.CardNo = "9999999999999999999";
                            result.Amount = input.Amount;
                            result.ReferenceNo = orderNo;
                            result.PrintFile = "";
                            result.OperID = input.OperID;
                            result.OperName = input.OperName;
                            // Rebuilds the memo with the "/999" suffix, so the refund record has
                            // the same shape as a QR payment memo.
                            result.Memo = orderNo + "/" + 999;
                            result.MessageText = "";
                            if (this.WritePrintFiles(input, result.Memo)) {
                                result.PrintFile = "BankPrint.txt";
                            }
                            return result;
                        } catch (Exception ex) {
                            tcpClient.Close();
                            GLog.WriteLog("退款异常！" + ex.Message);
                            result.MessageText = "退款异常！" + ex.Message;
                            GLog.WriteLog("----------外联平台扫码退款结束----------------");
                            return result;
                        }
                    }
                    // From here D and R are handled alike. The gap in days between today and the
                    // original trade date decides between the two native codes.
                    result.TransType = TransType.Cancel;
                    DateTime today = DateTime.Now.Date;
                    DateTime operDate = input.OperDate.Date;
                    // Only dates count, so a trade from earlier today gives 0, one from yesterday
                    // gives 1, and a future OperDate gives a negative value.
                    int days = (today - operDate).Days;
                    amountText = Convert.ToInt32(input.Amount * 100m).ToString().PadLeft(12, '0');
                    // The memo must hold at least three '/'-separated parts: reference, batch and
                    // date, in the order the success path below writes them. With fewer parts, a
                    // message box is shown and the method returns a failed result without calling
                    // the native side.
                    string[] memoFields = input.Memo.Split('/');
                    string referenceNo;
                    string batchNo;
                    string tradeDate;
                    if (memoFields.Length >= 3) {
                        referenceNo = memoFields[0].ToString();
                        batchNo = memoFields[1].ToString();
                        tradeDate = memoFields[2].ToString();
                    } else {
                        MessageBox.Show("退货失败,请确认单号!");
                        return result;
                    }
                    // A same-day trade (days == 0) is sent as cancel code "02". Any other gap,
                    // negative values included, is sent as return code "03".
                    if (days >= 0 && days < 1) {
                        result.TransType = TransType.Cancel;
                        transCode = "02";
                        field2 = "1";
                        field3 = "1";
                        byte[] codeBytes = Encoding.ASCII.GetBytes(transCode);
                        byte[] field2Bytes = Encoding.ASCII.GetBytes(field2);
                        byte[] field3Bytes = Encoding.ASCII.GetBytes(field3);
                        byte[] amountBytes = Encoding.ASCII.GetBytes(amountText);
                        byte[] referenceBytes = Encoding.ASCII.GetBytes(referenceNo);
                        Array.Copy(codeBytes, 0, request, 0, 2);
                        Array.Copy(separator, 0, request, 2, 1);
                        Array.Copy(field2Bytes, 0, request, 3, 1);
                        Array.Copy(separator, 0, request, 4, 1);
                        Array.Copy(field3Bytes, 0, request, 5, 1);
                        Array.Copy(separator, 0, request, 6, 1);
                        Array.Copy(separator, 0, request, 7, 1);
                        Array.Copy(separator, 0, request, 8, 1);
                        Array.Copy(amountBytes, 0, request, 9, 12);
                        Array.Copy(separator, 0, request, 21, 1);
                        // Copies exactly six bytes of the reference into 22–27. A reference
                        // shorter than six characters makes Array.Copy throw ArgumentException,
                        // and longer ones are cut to six.
                        Array.Copy(referenceBytes, 0, request, 22, 6);
                        Array.Copy(separator, 0, request, 28, 1);
                        Array.Copy(separator, 0, request, 29, 1);
                        Array.Copy(separator, 0, request, 30, 1);
                        Array.Copy(separator, 0, request, 31, 1);
                        Array.Copy(separator, 0, request, 32, 1);
                        Array.Copy(separator, 0, request, 33, 1);
                        Array.Copy(separator, 0, request, 34, 1);
                        Array.Copy(separator, 0, request, 35, 1);
                    } else {
                        result.TransType = TransType.Return;
                        transCode = "03";
                        field2 = "1";
                        field3 = "1";
                        byte[] codeBytes = Encoding.ASCII.GetBytes(transCode);
                        byte[] field2Bytes = Encoding.ASCII.GetBytes(field2);
                        byte[] field3Bytes = Encoding.ASCII.GetBytes(field3);
                        byte[] amountBytes = Encoding.ASCII.GetBytes(amountText);
                        byte[] batchBytes = Encoding.ASCII.GetBytes(batchNo);
                        byte[] dateBytes = Encoding.ASCII.GetBytes(tradeDate);
                        Array.Copy(codeBytes, 0, request, 0, 2);
                        Array.Copy(separator, 0, request, 2, 1);
                        Array.Copy(field2Bytes, 0, request, 3, 1);
                        Array.Copy(separator, 0, request, 4, 1);
                        Array.Copy(field3Bytes, 0, request, 5, 1);
                        Array.Copy(separator, 0, request, 6, 1);
                        Array.Copy(separator, 0, request, 7, 1);
                        Array.Copy(separator, 0, request, 8, 1);
                        Array.Copy(amountBytes, 0, request, 9, 12);
                        Array.Copy(separator, 0, request, 21, 1);
                        Array.Copy(separator, 0, request, 22, 1);
                        Array.Copy(separator, 0, request, 23, 1);
                        // Return layout after the amount: separators at 21–23, a 12-byte batch at
                        // 24–35, separators at 36–37, an 8-byte date at 38–45, then four
                        // separators. The batch must be at least 12 and the date at least 8 ASCII
                        // characters, or Array.Copy throws.
                        Array.Copy(batchBytes, 0, request, 24, 12);
                        Array.Copy(separator, 0, request, 36, 1);
                        Array.Copy(separator, 0, request, 37, 1);
                        Array.Copy(dateBytes, 0, request, 38, 8);
                        Array.Copy(separator, 0, request, 46, 1);
                        Array.Copy(separator, 0, request, 47, 1);
                        Array.Copy(separator, 0, request, 48, 1);
                        Array.Copy(separator, 0, request, 49, 1);
                    }
                    break;
                }
                case "P": {
                    result.TransType = TransType.PrintLast;
                    // An empty reference becomes "000000". A non-empty one shorter than six
                    // characters makes Substring throw ArgumentOutOfRangeException.
                    string referenceNo = ((input.ReferenceNo.Length > 0) ? input.ReferenceNo.Substring(0, 6) : "000000");
                    transCode = "61";
                    field2 = "1";
                    field3 = "1";
                    byte[] codeBytes = Encoding.ASCII.GetBytes(transCode);
                    byte[] field2Bytes = Encoding.ASCII.GetBytes(field2);
                    byte[] field3Bytes = Encoding.ASCII.GetBytes(field3);
                    byte[] referenceBytes = Encoding.ASCII.GetBytes(referenceNo);
                    Array.Copy(codeBytes, 0, request, 0, 2);
                    Array.Copy(separator, 0, request, 2, 1);
                    Array.Copy(field2Bytes, 0, request, 3, 1);
                    Array.Copy(separator, 0, request, 4, 1);
                    Array.Copy(field3Bytes, 0, request, 5, 1);
                    Array.Copy(separator, 0, request, 6, 1);
                    Array.Copy(separator, 0, request, 7, 1);
                    Array.Copy(separator, 0, request, 8, 1);
                    Array.Copy(separator, 0, request, 9, 1);
                    // Print layout has no amount. After the six-byte reference at 10–15 come eight
                    // separators at 16–23.
                    Array.Copy(referenceBytes, 0, request, 10, 6);
                    Array.Copy(separator, 0, request, 16, 1);
                    Array.Copy(separator, 0, request, 17, 1);
                    Array.Copy(separator, 0, request, 18, 1);
                    Array.Copy(separator, 0, request, 19, 1);
                    Array.Copy(separator, 0, request, 20, 1);
                    Array.Copy(separator, 0, request, 21, 1);
                    Array.Copy(separator, 0, request, 22, 1);
                    Array.Copy(separator, 0, request, 23, 1);
                    break;
                }
                case "A": {
                    result.TransType = TransType.SignIn;
                    // Sign-in, settle and query send the same frame with only the code changed:
                    // code, "1", "1", then separators from 6 to 17.
                    transCode = "51";
                    field2 = "1";
                    field3 = "1";
                    byte[] codeBytes = Encoding.ASCII.GetBytes(transCode);
                    byte[] field2Bytes = Encoding.ASCII.GetBytes(field2);
                    byte[] field3Bytes = Encoding.ASCII.GetBytes(field3);
                    Array.Copy(codeBytes, 0, request, 0, 2);
                    Array.Copy(separator, 0, request, 2, 1);
                    Array.Copy(field2Bytes, 0, request, 3, 1);
                    Array.Copy(separator, 0, request, 4, 1);
                    Array.Copy(field3Bytes, 0, request, 5, 1);
                    Array.Copy(separator, 0, request, 6, 1);
                    Array.Copy(separator, 0, request, 7, 1);
                    Array.Copy(separator, 0, request, 8, 1);
                    Array.Copy(separator, 0, request, 9, 1);
                    Array.Copy(separator, 0, request, 10, 1);
                    Array.Copy(separator, 0, request, 11, 1);
                    Array.Copy(separator, 0, request, 12, 1);
                    Array.Copy(separator, 0, request, 13, 1);
                    Array.Copy(separator, 0, request, 14, 1);
                    Array.Copy(separator, 0, request, 15, 1);
                    Array.Copy(separator, 0, request, 16, 1);
                    Array.Copy(separator, 0, request, 17, 1);
                    break;
                }
                case "0": {
                    result.TransType = TransType.Settle;
                    transCode = "52";
                    field2 = "1";
                    field3 = "1";
                    byte[] codeBytes = Encoding.ASCII.GetBytes(transCode);
                    byte[] field2Bytes = Encoding.ASCII.GetBytes(field2);
                    byte[] field3Bytes = Encoding.ASCII.GetBytes(field3);
                    Array.Copy(codeBytes, 0, request, 0, 2);
                    Array.Copy(separator, 0, request, 2, 1);
                    Array.Copy(field2Bytes, 0, request, 3, 1);
                    Array.Copy(separator, 0, request, 4, 1);
                    Array.Copy(field3Bytes, 0, request, 5, 1);
                    Array.Copy(separator, 0, request, 6, 1);
                    Array.Copy(separator, 0, request, 7, 1);
                    Array.Copy(separator, 0, request, 8, 1);
                    Array.Copy(separator, 0, request, 9, 1);
                    Array.Copy(separator, 0, request, 10, 1);
                    Array.Copy(separator, 0, request, 11, 1);
                    Array.Copy(separator, 0, request, 12, 1);
                    Array.Copy(separator, 0, request, 13, 1);
                    Array.Copy(separator, 0, request, 14, 1);
                    Array.Copy(separator, 0, request, 15, 1);
                    Array.Copy(separator, 0, request, 16, 1);
                    Array.Copy(separator, 0, request, 17, 1);
                    break;
                }
                case "Q": {
                    result.TransType = TransType.Query;
                    transCode = "04";
                    field2 = "1";
                    field3 = "1";
                    byte[] codeBytes = Encoding.ASCII.GetBytes(transCode);
                    byte[] field2Bytes = Encoding.ASCII.GetBytes(field2);
                    byte[] field3Bytes = Encoding.ASCII.GetBytes(field3);
                    Array.Copy(codeBytes, 0, request, 0, 2);
                    Array.Copy(separator, 0, request, 2, 1);
                    Array.Copy(field2Bytes, 0, request, 3, 1);
                    Array.Copy(separator, 0, request, 4, 1);
                    Array.Copy(field3Bytes, 0, request, 5, 1);
                    Array.Copy(separator, 0, request, 6, 1);
                    Array.Copy(separator, 0, request, 7, 1);
                    Array.Copy(separator, 0, request, 8, 1);
                    Array.Copy(separator, 0, request, 9, 1);
                    Array.Copy(separator, 0, request, 10, 1);
                    Array.Copy(separator, 0, request, 11, 1);
                    Array.Copy(separator, 0, request, 12, 1);
                    Array.Copy(separator, 0, request, 13, 1);
                    Array.Copy(separator, 0, request, 14, 1);
                    Array.Copy(separator, 0, request, 15, 1);
                    Array.Copy(separator, 0, request, 16, 1);
                    Array.Copy(separator, 0, request, 17, 1);
                    break;
                }
                default:
                    result.MessageText = "没有此交易类型";
                    return result;
            }
            try {
                // Removes any earlier receipt so that the file left after the call comes from this
                // trade. The success results report this path as PrintFile.
                if (File.Exists(printFile)) {
                    File.Delete(printFile);
                }
                // TrimEnd drops the zero tail, so the log shows only the bytes built above.
                GLog.WriteLog("请求" + Encoding.ASCII.GetString(request).TrimEnd('\0'));
                // The config path is passed as ASCII with an explicit terminating zero, because
                // the native side receives a plain byte pointer.
                byte[] configBytes = Encoding.ASCII.GetBytes(configFile + "\0");
                int retCode = Bank227.ccbDoTradeSingle(configBytes, request, response);
                // A non-zero return is a failure. Each known status is mapped to a message and
                // unknown codes get a general one. The code is prefixed to the message, so -999
                // reads "交易失败，响应码：-999: " followed by the timeout text.
                if (retCode != 0) {
                    string errorText;
                    if (retCode == 1) {
                        errorText = "入参问题，参数解析失败，检查参数格式";
                    } else if (retCode == 3) {
                        errorText = "入参问题，参数为NULL";
                    } else if (retCode == 5) {
                        errorText = "初始化失败，检查文件路径或串口配置";
                    } else if (retCode == -5) {
                        errorText = "当笔交易未完成，不能进行下一笔交易";
                    } else if (retCode == -201) {
                        errorText = "串口初始化失败，检查串口配置";
                    } else if (retCode == -901) {
                        errorText = "握手失败";
                    } else if (retCode == -999) {
                        errorText = "交易超时，如果是交易过程中的超时，需检查POS中的末笔交易明细是否为当前交易，即确认当笔交易是否成功";
                    } else {
                        errorText = "系统错误，保存comf.log日志文件，联系相关人员";
                    }
                    result.MessageText = "交易失败，响应码：" + retCode + ": " + errorText;
                    return result;
                }
            } catch (Exception ex2) {
                throw ex2;
            }
            StringBuilder responseBuilder = new StringBuilder();
            // Rebuilds the reply as text one byte at a time, turning each separator byte into '|'.
            // The whole 2048-byte buffer is walked, so the last field carries the trailing zero
            // bytes as '\0' characters.
            foreach (byte item in response) {
                if (item == 28) {
                    responseBuilder.Append('|');
                } else {
                    responseBuilder.Append(this.fun_tran(item));
                }
            }
            string responseText2 = responseBuilder.ToString();
            string[] fields = responseText2.Split('|');
            if (fields.Length == 0) {
                result.MessageText = "交易失败，返回参数有问题!";
                return result;
            }
            GLog.WriteLog("返回" + responseBuilder.ToString());
            // The first field is the response code, and only "00" is success. Any other value is
            // shown in the message with Response left at 0.
            string responseCode = fields[0];
            if (responseCode == "00") {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R") {
                    // Card replies must have at least 19 fields, with field 10 at least 19
                    // characters and field 16 at least 8, or the indexing throws. An all-blank
                    // card number is replaced with a run of nines.
                    string cardNo = fields[10].Substring(0, 19).Trim();
                    if (cardNo.Length == 0) {
                        cardNo = "99999999999999999999";
                    }
                    string referenceNo = fields[15];
                    string batchNo = fields[18];
                    string tradeDate = fields[16].Substring(0, 8);
                    // Builds reference/batch/date in the order the D/R branch above reads them
                    // back, so this memo can later drive a cancel or return.
                    string memo = string.Concat(referenceNo, "/", batchNo, "/", tradeDate);
                    result.Response = 1;
                    result.CardNo = cardNo;
                    result.Amount = input.Amount;
                    result.ReferenceNo = referenceNo;
                    result.PrintFile = printFile;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = memo;
                    result.MessageText = "";
                } else {
                    // Non-sale codes report success with no card, amount or memo. Only the print
                    // file path is returned.
                    result.Response = 1;
                    result.CardNo = "";
                    result.Amount = 0m;
                    result.ReferenceNo = "";
                    result.PrintFile = printFile;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = "";
                    result.MessageText = "";
                }
            } else {
                result.MessageText = "交易失败，响应码：" + responseCode;
            }
            return result;
        }

        /// <summary>
        /// Returns a string of count spaces. A count of zero gives an empty string, and a negative
        /// count throws ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count) {
            return string.Empty.PadLeft(count, ' ');
        }

        /// <summary>
        /// Decodes one byte as ASCII. Bytes 128 and above become '?', and zero becomes '\0'.
        /// </summary>
        private string fun_tran(byte str) {
            return Convert.ToString(Encoding.ASCII.GetString(new byte[] {
        Convert.ToByte(str)
      }));
        }

        /// <summary>
        /// Writes a plain-text receipt to "BankPrint.txt" in the current working directory and
        /// returns true if writing succeeded. strPrint must contain a '/': array[1] is read before
        /// the try, so a string without one throws IndexOutOfRangeException to the caller instead
        /// of returning false. For "ORD1/999", the voucher line shows "999" and the reference line
        /// "ORD1".
        /// </summary>
        public bool WritePrintFiles(BankParm input, string strPrint) {
            if (File.Exists("BankPrint.txt")) {
                File.Delete("BankPrint.txt");
            }
            string text = "\r\n\r\n";
            string[] array = strPrint.Split('/');
            text += "          银联签购单           \r\n";
            text += "------------------------------\r\n";
            text += "商户编号(TERMINAL NAME)：\r\n";
            // The merchant number comes from the "sysid" key in the same ini file that the QR
            // program writes.
            text = text + "　　" + BankIniFileHelper.GetLocalSysParam("info", "sysid", "", Application.StartupPath + "\\bankinfos.ini") + "\r\n";
            text += "操作员号(OPERATOR NO)：\r\n";
            text = text + "　　" + input.OperID + "\r\n";
            text += "交易类型(TRANS TYPE)：\r\n";
            // The type line uses the caller's TransType, so both cancel and return print as a
            // refund.
            if (input.TransType == TransType.Pay) {
                text += "　　消费付款\r\n";
            } else if (input.TransType == TransType.Cancel || input.TransType == TransType.Return) {
                text += "　　退款\r\n";
            } else {
                text += "　　其它交易\r\n";
            }
            text += "交易流水号(VOUCHER NO)：\r\n";
            text = text + "　　" + array[1] + "\r\n";
            text += "日期时间(DATE/TIME)：\r\n";
            text = text + "　　" + input.OperDate + "\r\n";
            text += "金额(AMOUNT)：\r\n";
            text = text + "　　" + input.Amount.ToString("0.00") + "\r\n";
            text += "备注(REFERENCE)：\r\n";
            text = text + "　　" + array[0] + "\r\n";
            text += "\r\n";
            text += "------------------------------\r\n";
            // Only the write is guarded. Any error opening or writing the file returns false, and
            // the caller then leaves PrintFile empty.
            try {
                FileStream fileStream = File.Open("BankPrint.txt", FileMode.Create);
                // Encoded as GB2312 so the Chinese labels print correctly on the receipt.
                byte[] bytes = Encoding.GetEncoding("GB2312").GetBytes(text);
                fileStream.Write(bytes, 0, bytes.Length);
                fileStream.Flush();
                fileStream.Close();
                fileStream.Dispose();
            } catch (Exception) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the last num characters, or the whole string if it is no longer than num.
        /// "ABC/999" with 3 gives "999", and "99" with 3 gives "99".
        /// </summary>
        protected string GetLastStr(string str, int num) {
            if (str.Length > num) {
                int startIndex = str.Length - num;
                str = str.Substring(startIndex, num);
            }
            return str;
        }
    }
}
