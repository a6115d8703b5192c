/*
 * Handles payment and refund requests for one bank integration. Request maps each transaction type
 * to CallMeth. For a payment, CallMeth shows a modal scan form and then reads the outcome from
 * bankinfos.ini in the startup folder. For a refund, it sends a GB2312 XML request over TCP to the
 * host and port named in Settings.properties and parses the XML reply. On success, either path
 * deletes BankPrint.txt and has WritePrintFiles write a new receipt. The result's Memo carries the
 * order number and pay-type code, separated by '/'.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using System.Net.Sockets;
using System.Net.Security;

namespace EVMETOR.UnionPay.BankInstance
{
    /// <summary>
    /// Bank adapter registered under code "259". It keeps the refund connection and its streams in
    /// fields, so each call to CallMeth replaces them.
    /// </summary>
    public class Bank259 : BankBase
    {
        /// <summary>
        /// 读取配置文件
        /// </summary>
        [DllImport("kernel32")]
        static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath);
        /// <summary>
        /// 写配置文件
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        /// <summary>
        /// Both streams come from the same refund connection: ns1 writes the request and ns2 reads
        /// the reply.
        /// </summary>
        private NetworkStream ns1; //定义一个流
        private NetworkStream ns2; //定义一个流
        private TcpClient tclient; //曾经创建的Socket通信案例
        byte[] binary_data_1 = new Byte[4096];

        /// <summary>
        /// NeedRefNo is false, so callers are told that this bank's transactions do not depend on a
        /// reference number.
        /// </summary>
        public Bank259()
        {
            this.BankCode = "259";
            this.BankName = "建行聚合支付+外联平台";
            NeedRefNo = false;
        }
        /// <summary>
        /// Reads into a 255-character buffer, so longer values come back truncated. A missing key
        /// or file gives the empty default.
        /// </summary>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
            return temp.ToString();
        }
        /// <summary>
        /// Cancel and Return both go to the "R" refund path, so a cancellation is sent to the host
        /// as a refund. The other listed types return the "no such interface" message with Response
        /// left at its default.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Cancel:
                    return CallMeth(input, "R");
                case TransType.Return:
                    return CallMeth(input, "R");
                case TransType.Settle:
                case TransType.SignIn:
                case TransType.Query:
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }
        /// <summary>
        /// Response starts at 0 and becomes 1 only on a success path. Every failure returns with
        /// MessageText set. Any exception inside the outer try ends up as MessageText through the
        /// final catch.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm ret = new BankParm();
            string m_TradeMothod = "消费－扫描成功";
            ret.Response = 0;
            string termId = string.Empty;
            // Pads the trimmed ID with spaces to 20 characters. A longer ID gives Space a negative
            // count and PadLeft throws. This runs before the try, so the exception leaves CallMeth
            // instead of becoming a message.
            string termName = input.PosID.Trim() + Space(20 - input.PosID.Trim().Length);
            string operName = input.OperID.Trim() + Space(20 - input.OperID.Trim().Length);
            string printFile = "BankPrint.txt";
            string printFlag = "0";
            string OldOrderID = string.Empty;
            string sPayType = string.Empty;
            try
            {
                string jg = "";
                string orderno = "";
                string tranType = "";
                string returnMsg = "";

                // Blanks the result keys before any work, so values read back after the payment
                // dialog cannot come from an earlier call unless something writes them again.
                IniWriteValue("info", "jg", "");
                IniWriteValue("info", "orderno", "");
                IniWriteValue("info", "type", "");
                IniWriteValue("info", "returnmsg", "");
                switch (ls_transType)
                {
                    case "C":
                        {
                            ret.TransType = TransType.Pay;
                            // This static switch turns off the WinForms cross-thread check for
                            // every control in the process, not just the form below.
                            Control.CheckForIllegalCrossThreadCalls = false;
                            // Amount in cents, zero-padded to 12 digits: for example, 12.34
                            // becomes 1234, which becomes "000000001234".
                            String salesAmt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                            FrmPayFlb259 f_pay = new FrmPayFlb259(input.Amount);
                            // ShowDialog blocks until the form closes. The payment outcome is then
                            // taken from bankinfos.ini further down, not from the form object.
                            f_pay.ShowDialog();
                            break;
                        }
                    // "R" and "D" share the refund path, and both report TransType.Return.
                    case "R"://退货
                    case "D"://撤销

                        {
                            GLog.WriteLog("退款开始-----------------------------------------------------------------------------------------------------------------------------------");
                            ret.TransType = TransType.Return;
                            Dictionary<string, string> dictInfo = new Dictionary<string, string>();
                            try
                            {
                                // Memo is expected as "order/payTypeCode/payTypeName"; fewer than two
                                // slash-separated parts throws and is reported as a refund
                                // exception.
                                string[] strOldit = input.Memo.Split('/');
                                OldOrderID = strOldit[0].ToString().Trim();
                                sPayType = strOldit[1].ToString().Trim();

                                GLog.WriteLog("退款原订单号：" + OldOrderID);
                                // The settings must supply ip, port, CUST_ID, USER_ID and
                                // PASSWORD. A missing key throws KeyNotFoundException, which the
                                // catch below reports as a refund exception.
                                dictInfo = Util.loadCfg(@"Settings.properties");
                                tclient = new TcpClient();
                                // Connect throws if the host cannot be reached, so that failure
                                // also goes to the catch, not to the Connected check.
                                tclient.Connect(dictInfo["ip"].ToString().Trim(), Convert.ToInt32(dictInfo["port"].ToString().Trim()));
                                if (!tclient.Connected)
                                {
                                    GLog.WriteLog("建立Socket通信失败！");
                                    ret.MessageText = "建立Socket通信失败！";
                                    GLog.WriteLog("退款结束-----------------------------------------------------------------------------------------------------------------------------------");
                                    return ret;
                                }
                                else
                                {
                                    ns1 = tclient.GetStream(); //定义一个流
                                    ns2 = tclient.GetStream(); //定义一个流
                                }

                                string requestSn = DateTime.Now.ToString("yyyyMMddHHmmss");
                                StringBuilder requestStr = new StringBuilder();
                                // Fourteen digits of local time down to the second. Two refunds
                                // sent within the same second carry the same REQUEST_SN.
                                requestSn = DateTime.Now.ToString("yyyyMMddHHmmss");
                                requestStr.Append("<?xml version=\"1.0\" encoding=\"GB2312\" standalone=\"yes\" ?>");
                                requestStr.Append("<TX>");
                                requestStr.Append("<REQUEST_SN>" + requestSn + "</REQUEST_SN>");
                                requestStr.Append("<CUST_ID>" + dictInfo["CUST_ID"].ToString().Trim() + "</CUST_ID>");
                                requestStr.Append("<USER_ID>" + dictInfo["USER_ID"].ToString().Trim() + "</USER_ID>");
                                requestStr.Append("<PASSWORD>" + dictInfo["PASSWORD"].ToString().Trim() + "</PASSWORD>");
                                requestStr.Append("<TX_CODE>5W1004</TX_CODE>");
                                requestStr.Append("<LANGUAGE>CN</LANGUAGE>");
                                requestStr.Append("<TX_INFO>");

                                // Refunds input.Amount formatted with two decimals, for example
                                // 12.5 becomes "12.50", against the order number taken from Memo.
                                requestStr.Append("<MONEY>" + input.Amount.ToString("F2") + "</MONEY>");
                                requestStr.Append("<ORDER>" + OldOrderID + "</ORDER>");

                                requestStr.Append("</TX_INFO>");
                                requestStr.Append("</TX>");

                                // Encoded as GB2312 to match the encoding named in the XML
                                // declaration.
                                byte[] info_2 = System.Text.Encoding.GetEncoding("GB2312").GetBytes(requestStr.ToString());
                                // The 1-second send timeout is set before the write, so a stalled
                                // send throws into the catch.
                                tclient.SendTimeout = 1000;
                                ns1.Write(info_2, 0, info_2.Length); //存储请求数据
                                // Logs the request with the PASSWORD element's exact text replaced
                                // by asterisks.
                                GLog.WriteLog("向服务发送消息：" + requestStr.ToString().Replace("<PASSWORD>" + dictInfo["PASSWORD"].ToString().Trim() + "</PASSWORD>", "<PASSWORD>******</PASSWORD>"));

                                string responseStr = string.Empty;
                                byte[] responseStream = new byte[1024];
                                // If no data arrives within 10 seconds, Read throws an
                                // IOException, which is reported as a refund exception.
                                ns2.ReadTimeout = 10000;//设置超时时间为10秒
                                // Reads until the closing </TX> arrives or the peer closes the
                                // connection, so longer or split responses are assembled whole.
                                MemoryStream responseBuffer = new MemoryStream();
                                int responseLength;
                                while ((responseLength = ns2.Read(responseStream, 0, 1024)) > 0)
                                {
                                    responseBuffer.Write(responseStream, 0, responseLength);
                                    // Decodes the whole buffer after each chunk and ignores
                                    // trailing whitespace. The loop ends only when the text so far
                                    // ends with </TX>.
                                    if (System.Text.Encoding.GetEncoding("GB2312").GetString(responseBuffer.ToArray()).TrimEnd().EndsWith("</TX>"))
                                    {
                                        break;
                                    }
                                }

                                // The connection is closed before parsing, so a malformed reply
                                // does not leave it open.
                                tclient.Close();
                                responseStr = System.Text.Encoding.GetEncoding("GB2312").GetString(responseBuffer.ToArray());
                                GLog.WriteLog("服务响应数据：" + responseStr);

                                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                                // An empty or malformed reply makes LoadXml throw. A missing
                                // RETURN_CODE node makes root null, and reading InnerText then
                                // throws. Both cases are reported by the catch.
                                doc.LoadXml(responseStr);
                                XmlNode root = doc.SelectSingleNode("TX/RETURN_CODE");

                                // Only "000000" counts as success. Any other code returns the
                                // host's RETURN_MSG with Response still 0.
                                if (root.InnerText != "000000")
                                {
                                    root = doc.SelectSingleNode("TX/RETURN_MSG");
                                    GLog.WriteLog("单笔退款失败，原因：" + root.InnerText);
                                    ret.MessageText = "单笔退款失败，原因：" + root.InnerText;
                                    GLog.WriteLog("退款结束-----------------------------------------------------------------------------------------------------------------------------------");
                                    return ret;
                                }
                                else
                                {
                                    // The host's ORDER_NUM replaces the order number from Memo, so
                                    // the result Memo and the receipt carry the host's value.
                                    root = doc.SelectSingleNode("TX/TX_INFO/ORDER_NUM");
                                    OldOrderID = root.InnerText;

                                }
                            }
                            catch (Exception ex)
                            {
                                if (tclient != null && tclient.Connected)
                                {
                                    tclient.Close();
                                }
                                GLog.WriteLog("退款异常！" + ex.Message);
                                ret.MessageText = "退款异常！" + ex.Message;
                                GLog.WriteLog("退款结束-----------------------------------------------------------------------------------------------------------------------------------");
                                return ret;
                            }
                            GLog.WriteLog("退款结束-----------------------------------------------------------------------------------------------------------------------------------");
                            break;

                        }
                    default:
                        ret.MessageText = "没有此交易类型";
                        return ret;
                }


                try
                {
                    // Removes the previous receipt, using a path relative to the current
                    // directory. A delete failure is rethrown and becomes MessageText through the
                    // outer catch.
                    if (File.Exists(printFile))
                    {
                        File.Delete(printFile);
                    }

                }
                catch (Exception ex)
                {
                    throw ex;
                }

                // Refund success: Response 1 with fixed CardNo and ReferenceNo values. Memo is
                // rebuilt as "order/payTypeCode", so WritePrintFiles can read the code at index 1.
                // PrintFile is already set before WritePrintFiles runs, so it is set even if
                // writing fails.
                if (ls_transType == "D" || ls_transType == "R")
                {
                    ret.Response = 1;
                    ret.CardNo = "99999999999999999999";
                    ret.Amount = input.Amount;
                    ret.ReferenceNo = "123456";
                    ret.PrintFile = printFile;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    ret.Memo = OldOrderID + "/" + sPayType;
                    ret.MessageText = "";
                    if (WritePrintFiles(input, ret.Memo))
                    {
                        ret.PrintFile = printFile;
                    }
                    return ret;
                }

                // If the file is absent, jg stays empty and the check below returns a failure with
                // an empty message.
                if (File.Exists(Application.StartupPath + "\\bankinfos.ini"))
                {
                    jg = IniReadValue("info", "jg", Application.StartupPath + "\\bankinfos.ini");
                    orderno = IniReadValue("info", "orderno", Application.StartupPath + "\\bankinfos.ini");
                    tranType = IniReadValue("info", "type", Application.StartupPath + "\\bankinfos.ini");
                    returnMsg = IniReadValue("info", "returnmsg", Application.StartupPath + "\\bankinfos.ini");
                    printFlag = IniReadValue("info", "print", Application.StartupPath + "\\bankinfos.ini");
                }
                // A jg shorter than two characters, such as the blank written at the start, is
                // treated as failure and returns returnMsg.
                if (jg.Length < 2)
                {
                    ret.MessageText = returnMsg;
                    return ret;
                }
                // Success only when jg starts with "00". For example, "05" falls to the failure
                // branch, which quotes returnMsg.
                if (jg.Substring(0, 2) == "00")
                {
                    if (ls_transType == "C")
                    {
                        ret.Response = 1;
                        ret.CardNo = "99999999999999999999";
                        ret.Amount = input.Amount;
                        ret.ReferenceNo = "123456";
                        ret.PrintFile = printFile;
                        ret.OperID = input.OperID;
                        ret.OperName = input.OperName;
                        //备注信息:支付方式（1:其它扫码；2:微信；3:支付宝；4:银联扫码）
                        string[] strsfkfs = orderno.Split('/');
                        if (strsfkfs[1] == "2")
                        {
                            tranType = "微信";
                        }
                        else if (strsfkfs[1] == "3")
                        {
                            tranType = "支付宝";
                        }
                        else if (strsfkfs[1] == "1")//其它扫码（包含银联扫码）
                        {
                            tranType = "其它扫码";
                        }
                        else if (strsfkfs[1] == "4")
                        {
                            tranType = "银联扫码";
                        }
                        // For example, orderno "A123/2" gives Memo "A123/2/微信", and index 1 still
                        // holds the code for WritePrintFiles.
                        ret.Memo = orderno + "/" + tranType;
                        ret.MessageText = "";
                        // WritePrintFiles runs whatever the print flag is, because && evaluates it
                        // first. The flag only decides the second assignment.
                        if (WritePrintFiles(input, ret.Memo) && printFlag == "1")
                        {
                            ret.PrintFile = printFile;
                        }
                    }
                    else
                    {
                        ret.Response = 1;
                        ret.CardNo = "";
                        ret.Amount = 0;
                        ret.ReferenceNo = "";
                        ret.PrintFile = printFile;
                        ret.OperID = input.OperID;
                        ret.OperName = input.OperName;
                        ret.Memo = "";
                        ret.MessageText = "";
                    }
                }
                else
                {
                    // Any jg that does not start with "00" returns Response 0 with the host
                    // message quoted.
                    ret.MessageText = "交易失败，响应码：" + returnMsg;
                    return ret;
                }
            }
            catch (Exception ex)
            {
                ret.MessageText = ex.Message;
                return ret;
            }
            return ret;
        }
        /// <summary>
        /// Accepts a server certificate only when SSL validation reported no policy errors. Its
        /// signature matches RemoteCertificateValidationCallback.
        /// </summary>
        private static bool RemoteCertificateValidate(
       object sender, System.Security.Cryptography.X509Certificates.X509Certificate cert,
       System.Security.Cryptography.X509Certificates.X509Chain chain, SslPolicyErrors error)
        {
            return error == SslPolicyErrors.None;
        }
        #region 内部组件
        /// <summary>
        /// Returns count spaces. A count of zero gives an empty string, and a negative count makes
        /// PadLeft throw.
        /// </summary>
        protected string Space(int count)
        {
            String ret = string.Empty.PadLeft(count, ' ');
            return ret;
        }
        /// <summary>
        /// Keeps the last num characters: for example, "123456789" with num 4 becomes "6789". A
        /// string no longer than num is returned unchanged.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int m = 0;
            if (str.Length > num)
            {
                m = str.Length - num;
                str = str.Substring(m, num);
            }
            return str;
        }
        /// <summary>
        /// Builds a bilingual receipt from strPrint, using the part before the first '/' as the
        /// voucher number and the part at index 1 as the pay-type code. It writes the text as
        /// GB2312 to BankPrint.txt and returns false only if writing fails.
        /// </summary>
        public bool WritePrintFiles(BankParm input, string strPrint)
        {
            String str = "\r\n\r\n";
            string tranType = "";
            // A strPrint with no '/' throws here, before the try, so the exception reaches the
            // caller instead of producing false.
            string[] strsfkfs = strPrint.Split('/');
            if (strsfkfs[1] == "2")
            {
                tranType = "微信";
            }
            else if (strsfkfs[1] == "3")
            {
                tranType = "支付宝";
            }
            else if (strsfkfs[1] == "1")//其它扫码（包含银联扫码）
            {
                tranType = "其它扫码";
            }
            else if (strsfkfs[1] == "4")
            {
                tranType = "银联扫码";
            }
            str += "          银联签购单           \r\n";
            str += "------------------------------\r\n";
            str += "商户编号(TERMINAL NAME)：\r\n";
            // The merchant number comes from the sysid key in bankinfos.ini, not from input.
            str += "　　" + IniReadValue("info", "sysid", Application.StartupPath + "\\bankinfos.ini") + "\r\n";
            str += "操作员号(OPERATOR NO)：\r\n";
            str += "　　" + input.OperID + "\r\n";
            str += "交易类型(TRANS TYPE)：\r\n";
            // The label follows input.TransType, so Cancel and Return both print as a refund.
            if (input.TransType == TransType.Pay) {
                str += "　　消费付款\r\n";
            }
            else if (input.TransType == TransType.Cancel || input.TransType == TransType.Return)
            {
                str += "　　退款\r\n";
            }
            else {
                str += "　　其它交易\r\n";
            }
            str += "交易流水号(VOUCHER NO)：\r\n";
            str += "　　" + strsfkfs[0] + "\r\n";
            str += "日期时间(DATE/TIME)：\r\n";
            str += "　　" + input.OperDate + "\r\n";
            str += "金额(AMOUNT)：\r\n";
            str += "　　" + input.Amount.ToString("0.00") + "\r\n";
            str += "备注(REFERENCE)：\r\n";
            str += "　　" + tranType + "\r\n";
            str += "\r\n";
            str += "------------------------------\r\n";
            try
            {
                FileStream fs;
                // FileMode.Create truncates any existing file. The literal name must stay the same
                // as printFile in CallMeth, because callers are handed that name.
                fs = File.Open("BankPrint.txt", FileMode.Create);
                byte[] data = System.Text.Encoding.GetEncoding("GB2312").GetBytes(str);
                fs.Write(data, 0, data.Length);
                fs.Flush();
                fs.Close();
                fs.Dispose();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Always writes to bankinfos.ini in the startup folder, the same file that CallMeth reads
        /// the results from.
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, Application.StartupPath + "\\bankinfos.ini");
        }
        #endregion
    }
}
